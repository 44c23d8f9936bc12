/*
 * Walks the menu screens through the shared game as a player would, with key presses and mouse
 * positions, and checks which screen sits on top of the stack after each step. Screen numbers are
 * read by name from Game1's private constants and menus from Game1's private fields, so each check
 * uses the game's own values. Tests that change trial mode, storage or the main-menu rebuild flag
 * restore them in a finally block, because later tests reuse the same game and its statics. The
 * settings tests also check that values survive a save and a reload through cLoadUserSettings,
 * with files written under the driver's DataFolder.
 */
using System.IO;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace PolyWobble.Tests
{
    /// <summary>
    /// The screens a player reaches from the start: splash, main menu, pause menu, settings,
    /// progress, buy and exit, and the storage behind them.
    /// </summary>
    [Collection("game")]
    public class ScreenTests
    {
        readonly GameDriver game;

        public ScreenTests(GameDriver game) { this.game = game; }

        /// <summary>
        /// Shorthand for the driver's lookup of a screen constant by name.
        /// </summary>
        static int Screen(string name) { return GameDriver.Screen(name); }

        /// <summary>
        /// Reads the field fresh on each call, which the tests rely on after a screen rebuilds its
        /// menu.
        /// </summary>
        hhMenu Menu(string field) { return (hhMenu)game.Field(field); }

        /// <summary>
        /// Item texts as an array, for Contains checks and for failure messages.
        /// </summary>
        static string[] Texts(hhMenu menu) { return menu.MenuItems.Select(m => m.text).ToArray(); }

        [Fact]
        public void SplashGoesToTheMainMenuInKeyboardAndMouseMode()
        {
            game.ToMainMenu();
            Assert.Equal(Screen("cMainMenu"), game.Top);
            Assert.False(Inputs.gamePadConnected);
            // With no gamepad connected, the player is the keyboard player named PW-Anon.
            Assert.Equal("PW-Anon", Inputs.playerName);
        }

        [Fact]
        public void TrialMenuOpensEveryLevelAndOffersToBuy()
        {
            game.ToMainMenu();
            hhMenu menu = Menu("mMainMenu");
            foreach (string level in new[] { "Worm Ruin", "Wilderness", "Brickton", "Poly Garden" })
                Assert.Equal(Color.White, menu.MenuItems.Find(m => m.text == level).color);
            Assert.Contains("Buy Game", Texts(menu));
            Assert.DoesNotContain("About", Texts(menu));

            // The mouse picks the line it moves onto; left resting there, it lets the arrow keys move on.
            int wormRuin = menu.MenuItems.FindIndex(m => m.text == "Worm Ruin");
            // The mouse goes to the centre of the item's mouseBox, and two frames let the menu
            // pick it up.
            Mouse.SetPosition(menu.MenuItems[wormRuin].mouseBox.Center.X, menu.MenuItems[wormRuin].mouseBox.Center.Y);
            game.Frames(2);
            Assert.Equal(wormRuin, menu.selectedItem);
            // Down moves one item on from the mouse's choice; the five settle frames show the
            // resting mouse does not pull the selection back.
            game.Press(Keys.Down, 5);
            Assert.Equal(wormRuin + 1, menu.selectedItem);

            game.SelectAndPress("mMainMenu", "Flatlands");
            // The level loads over several frames, so the test waits for the level object before
            // checking the screen.
            game.Until(() => Global.currentLevel is Level1);
            Assert.Equal(Screen("cLevel1"), game.Top);
        }

        [Fact]
        public void FullGameLocksLevelsNotYetReachedAndShowsAbout()
        {
            game.ToMainMenu(trial: false);
            try
            {
                // With all progress zeroed and the menu rebuilt, the full game must show Wormstone
                // Ruin in gray.
                for (int i = 0; i < 5; i++)
                    Progress.mLevelStatus[i] = 0;
                Global.ReMakeMainMenu = true;
                game.Frames(2);
                hhMenu menu = Menu("mMainMenu");
                Assert.Equal(Color.Gray, menu.MenuItems.Find(m => m.text == "Wormstone Ruin").color);
                // Down from Flatlands passes the locked levels by.
                menu.selectedItem = menu.MenuItems.FindIndex(m => m.text == "Flatlands");
                // Moved off the items so the mouse does not override the selection just set.
                Mouse.SetPosition(1, 1);
                game.Press(Keys.Down);
                Assert.Equal("Poly Garden", menu.MenuItems[menu.selectedItem].text);

                game.SelectAndPress("mMainMenu", "About");
                Assert.Equal(Screen("cAbout"), game.Top);
                Assert.Contains("Return", Texts(Menu("mAbout")));
                // Enter on About's Return item goes back to the main menu.
                game.Press(Keys.Enter);
                Assert.Equal(Screen("cMainMenu"), game.Top);
            }
            finally
            {
                Guide.SimulateTrialMode = true;
                // The rebuild flag makes the next main menu show the trial items again.
                Global.ReMakeMainMenu = true;
            }
        }

        [Fact]
        public void PauseResumesAndFliesHome()
        {
            game.OpenLevel("Flatlands");
            // OpenLevel plays the intro through; this checks that it did.
            Assert.Equal(LevelIntro.IntroComplete, LevelIntro.IntroStatus);
            game.Press(Keys.Escape);
            Assert.Equal(Screen("cPause"), game.Top);
            game.SelectAndPress("mPause", "Resume Game");
            Assert.Equal(Screen("cLevel1"), game.Top);

            game.Press(Keys.Escape);
            Assert.Equal(Color.White, Menu("mPause").MenuItems.Find(m => m.text == "Resume & Fly Home").color);
            // With no settle frames after Enter, the check catches the flight home as it begins:
            // either the flag asking for it or the float already under way.
            game.SelectAndPress("mPause", "Resume & Fly Home", 0);
            Assert.Equal(Screen("cLevel1"), game.Top);
            Assert.True(GamePlay.forcePlayerFloatToStart || GamePlay.PlayerFloatingNow);
        }

        [Fact]
        public void PauseOpensSettingsAndReturnsToTheMenu()
        {
            game.OpenLevel("Flatlands", finishIntro: false);
            game.Press(Keys.Escape);
            // Settings opened from the pause menu must lead back to the pause menu, not to the
            // main menu.
            game.SelectAndPress("mPause", "Settings");
            Assert.Equal(Screen("cSettings"), game.Top);
            // B leaves settings, which saves them and goes back to the pause menu.
            game.Press(Keys.B);
            // Leaving settings can take longer than the two settle frames, so the test waits for
            // the pause screen.
            game.Until(() => game.Top == Screen("cPause"));

            game.SelectAndPress("mPause", "Return to Menu");
            Assert.Equal(Screen("cMainMenu"), game.Top);
            Assert.Null(Global.currentLevel);
        }

        [Fact]
        public void BuyInTrialIsRefusedAndSaysSo()
        {
            game.OpenLevel("Flatlands", finishIntro: false);
            game.Press(Keys.Escape);
            game.SelectAndPress("mPause", "Buy Game");
            // The buy screen's menu is built after the screen is on top, so the test waits until
            // mBuy is set as well.
            game.Until(() => game.Top == Screen("cBuyNow") && game.Field("mBuy") != null);
            Assert.True(Guide.IsTrialMode);
            Assert.Contains("Sign into an account", Texts(Menu("mBuy")));
            // From a buy screen reached through pause, Return to Main Menu goes back to the pause
            // screen.
            game.SelectAndPress("mBuy", "Return to Main Menu");
            Assert.Equal(Screen("cPause"), game.Top);
        }

        [Fact]
        public void ExitInTrialShowsTheEndingAndBQuits()
        {
            game.ToMainMenu();
            game.SelectAndPress("mMainMenu", "Exit");
            // Exit in the trial first shows the trial ending screen.
            game.Until(() => game.Top == Screen("cTrialEnding"));
            int asked = game.ExitRequests;
            // B there asks the game to exit; the driver cancels the request and counts it, so the
            // count rises by one and the game keeps running.
            game.Press(Keys.B);
            Assert.Equal(asked + 1, game.ExitRequests);
            // The ending screen is popped by hand so the next test starts from a known stack.
            Global.PopScreenFromStack();
        }

        [Fact]
        public void EndGameFromThePauseMenuEndsTheGame()
        {
            Guide.SimulateTrialMode = false;
            try
            {
                game.OpenLevel("Flatlands", finishIntro: false);
                game.Press(Keys.Escape);
                int asked = game.ExitRequests;
                // In the full game End Game asks to exit at once and leaves the final exit screen
                // on top, which is then popped by hand.
                game.SelectAndPress("mPause", "End Game");
                Assert.True(game.ExitRequests > asked);
                Assert.Equal(Screen("cFinalExit"), game.Top);
                Global.PopScreenFromStack();
            }
            finally
            {
                Guide.SimulateTrialMode = true;
            }
        }

        [Fact]
        public void EachSettingChangesWhatItNames()
        {
            game.ToMainMenu();
            game.SelectAndPress("mMainMenu", "Settings");
            Assert.Equal(Screen("cSettings"), game.Top);
            game.Frames(1);
            hhMenu menu = ((Settings)game.Field("mSetSettings")).mSettings;
            // Menu actions are Settings constants read by name, so items are found by what they do
            // rather than by their text.
            System.Func<string, int> action = name => GameDriver.Const<int>(typeof(Settings), name);

            var toggles = new (string, System.Func<bool>)[] {
                ("cMusic", () => Sounds.noMusic), ("cSounds", () => Sounds.noSounds), ("cSpeech", () => Sounds.noSpeech),
                ("cAnts", () => Global.noThreats), ("cReverseUpDown", () => Inputs.InvertYAxis) };
            // Each toggle is pressed twice: once to check that it flips its value, and once to put
            // the value back.
            foreach (var (name, value) in toggles)
            {
                bool before = value();
                game.SelectActionAndPress(menu, action(name));
                Assert.NotEqual(before, value());
                game.SelectActionAndPress(menu, action(name));
            }

            var sliders = new (string, System.Func<float>)[] {
                ("cMusicVol", () => Sounds.musicVolume), ("cSoundsVol", () => Sounds.soundsVolume),
                ("cMoveSpeed", () => Inputs.MoveSpeed), ("cTurnSpeed", () => Inputs.TurnSpeed),
                ("cAntsSpeed", () => AntPart.AntMoveAmt), ("cSpinnerSpeed", () => SpinnerPart.SpinnerMoveAmt) };
            foreach (var (name, value) in sliders)
            {
                // A starts adjusting, left lowers the value, A again stops.
                game.SelectActionAndPress(menu, action(name));
                float before = value();
                game.Press(Keys.Left);
                Assert.True(value() < before, name + " did not go down");
                game.Press(Keys.Enter);
            }
            float speechBefore = Sounds.speechVolume;
            // Speech volume is checked on its own, outside the slider table, with the same Left
            // and Enter steps.
            game.SelectActionAndPress(menu, action("cSpeechVol"));
            game.Press(Keys.Left);
            Assert.True(Sounds.speechVolume < speechBefore);
            game.Press(Keys.Enter);

            game.SelectActionAndPress(menu, action("cDefault"));
            // Reset to Defaults must bring the move speed to 14.
            Assert.Equal(14f, Inputs.MoveSpeed);
            // Reset to Defaults rebuilds the settings screen.
            game.Frames(1);
            // The settings menu is fetched again after the rebuild before Return is pressed.
            game.SelectActionAndPress(((Settings)game.Field("mSetSettings")).mSettings, action("cReturn"));
            game.Until(() => game.Top == Screen("cMainMenu"));
        }

        [Fact]
        public void SettingsLeftThroughTheirMenuAreSavedAndReadAtTheNextStart()
        {
            Guide.SimulateTrialMode = false;
            try
            {
                game.ToMainMenu(trial: false);
                game.SelectAndPress("mMainMenu", "Settings");
                game.Frames(1);
                hhMenu menu = ((Settings)game.Field("mSetSettings")).mSettings;
                // Two steps left, then Enter to stop adjusting, leave a move speed unlike the
                // default for the save to carry.
                game.SelectActionAndPress(menu, GameDriver.Const<int>(typeof(Settings), "cMoveSpeed"));
                game.Press(Keys.Left);
                game.Press(Keys.Left);
                float saved = Inputs.MoveSpeed;
                game.Press(Keys.Enter);
                game.SelectActionAndPress(menu, GameDriver.Const<int>(typeof(Settings), "cReturn"));
                game.Until(() => game.Top == Screen("cMainMenu"));
                // Leaving through Return writes the player's settings file under DataFolder, where
                // the driver points XDG_CONFIG_HOME.
                Assert.True(File.Exists(Path.Combine(game.DataFolder, "PolyWobble", "AllPlayers", "PW-Anon-Settings.dat")));

                // The next start loads the player's settings before anything else.
                Inputs.MoveSpeed = 3f;
                // MoveSpeed is set to 3 first, so reading the saved value back proves the load
                // ran.
                Global.PushScreenOntoStack(Screen("cLoadUserSettings"));
                game.Frames(2);
                Assert.Equal(saved, Inputs.MoveSpeed);

                // A trial starts from the defaults, whatever was saved.
                Guide.SimulateTrialMode = true;
                // With trial mode back on, the same load must give the default of 14 instead of
                // the saved value.
                Global.PushScreenOntoStack(Screen("cLoadUserSettings"));
                game.Frames(2);
                Assert.Equal(14f, Inputs.MoveSpeed);
            }
            finally
            {
                Guide.SimulateTrialMode = true;
            }
        }

        [Fact]
        public void LostStorageShowsTheReacquireScreenAndXGoesOnWithoutSaving()
        {
            game.ToMainMenu();
            // The storage device and saveAndLoadNothing are shared, so both are restored in the
            // finally.
            var device = Global.storageDevice;
            Assert.NotNull(device);
            try
            {
                // Storage must be in use before the test starts; SaveLoadText is the failure
                // message if it is not.
                Assert.False(LoadSave.saveAndLoadNothing, Global.SaveLoadText);
                Global.storageDevice = null;
                // With no device, asking to save settings must lead to the reacquire screen.
                Global.PushScreenOntoStack(Screen("cSaveSettings"));
                game.Frames(2);
                Assert.Equal(Screen("cReAquire"), game.Top);
                // X there goes on with saving and loading switched off, and the game returns to
                // the main menu.
                game.Press(Keys.X);
                Assert.True(LoadSave.saveAndLoadNothing);
                game.Until(() => game.Top == Screen("cMainMenu"));
            }
            finally
            {
                Global.storageDevice = device;
                LoadSave.saveAndLoadNothing = false;
            }
        }

        [Fact]
        public void ProgressReportShowsLevelsTimesAndQuizzesAndCanBeChanged()
        {
            game.ToMainMenu();
            for (int i = 0; i < 5; i++)
                Progress.mLevelStatus[i] = 0;
            // Progress is set by hand: no levels done, a best time of 75 s that the report must
            // show as 1:15 on the Flatlands line, and the first quiz passed.
            Progress.mBestTime[1, 0] = 75;
            Progress.Quiz1Complete = true;
            game.SelectAndPress("mMainMenu", "Settings");
            game.Frames(1);
            hhMenu settings = ((Settings)game.Field("mSetSettings")).mSettings;
            settings.selectedItem = settings.MenuItems.FindIndex(m => m.pressAction == GameDriver.Const<int>(typeof(Settings), "cProgress"));
            // Keypad plus held while choosing the report unlocks editing.
            game.Hold(Keys.Add, Keys.Enter);
            game.Frames(1);
            game.Hold();
            game.Frames(3);
            Assert.Equal(Screen("cProgress"), game.Top);
            hhMenu report = ((Progress)game.Field("mProgress")).mProgress;
            // The joined texts become the failure message, so a mismatch shows what the report
            // actually holds.
            Assert.True(Texts(report).Contains("Flatlands: Pending  (1:15)"), string.Join("|", Texts(report)));
            Assert.True(Texts(report).Contains("Wormstone: Locked"), string.Join("|", Texts(report)));
            Assert.Contains("Garden Quiz 1: Passed  ", Texts(report));

            // X on the set-progress line marks the next level complete.
            report.selectedItem = report.MenuItems.FindIndex(m => m.text != null && m.text.StartsWith("Set Progress"));
            game.Press(Keys.X);
            // The level after Flatlands must now read 10, the status OpenFullGameLevel also uses
            // for a completed level.
            Assert.Equal(10, Progress.mLevelStatus[1]);

            game.Frames(2);
            report = ((Progress)game.Field("mProgress")).mProgress;
            // Two frames let the report rebuild before it is fetched again; its Default item must
            // clear the level status, the quiz and the best time.
            game.SelectActionAndPress(report, GameDriver.Const<int>(typeof(Progress), "cDefault"));
            Assert.Equal(0, Progress.mLevelStatus[1]);
            Assert.False(Progress.Quiz1Complete);
            Assert.Equal(0, Progress.mBestTime[1, 0]);
            // AllowProgressChanges is a shared flag, so it is cleared before leaving, as
            // ToMainMenu also does.
            Global.AllowProgressChanges = false;
            game.Frames(2);
            game.SelectActionAndPress(((Progress)game.Field("mProgress")).mProgress, GameDriver.Const<int>(typeof(Progress), "cReturn"));
            // Return leads back to settings, and B from there to the main menu.
            Assert.Equal(Screen("cSettings"), game.Top);
            game.Press(Keys.B);
            game.Until(() => game.Top == Screen("cMainMenu"));
        }
    }
}
