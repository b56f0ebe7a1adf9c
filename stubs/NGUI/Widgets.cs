// Small working replacement for NGUI's widgets, written from the game's calls: state only, nothing
// is drawn.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public float alpha = 1;
}

public class UILabel : UIWidget
{
	public string text = "";
}

public class UISprite : UIWidget
{
}

public class UISlider : MonoBehaviour
{
	public float value;
}

public class UIButton : MonoBehaviour
{
}

public class UIToggle : MonoBehaviour
{
}
