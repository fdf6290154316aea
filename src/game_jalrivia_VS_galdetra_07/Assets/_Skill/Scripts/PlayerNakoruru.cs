public class PlayerNakoruru : Player
{
}
