/// <summary>
/// An AbstractPlayer subclass that declares no members of its own.
/// </summary>
public class PlayerYuAI : AbstractPlayer
{
}
