public class PlayerHibiki : Player
{
}
