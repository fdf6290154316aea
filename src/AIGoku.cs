/// <summary>
/// Adds a public isStart flag and a timeModeSkill float to AbstractAI.
/// </summary>
public class AIGoku : AbstractAI
{
    public bool isStart;
    public float timeModeSkill;
}
