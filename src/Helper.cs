/// <summary>
/// The enums that the scripts share.
/// </summary>
public static class Helper
{
	/// <summary>
	/// How many vehicles of a kind spawn; any rarity other than Single and Rare is the common one.
	/// </summary>
	public enum Rarity
	{
		Single,
		Rare,
		Common
	}

	public enum GameResult
	{
		Terror,
		Neutral,
		Prosperity
	}

	public enum QuestionType
	{
		Positive,
		Neutral,
		Negative,
		VeryNegative
	}

	public enum ChangeState
	{
		Up,
		Down,
		DoubleDown
	}
}
