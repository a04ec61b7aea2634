/*
 * Applies the texture at index Cur to TargetObject's material every frame, and two methods step
 * Cur forward or back with wraparound.
 */
using UnityEngine;

[System.Serializable]
public class Player : MonoBehaviour
{
    public GameObject TargetObject;
    public Texture[] texture;
    public int Cur;



    public virtual void Start()
    {
    }

    public virtual void Update()
    {
        TargetObject.GetComponent<Renderer>().material.mainTexture = texture[Cur];
    }

    public virtual void SelectNextTexture()
    {
        // The last index exceeds Length-2, so with 3 textures Cur goes 2→0.
        if (Cur > texture.Length - 2)
            Cur = 0;
        else
            Cur += 1;
    }

    public virtual void Down()
    {
        // From 0 this wraps to the last index, so with 3 textures Cur goes 0→2.
        if (Cur < 1)
            Cur = texture.Length - 1;
        else
            Cur -= 1;
    }

    public virtual void Main()
    {
    }
}
