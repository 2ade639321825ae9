/*
 * Holds a question's text, its answers each tagged with a QuestionType, and a list of follow-up
 * questions that ForceNextQuestion queues by index, skipping out-of-range or empty slots.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class AnswerScript
{
	public string Answer;
	public Helper.QuestionType QuestionType;
}

public class QuestionScript : MonoBehaviour
{
	public int ID;
	public string Question;
    public int DefaultAnswer = 1;
    public List<AnswerScript> Answers = new List<AnswerScript> 
    {
        new AnswerScript(),
        new AnswerScript(),
        new AnswerScript()
    };
	public List<QuestionScript> NextQuestion = new List<QuestionScript>(3);

	public void ForceNextQuestion(int index)
	{
		if (index < NextQuestion.Count && NextQuestion[index] != null) {
			QuestionManager.Instance.ForceNextQuestion(NextQuestion[index]);
		}
	}
}
