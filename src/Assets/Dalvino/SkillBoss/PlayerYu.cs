public class PlayerYu : Player
{
}
