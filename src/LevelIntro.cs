using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Content;

namespace PolyWobble
{
	static class LevelIntro
	{
		#region Variables
		public const int IntroComplete = 0;
		// With polys, were using 99 to flag a skip...
		public const int IntroSkip = 99;
		/// <summary>
		/// The intro steps are 2 show INTRO2, 3 wait for A, 4 float the player, 5 choose INTRO3 or
		/// finish, 6 wait for A, then 0. 99 leads to 100, then 0.
		/// </summary>
		public static int IntroStatus = 1;
		private static float FloatPolysTime = 1000f; // we want to wait to float polys.
		private static float FloatPlayerTime = 1700; // we want to wait to float player.
		#endregion Variables

		// Lots done here to coordinate the intro from the user into the game
		public static void DoLevelIntro(ref Matrix projectionMatrix, Level level, ref BoundingSphere cameraSphere)
		{
			switch (IntroStatus)
			{
				case 2:
					FloatPolysTime = 1000f;
					FloatPlayerTime = float.MaxValue;
					// The poly float clock starts now. The player float is held back until the
					// text is dismissed.
					FloatPolysTime = Global.timeNow;
					IntroStatus = 3;
					ScreenPrinter.ShowTextBox(level, "INTRO2");
					break;
				case 3:  // the player squeezes the mouse to get the text to go away
					if (Inputs.AButtonDownEvent)
					{
						if (Global.game.IsMouseVisible)
						{
							Inputs.ShowMouse(false);
							// The A event is consumed only when the mouse was visible.
							Inputs.AButtonDownEvent = false;
						}
						IntroStatus = 4;
						FloatPlayerTime = Global.timeNow;
						ScreenPrinter.ClearListForSure();
					}
					break;
				case 5:
					// In trial mode, levels 2 to 4 still show INTRO3. Other levels above 1 skip
					// it, and level 1 and below always show it.
					if(Guide.IsTrialMode && Global.LevelInx > 1 && Global.LevelInx < 5)
					{
						IntroStatus++;
						ScreenPrinter.ShowTextBox(level, "INTRO3");

					}
					else if (Global.LevelInx > 1)
					{
						IntroStatus = IntroComplete;
					}
					else
					{
						IntroStatus++;
						ScreenPrinter.ShowTextBox(level, "INTRO3");
					}
					break;
				case 6:  // Develper folks says press A button
					if (Inputs.AButtonDownEvent || Global.MakingMovie)
					{
						if (Global.game.IsMouseVisible)
						{
							Inputs.ShowMouse(false);
							Inputs.AButtonDownEvent = false;
						}
						IntroStatus = IntroComplete;
						ScreenPrinter.ClearListForSure();
					}
					break;
				case IntroSkip:
					IntroStatus++;
					ScreenPrinter.ClearListForSure();
					break;
				case 100: // if we change the intro status to "100", then we'll end the intro now
					// clear "out" the intro status
					IntroStatus = IntroComplete;
					break;
				case 4:
					break;
			}
			// While floating, the poly and spinner passes below are skipped. When the float ends,
			// the status moves from 4 to 5.
			if (GamePlay.PlayerFloatingNow)
			{
				GamePlay.FloatThePlayer(projectionMatrix, level);
				if (!GamePlay.PlayerFloatingNow) // hit it this time
				{
					// This pushes the trigger time out so the timeNow check below does not start a
					// float again.
					FloatPlayerTime = float.MaxValue; // float no more
					IntroStatus++;
				}
				return;
			}
			if (Global.timeNow > FloatPlayerTime)
			{
				Camera.oldCameraPosition = Camera.cameraPosition;
				GamePlay.floatPlayerToStart(level, false);
			}
			// float all the polys
			foreach (GamePart part in level.GameParts)
			{
				pt typestt = part.type;
				if (typestt == pt.chasePoly)
				{
					PolyChasePart poly = (PolyChasePart)part;
					if (poly.polyFloating)
					{
						Polyhedra.FloatThisPoly(poly, level);
					}
					else
					{
						if (!poly.initialPolyFloatComplete)
						{
                            // Each poly starts floating once the time since FloatPolysTime passes
                            // its typeInx, which staggers them.
                            Polyhedra.ProcessPoly(projectionMatrix, poly, Global.timeNow - FloatPolysTime > poly.typeInx);
						}
						else
						{
							Polyhedra.SetPolyWorldMatrix(poly);
						}
					}
				}
			}
			// yes, this has to be done twice, so these two passes must be separate
			foreach (GamePart part in level.GameParts)
			{
				if (part is SpinnerPart || part is AntPart)
				{
					part.Update(projectionMatrix);
				}
			}

		}

	}
}
