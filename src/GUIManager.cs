/*
 * Passes a question or game summary to its window's PrepareWindow before showing it; the welcome
 * window is shown with nothing to prepare.
 */
using UnityEngine;

public class GUIManager : Singleton<GUIManager>
{
	[SerializeField]
	private GUIQuestionWindow questionWindow;
	[SerializeField]
	private GUISummaryWindow summaryWindow;
	[SerializeField]
	private GUIBaseWindow welcomeWindow;

	public void ShowQuestion(QuestionScript question)
	{
		questionWindow.PrepareWindow(question);
		questionWindow.Show();
	}

	public void ShowGameSummary(GameSummary gs)
	{
		summaryWindow.PrepareWindow(gs);
		summaryWindow.Show();
	}

	public void ShowWelcomeWindow()
	{
		welcomeWindow.Show();
	}
}
