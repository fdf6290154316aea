public class PlayerYuri : Player
{
}
