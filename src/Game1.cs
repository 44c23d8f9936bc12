/*
 * Drives the whole game through a stack of integer screen codes held in Global.screenStack: Update
 * and Draw each switch on the top code, so pushing a code shows a screen and popping returns to
 * the one beneath. Menus such as pause, buy, about and lost-device are built lazily into fields
 * the first frame their screen is on top, and setting a field to null or Global.ReMakeMainMenu to
 * true forces a rebuild. Storage work is chained by pushing several codes at once, so they run
 * top-down over successive frames. Level screens get a fresh Level subclass from SetupForGameLevel
 * and hand each frame to it, with HandleGamePadInputsForLevels diverting to pause or settings.
 */
#region Using Statements
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using System;
#endregion

namespace PolyWobble
{
	/// <summary>
	/// This is the main type for your game
	/// </summary>
	public class Game1 : Microsoft.Xna.Framework.Game
	{
		#region ========== CONSTANTS ==========

		/// <summary>
		/// Screen codes: each value is pushed onto Global.screenStack and selects a branch in
		/// Update and Draw; the level codes 3 to 7 map to the Level1 to Level5 classes in
		/// SetupForGameLevel.
		/// </summary>
		const int cGetStorageDeviceAndLoadLevelTimings = 1;
		const int cSplash = 2;
		const int cLevel1 = 3;
		const int cLevel2 = 4;
		const int cLevel3 = 5;
		const int cLevel4 = 6;
		const int cLevel5 = 7;
		const int cSettings = 8;
		/// <summary>
		/// Besides naming the about screen, cAbout doubles as the value stored in
		/// Progress.mLevelStatus to mark a level as earned; LevelStatusColor and the main menu's
		/// navigation test for exactly this value.
		/// </summary>
		const int cAbout = 10;
		const int cFinalExit = 11;
		const int cPause = 13;
		const int cTrialEnding = 14;
		const int cProgress = 15;
		const int cReAquire = 16;
		const int cSaveSettings = 17;
		const int cLoadUserSettings = 18;
		const int cLoadingLevel = 19;
		const int cLevelNotValid = 20;

		/// <summary>
		/// Menu press actions stored with menu items and read back in Update's switches; cMainMenu
		/// and cSettings also serve as actions, and cBuyNow is both an action and a screen code.
		/// </summary>
		const int cResume = 30;
		const int cMainMenu = 31;
		const int cBuy = 32;
		const int cExit = 33;
		const int cResumeHome = 34;
		const int cBuyNow = 35;

		#endregion

		#region ========== VARIABLES and OBJECTS ==========

		GraphicsDeviceManager graphics;
		GraphicsDevice device;
		Effect effect;
		Matrix projectionMatrix;

		//used by the hill-climbing movement
		bool mHillClimbing;
		/// <summary>
		/// Gate for hill climbing: mHillClimbing is true only while this is set and the A button is
		/// held, see HandleGamePadInputsForLevels.
		/// </summary>
		bool allowHillClimbing;
		//the levels:
		Level mSplash;
		/// <summary>
		/// When set, Draw pops the splash screen straight away, uncovering the main menu beneath
		/// it.
		/// </summary>
		bool mSkipSplashScreen;
		Level mLevel1;
		Level mLevel2;
		Level mLevel3;
		Level mLevel4;
		Level mLevel5;
		/// <summary>
		/// Menus built lazily on the first frame their screen is on top; null means rebuild next
		/// time.
		/// </summary>
		hhMenu mMainMenu;
		hhMenu mAbout;
		hhMenu mPause;
		hhMenu mBuy;
		hhMenu mReAcquire;
		hhMenu mLevelNotValid;
		Settings mSetSettings;
		Progress mProgress;

		/// <summary>
		/// Treated like a Y press on the next level frame, opening settings; cleared once used.
		/// </summary>
		bool forceYButtonDown;

		/// <summary>
		/// True from a GetStorageDevice call until the selector closes; shared by the startup
		/// storage screen and the lost-device screen.
		/// </summary>
		bool WaitingForStorageDevice = false;

		/// <summary>
		/// Compared with Global.TotalElapsedTime, to which Update adds frame time in seconds; in
		/// trial mode, once it is passed, levels jump to pause and the pause menu's Resume is
		/// disabled.
		/// </summary>
		float TrialModeTimeOutTime = 30000.0f;

		//used in splash screen:
		int MainMenuDefaultSelection;
		/// <summary>
		/// Size factor passed to the main menu's hhMenu constructor; Initialize sets it to 1.
		/// </summary>
		float mainScreenSizeFactor;

		/// <summary>
		/// When set, the pause screen treats the selected item as Exit on its next frame.
		/// </summary>
		bool mQuickOut;

		// menu item indices
		int pMarket;
		/// <summary>
		/// Indices returned by hhMenu when lines are added; the pause and buy menus both reuse
		/// pMarket, pMain and pExitGame, so these hold whichever menu was built last.
		/// </summary>
		int pResume;
		int pResumeHome;
		int pMain;
		int pExitGame;
		int pSettings;

		// frame rate display
		int frameRate;
		/// <summary>
		/// Draw counts frames; Update copies the count into frameRate once per second of game time
		/// when showFPS is on.
		/// </summary>
		int frameCounter;
		bool showFPS;
		bool showScreenStack;

		/// <summary>
		/// Field of view is Pi divided by this value: 5 gives 36 degrees at load, and the main menu
		/// switches to 4, which is 45 degrees.
		/// </summary>
		float projectionDivisor = 5.0f;
		/// <summary>
		/// Nonempty while the loading screen still has to be drawn; Draw clears it after showing it
		/// and Update then starts the level.
		/// </summary>
		string LoadingLevel = "";
		TimeSpan elapsedTime = TimeSpan.Zero;

		#endregion

		/// <summary>
		/// Pushing cMainMenu before cSplash leaves the splash screen on top, so popping it later
		/// uncovers the main menu, which stays at the bottom of the stack.
		/// </summary>
		public Game1()
		{

			// initialize text with player's gamertag if available

			Global.game = this;

			// Uses the default player index to seed the name shown in menus; with nobody signed in
			// the name is left as it was.
			SignedInGamer sGamer = Gamer.SignedInGamers[Global.playerIndex];
			if (sGamer != null)
				Inputs.playerName = sGamer.Gamertag;
			// Starts in game pad mode; the splash screen switches to keyboard mode on Enter or a
			// mouse click.
			Inputs.gamePadConnected = true;

			Global.screenStack = new Stack<Int32>();
			Global.mouseVisiblityStack = new Stack<Boolean>();

			Global.PushScreenOntoStack(cMainMenu);
			Global.PushScreenOntoStack(cSplash);

			Global.testGameLogic = -1; // 0 is Flatlands, 1 is Worms etc.

			graphics = new GraphicsDeviceManager(this);

			// Unlocking the frame rate lets the FPS counter in Update show the real rendering
			// speed rather than a vsync-capped rate.
			if (showFPS)
			{
				//turn off vertical sync and enable speedy thread to make the game run as fast as it can
				graphics.SynchronizeWithVerticalRetrace = false;
				this.IsFixedTimeStep = false;
			}

			Content.RootDirectory = "Content";
			// The gamer services component backs Gamer.SignedInGamers, the Guide and the storage
			// device selection used throughout Update.
			Components.Add(new GamerServicesComponent(this));

		}

