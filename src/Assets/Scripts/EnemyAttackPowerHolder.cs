/*
 * Holds one integer power value as a component field for other scripts.
 */
using UnityEngine;

public class EnemyAttackPowerHolder : MonoBehaviour
{
    public int pow;
}
