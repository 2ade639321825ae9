/*
 * Holds two multicast delegates, one for answered questions and one for game end, that managers
 * subscribe to and raise through these methods. Raising one with no subscribers does nothing,
 * because of the null checks.
 */
using UnityEngine;

public class GameEvents : Singleton<GameEvents>
{
	public delegate void QuestionDelegate(int id, Helper.QuestionType answer);
	public QuestionDelegate OnQuestionAnswered;

	public delegate void FinishDelegate(Helper.GameResult result);
	public FinishDelegate OnFinishGame;

	public void SubscribeToAnswer(QuestionDelegate method)
	{
		OnQuestionAnswered += method;
	}

	public void UnSubscribeToAnswer(QuestionDelegate method)
	{
		if (OnQuestionAnswered != null) 
		{
			OnQuestionAnswered -= method;
		}
	}

	/// <summary>
	/// Subscribers run one after another in the order they were added, before this call returns.
	/// </summary>
	public void RaiseQuestionAnswered(int id, Helper.QuestionType answer)
	{
		if (OnQuestionAnswered != null) 
		{
			OnQuestionAnswered(id, answer);
		}
	}

	public void SubscribeToFinish(FinishDelegate method)
	{
		OnFinishGame += method;
	}

	public void UnSubscribeToFinish(FinishDelegate method)
	{
		if (OnFinishGame != null) 
		{
			OnFinishGame -= method;
		}
	}

	public void RaiseFinish(Helper.GameResult result)
	{
		if (OnFinishGame != null) 
		{
			OnFinishGame(result);
		}
	}
}