		/// <summary>
		/// Builds a fresh level object for whichever level code is on top of the stack and makes it
		/// Global.currentLevel; any other code leaves currentLevel null and only shows the mouse. A
		/// new instance is created on every entry, so a replayed level starts from its constructor
		/// state.
		/// </summary>
		private void SetupForGameLevel()
		{
			// Cleared first so that a non-level top leaves no stale level behind for the null test
			// below.
			Global.currentLevel = null;
			switch (Global.screenStack.Peek())
			{
				case cLevel1:

					mLevel1 = new Level1(this.graphics, this.device, this.effect, this.Content, this.projectionMatrix);
					Global.currentLevel = mLevel1;
					break;
				case cLevel2:
					mLevel2 = new Level2(this.graphics, this.device, this.effect, this.Content, this.projectionMatrix);
					Global.currentLevel = mLevel2;
					break;
				case cLevel3:

					mLevel3 = new Level3(this.graphics, this.device, this.effect, this.Content, this.projectionMatrix);
					Global.currentLevel = mLevel3;
					break;
				case cLevel4:
					mLevel4 = new Level4(this.graphics, this.device, this.effect, this.Content, this.projectionMatrix);
					Global.currentLevel = mLevel4;
					break;
				case cLevel5:
					mLevel5 = new Level5(this.graphics, this.device, this.effect, this.Content, this.projectionMatrix);
					Global.currentLevel = mLevel5;
					break;
			}
			if (Global.currentLevel != null)
			{
				Inputs.ShowMouse(false);
				// Levels use a 60-degree field of view (Pi / 3); the level constructors above
				// received the previous matrix, but Update and Draw pass this new one to the level
				// every frame.
				this.projectionMatrix = Matrix.CreatePerspectiveFieldOfView(MathHelper.Pi / 3.0f, device.Viewport.AspectRatio, 1.0f, 15000.0f);

				Global.currentLevel.SetupToStartLevel();
			}
			else
			{
				Inputs.ShowMouse(true);
			}
		}

		/// <summary>
		/// Allows the game to perform any initialization it needs to before starting to run.
		/// This is where it can query for any required services and load any non-graphic
		/// related content.  Calling base.Initialize will enumerate through any components
		/// and initialize them as well.
		/// </summary>
		protected override void Initialize()
		{
			// The back buffer is sized to the current display mode but kept windowed; ApplyChanges
			// makes it take effect before components initialize.
			device = graphics.GraphicsDevice;
			LevelQuestions.device = device;

			// get the current display mode
			DisplayMode dm = device.DisplayMode;
			// set those as the backbuffer size
			Global.windowWidth = dm.Width;
			Global.windowHeight = device.DisplayMode.Height;

			mainScreenSizeFactor = 1.0f;

			graphics.PreferredBackBufferWidth = Global.windowWidth;
			graphics.PreferredBackBufferHeight = Global.windowHeight;
			graphics.IsFullScreen = false;
			graphics.ApplyChanges();

			// base.Initialize initializes components and calls LoadContent, so the LoadSave object
			// below is created after content is loaded and before the first Update.
			base.Initialize();

			Global.LdSv = new LoadSave();
		}

		/// <summary>
		/// LoadContent will be called once per game and is the place to load
		/// all of your content.
		/// </summary>
		protected override void LoadContent()
		{
			// Shares the device with Inputs and reads the title-safe area that ScreenPrinter and
			// the about screen use.
			device = graphics.GraphicsDevice;
			Inputs.device = device;

			Viewport vp = device.Viewport;
			ScreenPrinter.titleSafeArea = vp.TitleSafeArea;

			device.Clear(ClearOptions.Target | ClearOptions.DepthBuffer, Color.Black, 1, 0);

			Sounds.LoadContent(Content);

			// Initial projection at Pi / 5; the main menu and level setup replace it later.
			projectionMatrix = Matrix.CreatePerspectiveFieldOfView(MathHelper.Pi / projectionDivisor, device.Viewport.AspectRatio, 1.0f, 15000.0f);

			// The effect must be loaded before Draw, which sets its Textured technique and its
			// xView, xProjection, xWorld and xEnableLighting parameters each frame.
			effect = Content.Load<Effect>("effects");

			Geometric.SetBoundingBoxEffects(device);

			ScreenPrinter.ScreenPrinterSetup(graphics, device, Content, "SpriteFont2", "SpriteFont1");

			Inputs.ShowMouse(false);
		}

		/// <summary>
		/// UnloadContent will be called once per game and is the place to unload
		/// all content.
		/// </summary>
		protected override void UnloadContent()
		{
		}

		/// <summary>
		/// Allows the game to run logic such as updating the world,
		/// checking for collisions, gathering input, and playing audio.
		/// </summary>
		/// <param name="gameTime">Provides a snapshot of timing values.</param>

		bool beatLevel1DuringTrial;
		/// <summary>
		/// Buy-screen state: a failed marketplace call sets buyAttemptFailed, which changes the buy
		/// menu's text and stops automatic purchase; autoPurchase makes the buy menu act on its
		/// preselected Buy Game item without a button press.
		/// </summary>
		bool buyAttemptFailed;
		bool purchaseRequired;
		bool autoPurchase;

		/// <summary>
		/// Set when the main menu was built in trial mode; used to spot the switch to a full game
		/// after the Guide closes.
		/// </summary>
		bool trialModeMainMenu;

		/// <summary>
		/// Edge detector for the Guide overlay: set while it shows, then handled and cleared on the
		/// first frame after it closes.
		/// </summary>
		bool guideWasVisible;


