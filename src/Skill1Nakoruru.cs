/*
 * Sets the facing of a Nakoruru skill sprite once in Start and offers Destroy to remove it. It has
 * no collider or rigidbody handling, so only flipX changes.
 */
using UnityEngine;

public class Skill1Nakoruru : MonoBehaviour
{

    public int playerEnemy;
    PlayerNakoruru playerNakoruru;
    PlayerNakoruruAI playerNakoruruAI;
    SpriteRenderer sr;
    // Use this for initialization
    void Start()
    {
        playerNakoruru = FindObjectOfType<PlayerNakoruru>();
        playerNakoruruAI = FindObjectOfType<PlayerNakoruruAI>();
        sr = GetComponent<SpriteRenderer>();
        // playerEnemy 1 reads the player-side swap and stays unflipped for 1; any other value
        // reads the AI-side swap and stays unflipped for a product of −1, for example playerEnemy
        // −1 with swap 1.
        if (playerEnemy == 1)
        {
            if (playerNakoruru != null)
            {
                if (playerNakoruru.swap * playerEnemy == 1)
                {
                    sr.flipX = false;
                }
                else
                {
                    sr.flipX = true;

                }
            }


        }
        else
        {
            if (playerNakoruruAI != null)
            {
                if (playerNakoruruAI.swap * playerEnemy == -1)
                {
                    sr.flipX = false;
                }
                else
                {
                    sr.flipX = true;

                }
            }
        }
    }

    // Update is called once per frame
    void Update()
    {

    }

    private void Destroy()
    {
        Destroy(gameObject);
    }
}
