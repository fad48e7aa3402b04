/*
 * Logs the tag of each object that collides with this one; its other callbacks are empty.
 */
using System;
using UnityEngine;

[Serializable]
public class MissionDestroy : MonoBehaviour
{
    public virtual void Start()
    {
    }

    public virtual void Update()
    {
    }

    public virtual void OnCollisionEnter(Collision col)
    {
        print("ok=" + col.gameObject.tag);
    }
}