		/// <summary>
		/// Runs once per frame: shared checks come first (Guide closing, exit keys, trial timeout),
		/// then a switch on the stack's top code handles exactly one screen. Screens change only by
		/// pushing or popping, so a change made here takes effect on the next frame, and Draw skips
		/// one frame after each change.
		/// </summary>
		protected override void Update(GameTime gameTime)
		{
			// Allows the game to exit
			if (Global.screenStack.Peek() != cSplash)
			{
				if (Guide.IsVisible)
				{
					guideWasVisible = true;
				}
				else if (guideWasVisible)
				{
					// Leaving trial mode while the Guide was open means the game was bought: every
					// level status is reset to 0, index 1 gets the earned marker back if level 1
					// was beaten during the trial, and the menu is rebuilt.
					if (trialModeMainMenu && !Guide.IsTrialMode)
					{
						// the player has become a real player, so
						// reset the level status to allow access to level 1,2 and 3
						// May later want to introduce more selective rules.
						Global.ReMakeMainMenu = true;
						trialModeMainMenu = false;
						for (int i = 0; i < 5; i++)
						{
							Progress.mLevelStatus[i] = 0; 
						}
						if(beatLevel1DuringTrial)
							Progress.mLevelStatus[1] = Game1.cAbout;
					}

					guideWasVisible = false;

					// A different signed-in profile, or none, sets newPlayerName; PW-Anon is the
					// name used when no profile is signed in.
					SignedInGamer sGamer = Gamer.SignedInGamers[Global.playerIndex];
					if (sGamer != null)
					{
						if (Inputs.playerName != sGamer.Gamertag)
							Inputs.newPlayerName = sGamer.Gamertag;
					}
					else
					{
						if (Inputs.playerName != "PW-Anon")
							Inputs.newPlayerName = "PW-Anon";
					}
					if (Inputs.newPlayerName != "")
					{
						// Pushed in this order so saving runs first under the old name;
						// cSaveSettings then switches playerName to newPlayerName, and
						// cLoadUserSettings loads the new profile's data and clears newPlayerName.
						// Nulling the settings and progress screens makes them rebuild from the
						// new data.
						mSetSettings = null;
						mProgress = null;
						Global.PushScreenOntoStack(cLoadUserSettings);
						Global.PushScreenOntoStack(cSaveSettings);
					}
				}

				Inputs.ProcessUserInputDevices(Global.playerIndex);
				// In game pad mode Escape exits; in keyboard mode the exit key is F1, read from
				// Inputs.keyboardState.
				if (Inputs.gamePadConnected)
				{
					KeyboardState kst = Keyboard.GetState();
					if (kst.IsKeyDown(Keys.Escape))
						this.Exit();

				}
				else
				{
					if (Inputs.keyboardState.IsKeyDown(Keys.F1))
						this.Exit();
				}

			}

			// Trial limit for levels with LevelInx 2 to 5: once the level's elapsed time passes
			// Global.trialViewTimeLimit, or the pause screen is on top, the level is torn down and
			// the stack unwound to the main menu, with every level status set to the earned
			// marker.
			if (Guide.IsTrialMode)
			{
				if (Global.currentLevel != null && Global.LevelInx > 1 && Global.LevelInx < 6)
				{
					if (Global.currentLevel.elapsedTime > Global.trialViewTimeLimit || Global.screenStack.Peek() == cPause)
					{
						if (Global.currentLevel == mLevel5)
							RecordPlay.EndMovieNow(mLevel5);
						Sounds.SetupMusicFade(5.0f);
						Sounds.StopAllCuedSounds(Global.currentLevel);
						Global.currentLevel = null;
						Global.LevelInx = 0;
						Global.ReMakeMainMenu = true;
						// Pops everything above the main menu, which the constructor placed at the
						// bottom, so the loop ends there.
						while (Global.screenStack.Peek() != Game1.cMainMenu)
							Global.PopScreenFromStack();
						// force all levels to not-valid, but note that the flatlands are OK
						for (int i = 0; i < 5; i++)
						{
							Progress.mLevelStatus[i] = Game1.cAbout; // any state >= 1 will work here
						}
					}
				}
			}

			
			// Frame time in seconds, e.g. a 16.7 ms frame gives about 0.0167; it feeds levels, the
			// splash animation and the running total.
			float elapsed = (float)gameTime.ElapsedGameTime.TotalMilliseconds / 1000.0f;
			Global.TotalElapsedTime += elapsed;

			switch (Global.screenStack.Peek())
			{
				// Startup storage step: the first frame with the Guide hidden opens the device
				// selector; later frames wait until it closes, then load level timings or fall
				// back to defaults with saving turned off, and pop to the screen beneath.
				case cGetStorageDeviceAndLoadLevelTimings:
					if (!WaitingForStorageDevice)
					{
						if (!Guide.IsVisible)
						{
							// If GetStorageDevice throws, the flag stays false and the call is
							// retried next frame.
							try
							{
								Global.LdSv.GetStorageDevice();
								WaitingForStorageDevice = true;
							}
							catch { }
						}
					}
					else
					{
						if (!LoadSave.StorageDeviceSelectorIsDisplayed)
						{
							// No device chosen: user settings are initialized and all later saving
							// and loading is skipped.
							if (Global.storageDevice == null)
							{
								WaitingForStorageDevice = false;
								LoadSave.saveAndLoadNothing = true;
								Global.LdSv.InitializeUserSettings();
								Global.SaveLoadText = "Game Data Initialized - no storage device";
								Global.PopScreenFromStack();
							}
							else if (Global.storageDevice.IsConnected)
							{
								try
								{
									Global.LdSv.LoadLevelTimings();
								}
								catch
								{
									Global.LdSv.InitializeLevelTimings();
									LoadSave.saveAndLoadNothing = true;
								}
								// The wait is over here too; left set, it would make a later
								// lost-device screen give up at once.
								WaitingForStorageDevice = false;
								Global.PopScreenFromStack();
							}
						}
					}
					break;
				// Splash: the first frame builds the splash scene and starts music; any of the
				// four pads that presses A, Start or B becomes Global.playerIndex and moves the
				// game on.
				case cSplash:
					if (mSplash == null)
					{
						mSplash = new Level(this.graphics, this.device, this.effect, this.Content, this.projectionMatrix);
						SplashScreen.AddModelsToList(mSplash, "Splash");
						SplashScreen.SetupSplashScreen(mSplash, device, graphics, Content);
						if(!Sounds.noMusic)
							Sounds.PlayMusic(2);
					}

					if (Global.WindowsGame)
					{
						KeyboardState kb_state = Keyboard.GetState();
						MouseState m_state = Mouse.GetState();
						// Enter or a left click switches to keyboard and mouse mode for the rest
						// of the session, which changes the exit key and the main menu's hint
						// text.
						if (kb_state.IsKeyDown(Keys.Enter) || m_state.LeftButton == ButtonState.Pressed)
						{
							// Fake that the game pad is not connected
							Inputs.gamePadConnected = false;
						}
						// Escape replaces the splash with the exit screen, which ends a full game
						// or shows the trial ending.
						if (kb_state.IsKeyDown(Keys.Escape))
						{
							// hide the title and get ready to exit
							Global.PopScreenFromStack();
							Global.PushScreenOntoStack(cFinalExit);
						}				
						
					}

					// Polls each of the four player indices in turn; break leaves only this loop,
					// so the splash still updates this frame.
					for (int i = 0; i < 4; i++)
					{
						Inputs.ProcessUserInputDevices((PlayerIndex)i);
						if (
							Inputs.AButtonDownEvent 
							|| Inputs.StartButtonDownEvent 
							|| Inputs.BButtonDownEvent
						)
						{
							if (Inputs.BButtonDownEvent)
							{
								Global.showSaveLoadText = true;
							}
							Global.playerIndex = (PlayerIndex)i;
							SplashScreen.EndScale = SplashScreen.endScaleMax;
							SplashScreen.rotInc = 0.0001f;
							SplashScreen.menuTime = true;
							SplashScreen.titleUp = false;
							// With saving off the name is UnSaved; otherwise it is the gamertag of
							// the chosen pad's profile, or PW-Anon if there is none.
							if (LoadSave.saveAndLoadNothing)
							{
								Inputs.playerName = "UnSaved";
							}
							else
							{
								Inputs.playerName = "PW-Anon";
								SignedInGamer sGamer = Gamer.SignedInGamers[Global.playerIndex];
								if (sGamer != null)
								{
									Inputs.playerName = sGamer.Gamertag;
								}
							}

							Inputs.ProcessUserInputDevices(Global.playerIndex);
							if (!Sounds.FadeoutMusic)
							{
								Sounds.SetupMusicFade(5.0f);
							}
							// Replaces the splash with cLoadUserSettings and, if no device was
							// chosen yet, puts the storage step above it, so the order becomes:
							// choose device, load settings, then the main menu left at the bottom.
							Global.PopScreenFromStack();
							Global.PushScreenOntoStack(cLoadUserSettings);
							if (!LoadSave.UserSelectedAStorageDevice)
							{
								Global.PushScreenOntoStack(cGetStorageDeviceAndLoadLevelTimings);
							}
							break;
						}
					}

					SplashScreen.elapsedTime += elapsed;

					SplashScreen.UpdateGame(projectionMatrix, mSplash, Inputs.gamePadState, Guide.IsTrialMode);

					break;
				// Pause screen, pushed by HandleGamePadInputsForLevels, which also clears mPause
				// so this menu is rebuilt on each pause.
				case cPause:
					// pause play - this is explicitly designed to be called from a level
					Inputs.ShowMouse(true);
					if (mPause == null)
					{
						// Can only resume and go home if not animated
						bool animationComplete = (!GamePlay.PlayerFloatingNow
							&& LevelIntro.IntroStatus == LevelIntro.IntroComplete
							&& Global.LevelInx != 5
							&& LevelQuestions.QuestionStatus == 0
							);

						mPause = new hhMenu(graphics, device, Content, "SpriteFont2", "SpriteFont1", 1.0f);
						mPause.AddGrayRectangle(0.5f, 0.5f, 0.8f, 0.8f);
						mPause.fontSize = 1.25f;
						mPause.AddTextAt(0.5f, 0.15f, "Game Paused", Color.Coral);
						mPause.fontSize = 0.8f;
						mPause.AddTextOnNextLineAt(0.5f, " ", Color.White); // skip a line
						pResume = mPause.AddTextOnNextLineAt(0.5f, "Resume Game", Color.White);
						if (animationComplete)
						{
							pResumeHome = mPause.AddTextOnNextLineAt(0.5f, "Resume & Fly Home", Color.White);
						}
						else
						{
							pResumeHome = mPause.AddTextOnNextLineAt(0.5f, "Resume & Fly Home", Color.Gray);
						}
						pSettings = mPause.AddTextOnNextLineAt(0.5f, "Settings", Color.White);
						pMain = mPause.AddTextOnNextLineAt(0.5f, "Return to Menu", Color.White);

						mPause.SkipALine(0.5f);

						pMarket = mPause.AddTextOnNextLineAt(0.5f, "Buy Game", Color.White);
						if (Global.WindowsGame)
						{
							pExitGame = mPause.AddTextOnNextLineAt(0.5f, "End Game", Color.White);
						}
						else
						{
							pExitGame = mPause.AddTextOnNextLineAt(0.5f, "Exit to Game Library", Color.White);
						}

						if (animationComplete)
						{
							// Each item links to the items above and below it, forming a ring,
							// e.g. Resume wraps up to the exit item and the exit item wraps down
							// to Resume.
							mPause.SetRelations(pResume, cResume, pExitGame, pResumeHome);
							mPause.SetRelations(pResumeHome, cResumeHome, pResume, pSettings);
							mPause.SetRelations(pSettings, cSettings, pResumeHome, pMain);
							mPause.SetRelations(pMain, cMainMenu, pSettings, pMarket);
							mPause.SetRelations(pMarket, cBuy, pMain, pExitGame);
							mPause.SetRelations(pExitGame, cExit, pMarket, pResume);
						}
						else
						{
							mPause.SetRelations(pResume, cResume, pExitGame, pSettings);
							mPause.SetRelations(pSettings, cSettings, pResume, pMain);
							mPause.SetRelations(pMain, cMainMenu, pSettings, pMarket);
							mPause.SetRelations(pMarket, cBuy, pMain, pExitGame);
							mPause.SetRelations(pExitGame, cExit, pMarket, pResume);
						}

						mPause.fontSize = 0.4f;
						mPause.SkipALine(0.8f);

						mPause.AddTextOnNextLineAt(0.5f, "Bottom Text", Color.Gray);

						mPause.selectedItem = pResume;
						// A 640-pixel-wide display gets a smaller scaler magnitude than every
						// other width.
						if (Global.windowWidth == 640)
							mPause.scaler = -1.5f;
						else
							mPause.scaler = -1.75f;
						mPause.DrawMenu(true); // translucency handled by graying bounding rectangle
					}

					// Item colours are refreshed every frame because trial state and time can
					// change while paused; a disabled item loses the selection.
					LineFormat line;
					line = mPause.MenuItems[pResume];
					// Trial past its time limit: Resume is disabled and the selection moves to Buy
					// Game.
					if (Guide.IsTrialMode && Global.TotalElapsedTime > TrialModeTimeOutTime)
					{
						// timed out
						line.color = Color.Plum; // dis-abled color
						if (mPause.selectedItem == pResume)
						{
							mPause.selectedItem = pMarket;
						}
					}
					else
					{
						line.color = Color.White;
					}
					mPause.MenuItems[pResume] = line;

					line = mPause.MenuItems[pMarket];
					// A full game has nothing to buy, so Buy Game is disabled and the selection
					// falls back to Resume.
					if (!Guide.IsTrialMode)
					{
						// no upgrade allowed
						line.color = Color.Plum; // dis-abled color
						if (mPause.selectedItem == pMarket)
						{
							mPause.selectedItem = pResume;
						}
					}
					else
					{
						line.color = Color.White;
					}
					mPause.MenuItems[pMarket] = line;

					// B resumes by popping, but unlike the Resume item it does not restart music,
					// narration or cued sounds.
					if (Inputs.BButtonDownEvent)
					{
						mPause.GrayAllExceptSelected = false;
						Global.PopScreenFromStack();
					}
					else
					{
						mPause.SetDPadAndStickRelatedValues(Inputs.gamePadState);
						// A nonzero LeftStickValue also activates the selected item, as does
						// mQuickOut.
						if (Inputs.AButtonDownEvent || mPause.LeftStickValue != 0 || mQuickOut)
						{
							LineFormat sLine = mPause.MenuItems[mPause.selectedItem];
							if (mQuickOut)
							{
								sLine.pressAction = cExit;
							}
							switch (sLine.pressAction)
							{
								case cSettings:
									Global.PushScreenOntoStack(cSettings);

									break;
								case cResume:
								// Both resume items pop back to the level; Fly Home also sets
								// forcePlayerFloatToStart. Music restarts only when no question is
								// active.
								case cResumeHome:
									if (sLine.pressAction == cResumeHome)
									{
										GamePlay.forcePlayerFloatToStart = true;
									}
									Global.PopScreenFromStack();
									// note that music is not held by Level - it was not resumed!!!
									// see RecordPlay.Pause() and RecordPlay.Resume()
									// which handles narration
									if (!Sounds.noMusic && LevelQuestions.QuestionStatus == 0)
									{
										MediaPlayer.Resume();
									}

									Sounds.ResumeAllCuedSounds(Global.currentLevel);
									if (RecordPlay.NarrativeCue != null)
										RecordPlay.NarrativeCue.Resume();

									break;
								// Unwinds to the main menu and ends any level 5 movie;
								// ReMakeMainMenu makes the menu rebuild with a fresh camera and
								// projection.
								case cMainMenu:
									Global.currentLevel = null;
									Global.ReMakeMainMenu = true;

									while (Global.screenStack.Peek() != cMainMenu)
										Global.PopScreenFromStack();

									RecordPlay.EndMovieNow(mLevel5);

									break;
								// Opens the buy screen over pause and clears mPause, so the pause
								// menu is rebuilt when it is next on top and the write-back below
								// is skipped.
								case cBuy:
									Global.ReMakeMainMenu = true;
									Global.PushScreenOntoStack(cBuyNow);
									mPause = null;


									break;
								// Unwinds to the main menu and pushes the exit screen on top of
								// it.
								case cExit:
									while (Global.screenStack.Peek() != cMainMenu)
										Global.PopScreenFromStack();
									Global.PushScreenOntoStack(cFinalExit);
									RecordPlay.EndMovieNow(mLevel5);

									break;
							}	// end switch
							// The pressed item, with its action possibly changed for mQuickOut, is
							// stored back into the menu list.
							if (mPause != null)
								mPause.MenuItems[mPause.selectedItem] = sLine;
						}

					}
					break;
				// Main menu: a ReMakeMainMenu request resets the landscape, camera and 45-degree
				// projection and discards the old menu; a null menu is then rebuilt from the
				// current trial state and level progress.
				case cMainMenu:
					if (Global.ReMakeMainMenu)
					{
						mMainMenu = null;
						Global.ReMakeMainMenu = false;
						if (Landscape.ThereIsStuffInTheLandscapeBuffers)
						{
							Landscape.DisposeBuffers();
						}
						Global.currentLevel = null;
						projectionDivisor = 4.0f;
						projectionMatrix = Matrix.CreatePerspectiveFieldOfView(MathHelper.Pi / projectionDivisor, device.Viewport.AspectRatio, 1.0f, 15000.0f);
						Camera.cameraPosition.X = 2310.0f;
						Camera.cameraPosition.Y = 35.0f;
						Camera.cameraPosition.Z = -581;
						Camera.leftrightRot = 4.90f;
						Camera.updownRot = 6.185f;
						Camera.UpdateViewMatrix();

						SplashScreen.EndScale = SplashScreen.endScaleMax;
						SplashScreen.rotInc = 0.0001f;
						SplashScreen.menuTime = true;

						Inputs.ShowMouse(true);
					}
					if (mMainMenu == null)
					{
						// Keyboard input applies only on Windows with game pad mode turned off at
						// the splash screen.
						Global.KeyboardInput 
							= Global.WindowsGame 
							&& !Inputs.gamePadConnected;

						ScreenPrinter.ClearListForSure();
						Inputs.ShowMouse(true);
						mMainMenu = new hhMenu(graphics, device, Content, "SpriteFont1", "SpriteFont3", mainScreenSizeFactor);
						mMainMenu.AddLocksToGrayLines = true;
						mMainMenu.inTrialMode = Guide.IsTrialMode;
						mMainMenu.AddGrayRectangle(0.5f, 0.5f, 0.8f, 0.8f);
						mMainMenu.fontSize = 0.35f;
						mMainMenu.AddTextAt(0.5f, 0.01f, "Explore the worlds of", Color.Lime);
						mMainMenu.fontSize = 0.1f;
						mMainMenu.AddTextOnNextLineAt(0.5f, "POLYWOBBLE", Color.Lime);
						mMainMenu.fontSize = 0.5f;
						mMainMenu.SkipALine(2); // skip two lines

						int pFlat, pWorm, pWild, pBrick, pPoly;
						int pCenter, pLeft, pRight;

						pFlat = mMainMenu.AddTextOnNextLineAt(0.5f, "Flatlands", Color.White);

						pWorm = 0;
						// In trial mode every level status is set to the earned marker, so the
						// navigation below links all five levels and LevelStatusColor shows them
						// white.
						if (Guide.IsTrialMode)
						{
							trialModeMainMenu = true;
							pWorm = mMainMenu.AddTextOnNextLineAt(0.5f, "Worm Ruin", LevelStatusColor(1));
							// force all levels
							for (int i = 0; i < 5; i++)
							{
								Progress.mLevelStatus[i] = Game1.cAbout; // any state >= 1 will work here
							}
						}
						else
							pWorm = mMainMenu.AddTextOnNextLineAt(0.5f, "Wormstone Ruin", LevelStatusColor(1));
						pWild = mMainMenu.AddTextOnNextLineAt(0.5f, "Wilderness", LevelStatusColor(2));
						pBrick = mMainMenu.AddTextOnNextLineAt(0.5f, "Brickton", LevelStatusColor(3));

						pPoly = mMainMenu.AddTextOnNextLineAt(0.5f, "Poly Garden", Color.White);

						mMainMenu.SkipALine(0.2f); // skip 0.2 lines

						pCenter = 0;
						pLeft = 0;
						pRight = 0;
						if (Guide.IsTrialMode)
						{
							// Aspect ratio decides the x positions of the bottom row, e.g.
							// 1280x720 (1.78) or 640x480 (1.33) take the first layout and
							// 1280x1024 (1.25) takes the second.
							float aspect = (float)Global.windowWidth / (float)Global.windowHeight;
							if (aspect > 1.26f)
							{
								pCenter = mMainMenu.AddTextOnNextLineAt(0.3f, "Settings", Color.White);
								pLeft = mMainMenu.AddTextOnSameLineAt(0.55f, "Buy Game");
								pRight = mMainMenu.AddTextOnSameLineAt(0.75f, "Exit");
							}
							else
							{
								pCenter = mMainMenu.AddTextOnNextLineAt(0.325f, "Settings", Color.White);
								pLeft = mMainMenu.AddTextOnSameLineAt(0.55f, "Buy Game");
								pRight = mMainMenu.AddTextOnSameLineAt(0.725f, "Exit");
							}
						}
						else
						{
							pCenter = mMainMenu.AddTextOnNextLineAt(0.33f, "Settings", Color.White);
							pLeft = mMainMenu.AddTextOnSameLineAt(0.55f, "About");
							pRight = mMainMenu.AddTextOnSameLineAt(0.72f, "Exit");
						}

						mMainMenu.SkipALine(0.3f); // skip 0.3 lines
						mMainMenu.fontSize = 0.3f;
						if (Global.WindowsGame && !Inputs.gamePadConnected)
						{
							mMainMenu.AddTextOnNextLineAt(0.5f, "Use Arrow Keys or Mouse to select,", Color.Gray);
							mMainMenu.AddTextOnNextLineAt(0.5f, "then click the Left Mouse Button.", Color.Gray);
						}
						else
						{
							mMainMenu.AddTextOnNextLineAt(0.5f, "www.game-info.example", Color.Gray);
						}

						// Level items join the vertical ring only up to the furthest level whose
						// status holds the earned marker: with status[3] earned all five are
						// linked, while with only status[1] earned the ring is Flatlands,
						// Wormstone Ruin, Poly Garden, Settings, so Wilderness and Brickton cannot
						// be reached. Flatlands and Poly Garden are always linked, and the default
						// selection is the furthest level reached.
						float sum = mMainMenu.curPosition.Y;
						// not sure why, but this has to be done to get the level menu
						// selectable each time the return occurs
						if (Progress.mLevelStatus[3] == cAbout)
						{
							mMainMenu.SetRelations(pFlat, cLevel1, pCenter, pWorm);
							mMainMenu.SetRelations(pWorm, cLevel2, pFlat, pWild);
							mMainMenu.SetRelations(pWild, cLevel3, pWorm, pBrick);
							mMainMenu.SetRelations(pBrick, cLevel4, pWild, pPoly);
							mMainMenu.SetRelations(pPoly, cLevel5, pBrick, pCenter);
							// Poly Garden becomes the default only when status[4] is also earned,
							// otherwise Brickton.
							if (Progress.mLevelStatus[4] == cAbout)
							{
								MainMenuDefaultSelection = pPoly;
							}
							else
							{
								MainMenuDefaultSelection = pBrick;
							}
						}
						else
						{
							if (Progress.mLevelStatus[2] == cAbout)
							{
								mMainMenu.SetRelations(pFlat, cLevel1, pCenter, pWorm);
								mMainMenu.SetRelations(pWorm, cLevel2, pFlat, pWild);
								mMainMenu.SetRelations(pWild, cLevel3, pWorm, pPoly);
								mMainMenu.SetRelations(pPoly, cLevel5, pWild, pCenter);
								MainMenuDefaultSelection = pWild;
							}
							else
							{
								if (Progress.mLevelStatus[1] == cAbout)
								{
									mMainMenu.SetRelations(pFlat, cLevel1, pCenter, pWorm);
									mMainMenu.SetRelations(pWorm, cLevel2, pFlat, pPoly);
									mMainMenu.SetRelations(pPoly, cLevel5, pWorm, pCenter);
									MainMenuDefaultSelection = pWorm;
								}
								else
								{
									mMainMenu.SetRelations(pFlat, cLevel1, pCenter, pPoly);
									mMainMenu.SetRelations(pPoly, cLevel5, pFlat, pCenter);
									MainMenuDefaultSelection = pFlat;
								}
							}
						}

						if (Guide.IsTrialMode)
						{
							// Trial mode always starts on Flatlands regardless of progress.
							MainMenuDefaultSelection = pFlat; // used in trial mode only
						}

						// The bottom row uses the six-argument form, which gives Settings, the
						// middle item and Exit two extra links along the same line.
						mMainMenu.SetRelations(pCenter, cSettings, pPoly, pLeft, pLeft, pCenter);

						if (Guide.IsTrialMode)
						{
							// The middle item is Buy Game in trial mode and About otherwise,
							// matching the text added above.
							mMainMenu.SetRelations(pLeft, cBuyNow, pPoly, pRight, pRight, pCenter);
						}
						else
						{
							mMainMenu.SetRelations(pLeft, cAbout, pPoly, pRight, pRight, pCenter);
						}

						mMainMenu.SetRelations(pRight, cFinalExit, pPoly, pRight, pFlat, pLeft);


						mMainMenu.selectedItem = MainMenuDefaultSelection;
						mMainMenu.DrawMenu(true);
					}

					// AutoPress starts Global.testLevel at once, skipping the loading screen; it
					// is cleared every frame so it fires only once.
					if(Global.AutoPress)
					{
						Global.PushScreenOntoStack(Global.testLevel);
						SetupForGameLevel();
					}
					else
					{
						mMainMenu.SetDPadAndStickRelatedValues(Inputs.gamePadState);
						if (Inputs.AButtonDownEvent || Inputs.StartButtonDownEvent)
						{
							// The selected item's action is pushed as the next screen code; only
							// level codes need more work here.
							int selectVal = mMainMenu.MenuItems[mMainMenu.selectedItem].pressAction;
							Global.PushScreenOntoStack(selectVal);
							switch (Global.screenStack.Peek())
							{
								case cLevel1:
								case cLevel2:
								case cLevel3:
								case cLevel4:
								case cLevel5:
									// Trial mode: choosing Poly Garden sets statuses 2 to 4 to 0,
									// and any other level sets all five to the earned marker.
									if (Guide.IsTrialMode)
									{
										if (Global.screenStack.Peek() == cLevel5)
										{
											// allow for no-award flatlands movie -
											for (int i = 2; i < 5; i++)
											{
												Progress.mLevelStatus[i] = 0;
											}
										}
										else
										{
											// force all levels to not-valid, but note that the flatlands are OK
											for (int i = 0; i < 5; i++)
											{
												Progress.mLevelStatus[i] = Game1.cAbout; // any state >= 1 will work here
											}
										}
									}

									// Level creation is deferred: cLoadingLevel is drawn with this
									// text first, and the next Update after Draw clears it builds
									// the level, whose code stays just below.
									LoadingLevel = "Loading";
									Global.PushScreenOntoStack(cLoadingLevel);
									break;
							}
						}
					}
					Global.AutoPress = false;
					SplashScreen.UpdateGame(projectionMatrix, mSplash, Inputs.gamePadState, Guide.IsTrialMode);

					break;
				// Buy screen: outside trial mode the purchase is done, so progress is reset, the
				// menu rebuilt and settings saved; in trial mode a buy menu is shown and may act
				// on its own.
				case cBuyNow:
					Inputs.ShowMouse(true);
					if (!Guide.IsTrialMode)
					{
						// Buy now was made from the menu system - make all playable
						mBuy = null;
						Global.ReMakeMainMenu = true;
						Global.PopScreenFromStack();
						// again just add all levels
						for (int i = 0; i < 5; i++)
						{
							Progress.mLevelStatus[i] = 0;
						}
						if(beatLevel1DuringTrial)
							Progress.mLevelStatus[1] = Game1.cAbout;
						// After a purchase from inside a level other than level 1, play is
						// abandoned and the stack unwound to the main menu before settings are
						// saved.
						if(Global.currentLevel != null && Global.currentLevel != mLevel1)
						{
							Global.currentLevel = null;
							Global.ReMakeMainMenu = true;
							while (Global.screenStack.Peek() != cMainMenu)
								Global.PopScreenFromStack();
							RecordPlay.EndMovieNow(mLevel5);
						}
						// cSaveSettings sits on top so saving runs next frame, before the menu
						// beneath it.
						Global.PushScreenOntoStack(cSaveSettings);
					}
					else
					{
						if (mBuy == null)
						{
							mBuy = new hhMenu(graphics, device, Content, "SpriteFont2", "SpriteFont1", 1.0f);
							mBuy.AddGrayRectangle(0.5f, 0.5f, 0.8f, 0.8f);
							mBuy.fontSize = 0.8f;

							if (purchaseRequired)
							{
								mBuy.AddTextAt(0.5f, 0.1f, "You must buy the game", Color.LightGoldenrodYellow);
								mBuy.AddTextOnNextLineAt(0.5f, "to enter this level", Color.LightGoldenrodYellow);
								mBuy.AddTextOnNextLineAt(0.5f, "----------------------------", Color.LightGoldenrodYellow);
							}
							else if (buyAttemptFailed)
							{
								mBuy.AddTextAt(0.5f, 0.1f, "Sign into an account", Color.LightGoldenrodYellow);
								mBuy.AddTextOnNextLineAt(0.5f, "with permission to purchase,", Color.LightGoldenrodYellow);
								mBuy.AddTextOnNextLineAt(0.5f, "then select Buy Game again. ", Color.LightGoldenrodYellow);
								mBuy.AddTextOnNextLineAt(0.5f, "----------------------------", Color.LightGoldenrodYellow);
							}
							else
							{
								mBuy.AddTextAt(0.5f, 0.1f, " ", Color.LightGoldenrodYellow);
								mBuy.AddTextOnNextLineAt(0.5f, " ", Color.LightGoldenrodYellow);
								mBuy.AddTextOnNextLineAt(0.5f, "----------------------------", Color.LightGoldenrodYellow);
							}

							pMain = mBuy.AddTextOnNextLineAt(0.5f, "Return to Main Menu", Color.White);
							pMarket = mBuy.AddTextOnNextLineAt(0.5f, "Buy Game", Color.White);
							if (Global.WindowsGame)
							{
								pExitGame = mBuy.AddTextOnNextLineAt(0.5f, "End Game", Color.White);
							}
							else
							{
								pExitGame = mBuy.AddTextOnNextLineAt(0.5f, "Exit to Game Library", Color.White);
							}
							mBuy.AddTextOnNextLineAt(0.5f, "----------------------------", Color.LightGoldenrodYellow);

							mBuy.SetRelations(pMain, cMainMenu, pExitGame, pMarket);
							mBuy.SetRelations(pMarket, cBuy, pMain, pExitGame);
							mBuy.SetRelations(pExitGame, cExit, pMarket, pMain);

							mBuy.selectedItem = pMarket;
							// autoPurchase is true only on a clean first showing, so the
							// preselected Buy Game item is acted on without a press; after a
							// failed attempt the menu waits for the player.
							autoPurchase = !buyAttemptFailed && !purchaseRequired;
							purchaseRequired = false;
							if (Global.windowWidth == 640)
								mBuy.scaler = -1.5f;
							else
								mBuy.scaler = -1.75f;
							mBuy.DrawMenu(true); // translucency handled by graying bounding rectangle
						}
						if (Inputs.BButtonDownEvent)
						{
							mBuy = null;
							Global.ReMakeMainMenu = true;
							Global.PopScreenFromStack();
						}
						else
						{
							mBuy.SetDPadAndStickRelatedValues(Inputs.gamePadState);
							if (Inputs.AButtonDownEvent || autoPurchase)
							{
								LineFormat buyLine = mBuy.MenuItems[mBuy.selectedItem];
								switch (buyLine.pressAction)
								{
									case cMainMenu:
										mBuy = null;
										Global.ReMakeMainMenu = true;
										Global.PopScreenFromStack();
										break;
									case cBuy:
										// ShowMarketplace throwing is taken to mean the player
										// lacks a signed-in purchasing account, and the rebuilt
										// menu asks them to sign in.
										try
										{
											Guide.ShowMarketplace(Global.playerIndex);
											autoPurchase = false;
										}
										catch
										{
											// a failure means the player is not signed on the market
											// mark it and return.
											buyAttemptFailed = true;
											Sounds.PlaySoundOnce(Sounds.cHit);
											mBuy = null; // this prompts for a consistent setup of the menu
										}
										break;
									case cExit:
										this.Exit();
										break;
								}
							}
						}
					}
					break;
				case cLoadingLevel:
					// Empty text means Draw has already shown the loading message; the pop
					// uncovers the level code underneath and SetupForGameLevel builds it.
					if (LoadingLevel == "")
					{
						Global.PopScreenFromStack();
						SetupForGameLevel();
					}
					break;
				case cLevel1:
				case cLevel2:
				case cLevel3:
				case cLevel4:
				case cLevel5:

					// Pause or settings may be pushed here, but the level still updates this
					// frame; the new screen takes over next frame.
					HandleGamePadInputsForLevels();

					Global.currentLevel.Update(projectionMatrix, device, mHillClimbing, elapsed);


					// A QuestionStatus of 24 ends the level: it is dropped, a main menu rebuild is
					// requested and cSaveSettings replaces the level, so progress is saved before
					// the menu shows. Level index 5 also resets QuestionStatus to 0.
					if (LevelQuestions.QuestionStatus == 24)
					{
						if (Global.LevelInx == 5)
						{
							LevelQuestions.QuestionStatus = 0;
							Global.currentLevel = null;
						}
						if (Global.LevelInx == 1 && Guide.IsTrialMode)
						{
							beatLevel1DuringTrial = true;
						}
						// necessary to keep AwardCheck from getting the wrong answer.
						// Only matters at the last question of the level
						Global.currentLevel = null;
						Global.ReMakeMainMenu = true;
						Global.PopScreenFromStack();
						Global.PushScreenOntoStack(cSaveSettings);
					}
					break;
				// Settings is built on its first frame and updated on later ones, receiving
				// mProgress by reference; a null mSettings inside it also forces a rebuild.
				case cSettings:
					Inputs.ShowMouse(true);
					if (mSetSettings == null || mSetSettings.mSettings == null)
					{
						mSetSettings = new Settings(graphics, device, Content);
					}
					else
					{
						mSetSettings.Update(Global.playerIndex, ref mProgress);
					}

					break;
				// About screen: built once and kept for later visits; A or B pops back to whatever
				// was below.
				case cAbout:
					if (mAbout == null)
					{
						mAbout = new hhMenu(graphics, device, Content, "SpriteFont1", "SpriteFont1", 0.8f);
						mAbout.AddGrayRectangle(0.5f, 0.5f, 0.8f, 0.8f);
						mAbout.fontSize = 2.5f;

						mAbout.AddTextAt(0.5f, 0.17f, "PolyWobble", Color.White);
						mAbout.fontSize = 1.5f;

						mAbout.SkipALine(0.5f); // skip 0.5 lines

						mAbout.AddTextOnNextLineAt(0.5f, "Copyright 2010 by Robin Doe");
						mAbout.SkipALine(0.5f); // skip 0.5 lines

						mAbout.AddTextOnNextLineAt(0.5f, "Complex Polyhedra created with");
						mAbout.AddTextOnNextLineAt(0.5f, "Great Stella by Software3D");

						mAbout.SkipALine(0.5f);
						mAbout.AddTextOnNextLineAt(0.5f, "Learn more at:");
						mAbout.AddTextOnNextLineAt(0.5f, "www.game-info.example");
						mAbout.SkipALine(0.5f); // skip 0.5 lines

						mAbout.AddTextOnNextLineAt(0.5f, "Music by Casey and Robin Doe");

						mAbout.SkipALine(); // skip a line
						int pRet = mAbout.AddTextOnNextLineAt(0.5f, "Return");
						mAbout.selectedItem = pRet;

						string sDisplay;
						// Shows the back buffer size followed by the title-safe rectangle as
						// left,top - right,bottom.
						sDisplay = "Display mode: "
							+ graphics.PreferredBackBufferWidth.ToString()
							+ "x" + graphics.PreferredBackBufferHeight.ToString();
						sDisplay += " ("
							+ ScreenPrinter.titleSafeArea.Left.ToString()
							+ "," + ScreenPrinter.titleSafeArea.Top.ToString()
							+ " - " + ScreenPrinter.titleSafeArea.Right.ToString()
							+ "," + ScreenPrinter.titleSafeArea.Bottom.ToString()
							+ ")";
						mAbout.SkipALine();
						mAbout.fontSize = 1.0f;
						mAbout.AddTextOnNextLineAt(0.5f, sDisplay, Color.Gray);

						mAbout.SetRelations(pRet, cMainMenu, pRet, pRet, pRet, pRet);
						mAbout.DrawMenu(true); // translucency handled by graying bounding rectangle
					}
					if (Inputs.AButtonDownEvent || Inputs.BButtonDownEvent)
					{
						Global.PopScreenFromStack();
					}
					SplashScreen.UpdateGame(projectionMatrix, mSplash, Inputs.gamePadState, Guide.IsTrialMode);
					break;
				// Final exit ends a full game at once; a trial goes to the ending screen instead.
				case cFinalExit:
					Inputs.ShowMouse(true);
					if (Guide.IsTrialMode)
					{
						Global.PopScreenFromStack();
						Global.PushScreenOntoStack(cTrialEnding);
					}
					else
					{
						this.Exit();
					}
					break;
				// Trial ending: A leads to the buy screen and B exits.
				case cTrialEnding:
					if (Inputs.AButtonDownEvent)
					{
						Global.PopScreenFromStack();
						Global.PushScreenOntoStack(cBuyNow);
					}
					else if (Inputs.BButtonDownEvent)
					{
						// allow the back button to escape
						this.Exit();
					}
					break;
				// The progress screen is built on its first frame; when its Update reports ExitNow
				// the object is dropped, so the next frame builds it again.
				case cProgress:
					if (mProgress == null)
					{
						mProgress = new Progress(graphics, device, Content);
					}
					else
					{
						bool ExitNow = false;
						mProgress.Update(Global.playerIndex, ref ExitNow);
						if (ExitNow)
						{
							mProgress = null;
						}
					}
					break;
				// Save: with a lost or missing device and saving still on, cReAquire is pushed on
				// top and this screen runs again once it pops. Any save failure turns saving and
				// loading off for the session.
				case cSaveSettings:
					bool deviceNotReacquired = Global.storageDevice == null || !Global.storageDevice.IsConnected;
					if (deviceNotReacquired && !LoadSave.saveAndLoadNothing)
					{
						Global.PushScreenOntoStack(cReAquire);
					}
					else
					{
						if (!LoadSave.saveAndLoadNothing)
						{
							try
							{
								Global.LdSv.SaveLevelTimings();
								Global.LdSv.SaveUserSettings(Inputs.playerName);
							}
							catch
							{
								LoadSave.saveAndLoadNothing = true;
							}
						}
						Global.PopScreenFromStack();
						// The name swap happens after saving, so the old profile's data is written
						// under the old name.
						if (Inputs.newPlayerName != "")
							Inputs.playerName = Inputs.newPlayerName;
					}
					break;
				// Load: same device check as save; afterwards, if this load followed a profile
				// change, newPlayerName is cleared.
				case cLoadUserSettings:
					deviceNotReacquired = Global.storageDevice == null || !Global.storageDevice.IsConnected;
					if (deviceNotReacquired && !LoadSave.saveAndLoadNothing)
					{
						Global.PushScreenOntoStack(cReAquire);
					}
					else
					{
						if (!LoadSave.saveAndLoadNothing)
						{
							try
							{
								Global.LdSv.LoadUserSettings(Inputs.playerName);
							}
							catch
							{
								LoadSave.saveAndLoadNothing = true;
							}
						}
						Global.PopScreenFromStack();
						if (Inputs.newPlayerName != "")
						{
							// If the new profile has not earned the level being played (the status
							// at LevelInx - 1 is not the earned marker, e.g. in level 3 status[2]
							// is checked), the level is stopped, the stack unwound to the main
							// menu and the not-valid notice pushed.
							Inputs.newPlayerName = "";

							// test to allow player's game state being beyond level 1 and testing
							// another gamer's state
							if (!Guide.IsTrialMode
							&& Global.currentLevel != null
							&& Global.LevelInx > 1
							&& Progress.mLevelStatus[Global.LevelInx - 1] != cAbout)
							{
								Sounds.StopAllCuedSounds(Global.currentLevel);
								Global.currentLevel = null;
								Global.ReMakeMainMenu = true;
								Sounds.SetupMusicFade(5.0f);
								while (Global.screenStack.Peek() != cMainMenu)
									Global.PopScreenFromStack();
								RecordPlay.EndMovieNow(mLevel5);
								Global.PushScreenOntoStack(cLevelNotValid);
							}
						}
					}
					break;
				// Lost device: A reopens the selector; while it shows the screen waits, and when
				// it closes the screen pops, turning saving off if no device was picked. X gives
				// up on saving.
				case cReAquire:
					if (mReAcquire == null)
					{
						mReAcquire = new hhMenu(graphics, device, Content, "SpriteFont1", "SpriteFont1", 0.8f);
						mReAcquire.AddGrayRectangle(0.5f, 0.5f, 0.8f, 0.8f);
						mReAcquire.fontSize = 1.0f;
						mReAcquire.AddTextAt(0.5f, 0.17f, "Lost Storage Device", Color.White);
						mReAcquire.fontSize = 0.5f;

						mReAcquire.SkipALine(0.5f);
						mReAcquire.AddTextOnNextLineAt(0.5f, "Please re-insert the memory unit,");
						mReAcquire.AddTextOnNextLineAt(0.5f, " then press A to reselect.");

						mReAcquire.SkipALine(0.5f);
						mReAcquire.AddTextOnNextLineAt(0.5f, "Press X to continue without saving");
						mReAcquire.AddTextOnNextLineAt(0.5f, " your setting changes or progress.");
						mReAcquire.DrawMenu(true); // translucency handled by graying bounding rectangle
					}

					if (WaitingForStorageDevice)
					{
						if (LoadSave.StorageDeviceSelectorIsDisplayed)
						{
							break;
						}
						if (Global.storageDevice == null)
						{
							LoadSave.saveAndLoadNothing = true;
						}
						Global.PopScreenFromStack();
						WaitingForStorageDevice = false;
					}
					if (Inputs.AButtonDownEvent)
					{
						try
						{
							Global.LdSv.GetStorageDevice();
							WaitingForStorageDevice = true;
						}
						catch
						{ }
					}
					if (Inputs.XButtonDownEvent)
					{
						LoadSave.saveAndLoadNothing = true;
						Global.PopScreenFromStack();
					}
					break;
				// Notice shown over the main menu after a profile change; A dismisses it.
				case cLevelNotValid:
					if (mLevelNotValid == null)
					{
						mLevelNotValid = new hhMenu(graphics, device, Content, "SpriteFont1", "SpriteFont1", 0.8f);
						mLevelNotValid.AddGrayRectangle(0.5f, 0.5f, 0.8f, 0.8f);
						mLevelNotValid.fontSize = 1.0f;
						mLevelNotValid.AddTextAt(0.5f, 0.17f, "Level Not Valid", Color.White);
						mLevelNotValid.fontSize = 0.5f;

						mLevelNotValid.SkipALine(0.5f);
						mLevelNotValid.AddTextOnNextLineAt(0.5f, "The new profile has not earned the");
						mLevelNotValid.AddTextOnNextLineAt(0.5f, " right to play the level you are in.");
						mLevelNotValid.AddTextOnNextLineAt(0.5f, " Returning to menu.");

						mLevelNotValid.SkipALine(0.5f);
						mLevelNotValid.AddTextOnNextLineAt(0.5f, "Press A");

						mLevelNotValid.DrawMenu(true);
					}
					if (Inputs.AButtonDownEvent)
					{
						Global.PopScreenFromStack();
					}
					break;
			}


			base.Update(gameTime);

			// Counts frames over each second of game time; the rate is appended to Inputs.rString
			// for Draw to print.
			if (showFPS)
			{
				//fps counter
				elapsedTime += gameTime.ElapsedGameTime;
				if (elapsedTime > TimeSpan.FromSeconds(1))
				{
					elapsedTime -= TimeSpan.FromSeconds(1);
					frameRate = frameCounter;
					frameCounter = 0;
				}

				Inputs.rString = Inputs.rString + "   " + frameRate.ToString() + " FPS";
			}

			
			// Sounds.Update runs every frame, whatever screen is on top.
			Sounds.Update();
		}
		/// <summary>
		/// Returns white when the level's status is the earned marker or the game is in trial mode,
		/// and gray otherwise; e.g. status 0 outside trial gives gray.
		/// </summary>
		protected Color LevelStatusColor(int levInx)
		{
			if (Progress.mLevelStatus[levInx] != Game1.cAbout && !Guide.IsTrialMode)
				return Color.Gray;

			return  Color.White;
		}

