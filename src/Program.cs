namespace PolyWobble
{
#if WINDOWS || LINUX || MAC
	/// <summary>
	/// The main class.
	/// </summary>
	static class Program
	{
		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		static void Main(string[] args)
		{
			// On the desktop the game reads the keyboard and mouse.
			Global.WindowsGame = true;
			using (Game1 game = new Game1())
			{
				game.Run();
			}
		}
	}
#endif
}
