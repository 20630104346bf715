// Stand-in for NGUI, the UI widget library: widgets only hold what they would draw, and a tap is the
// OnClick message that NGUI sends to the tapped object, which UIEventListener hands to its onClick.
using UnityEngine;

public class UILabel : MonoBehaviour
{
    public string text = "";
}

public class UISprite : MonoBehaviour
{
    public string spriteName = "";
    public Color color = Color.white;

    // Sizes the widget to its sprite; with nothing drawn there is nothing to size.
    public void MakePixelPerfect() { }
}

public class UIEventListener : MonoBehaviour
{
    public delegate void VoidDelegate(GameObject go);
    public VoidDelegate onClick;

    void OnClick()
    {
        if (onClick != null) onClick(gameObject);
    }

    public static UIEventListener Get(GameObject go)
    {
        UIEventListener listener = go.GetComponent<UIEventListener>();
        return listener ? listener : go.AddComponent<UIEventListener>();
    }
}
