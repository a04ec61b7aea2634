using UnityEngine;

[System.Serializable]
public class User : MonoBehaviour
{
    public UnityEngine.UI.InputField field;



    public virtual void Start()
    {
        // Fills the input field with the stored "user" name.
        field.text = PlayerPrefs.GetString("user");
    }

    public virtual void Update()
    {
    }

    public virtual void Main()
    {
    }
}
