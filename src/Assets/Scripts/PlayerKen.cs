/// <summary>
/// Adds no members to Player, so it behaves exactly as Player.
/// </summary>
public class PlayerKen : Player
{
}
