using UnityEngine;

// A line of text in the scene; '|' breaks it into lines.
public class MeshText : MonoBehaviour
{
    [SerializeField]
    private string _text = string.Empty;

    public string Text
    {
        get { return _text; }
        set { _text = value ?? string.Empty; }
    }

    public void Write(string text)
    {
        Text = text;
    }

    public void Write(string text, int size)
    {
        Text = text;
    }
}
