/// <summary>
/// An AbstractBardock subclass that declares no members of its own.
/// </summary>
public class PlayerBardock : AbstractBardock
{
}
