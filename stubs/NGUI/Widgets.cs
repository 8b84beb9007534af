// Stand-in for NGUI's widgets (UILabel, UISprite, UIButton, UIToggle, UIInput, UIProgressBar, UISlider, UIPanel): plain
// components holding what the game sets and reads; nothing is drawn.
using UnityEngine;

public class UIPanel : MonoBehaviour
{
    public int depth;
}

public class UILabel : MonoBehaviour
{
    public string text = "";
}

public class UISprite : MonoBehaviour
{
    public string spriteName;
    public Color color = Color.white;
    float _fill = 1f;
    public float fillAmount { get { return _fill; } set { _fill = Mathf.Clamp01(value); } }
}

public class UIButton : MonoBehaviour
{
    string _normal;
    // Like NGUI, setting the normal sprite also shows it on this object's sprite.
    public string normalSprite
    {
        get { return _normal; }
        set
        {
            _normal = value;
            UISprite sp = GetComponent<UISprite>();
            if (sp != null) sp.spriteName = value;
        }
    }
}

public class UIToggle : MonoBehaviour
{
    public bool value;
    void OnClick() { value = !value; }
}

public class UIInput : MonoBehaviour
{
    public UILabel label;
    string _value = "";
    public string value
    {
        get { return _value; }
        set { _value = value ?? ""; if (label != null) label.text = _value; }
    }
}

public class UIProgressBar : MonoBehaviour
{
    float _value = 1f;
    public float value { get { return _value; } set { _value = Mathf.Clamp01(value); } }
}

public class UISlider : UIProgressBar { }
