public class PlayerChunLi : Player
{
}
