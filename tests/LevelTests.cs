/*
 * Drives whole levels through the shared running game. It opens each trial view to check its sky
 * and its hidden keys, and opens full-game levels with all progress set. It then exercises
 * behaviour inside a level: a kill flower's strike, the Wormstone question sequence, sky and tree
 * draw counts, the part editor and the movie recorder. Tests that switch shared statics such as
 * trial mode, noThreats, ShowPartEditor or makeAndTestMovies set them back in a finally block and
 * return to the main menu. The next test runs on the same game and would otherwise start in that
 * state.
 */
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace PolyWobble.Tests
{
    /// <summary>
    /// Wormstone Ruin, Wilderness and Brickton, the sky and the instanced trees every level
    /// draws, and the developer switches.
    /// </summary>
    [Collection("game")]
    public class LevelTests
    {
        /// <summary>
        /// The shared driver from the "game" collection; the same game, screen stack and statics
        /// carry over between tests.
        /// </summary>
        readonly GameDriver game;

        public LevelTests(GameDriver game) { this.game = game; }

        [Fact]
        public void TrialViewsOfTheOtherLevelsEndAtTheMenuOnPauseOrAfterTheTimeLimit()
        {
            // Each trial view is opened by its menu text and must build its own Level subclass and
            // load its own sky texture.
            foreach (var (text, type, sky) in new[] { ("Worm Ruin", typeof(Level2), "Skies\\nightSky"),
                ("Wilderness", typeof(Level3), "Skies\\blueSky"), ("Brickton", typeof(Level4), "Skies\\graySky") })
            {
                Level level = game.OpenLevel(text, finishIntro: false);
                Assert.IsType(type, level);
                // Keys are hidden under the ground in a trial.
                Assert.All(level.GameParts.OfType<KeyPart>(), k => Assert.Equal(-600f, k.position1.Y));
                Assert.Equal(sky, Skybox.skyboxTextures[0].Name);
                // In a trial view Escape goes straight back to the main menu rather than to the
                // pause menu, and the level is torn down.
                game.Press(Keys.Escape);
                Assert.Equal(GameDriver.Screen("cMainMenu"), game.Top);
                Assert.Null(Global.currentLevel);
            }
            game.OpenLevel("Brickton", finishIntro: false);
            // A trial view also ends by itself once elapsedTime passes trialViewTimeLimit; one
            // second past and a single frame are enough to reach the menu.
            Global.currentLevel.elapsedTime = Global.trialViewTimeLimit + 1;
            game.Frames(1);
            Assert.Equal(GameDriver.Screen("cMainMenu"), game.Top);
        }

        [Fact]
        public void FullGameLevelsHaveTheirKeysAndLocksInPlace()
        {
            try
            {
                // OpenFullGameLevel leaves trial mode off and every level marked 10, which is why
                // the finally turns trial mode back on.
                Level level = game.OpenFullGameLevel("Wormstone Ruin", finishIntro: false);
                Assert.NotEmpty(level.GameParts.OfType<KeyPart>());
                // In the full game no key may sit at the trial's hidden height of -600.
                Assert.All(level.GameParts.OfType<KeyPart>(), k => Assert.NotEqual(-600f, k.position1.Y));
                Assert.NotEmpty(level.GameParts.OfType<LockPart>());
            }
            finally
            {
                Guide.SimulateTrialMode = true;
                game.ToMainMenu();
            }
        }

        [Fact]
        public void KillFlowerFinishesItsStrikeAfterThePlayerTurnsAway()
        {
            // noThreats is shared global state, so it is cleared in the finally whatever happens.
            Global.noThreats = true;
            try
            {
                Level level = game.OpenFullGameLevel("Wormstone Ruin");
                Vector3 flower = level.GameParts.First(p => p.name == "KILLFLOWER1").position1;
                // Standing 100 units from the flower at eye height and facing it must start a
                // strike, seen as KillFlowerRotation rising above zero within 5 s.
                game.StandAt(new Vector3(flower.X + 100, Global.eyeHeight, flower.Z), flower);
                game.Until(() => KillFlowerPart.KillFlowerRotation > 0, 5);
                // Backing off out of reach, looking away.
                game.StandAt(new Vector3(flower.X + 300, Global.eyeHeight, flower.Z), new Vector3(flower.X + 600, Global.eyeHeight, flower.Z));
                // The strike must run to its end and the rotation return to zero even though the
                // player is now 300 away and facing away.
                game.Until(() => KillFlowerPart.KillFlowerRotation == 0, 10);
            }
            finally
            {
                Global.noThreats = false;
                Guide.SimulateTrialMode = true;
                game.ToMainMenu();
            }
        }

        [Fact]
        public void WormstoneGhostPolyhedraCanBeCollectedOnceTheQuestionsAreDone()
        {
            Global.noThreats = true;
            try
            {
                Level level = game.OpenFullGameLevel("Wormstone Ruin");
                // The questions are answered: the chase polyhedra merge and the ghosts turn solid.
                LevelQuestions.MakePolywobble(level, (Matrix)game.Field("projectionMatrix"));
                LevelQuestions.QuestionStatus = 5;
                game.Until(() => LevelQuestions.QuestionStatus == 8, 30);
                game.Press(Keys.Enter);
                game.Until(() => LevelQuestions.QuestionStatus == 11, 10);
                // Standing on each ghost must mark HaveFancy for its type and raise a text box,
                // which Enter closes before the next ghost.
                foreach (PolyGhostPart fancy in level.GameParts.OfType<PolyGhostPart>())
                {
                    game.StandAt(fancy.position1, fancy.position1 + new Vector3(0, 0, -100));
                    game.Until(() => LevelQuestions.HaveFancy[fancy.typeInx] && ScreenPrinter.BoxUp, 5);
                    game.Press(Keys.Enter);
                }
            }
            finally
            {
                Global.noThreats = false;
                Guide.SimulateTrialMode = true;
                game.ToMainMenu();
            }
        }

        [Fact]
        public void SkyAndInstancedTreesAreDrawnOnceEach()
        {
            Level level = game.OpenLevel("Flatlands", finishIntro: false);
            Assert.NotNull(Skybox.skyboxModel);
            // Flatlands has a single sky texture, drawn through a model whose effect uses the
            // Textured technique.
            Assert.Equal("Skies\\blueSky", Skybox.skyboxTextures.Single().Name);
            Assert.Equal("Textured", Skybox.skyboxModel.Meshes[0].MeshParts[0].Effect.CurrentTechnique.Name);

            GraphicsDevice device = game.Game.GraphicsDevice;
            Matrix projection = (Matrix)game.Field("projectionMatrix");
            // The device's draw count taken before and after shows the sky costs exactly one draw
            // call.
            long before = device.Metrics.DrawCount;
            Skybox.DrawSkybox(device, (Effect)game.Field("effect"), projection);
            Assert.Equal(before + 1, device.Metrics.DrawCount);

            int trees = level.appleTreeList.Count;
            // DrawInstancedAppleTrees must add one draw per tree in appleTreeList; with two or
            // more trees, a single draw for all of them would fail the check.
            Assert.True(trees > 1);
            before = device.Metrics.DrawCount;
            AppleTreePart.DrawInstancedAppleTrees(projection);
            Assert.Equal(before + trees, device.Metrics.DrawCount);
        }

        [Fact]
        public void PartEditorMovesThePartInFront()
        {
            Level level = game.OpenLevel("Flatlands");
            KeyPart key = level.GameParts.OfType<KeyPart>().First(k => k.name == "KEY0");
            // From here, facing KEY0, the editor works on the first entry of InFrustrumList,
            // whichever part that is, so the test records that part's X.
            game.StandAt(new Vector3(843, 35, -175), key.position1);
            LevelEdit.ShowPartEditor = true;
            try
            {
                game.Frames(2);
                GamePart part = level.GameParts[LevelEdit.InFrustrumList[0].partInx];
                float x = part.position1.X;
                // After P, holding Up for five frames must move the part 5 along X, one unit a
                // frame; this rests on the driver's one update per frame.
                game.Press(Keys.P);
                game.Hold(Keys.Up);
                game.Frames(5);
                game.Hold();
                Assert.Equal(x + 5, part.position1.X, 3);
                // Q is pressed while the editor is still on; the finally then switches the editor
                // off.
                game.Press(Keys.Q);
            }
            finally
            {
                LevelEdit.ShowPartEditor = false;
            }
        }

        [Fact]
        public void MovieRecorderRecordsAndReplaysAGardenMovie()
        {
            // The garden's kiosk is used with trial mode off and the movie switch on; the finally
            // restores both, deletes the movie and resets the garden's special status.
            Guide.SimulateTrialMode = false;
            Global.makeAndTestMovies = true;
            try
            {
                Level level = game.OpenLevel("Poly Garden");
                GizmoPart kiosk = level.GameParts.OfType<GizmoPart>().First(g => g.name == "GIZMO0");
                // Standing above and beside GIZMO0, looking down at it, then pressing Enter up to
                // five times must bring GardenSpecialStatus to 4.
                game.StandAt(new Vector3(kiosk.position1.X + 30, Global.eyeHeight + 300, kiosk.position1.Z + 30), kiosk.position1);
                game.Frames(3);
                game.Press(Keys.Enter);
                for (int i = 0; i < 4 && GamePlay.GardenSpecialStatus != 4; i++)
                    game.Press(Keys.Enter);
                Assert.Equal(4, GamePlay.GardenSpecialStatus);

                game.Press(Keys.R);
                // RecordPlay's recording field is read by reflection; R must set it and S clear
                // it, and the movie file must exist after stopping.
                Assert.True(GameDriver.Const<bool>(typeof(RecordPlay), "recording"));
                game.Frames(30);
                game.Press(Keys.S);
                Assert.False(GameDriver.Const<bool>(typeof(RecordPlay), "recording"));
                Assert.True(System.IO.File.Exists("C:\\Test\\MovieTest.pwm"));

                game.Press(Keys.M);
                // M starts playback, and the test waits up to 30 s for it to finish.
                Assert.True(RecordPlay.MoviePlaying);
                game.Until(() => !RecordPlay.MoviePlaying, 30);
            }
            finally
            {
                Global.makeAndTestMovies = false;
                Guide.SimulateTrialMode = true;
                System.IO.File.Delete("C:\\Test\\MovieTest.pwm");
                GamePlay.SetGardenSpecialStatus(0);
                game.ToMainMenu();
            }
        }
    }
}
