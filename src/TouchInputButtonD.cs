/*
 * Handles the on-screen D button. Pointer down and up go to every non-null AbstractPlayer in
 * listPlayer, which sets isPointerDownD and, for human players, the hold and release state. The
 * button is scaled to 1.2 while pressed.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

public class TouchInputButtonD : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    public List<AbstractPlayer> listPlayer;

    public void OnPointerDown(PointerEventData eventData)
    {
        // bien trang thai check dang bam nut
        foreach (AbstractPlayer player in listPlayer)
        {
            if (player != null)
            {
                if (!player.isAI && player.isNhanGiuNutDiChuyen)
                {
                    // This mirrors button A: isGiuNutD is set only while the opposite counter
                    // pressA is 0, so D cannot start a hold while A presses are counted.
                    if (player.pressA == 0)
                        player.isGiuNutD = true;
                    
                }
                player.isPointerDownD = true;
            }
        }
        gameObject.transform.localScale = new Vector3(1.2f, 1.2f, 0);
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        foreach (AbstractPlayer player in listPlayer)
        {
            if (player != null)
            {
                player.isPointerDownD = false;
                if (!player.isAI)
                    player.UpButtonD();
            }
        }
        gameObject.transform.localScale = new Vector3(1, 1, 0);
    }
}
