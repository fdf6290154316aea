using UnityEngine;

public class EnemyVegeta : AbstractEnemy
{
    public GameObject playerGO;
}
