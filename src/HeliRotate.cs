/*
 * Orbits this object around a fixed point and keeps its audio off while the game is paused or the
 * player has no health left.
 */
using System;
using UnityEngine;

[Serializable]
public class HeliRotate : MonoBehaviour
{
    public virtual void Start()
    {
    }

    public virtual void Update()
    {
        // The angle is 25 degrees per second times frame time, so the orbit speed does not depend
        // on frame rate.
        this.transform.RotateAround(this.position, Vector3.down, 25 * Time.deltaTime);
        
        if (PlayerPrefs.GetString("SoundOn") == "False")
        {
            this.audio.Stop();
        }
        if (PlayerFire.isPause || PlayerProperties.playerHealth <= 0)
        {
            this.audio.enabled = false;
        }
        else
        {
            this.audio.enabled = true;
        }
    }

    public Vector3 position;
    public PlayerProperties SPlayerProperties;
}
