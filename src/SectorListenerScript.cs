/*
 * Reacts to answers to one chosen question by changing the state of the SectorScript on the same
 * object. Each answer type is mapped, per sector, to a reaction type: Positive steps the sector
 * up, Negative steps it down one and VeryNegative down two, while Neutral leaves it as it is. The
 * sector reference is taken in Init, so Init has to run before the first answer arrives.
 */
using UnityEngine;

[RequireComponent(typeof(SectorScript))]
public class SectorListenerScript : MonoBehaviour, IEventHandler, IInitializable 
{
	[System.Serializable]
	private class QuestionReaction
	{
		public Helper.QuestionType OnPositive;
		public Helper.QuestionType OnNeutral;
		public Helper.QuestionType OnNegative;
		public Helper.QuestionType OnVeryNegative;
	}
	
	[SerializeField]
	private int requestedQuestionID;
	[SerializeField]
	private QuestionReaction reactionOnAnswers;
	
	private SectorScript sectorScript;

	public void Init()
	{
		sectorScript = GetComponent<SectorScript>();
	}

	public void AddEventHandler()
	{
		GameEvents.Instance.SubscribeToAnswer(OnAnswered);
	}
	
	public void RemoveEventHandler()
	{
		GameEvents.Instance.UnSubscribeToAnswer(OnAnswered);
	}	

	private void OnAnswered(int questionID, Helper.QuestionType answer)
	{
		if (requestedQuestionID == questionID) 
		{
			TranslateToReaction(answer);
		}
	}

	private void TranslateToReaction(Helper.QuestionType answer)
	{
		switch(answer)
		{
		case Helper.QuestionType.Positive:
			MidReact(reactionOnAnswers.OnPositive);
			break;
			
		case Helper.QuestionType.Neutral:
			MidReact(reactionOnAnswers.OnNeutral);
			break;
			
		case Helper.QuestionType.Negative:
			MidReact(reactionOnAnswers.OnNegative);
			break;
			
		case Helper.QuestionType.VeryNegative:
			MidReact(reactionOnAnswers.OnVeryNegative);
			break;
		}
	}

	private void MidReact(Helper.QuestionType type)
	{
		switch(type)
		{
		case Helper.QuestionType.Positive:
			PositiveReaction();
			break;
		case Helper.QuestionType.Negative:
			NegativeReaction();
			break;
		case Helper.QuestionType.VeryNegative:		
			VeryNegativeReaction();
			break;
		}
	}

	private void PositiveReaction()
	{
		sectorScript.ChangeState(Helper.ChangeState.Up);
	}
	
	private void NegativeReaction()
	{
		sectorScript.ChangeState(Helper.ChangeState.Down);
	}
	
	private void VeryNegativeReaction()
	{
		sectorScript.ChangeState(Helper.ChangeState.DoubleDown);
	}
}
