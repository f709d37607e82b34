using System;
using UnityEngine;

/// <summary>
/// Holds the game state read across the scripts. Static, so it outlives scene loads; pauseDialog
/// resets health, kills and EnemyBulletCollision.isPlayerDestroyed when a level starts.
/// </summary>
[Serializable]
public class GameControllerScript : MonoBehaviour
{
    [NonSerialized]
    public static bool isPause;
    [NonSerialized]
    public static bool gameOver;
    [NonSerialized]
    public static bool showlevelcompletemenu;
    [NonSerialized]
    public static bool isHealthFall;
    [NonSerialized]
    public static int maxHealth = 100;
    [NonSerialized]
    public static int enemyhitbyplayer;
    [NonSerialized]
    public static int enemyhitbytanks;
    /// <summary>
    /// Cannon shells left; the game starts with one ammo pickup's worth.
    /// </summary>
    [NonSerialized]
    public static int cannonRocket = 10;
}
