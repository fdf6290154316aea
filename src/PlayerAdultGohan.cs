/// <summary>
/// An AbstractAdultGohan subclass that declares no members of its own.
/// </summary>
public class PlayerAdultGohan : AbstractAdultGohan
{
}
