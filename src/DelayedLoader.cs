/*
 * Start launches Stall, which waits 3 seconds of scaled game time and then loads scene 1.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public class DelayedLoader : MonoBehaviour
{
    public virtual void Start()
    {
        StartCoroutine_Auto(Stall());
    }

    [System.Diagnostics.DebuggerHidden()]
    public virtual IEnumerator Stall()
    {
        yield return new WaitForSeconds(3);
        Application.LoadLevel(1);
    }

    public virtual void Main()
    {
    }
}
