/*
 * Start gives the parent a random yaw and altSpeed a random integer from -20 to 19, since the
 * integer overload of Random.Range excludes its maximum. Update then spins this object about its
 * forward axis at Speed and the parent about up at altSpeed, both in degrees per second.
 */
using UnityEngine;

[System.Serializable]
public class saw : MonoBehaviour
{
    public float Speed;
    public float altSpeed;



    public virtual void Start()
    {


        var angles = transform.parent.localEulerAngles;
        angles.y = Random.Range(0f, 360f);
        transform.parent.localEulerAngles = angles;

        altSpeed = Random.Range(-20, 20);
    }

    public virtual void Update()
    {
        transform.Rotate(Vector3.forward * Speed * Time.deltaTime);
        transform.parent.Rotate(Vector3.up * altSpeed * Time.deltaTime);
    }

    public virtual void Main()
    {
    }
}
