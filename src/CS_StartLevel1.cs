using UnityEngine;

/// <summary>
/// Static fields of the level, so every script shares one copy of this state.
/// </summary>
public class CS_StartLevel1 : MonoBehaviour
{
    public static int gPlayerCurrentHealth;
    public static int gPlayerScore;
    public static int globalEnemyCount;
    public static int globalMaxMouse;
    public static int globalMaxEnemy;
    public static int globalMouseCount;
}
