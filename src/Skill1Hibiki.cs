/*
 * Orients a Hibiki skill effect in Start from the owning fighter's swap value, setting flipX and
 * negating the collider's x offset when the effect faces the other way. AddForceX then launches
 * the rigidbody in the facing direction, and Destroy removes the whole object.
 */
using UnityEngine;

public class Skill1Hibiki : MonoBehaviour
{
	public int playerEnemy;
	PlayerHibiki playerHibiki;
    PlayerHibikiAI playerHibikiAI;
    SpriteRenderer sr;
    BoxCollider2D bc;
    Rigidbody2D rig2D;
    Vector2 offset;
    // Use this for initialization
    void Start ()
    {
        playerHibiki = FindObjectOfType<PlayerHibiki>();
        playerHibikiAI = FindObjectOfType<PlayerHibikiAI>();
        sr = GetComponent<SpriteRenderer>();
        bc = GetComponent<BoxCollider2D>();
        rig2D = GetComponent<Rigidbody2D>();
        // Stored before the flip test so the mirrored offset is built from the authored one.
        offset = bc.offset;
        if (playerEnemy == 1)
        {
            if (playerHibiki != null)
            {
                if (playerHibiki.swap * playerEnemy == 1)
                {
                    sr.flipX = false;
                }
                else
                {
                    sr.flipX = true;
                    bc.offset = new Vector2(-offset.x, offset.y);
                }
            }


        }
        else
        {
            if (playerHibikiAI != null)
            {
                // AI side: for example, playerEnemy −1 with swap 1 gives −1, which leaves the
                // effect unflipped.
                if (playerHibikiAI.swap * playerEnemy == -1)
                {
                    sr.flipX = false;
                }
                else
                {
                    sr.flipX = true;
                    bc.offset = new Vector2(-offset.x, offset.y);
                }
            }
        }
    }

    // Update is called once per frame
    void Update ()
    {
	
	}

    private void Destroy()
    {
        Destroy(gameObject);
    }

    private void AddForceX()
    {
        // A flipped sprite is pushed right and an unflipped one left, each time with 1500 force
        // units.
        rig2D.AddForce((sr.flipX ? Vector2.right : Vector2.left) * 1500);
    }
}
