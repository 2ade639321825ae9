/*
 * Shows a question with its answers and a countdown. A chosen answer, or the default answer when
 * time runs out, is passed to the question, raised through GameEvents with that answer's type, and
 * the window hides. PrepareWindow must run before Show, since the timeout reads currentQuestion.
 */
using UnityEngine;
using System.Collections;

public class GUIQuestionWindow : MonoBehaviour, IGUIWindow<QuestionScript> 
{
	const string counterFormat = "Time left\n{0}";

	[SerializeField]
	private UILabel questionLabel;
	[SerializeField]
	private UILabel[] answerLabels = new UILabel[3];
	[SerializeField]
	private UILabel timerLabel;

	[SerializeField]
	private int CounterSet = 5;

	private QuestionScript currentQuestion;

	public void Show()
	{
		gameObject.SetActive (true);
		StartCoroutine (Counter ());
	}

	public void Hide()
	{
		gameObject.SetActive (false);
		StopCoroutine (Counter ());
	}

	public void PrepareWindow(QuestionScript question)
	{
		currentQuestion = question;

		questionLabel.text = question.Question;

		// Answers needs at least as many entries as answerLabels.
		for(int i = 0; i < answerLabels.Length; ++i)
		{
			answerLabels[i].text = question.Answers[i].Answer;
		}

		timerLabel.text = string.Format (counterFormat, CounterSet);
	}

	private void AnswerQuestion(int answer)
	{
		currentQuestion.ForceNextQuestion (answer);
		Singleton<GameEvents>.Instance.RaiseQuestionAnswered (currentQuestion.ID, currentQuestion.Answers[answer].QuestionType);
		Hide ();
	}

	/// <summary>
	/// Button callbacks map to answer indexes 0, 1 and 2.
	/// </summary>
	private void Answer1()
	{
		AnswerQuestion (0);
	}

	private void Answer2()
	{
		AnswerQuestion (1);
	}

	private void Answer3()
	{
		AnswerQuestion (2);
	}

	/// <summary>
	/// With CounterSet 5 the label shows 5 down to 0 one second apart, so the default answer fires
	/// after about six seconds. If the window is deactivated first, the loop ends without
	/// answering.
	/// </summary>
	IEnumerator Counter()
	{
		int counter = CounterSet;
		while(counter >= 0)
		{
			if(!gameObject.activeInHierarchy)
			{
				yield break;
			}
			timerLabel.text = string.Format (counterFormat, counter);
			yield return new WaitForSeconds (1);
			counter--;
		}
		AnswerQuestion (currentQuestion.DefaultAnswer);
	}
}
