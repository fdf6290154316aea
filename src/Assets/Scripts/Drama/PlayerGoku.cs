/// <summary>
/// An AbstractGoku subclass that adds or overrides no members.
/// </summary>
public class PlayerGoku : AbstractGoku
{
}
