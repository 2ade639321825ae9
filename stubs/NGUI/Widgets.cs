// Stand-in for NGUI's widgets: they hold the state that the scripts set and show it in ToString.
// Clicks are the host's part: a button sends its method's name to its target.
using UnityEngine;

public class UIButton : MonoBehaviour
{
	public bool isEnabled = true;

	public override string ToString()
	{
		return "button " + (isEnabled ? "enabled" : "disabled");
	}
}

public class UILabel : MonoBehaviour
{
	public string text;

	public override string ToString()
	{
		return "label \"" + text.Replace("\n", "\\n") + "\"";
	}
}

public class UISprite : MonoBehaviour
{
	public string spriteName;

	public override string ToString()
	{
		return "sprite " + spriteName;
	}
}
