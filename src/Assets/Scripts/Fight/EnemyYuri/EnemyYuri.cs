/*
 * An AbstractEnemy subclass whose only addition is a public playerGO reference.
 */
using UnityEngine;

public class EnemyYuri : AbstractEnemy
{
    public GameObject playerGO;
}
