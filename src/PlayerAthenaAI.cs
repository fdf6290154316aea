/// <summary>
/// Adds nothing to AbstractPlayer; all of its behaviour comes from that base.
/// </summary>
public class PlayerAthenaAI : AbstractPlayer
{
}
