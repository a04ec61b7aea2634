using UnityEngine;

[System.Serializable]
public class saw : MonoBehaviour
{
    public float Speed;
    public float altSpeed;



    public virtual void Start()
    {


        // Each saw starts at a random y angle on its parent, so hazards differ per run.
        var _Random_Range = Random.Range(0f, 360f);
        var _transform_parent_transform_localEulerAngles = transform.parent.transform.localEulerAngles;
        _transform_parent_transform_localEulerAngles.y = _Random_Range;
        transform.parent.transform.localEulerAngles = _transform_parent_transform_localEulerAngles;

        // The int overload leaves out the upper bound, giving a whole drift speed from -20 to 19
        // degrees per second.
        altSpeed = Random.Range(-20, 20);
    }

    public virtual void Update()
    {
        transform.Rotate(Vector3.forward * Speed * Time.deltaTime);
        transform.parent.transform.Rotate(Vector3.up * altSpeed * Time.deltaTime);
    }

    public virtual void Main()
    {
    }
}
