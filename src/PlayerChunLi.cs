/// <summary>
/// Adds nothing to Player, so it keeps Player's button handling as is.
/// </summary>
public class PlayerChunLi : Player
{
}
