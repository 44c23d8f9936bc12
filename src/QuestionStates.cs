namespace PolyWobble
{
	/// <summary>
	/// Named values of LevelQuestions.QuestionStatus, whose states are listed on LevelQuestions.
	/// </summary>
	static class QuestionStates
	{
		/// <summary>The glide to the intro point: from here on the questions are shown.</summary>
		public const int intro = 1;
		/// <summary>Start question time, where the question list is chosen.</summary>
		public const int chooseQuestIn = 3;
		/// <summary>The answer loop, where the player clicks or enters the shape's name.</summary>
		public const int ENTER_WORD = 4;
		/// <summary>Past every state whose boxes wait for A, so later boxes flash.</summary>
		public const int ENTER_QUESTION = 13;
		/// <summary>Level complete: its box records the best times.</summary>
		public const int TRIAL_END = 23;
		/// <summary>A credits screen; the state machine has none, so parts are never hidden for it.</summary>
		public const int fileData = -1;
	}
}
