/*
 * Shows the end-of-game title and medal for the summary's result, and loads the Menu scene when
 * closed.
 */
using UnityEngine;

public class GUISummaryWindow : MonoBehaviour, IGUIWindow<GameSummary>
{
	[SerializeField]
	private UILabel titleLabel;
	[SerializeField]
	private UISprite medalSprite;

	/// <summary>
	/// Titles are public, so inspector values replace these defaults.
	/// </summary>
	public string ProsperityTitle = "ProsperityTitle";
	public string NeutralTitle = "NeutralTitle";
	public string TerrorTitle = "TerrorTitle";

	/// <summary>
	/// Sprite names assigned to medalSprite for each result.
	/// </summary>
	private string ProsperityMedal = "shieldZlota";
	private string NeutralMedal = "shieldNeutralna";
	private string TerrorMedal = "shieldDemoniczna";

	public void Show()
	{
		gameObject.SetActive (true);
	}

	public void Hide()
	{
		gameObject.SetActive (false);
	}

	public void PrepareWindow (GameSummary summary)
	{
		titleLabel.text = PlayerTitle (summary.GameResult);
		medalSprite.spriteName = PlayerMedal (summary.GameResult);
	}

	private string PlayerTitle(Helper.GameResult result)
	{
		switch (result) {
		case Helper.GameResult.Prosperity:
			return ProsperityTitle;
		case Helper.GameResult.Terror:
			return TerrorTitle;
		// Any result other than Prosperity or Terror gets the neutral title.
		default:
			return NeutralTitle;
		}
	}

	private string PlayerMedal(Helper.GameResult result)
	{
		switch (result) {
		case Helper.GameResult.Prosperity:
			return ProsperityMedal;
		case Helper.GameResult.Terror:
			return TerrorMedal;
		// Likewise, any other result gets the neutral medal.
		default:
			return NeutralMedal;
		}
	}

	private void CloseWindow()
	{
		Hide ();
		// The Menu scene loads only after the window is hidden.
		Application.LoadLevel ("Menu");
	}
}
