using System;
using UnityEngine;

[Serializable]
public class PlayerRotation : MonoBehaviour
{
    /// <summary>
    /// Follows PlayerFire.isPause, the game's one pause flag.
    /// </summary>
    public bool isPause
    {
        get { return PlayerFire.isPause; }
    }
}
