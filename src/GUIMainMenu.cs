/*
 * Menu handlers that load the main scene, open or close credits, or quit.
 */
using UnityEngine;

public class GUIMainMenu : MonoBehaviour 
{
	public GameObject Menu;
	public GameObject CreditsWindow;

	private void StartGame()
	{
		Application.LoadLevel ("MainScene");
	}

	private void ShowCredits()
	{
		// Every object under Menu that has DisableButton gets it while credits show; others are
		// skipped without error.
		Menu.BroadcastMessage ("DisableButton", SendMessageOptions.DontRequireReceiver);
		CreditsWindow.SetActive (true);
	}

	private void HideCredits()
	{
		Menu.BroadcastMessage ("EnableButton", SendMessageOptions.DontRequireReceiver);
		CreditsWindow.SetActive (false);
	}

	private void QuitGame()
	{
		Application.Quit ();
	}
}
