namespace PolyWobble
{
	/// <summary>
	/// States of the garden kiosk's state machine, held as an int in BotLogic.BotStatus.
	/// ReadyToReceive must be 0: BotStatus starts at 0 and GizmoPart resets it to 0 before a tour
	/// or quiz may start. RotatePoly is the idle state after a tour movie, which neither the tour
	/// nor the quiz flow acts on.
	/// </summary>
	public enum Bot
	{
		ReadyToReceive = 0,
		Start,
		Wait,
		WaitForA,
		StartMovie,
		StartQuiz,
		PrepareToPose1,
		PrepareToPose2,
		PrePoseEndTour,
		PostBadEndQuestionWait,
		PostQuizQuestionWait,
		RotatePoly
	}
}
