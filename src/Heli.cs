/*
 * Spins the attached object about the world's up axis every frame.
 */
using System;
using UnityEngine;

[Serializable]
public class Heli : MonoBehaviour {
    public Heli() {
    }
    public virtual void Start() {
    }
    public virtual void Update() {
        // Twenty degrees per call, unscaled by time, so spin speed follows frame rate.
        transform.Rotate(0, 20, 0, Space.World);
    }
    public virtual void Main() {
    }
}
