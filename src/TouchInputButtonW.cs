/*
 * Sets isPointerDownW to true on press and false on release for every assigned entry in
 * listPlayer. It has no AI filter and makes no extra calls, and it scales the button to 1.2 while
 * held.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

public class TouchInputButtonW : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    public List<AbstractPlayer> listPlayer;

    public void OnPointerDown(PointerEventData eventData)
    {
        foreach (AbstractPlayer player in listPlayer)
        {
            if (player)
                player.isPointerDownW = true;
        }
        gameObject.transform.localScale = new Vector3(1.2f, 1.2f, 0);
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        foreach (AbstractPlayer player in listPlayer)
        {
            if (player)
                player.isPointerDownW = false;
        }
        gameObject.transform.localScale = new Vector3(1, 1, 0);
    }
}
