// A stand-in for the Unity engine's UI: the two texts that src/ reads and writes.
namespace UnityEngine.UI;

public class Text : Component
{
    public string text;
}

public class InputField : Component
{
    public string text;
}
