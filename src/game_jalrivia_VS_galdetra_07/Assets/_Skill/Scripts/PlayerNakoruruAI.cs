public class PlayerNakoruruAI : AbstractPlayer
{
}
