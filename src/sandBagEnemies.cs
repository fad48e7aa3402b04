/*
 * Every frame, logs StaticEnemyAI.bloodTexture1 and shows damageGO exactly while that static flag
 * is true.
 */
using System;
using UnityEngine;

[Serializable]
public class sandBagEnemies : MonoBehaviour
{
    public virtual void Start()
    {
    }

    public virtual void Update()
    {
        print("Blood= " + StaticEnemyAI.bloodTexture1);
        if (StaticEnemyAI.bloodTexture1)
        {
            this.damageGO.SetActive(true);
        }
        else
        {
            this.damageGO.SetActive(false);
        }
    }

    public GameObject damageGO;
}
