/*
 * Runs the question loop. At Start it initialises and then hooks up every IInitializable and
 * IEventHandler under Map and subscribes itself to answers, each of which advances the question
 * count and adjusts the score. GetNextQuestion, called after each day cycle, shows the next
 * question or, once the count reaches the number of question lists, ends the game with a result
 * banded by score.
 */
using UnityEngine;
using Random = UnityEngine.Random;

public class GameManager : Singleton<GameManager>, IEventHandler
{
    [SerializeField]
	private GameObject Map;
    [SerializeField]
	private int QuestionNum;
	private int playerProgress;

	[Header("Gameplay")]
    [SerializeField]
	private int WaitTime = 5;
    [SerializeField]
	private int LastQuestionIndex = 15;

	[Header("Result")]
    [SerializeField]
	private int NeutralMark = 5;
    [SerializeField]
	private int ProsperityMark = 25;

	void Start()
	{
		Init();
		AddEventHandler();
	}

	void OnDestroy()
	{
        if (!Map)
        {
            return;
        }
		Component[] handlers = Map.GetComponentsInChildren(typeof(IEventHandler));
		foreach(Component c in handlers)
		{
			(c as IEventHandler).RemoveEventHandler();
		}

		RemoveEventHandler();
	}

	public void GetNextQuestion()
	{
		if (QuestionNum >= LastQuestionIndex) 
		{
			EndGame();
		}
		else
		{
			GUIManager.Instance.ShowQuestion(QuestionManager.Instance.GetQuestion(QuestionNum));
		}
	}

	private void Init()
	{
		// All children are initialised before any is subscribed, so listeners such as
		// SectorListenerScript hold their references before an answer can arrive.
		Component[] initializables = Map.GetComponentsInChildren(typeof(IInitializable));
		foreach(Component c in initializables)
		{
			(c as IInitializable).Init();
		}

		Component[] handlers = Map.GetComponentsInChildren(typeof(IEventHandler));
		foreach(Component c in handlers)
		{
			(c as IEventHandler).AddEventHandler();
		}

		QuestionNum = 0;
		playerProgress = 0;
		// Overrides the inspector value: the game always lasts as many questions as
		// QuestionManager has lists.
		LastQuestionIndex = QuestionManager.Instance.GameLength;
	}

	public void AddEventHandler()
	{
		GameEvents.Instance.SubscribeToAnswer(WaitForNextQuestion);
	}

	public void RemoveEventHandler()
	{
		GameEvents.Instance.UnSubscribeToAnswer(WaitForNextQuestion);
	}

	private void EndGame()
	{
		var summary = new GameSummary
		{
			GameResult = PlayerResult()
		};

		GUIManager.Instance.ShowGameSummary(summary);
		GameEvents.Instance.RaiseFinish(summary.GameResult);
	}
	
	private void WaitForNextQuestion(int id, Helper.QuestionType answer)
	{
		QuestionNum++;
		// Example: Positive, Neutral, Negative gives 4 + 1 - 2 = 3.
		switch(answer)
		{
		case Helper.QuestionType.Positive:
			playerProgress += 4;
			break;
		case Helper.QuestionType.Neutral:
			playerProgress += 1;
			break;
		case Helper.QuestionType.Negative:
			playerProgress -= 2;
			break;
		case Helper.QuestionType.VeryNegative:
			playerProgress -= 5;
			break;
		}
		Debug.Log("Question number: " + QuestionNum + ". Waiting for next question\nQuestion ID: " + id + " Answer: " + answer + ". PlayerProgress: " + playerProgress);
	}

	private Helper.GameResult PlayerResult()
	{
		// With the default marks 5 and 25, a score of 5 or less is Terror, 6 to 25 Neutral, and 26
		// or more Prosperity.
		if (playerProgress <= NeutralMark) 
		{
			return Helper.GameResult.Terror;
		}
		else if (playerProgress <= ProsperityMark) 
		{
			return Helper.GameResult.Neutral;
		}

		return Helper.GameResult.Prosperity;
	}
}
