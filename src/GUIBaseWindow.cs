/*
 * Minimal window that only toggles its object's activity; StartGame hides it, then starts the next
 * game time cycle.
 */
using UnityEngine;

public class GUIBaseWindow : MonoBehaviour, IGUIWindow<QuestionScript>
{
	public void Show()
	{
		gameObject.SetActive (true);
	}

	public void Hide()
	{
		gameObject.SetActive (false);
	}

	/// <summary>
	/// The question is ignored here.
	/// </summary>
	public void PrepareWindow(QuestionScript question)
	{
	}

	private void StartGame()
	{
		Hide ();
		Singleton<GameTimeManager>.Instance.StartNextCycle ();
	}
}
