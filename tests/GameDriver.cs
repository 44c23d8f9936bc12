using System;
using System.Collections.Generic;
using System.Reflection;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using PolyWobble;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PolyWobble.Tests
{
    /// <summary>
    /// One running Game1 for the whole run (a display is needed: Xvfb), started as Program.Main
    /// starts it, and driven frame by frame through its own screen stack. Keys are fed to
    /// MonoGame's keyboard the way its window events feed it.
    /// </summary>
    public sealed class GameDriver : IDisposable
    {
        public readonly Game1 Game;
        /// <summary>How often the game asked to end; the driver keeps it running for the next test.</summary>
        public int ExitRequests;
        /// <summary>The storage stand-in's folder for this run, under a data folder of the tests' own.</summary>
        public readonly string DataFolder = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "PolyWobbleTests" + Environment.ProcessId);
        static readonly MethodInfo setKeys = typeof(Keyboard).GetMethod("SetKeys", BindingFlags.NonPublic | BindingFlags.Static);

        public GameDriver()
        {
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", DataFolder);
            Global.WindowsGame = true;
            Game = new Game1();
            Game.Exiting += (sender, e) => { ExitRequests++; e.Cancel = true; };
            // One update to each frame, however slow the machine, so a key held for a frame is
            // seen once.
            Game.IsFixedTimeStep = false;
            Frames(3);
        }

        public static int Screen(string name)
        {
            return (int)typeof(Game1).GetField(name, BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
        }

        public int Top { get { return Global.screenStack.Peek(); } }

        public object Field(string name)
        {
            return typeof(Game1).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Game);
        }

        public void Frames(int count)
        {
            for (int i = 0; i < count; i++)
                Game.RunOneFrame();
        }

        public void Hold(params Keys[] keys)
        {
            setKeys.Invoke(null, new object[] { new List<Keys>(keys) });
        }

        /// <summary>Presses and releases a key, a frame each, then lets the game settle.</summary>
        public void Press(Keys key, int settle = 2)
        {
            Hold(key);
            Frames(1);
            Hold();
            Frames(settle);
        }

        /// <summary>Runs frames until the condition holds, failing after the given game-clock seconds.</summary>
        public void Until(Func<bool> condition, double seconds = 20)
        {
            System.Diagnostics.Stopwatch clock = System.Diagnostics.Stopwatch.StartNew();
            while (!condition() && clock.Elapsed.TotalSeconds < seconds)
                Game.RunOneFrame();
            Assert.True(condition(), "the game did not get there in " + seconds + " s");
        }

        /// <summary>From wherever the game is, back to its main menu, as a player would get there.</summary>
        public void ToMainMenu(bool trial = true)
        {
            Guide.SimulateTrialMode = trial;
            for (int i = 0; i < 20 && Top != Screen("cMainMenu"); i++)
            {
                if (Top == Screen("cSplash"))
                    Press(Keys.Enter);
                else if (Top >= Screen("cLevel1") && Top <= Screen("cLevel5"))
                    Press(Keys.Escape);
                else if (Top == Screen("cPause"))
                    SelectAndPress("mPause", "Return to Menu");
                else if (Top == Screen("cAbout"))
                    Press(Keys.Enter);
                else if (Top == Screen("cTrialEnding") || Top == Screen("cFinalExit"))
                    Global.PopScreenFromStack();
                else
                {
                    // Settings, progress, buy and the storage screens go back with B.
                    Global.AllowProgressChanges = false;
                    Press(Keys.B, 5);
                }
            }
            Assert.Equal(Screen("cMainMenu"), Top);
            // The menu is built anew, as after a purchase, so it shows the trial mode set here.
            Global.ReMakeMainMenu = true;
            Frames(2);
        }

        /// <summary>Selects the menu item with that press action and presses Enter.</summary>
        internal void SelectActionAndPress(hhMenu menu, int action)
        {
            int item = menu.MenuItems.FindIndex(m => m.pressAction == action);
            Assert.True(item >= 0, "no item does " + action);
            menu.selectedItem = item;
            Mouse.SetPosition(1, 1);
            Press(Keys.Enter);
        }

        /// <summary>Opens a level from the main menu and plays its intro through, pressing A at each text.</summary>
        internal Level OpenLevel(string menuText, bool finishIntro = true)
        {
            ToMainMenu(Guide.IsTrialMode);
            SelectAndPress("mMainMenu", menuText);
            Until(() => Global.currentLevel != null);
            Frames(2);
            // The intro's floats run on the game clock, so it is given clock time, not frames.
            System.Diagnostics.Stopwatch clock = System.Diagnostics.Stopwatch.StartNew();
            while (finishIntro && LevelIntro.IntroStatus != LevelIntro.IntroComplete && clock.Elapsed.TotalSeconds < 30)
            {
                if (ScreenPrinter.TextBox)
                    Press(Keys.Enter);
                Frames(15);
            }
            return Global.currentLevel;
        }

        /// <summary>Opens a level of the full game with every level complete; ToMainMenu() goes back to the trial.</summary>
        internal Level OpenFullGameLevel(string menuText, bool finishIntro = true)
        {
            ToMainMenu(trial: false);
            for (int i = 0; i < 5; i++)
                Progress.mLevelStatus[i] = 10;
            return OpenLevel(menuText, finishIntro);
        }

        /// <summary>Puts the player at 'from', looking at 'target', as after walking there.</summary>
        internal void StandAt(Vector3 from, Vector3 target)
        {
            Camera.setCameraPos(from);
            Camera.oldCameraPosition = from;
            Camera.leftrightRot = Geometric.YAngleTo(from, target);
            Vector3 d = target - from;
            Camera.updownRot = (float)Math.Atan2(d.Y, Math.Sqrt(d.X * d.X + d.Z * d.Z));
            Camera.UpdateViewMatrix();
            Inputs.ShowMouse(false);
        }

        /// <summary>The gamepad state the game reads, with the left stick pushed as given.</summary>
        internal static GamePadState Stick(Vector2 left)
        {
            return new GamePadState(new GamePadThumbSticks(left, Vector2.Zero), new GamePadTriggers(), new GamePadButtons(), new GamePadDPad());
        }

        /// <summary>Points the mouse at a text box line and clicks it with Enter.</summary>
        internal void Click(ScreenPrinter.LineFormat line)
        {
            Mouse.SetPosition(line.boxExtents.Center.X, line.boxExtents.Center.Y);
            Frames(2);
            Press(Keys.Enter);
        }

        public static T Const<T>(Type type, string name)
        {
            return (T)type.GetField(name, BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.Public).GetValue(null);
        }

        /// <summary>Moves the named menu's selection to the item with that text and presses Enter.</summary>
        public void SelectAndPress(string menuField, string text, int settle = 2)
        {
            hhMenu menu = (hhMenu)Field(menuField);
            int item = menu.MenuItems.FindIndex(m => m.text == text);
            Assert.True(item >= 0, text + " is not on the menu");
            menu.selectedItem = item;
            // The menu follows a mouse that has moved over one of its items; keep it off them (and off the empty boxes at 0,0).
            Mouse.SetPosition(1, 1);
            Press(Keys.Enter, settle);
        }

        public void Dispose()
        {
            Hold();
            Game.Dispose();
        }
    }

    [CollectionDefinition("game")]
    public class GameCollection : ICollectionFixture<GameDriver> { }
}
