using System;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class MissionDestroy : MonoBehaviour
{
    public virtual void Start()
    {
    }

    public virtual void Update()
    {
    }

    /// <summary>
    /// Logs the tag of anything that collides with this object, as a debug aid.
    /// </summary>
    public virtual void OnCollisionEnter(Collision col)
    {
        print(RuntimeServices.op_Addition("ok=" ,col.gameObject.tag));
    }
}
