public class PlayerAthenaAI : AbstractPlayer
{
}
