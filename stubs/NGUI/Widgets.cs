// Stand-ins for the NGUI widgets the scripts use: each keeps its one field and draws nothing.
// NGUI tells a clicked object with an OnClick message; the host's `call` sends it.
using UnityEngine;

public class UILabel : MonoBehaviour
{
    public string text;
}

public class UIButton : MonoBehaviour
{
    public Color defaultColor;
}

public class UISlider : MonoBehaviour
{
    public float value;
}
