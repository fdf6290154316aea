/// <summary>
/// An AbstractAI subclass whose only member is a public float timeModeSkill.
/// </summary>
public class AIChunLi : AbstractAI
{
    public float timeModeSkill;
}
