using UnityEngine;

public class EnemyTrunks : AbstractEnemy
{
    public GameObject playerGO;
}
