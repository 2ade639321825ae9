/*
 * Component holding a Helper.GameResult value as its only member.
 */
using UnityEngine;

public class GameSummary : MonoBehaviour {
	

	
	public Helper.GameResult GameResult;
}
