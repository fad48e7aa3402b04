using System;
using UnityEngine;

/// <summary>
/// The player's health and weapon models. 1000 is full health; the static outlives a scene
/// reload, so every level start loads it again.
/// </summary>
[Serializable]
public class PlayerProperties : MonoBehaviour
{
    public virtual void loadPlayerProperties()
    {
        PlayerProperties.playerHealth = 1000;
    }

    [NonSerialized]
    public static float playerHealth;
    public GameObject GunMachine;
    public GameObject GunTT;
    public GameObject RL;
}
