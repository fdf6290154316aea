public class PlayerChunLiAI : AbstractPlayer
{
}
