/*
 * Turns this object's UIButton on or off through private methods that BroadcastMessage reaches by
 * name.
 */
using UnityEngine;

public class ButtonController : MonoBehaviour 
{
	private UIButton button;

	public UIButton Button
	{
		get
		{
			// Looks up the component once, then reuses the cached reference.
			return button ?? (button = GetComponent<UIButton> ());
		}
	}

	private void EnableButton()
	{
		Button.isEnabled = true;
	}

	private void DisableButton()
	{
		Button.isEnabled = false;
	}
}