		/// <summary>
		/// Screen code drawn last frame; -1 matches no code, so the first Draw only records the
		/// top.
		/// </summary>
		int currentScreen = -1;

		/// <summary>
		/// This is called when the game should draw itself.
		/// </summary>
		/// <param name="gameTime">Provides a snapshot of timing values.</param>
		protected override void Draw(GameTime gameTime)
		{
			// On any change of top screen one frame is skipped, so Update runs once with the new
			// screen on top and builds objects such as mAbout or mReAcquire that Draw uses without
			// a null check. For the loading screen this means the message appears on the second
			// Draw.
			if (currentScreen != Global.screenStack.Peek())
			{
				currentScreen = Global.screenStack.Peek();
				return;
			}



			device.Clear(ClearOptions.Target  | ClearOptions.DepthBuffer, Color.Black, 1, 0);
			device.DepthStencilState = DepthStencilState.Default;
			Matrix World;

			World = Matrix.Identity;

			// Shared effect state is set before any screen draws, with the view taken from
			// Camera.viewMatrix.
			effect.CurrentTechnique = effect.Techniques["Textured"];
			effect.Parameters["xView"].SetValue(Camera.viewMatrix);
			effect.Parameters["xProjection"].SetValue(projectionMatrix);
			effect.Parameters["xWorld"].SetValue(World);
			effect.Parameters["xEnableLighting"].SetValue(false);

			ScreenPrinter.BoxUp = false;


			switch (Global.screenStack.Peek())
			{

				case cSplash:
					SplashScreen.DrawParts(mSplash, projectionMatrix, device);
					try
					{
						ScreenPrinter.DrawText();
						ScreenPrinter.ClearList();
					}
					catch { }
					// if it took too long to run, just skip
					if (mSkipSplashScreen)
					{
						Global.PopScreenFromStack();
					}
					break;
				case cMainMenu:
					SplashScreen.DrawParts(mSplash, projectionMatrix, device);
					mMainMenu.DrawMenu(false);
					SplashScreen.DrawMenuTitle();
					break;
				case cLoadingLevel:
					SplashScreen.DrawParts(mSplash, projectionMatrix, device);
					ScreenPrinter.DrawLevelLoading(LoadingLevel);
					// Clearing the text tells Update the message has been shown and the level may
					// now be built.
					LoadingLevel = "";
					break;
				case cLevel1:
				case cLevel2:
				case cLevel3:
				case cLevel4:
				case cLevel5:
					// Exceptions from level drawing are swallowed, so a failing frame shows only
					// the cleared screen.
					try
					{
						Global.currentLevel.Draw(projectionMatrix, device, effect);
					}
					catch
					{
					}
					break;
				case cSettings:
					if (mSetSettings != null)
					{
						mSetSettings.Draw();
					}
					break;
				case cPause:
					if (mPause != null)
					{
						mPause.DrawMenu(false);
					}
					break;
				case cBuyNow:
					if (mBuy != null)
					{
						mBuy.DrawMenu(false);
					}
					break;
				case cAbout:
					SplashScreen.DrawParts(mSplash, projectionMatrix, device);
					mAbout.DrawMenu(false);
					break;
				case cReAquire:
					mReAcquire.DrawMenu(false);
					break;
				case cLevelNotValid:
					mLevelNotValid.DrawMenu(false);
					break;
				case cTrialEnding:
					ScreenPrinter.DrawEndingPic(Content);
					break;
				case cProgress:
					if (mProgress != null)
					{
						mProgress.Draw();
					}
					break;
				case cGetStorageDeviceAndLoadLevelTimings:
					break;
				case cFinalExit:
					break;
				case cLoadUserSettings:
					break;
				case cSaveSettings:
					break;
			}

			base.Draw(gameTime);
			++frameCounter;

			// Text queued during the frame, including the FPS readout, is printed after the screen
			// and then cleared.
			if (Inputs.rString != null)
			{
				ScreenPrinter.DrawText();
				ScreenPrinter.ClearList();
			}
			if (Global.showSaveLoadText)
			{
				ScreenPrinter.DrawSaveLoadInfo();
			}
			if (showScreenStack)
			{
				ScreenPrinter.DrawMenuStack();
			}
		}

