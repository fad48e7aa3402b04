using System;
using UnityEngine;

[Serializable]
public class SniperEnemyAI : MonoBehaviour
{
    /// <summary>
    /// Set by a caller to freeze every enemy and hide the player's controls.
    /// </summary>
    [NonSerialized]
    public static bool enemiesStop;
}
