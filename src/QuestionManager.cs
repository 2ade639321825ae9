/*
 * Serves questions by index, picking one at random from the list for that step, unless a follow-up
 * was forced, which is served once and then cleared.
 */
using System.Collections.Generic;
using UnityEngine;

public class QuestionManager : Singleton<QuestionManager>
{
	[System.Serializable]
	private class QuestionList
	{
		public List<QuestionScript> Questions;
	}

	[SerializeField]
	private List<QuestionList> QuestionLists;
	[SerializeField]
	private QuestionScript forceQuestion;

	public int GameLength
	{
		get 
		{
			if (QuestionLists != null) 
			{
				return QuestionLists.Count;
			}
			return 0;
		}
	}

	public QuestionScript GetQuestion(int i)
	{
		if (forceQuestion) 
		{
			var temp = forceQuestion;
			forceQuestion = null;
			return temp;
		}
		if (i < QuestionLists.Count) 
		{
			// Random.Range with int bounds excludes the maximum, so any question in the list can
			// be picked.
			return QuestionLists[i].Questions[Random.Range(0, QuestionLists[i].Questions.Count)];
		}
		return null;
	}

	public void ForceNextQuestion(QuestionScript question)
	{
		forceQuestion = question;
	}
}
