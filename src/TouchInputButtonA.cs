/*
 * Handles the on-screen A button. Pointer down and up go to every non-null AbstractPlayer in
 * listPlayer, which sets isPointerDownA and, for human players, the hold and release state. The
 * button is scaled to 1.2 while pressed.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

public class TouchInputButtonA : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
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
                    // The A hold flag is set only when the D counter pressD is 0, and only for
                    // non-AI players that have isNhanGiuNutDiChuyen set.
                    if (player.pressD == 0)
                        player.isGiuNutA = true;
                }
                player.isPointerDownA = true;
            }
        }
        gameObject.transform.localScale = new Vector3(1.2f, 1.2f, 0);
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        // bien trang thai check nha nut
        foreach (AbstractPlayer player in listPlayer)
        {
            if (player != null)
            {
                player.isPointerDownA = false;
                if (!player.isAI)
                    player.UpButtonA();
            }
        }
        gameObject.transform.localScale = new Vector3(1, 1, 0);
    }
}
