/*
 * Orients an Athena skill effect once in Start, flipping the sprite and mirroring the collider's x
 * offset to match the owner's facing. It uses the shared side rule: the player side (playerEnemy
 * 1) stays unflipped when swap × playerEnemy is 1, the AI side when it is −1. AddForceX pushes the
 * body along that facing, and Destroy removes the object.
 */
using UnityEngine;

public class Skill1Athena : MonoBehaviour
{
    public int playerEnemy;
    PlayerAthena playerAthena;
    PlayerAthenaAI playerAthenaAI;
    SpriteRenderer sr;
    BoxCollider2D bc;
    Rigidbody2D rig2D;
    Vector2 offset;
    // Use this for initialization
    void Start ()
    {
        playerAthena = FindObjectOfType<PlayerAthena>();
        playerAthenaAI = FindObjectOfType<PlayerAthenaAI>();
        sr = GetComponent<SpriteRenderer>();
        bc = GetComponent<BoxCollider2D>();
        rig2D = GetComponent<Rigidbody2D>();
        // Captured before the possible mirror, so the negation starts from the authored value.
        offset = bc.offset;

        if (playerEnemy == 1)
        {

            if (playerAthena != null)
            {
                if (playerAthena.swap * playerEnemy == 1)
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
            if (playerAthenaAI != null)
            {
                if (playerAthenaAI.swap * playerEnemy == -1)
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
        // Adds 1500 force units per call, toward the right when flipped and toward the left
        // otherwise, the same direction sense as unflipped effects moving left in Skill1.
        rig2D.AddForce((sr.flipX ? Vector2.right : Vector2.left) * 1500);
    }
}
