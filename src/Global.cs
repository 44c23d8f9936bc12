using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Storage;

namespace PolyWobble
{
	static class Global
	{

		public const int cSaveSettings = 17;
		public static Stack<int> screenStack;
		public static Stack<bool> mouseVisiblityStack;
		public static LoadSave LdSv;
		public static PlayerIndex playerIndex = PlayerIndex.One;

		public static Game game;

		/// <summary>
		/// This holds the game clock in seconds. Plate and flight timings are all measured against
		/// it.
		/// </summary>
		public static float timeNow = 0;
		public static float levelStartTime = 0;

		public static int windowWidth;
		public static int windowHeight;

		public static string SaveLoadText = "";
		public static bool showSaveLoadText = false;

		// Storage device selected by the user.  
		public static StorageDevice storageDevice;

		public static void PushScreenOntoStack(int screenToPush)
		{
			screenStack.Push(screenToPush);
		}

		public static void PopScreenFromStack()
		{
			screenStack.Pop();
		}

		public static float trialViewTimeLimit = 45f; // seconds

		public static bool WindowsGame = false;

		public static bool KeyboardInput = false;
		
		/// <summary>
		/// The seed is the truncated tick count, so each run gets a different sequence.
		/// </summary>
		public static Random random = new Random((int)DateTime.Now.Ticks);

		public static bool getAllKeys = false;
		public static bool GetAllChasePolys = false;

		public static bool noThreats = false;

		public static int testGameLogic = -2;

		public static int testLevel = 1;
		public static bool AllowProgressChanges = false;
		public static bool WasChangingProgress = false;
		public static byte HitScreenRedTransparency = 0;
		
		public static bool MakingMovie = false;
		
		public static  Single TotalElapsedTime = 0f;

		public static bool AutoPress = false;

		/// <summary>
		/// This must match the level's index in the per-level part lists. Post and dolmen collision
		/// is skipped when it is 5.
		/// </summary>
		public static int LevelInx = 0; // align with Level Row and Level for partslists
		public static Level currentLevel = null;

		/// <summary>
		/// This is the camera height above the ground. Flight end points add it to, or set it as,
		/// their Y value.
		/// </summary>
		public static int eyeHeight = 35;
		public static bool ShowLandscapeHeights = false;

		//needed for RailGamePlay
		public static bool ignoreTriggers = false;

		// help counter
		public static int LastTip = 9; // not a multiple of 3 from last press

		public static bool makeAndTestMovies = false; // set this to true to generate movies - or false to run normally

		public static bool ReMakeMainMenu = false;

		/// <summary>
		/// Folder prefix of the trial ending picture's asset name; empty for the one picture shipped.
		/// </summary>
		public static string PathID = "";

		public static string debugString = "";

		public static bool Debug = false;
		public static int DebugCt = 0;

		public static bool quickLevels = false;  // for testing only

		public static bool StartAtLastPosition = false;

		// EnvLight params
		public static Single InstAmbientLight = 0.5f;
		public static Single InstRobotAmbientLight = 0.6f;
		public static Single InstStandardAmbientLight = 0.5f;

		public static Vector3 InstLightDirection = new Vector3(-1, -1, 1);
		public static Vector3 InstRobotLightDirection = new Vector3(0.415f, -0.96f, 1);
		public static Vector3 InstStandardLightDirection = new Vector3(-1, -1, 1);

		public static CameraLocAndRot BadEndJumpLandingPoint;

		public static Single LandAmbientLight;
		public static Vector3 LandLightDirection;

	}
}
