/*
 * Turns the first touch into A-button actions on the player. A touch that begins while movement is
 * held and pressD is 0 sets isGiuNutA, a stationary touch calls HoldButtonA every frame, and a
 * lifted touch calls UpButtonA. Nothing happens when the player is AI.
 */
using UnityEngine;

public class ButtonA : MonoBehaviour
{
    public Player player;
    void Start()
    {

    }
    void Update()
    {
        if (Input.touchCount > 0)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Began && !player.isAI && player.isNhanGiuNutDiChuyen && player.pressD == 0)
            {
                player.isGiuNutA = true;
            }
        }
        if (Input.touchCount > 0)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Stationary && !player.isAI && player.isNhanGiuNutDiChuyen)
            {
                player.HoldButtonA();
            }
        }
        if (Input.touchCount > 0)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Ended && !player.isAI)
            {
                player.UpButtonA();
            }
        }
    }
}