		/// <summary>
		/// Called each level frame before the level's Update. Y, or forceYButtonDown, opens
		/// settings with the narration paused; Start, Back, an inactive window, the Guide or the
		/// trial timeout open the pause screen. Either path returns early, leaving mHillClimbing as
		/// it was.
		/// </summary>
		private void HandleGamePadInputsForLevels()
		{
			if (Inputs.YButtonDownEvent || forceYButtonDown)
			{
				forceYButtonDown = false;
				// pause the narrative
				if (RecordPlay.MoviePlaying)
				{
					RecordPlay.NarrativeCue.Pause();
				}
				Global.PushScreenOntoStack(cSettings);
				return;
			}
			if (Inputs.StartButtonDownEvent
			|| Inputs.BackButtonDownEvent
			|| !this.IsActive
			|| Guide.IsVisible
			|| (Guide.IsTrialMode && TrialModeTimeOutTime < Global.TotalElapsedTime)
			)
			{
				Global.PushScreenOntoStack(cPause);
				// Cleared so the pause menu is rebuilt with the current animation and trial state.
				mPause = null;
				// note that music is not held by Level - it was not paused!!
				MediaPlayer.Pause();
				//only generalized sounds should be in the base class
				// the level specific sounds should be in the 
				// derived class so paused there
				if (RecordPlay.NarrativeCue != null)
					RecordPlay.NarrativeCue.Pause();

				Sounds.PauseAllCuedSounds(Global.currentLevel);
				return;
			}
			// Hill climbing holds only while A is held and allowHillClimbing is set; the value is
			// passed to the level's Update.
			mHillClimbing = (Inputs.gamePadState.Buttons.A == ButtonState.Pressed) && allowHillClimbing;

		}

	}
}
