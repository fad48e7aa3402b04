using System;
using UnityEngine;

[Serializable]
public class StaticEnemyAI : MonoBehaviour
{
    /// <summary>
    /// Set by a caller while the damage overlay of the sandbag enemies should show.
    /// </summary>
    [NonSerialized]
    public static bool bloodTexture1;
}
