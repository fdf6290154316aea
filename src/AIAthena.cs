/// <summary>
/// Adds one public float, timeModeSkill, to AbstractAI, for other scripts to set.
/// </summary>
public class AIAthena : AbstractAI
{
    public float timeModeSkill;
}
