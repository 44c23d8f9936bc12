namespace PolyWobble
{
	/// <summary>
	/// Which flow BotLogic.Adjust runs for the pressed kiosk; BotLogic.switcher is -1 before any.
	/// </summary>
	public enum BotControl
	{
		TourBot = 0,
		QuizBot = 1
	}
}
