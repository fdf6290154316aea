/// <summary>
/// An AbstractPlayer subclass, not a Player one, with no members.
/// </summary>
public class PlayerKenAI : AbstractPlayer
{
}
