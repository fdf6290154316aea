// Kẻ địch trong đoạn phim (Drama*): các Drama tắt bộ não AI của nó và hạ máu nó.
public class EnemyNakoruru : AbstractEnemy
{
    public AbstractAI aiScript;
}
