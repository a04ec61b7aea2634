/*
 * These are button actions configured per instance: one opens a profile URL ending in Name, and
 * two load the scene whose index is Level truncated to an int.
 */
using UnityEngine;

[System.Serializable]
public class Link : MonoBehaviour
{
    public string Name;
    public float Level;



    public virtual void Start()
    {
    }

    public virtual void OpenTwitter()
    {
        Application.OpenURL("https://twitter.com/" + Name);
    }

    public virtual void Scene()
    {
        Application.LoadLevel((int)Level);
    }

    public virtual void SaveUserName()
    {
        // Saves this object's Text as "user", the key Control.Start checks, before changing scene.
        PlayerPrefs.SetString("user", GetComponent<UnityEngine.UI.Text>().text);
        Application.LoadLevel((int)Level);
    }

    public virtual void Main()
    {
    }
}
