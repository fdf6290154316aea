public class PlayerAthena : Player
{
}
