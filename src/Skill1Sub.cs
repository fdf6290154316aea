/*
 * Orients an Athena sub-effect once in Start. Instead of shifting a collider, it flips the sprite
 * and mirrors its own x position relative to its parent, so a flipped effect appears on the
 * opposite side.
 */
using UnityEngine;

public class Skill1Sub : MonoBehaviour {

    public int playerEnemy;
    PlayerAthena playerAthena;
    PlayerAthenaAI playerAthenaAI;
    SpriteRenderer sr;
    // Use this for initialization
    void Start () {
        playerAthena = FindObjectOfType<PlayerAthena>();
        playerAthenaAI = FindObjectOfType<PlayerAthenaAI>();
        sr = GetComponent<SpriteRenderer>();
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
                    // Example: a local x of 1.5 becomes −1.5; Start runs only once, so the mirror
                    // is never applied twice.
                    transform.localPosition = new Vector3(transform.localPosition.x * -1, transform.localPosition.y, transform.localPosition.z);
                }
            }

        }
        else
        {
            if (playerAthenaAI != null)
            {
                // The AI side keeps the sprite unflipped only when swap × playerEnemy is −1.
                if (playerAthenaAI.swap * playerEnemy == -1)
                {
                    sr.flipX = false;
                }
                else
                {
                    sr.flipX = true;
                    transform.localPosition = new Vector3(transform.localPosition.x * -1, transform.localPosition.y, transform.localPosition.z);
                }
            }
        }
    }
	
	// Update is called once per frame
	void Update () {
	
	}
    private void Destroy()
    {
        Destroy(gameObject);
    }
}
