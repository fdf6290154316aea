/*
 * Relays state between two player lists. Each frame it copies attack, facing and velocity state
 * from listPlayer, and skill flags from listEnemy, into its own public fields; its setters push
 * one value out to every non-null player in listPlayer. When a list holds several live entries,
 * the fields end up with the last entry's values, because each loop overwrites them.
 */
using System.Collections.Generic;
using UnityEngine;

public class TrungGianEnemy : MonoBehaviour
{
    public List<AbstractPlayer> listPlayer;
    public List<AbstractPlayer> listEnemy;

    public string typeAttack;
    public bool isPressSK;
    public bool flipX;
    public Vector2 velocity;

    public bool isSkill1, isSkill3, isSkill4, isSkill5, isDoDon;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        foreach (AbstractPlayer player in listPlayer)
        {
            if (player != null)
            {
                typeAttack = player.typeAttack;
                isPressSK = player.isPressSK;
                flipX = player.sr.flipX;
                // This requires a Rigidbody2D on each player's object and looks it up again every
                // frame for each player.
                velocity = player.gameObject.GetComponent<Rigidbody2D>().velocity;
            }
        }

        foreach (AbstractPlayer enemy in listEnemy)
        {
            if (enemy != null)
            {
                isSkill1 = enemy.isSkill1;
                isSkill3 = enemy.isSkill3;
                isSkill4 = enemy.isSkill4;
                isSkill5 = enemy.isSkill5;
                isDoDon = enemy.isDoDon;
            }
        }
    }

    /// <summary>
    /// The value is added rather than assigned: SetManaPlayer(10) raises each player's manaPlayer
    /// by 10, and a negative value lowers it. No clamp is applied here.
    /// </summary>
    public void SetManaPlayer(int mana)
    {
        foreach (AbstractPlayer player in listPlayer)
        {
            if (player != null)
            {
                player.manaPlayer += mana;
            }
        }
    }

    public void SetFlipX(bool temp)
    {
        foreach (AbstractPlayer player in listPlayer)
        {
            if (player != null)
            {
                player.sr.flipX = temp;
            }
        }
    }

    public void SetAnimatorSpeed(float temp)
    {
        foreach (AbstractPlayer player in listPlayer)
        {
            if (player != null)
            {
                player.animator.speed = temp;
            }
        }
    }

    /// <summary>
    /// This has the same Rigidbody2D requirement as Update, and the vector is written unchanged to
    /// every player.
    /// </summary>
    public void SetRig2DVelocity(Vector2 temp)
    {
        foreach (AbstractPlayer player in listPlayer)
        {
            if (player != null)
            {
                player.gameObject.GetComponent<Rigidbody2D>().velocity = temp;
            }
        }
    }

    public void SetGravityScale(float temp)
    {
        foreach (AbstractPlayer player in listPlayer)
        {
            if (player != null)
            {
                player.gameObject.GetComponent<Rigidbody2D>().gravityScale = temp;
            }
        }
    }

    public void SetIsStopUpdate(bool temp)
    {
        foreach (AbstractPlayer player in listPlayer)
        {
            if (player != null)
            {
                player.isStopUpdate = temp;
            }
        }
    }

    /// <summary>
    /// Releases A, D and S for every player by calling their UpButton methods directly, without
    /// touching the isPointerDown flags that the touch buttons keep.
    /// </summary>
    public void KeyUpEvent()
    {
        foreach (AbstractPlayer player in listPlayer)
        {
            if (player != null)
            {
                player.UpButtonA();
                player.UpButtonD();
                player.UpButtonS();
            }
        }
    }
}
