public class PlayerAkumaAI : AbstractPlayer
{
}
