/// <summary>
/// An AbstractBroly subclass that declares no members of its own.
/// </summary>
public class PlayerBroly : AbstractBroly
{
}
