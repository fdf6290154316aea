using UnityEngine;

public class GhostTrail : MonoBehaviour
{
    public SkillDragonBall skillDragonBall1;
    public SkillDragonBall2 skillDragonBall2;
    public PlayerGotenks playerGotenks;
}
