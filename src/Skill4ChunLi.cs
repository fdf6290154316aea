/*
 * Orients a ChunLi skill effect in Start to match the owner's facing, flipping the sprite and
 * negating the collider's x offset when needed. Destroy removes the object afterwards.
 */
using UnityEngine;

public class Skill4ChunLi : MonoBehaviour
{
    public int playerEnemy;
    PlayerChunLi playerChunLi;
    PlayerChunLiAI playerChunLiAI;
    SpriteRenderer sr;
    BoxCollider2D bc;
    Vector2 offset;
    // Use this for initialization
    void Start ()
    {
        playerChunLi = FindObjectOfType<PlayerChunLi>();
        playerChunLiAI = FindObjectOfType<PlayerChunLiAI>();
        sr = GetComponent<SpriteRenderer>();
        bc = GetComponent<BoxCollider2D>();
        // The authored offset is read first, so a flipped effect gets its exact mirror, for
        // example (0.3, 0) becoming (−0.3, 0).
        offset = bc.offset;

        if (playerEnemy == 1)
        {

            if (playerChunLi != null)
            {
                if (playerChunLi.swap * playerEnemy == 1)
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
            if (playerChunLiAI != null)
            {
                // On the AI side, playerEnemy −1 with swap 1 gives −1 and keeps the default
                // facing; any other product flips it.
                if (playerChunLiAI.swap * playerEnemy == -1)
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
}
