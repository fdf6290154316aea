/*
 * Sends the E button to whichever of eight character-specific player fields are assigned, skipping
 * each null one, so one button can drive any combination. Pointer down starts the DoDon action
 * only if the animator's DoDon bool is not already true; it sets isPressE, isDoDon and
 * isPointerDownE and picks the DoDon1 bool when the player is sitting. Pointer up clears
 * isPointerDownE and calls UpButtonE on every assigned player, whether or not the press started
 * anything.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class TouchInputButtonE : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    /// <summary>
    /// Each field is optional and typed to a concrete character class rather than a shared base, so
    /// each one is null-checked on its own.
    /// </summary>
    public Player player;
    public PlayerChunLi playerChunLi;
    public PlayerHibiki playerHibiki;
    public PlayerYuri playerYuri;
    public PlayerAthena playerAthena;
    public PlayerNakoruru playerNakoruru;
    public PlayerYu playerYu;
    public PlayerKen playerKen;


    /// <summary>
    /// The eight blocks below are identical apart from the field they use, so a change to one must
    /// be repeated in all of them.
    /// </summary>
    public void OnPointerDown(PointerEventData eventData)
    {
        // There is no isAI check here, unlike the A and D buttons, so any character assigned to
        // these fields reacts.
        if (player != null)
        {
            // The guard reads only the DoDon bool, so a press while only DoDon1 is set is not
            // blocked by this check.
            if (!player.animator.GetBool("DoDon"))
            {
                player.isPressE = true;
                player.isDoDon = true;
                // isSitDown chooses the animator bool: DoDon1 when crouched and DoDon when
                // standing. isDoDon is set in both cases.
                if (player.isSitDown)
                {
                    player.animator.SetBool("DoDon1", true);
                }
                else
                {
                    player.animator.SetBool("DoDon", true);
                }
                
                // isPointerDownE is set only when the action actually starts; a blocked press
                // leaves it unchanged.
                player.isPointerDownE = true;
            }
        }

        if(playerChunLi != null)
        {
            if (!playerChunLi.animator.GetBool("DoDon"))
            {
                playerChunLi.isPressE = true;
                playerChunLi.isDoDon = true;
                if (playerChunLi.isSitDown)
                {
                    playerChunLi.animator.SetBool("DoDon1", true);
                }
                else
                {
                    playerChunLi.animator.SetBool("DoDon", true);
                }

                playerChunLi.isPointerDownE = true;
            }
        }

        if (playerHibiki != null)
        {
            if (!playerHibiki.animator.GetBool("DoDon"))
            {
                playerHibiki.isPressE = true;
                playerHibiki.isDoDon = true;
                if (playerHibiki.isSitDown)
                {
                    playerHibiki.animator.SetBool("DoDon1", true);
                }
                else
                {
                    playerHibiki.animator.SetBool("DoDon", true);
                }

                playerHibiki.isPointerDownE = true;
            }
        }

        if (playerYuri != null)
        {
            if (!playerYuri.animator.GetBool("DoDon"))
            {
                playerYuri.isPressE = true;
                playerYuri.isDoDon = true;
                if (playerYuri.isSitDown)
                {
                    playerYuri.animator.SetBool("DoDon1", true);
                }
                else
                {
                    playerYuri.animator.SetBool("DoDon", true);
                }

                playerYuri.isPointerDownE = true;
            }
        }

        if (playerAthena != null)
        {
            if (!playerAthena.animator.GetBool("DoDon"))
            {
                playerAthena.isPressE = true;
                playerAthena.isDoDon = true;
                if (playerAthena.isSitDown)
                {
                    playerAthena.animator.SetBool("DoDon1", true);
                }
                else
                {
                    playerAthena.animator.SetBool("DoDon", true);
                }

                playerAthena.isPointerDownE = true;
            }
        }

        if (playerNakoruru != null)
        {
            if (!playerNakoruru.animator.GetBool("DoDon"))
            {
                playerNakoruru.isPressE = true;
                playerNakoruru.isDoDon = true;
                if (playerNakoruru.isSitDown)
                {
                    playerNakoruru.animator.SetBool("DoDon1", true);
                }
                else
                {
                    playerNakoruru.animator.SetBool("DoDon", true);
                }

                playerNakoruru.isPointerDownE = true;
            }
        }

        if (playerYu != null)
        {
            if (!playerYu.animator.GetBool("DoDon"))
            {
                playerYu.isPressE = true;
                playerYu.isDoDon = true;
                if (playerYu.isSitDown)
                {
                    playerYu.animator.SetBool("DoDon1", true);
                }
                else
                {
                    playerYu.animator.SetBool("DoDon", true);
                }

                playerYu.isPointerDownE = true;
            }
        }

        if (playerKen != null)
        {
            if (!playerKen.animator.GetBool("DoDon"))
            {
                playerKen.isPressE = true;
                playerKen.isDoDon = true;
                if (playerKen.isSitDown)
                {
                    playerKen.animator.SetBool("DoDon1", true);
                }
                else
                {
                    playerKen.animator.SetBool("DoDon", true);
                }

                playerKen.isPointerDownE = true;
            }
        }
    }

    /// <summary>
    /// Release runs for every assigned player even if the matching press was blocked by the DoDon
    /// guard.
    /// </summary>
    public void OnPointerUp(PointerEventData eventData)
    {
        if (player != null)
        {
            player.isPointerDownE = false;
            // isPointerDownE is cleared before UpButtonE runs, so that method already sees the
            // button as released.
            player.UpButtonE();
        }

        if (playerChunLi != null)
        {
            playerChunLi.isPointerDownE = false;
            playerChunLi.UpButtonE();
        }

        if (playerHibiki != null)
        {
            playerHibiki.isPointerDownE = false;
            playerHibiki.UpButtonE();
        }

        if (playerYuri != null)
        {
            playerYuri.isPointerDownE = false;
            playerYuri.UpButtonE();
        }

        if (playerAthena != null)
        {
            playerAthena.isPointerDownE = false;
            playerAthena.UpButtonE();
        }

        if (playerNakoruru != null)
        {
            playerNakoruru.isPointerDownE = false;
            playerNakoruru.UpButtonE();
        }

        if (playerYu != null)
        {
            playerYu.isPointerDownE = false;
            playerYu.UpButtonE();
        }

        if (playerKen != null)
        {
            playerKen.isPointerDownE = false;
            playerKen.UpButtonE();
        }
    }
}
