/*
 * Sends the S (crouch) button to whichever of eight character-specific player fields are assigned.
 * Pointer down puts each player into the sitting state, cancels horizontal movement and its press
 * counters, appends "s" to the combo list and sets the Ngoi animator bool. Pointer up clears
 * isPointerDownS and passes release handling to UpButtonS.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class TouchInputButtonS : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    public Player player;
    public PlayerChunLi playerChunLi;
    public PlayerHibiki playerHibiki;
    public PlayerYuri playerYuri;
    public PlayerAthena playerAthena;
    public PlayerNakoruru playerNakoruru;
    public PlayerYu playerYu;
    public PlayerKen playerKen;

    public void OnPointerDown(PointerEventData eventData)
    {
        // Unity's implicit bool on a UnityEngine.Object is false both for null and for destroyed
        // objects, so either kind of entry is skipped.
        if (player)
        {
            player.isPressS = true;
            // Crouching stops movement: isMoving is cleared and pressA and pressD are reset to 0.
            // This also lets a later A or D press pass the counter-is-zero checks in those
            // buttons.
            player.isSitDown = true;
            player.isMoving = false;
            player.pressA = 0;
            player.pressD = 0;
            // Every press appends another "s" with no guard, so repeated taps add one entry each;
            // this handler never removes entries.
            player.comboPress.Add("s");
            // Ngoi is set without any condition, unlike the E button, which checks its animator
            // bool before acting.
            player.animator.SetBool("Ngoi", true);

            // No isAI filter applies here, so any character assigned to these fields enters the
            // crouch.
            player.isPointerDownS = true;
        }

        // The remaining seven blocks repeat these steps field by field, so keep them identical
        // when editing.
        if (playerChunLi)
        {
            playerChunLi.isPressS = true;
            playerChunLi.isSitDown = true;
            playerChunLi.isMoving = false;
            playerChunLi.pressA = 0;
            playerChunLi.pressD = 0;
            playerChunLi.comboPress.Add("s");
            playerChunLi.animator.SetBool("Ngoi", true);

            playerChunLi.isPointerDownS = true;
        }

        if (playerHibiki)
        {
            playerHibiki.isPressS = true;
            playerHibiki.isSitDown = true;
            playerHibiki.isMoving = false;
            playerHibiki.pressA = 0;
            playerHibiki.pressD = 0;
            playerHibiki.comboPress.Add("s");
            playerHibiki.animator.SetBool("Ngoi", true);

            playerHibiki.isPointerDownS = true;
        }

        if (playerYuri)
        {
            playerYuri.isPressS = true;
            playerYuri.isSitDown = true;
            playerYuri.isMoving = false;
            playerYuri.pressA = 0;
            playerYuri.pressD = 0;
            playerYuri.comboPress.Add("s");
            playerYuri.animator.SetBool("Ngoi", true);

            playerYuri.isPointerDownS = true;
        }

        if (playerAthena)
        {
            playerAthena.isPressS = true;
            playerAthena.isSitDown = true;
            playerAthena.isMoving = false;
            playerAthena.pressA = 0;
            playerAthena.pressD = 0;
            playerAthena.comboPress.Add("s");
            playerAthena.animator.SetBool("Ngoi", true);

            playerAthena.isPointerDownS = true;
        }

        if (playerNakoruru)
        {
            playerNakoruru.isPressS = true;
            playerNakoruru.isSitDown = true;
            playerNakoruru.isMoving = false;
            playerNakoruru.pressA = 0;
            playerNakoruru.pressD = 0;
            playerNakoruru.comboPress.Add("s");
            playerNakoruru.animator.SetBool("Ngoi", true);

            playerNakoruru.isPointerDownS = true;
        }

        if (playerYu)
        {
            playerYu.isPressS = true;
            playerYu.isSitDown = true;
            playerYu.isMoving = false;
            playerYu.pressA = 0;
            playerYu.pressD = 0;
            playerYu.comboPress.Add("s");
            playerYu.animator.SetBool("Ngoi", true);

            playerYu.isPointerDownS = true;
        }

        if (playerKen)
        {
            playerKen.isPressS = true;
            playerKen.isSitDown = true;
            playerKen.isMoving = false;
            playerKen.pressA = 0;
            playerKen.pressD = 0;
            playerKen.comboPress.Add("s");
            playerKen.animator.SetBool("Ngoi", true);

            playerKen.isPointerDownS = true;
        }
    }

    /// <summary>
    /// As with E, isPointerDownS is cleared before UpButtonS runs, and the release is sent to every
    /// assigned player whatever happened on press.
    /// </summary>
    public void OnPointerUp(PointerEventData eventData)
    {
        if (player)
        {
            player.isPointerDownS = false;
            player.UpButtonS();
        }

        if (playerChunLi)
        {
            playerChunLi.isPointerDownS = false;
            playerChunLi.UpButtonS();
        }

        if (playerHibiki )
        {
            playerHibiki.isPointerDownS = false;
            playerHibiki.UpButtonS();
        }

        if (playerYuri)
        {
            playerYuri.isPointerDownS = false;
            playerYuri.UpButtonS();
        }

        if (playerAthena)
        {
            playerAthena.isPointerDownS = false;
            playerAthena.UpButtonS();
        }

        if (playerNakoruru)
        {
            playerNakoruru.isPointerDownS = false;
            playerNakoruru.UpButtonS();
        }

        if (playerYu)
        {
            playerYu.isPointerDownS = false;
            playerYu.UpButtonS();
        }

        if (playerKen)
        {
            playerKen.isPointerDownS = false;
            playerKen.UpButtonS();
        }
    }
}
