using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace PolyWobble.Tests
{
    /// <summary>
    /// Flatlands, the level a trial plays whole: walking, keys, locks, chase polyhedra, the
    /// question stage and the best time it records.
    /// </summary>
    [Collection("game")]
    public class FlatlandsTests
    {
        readonly GameDriver game;

        public FlatlandsTests(GameDriver game) { this.game = game; }

        [Fact]
        public void KeysAndLeftStickWalkTheWayThePlayerLooks()
        {
            game.OpenLevel("Flatlands");
            Vector3 start = new Vector3(1500, 35, -1500);
            // Looking down -Z: forward is -Z and the player's right is +X.
            game.StandAt(start, new Vector3(1500, 35, -2000));
            try
            {
                game.Hold(Keys.W);
                game.Until(() => Camera.cameraPosition.Z < -1520, 5);
                Assert.InRange(Camera.cameraPosition.X, 1499f, 1501f);
                game.Hold(Keys.Right);
                game.Until(() => Camera.cameraPosition.X > 1520, 5);
                game.Hold();
                game.StandAt(start, new Vector3(1500, 35, -2000));
                Inputs.gamePadState = GameDriver.Stick(new Vector2(0, 1));
                game.Until(() => Camera.cameraPosition.Z < -1520, 5);
            }
            finally
            {
                game.Hold();
                Inputs.gamePadState = new GamePadState();
            }
            Vector3 moved = Camera.cameraPosition - start;
            Assert.InRange(moved.X, -1f, 1f);
            Assert.Equal(35f, Camera.cameraPosition.Y, 1);
        }

        [Fact]
        public void IntroWaitsForThePlayerHoweverLongItsTextStaysUp()
        {
            Level level = game.OpenLevel("Flatlands", finishIntro: false);
            game.Until(() => LevelIntro.IntroStatus == 3 && ScreenPrinter.TextBox, 10);
            level.elapsedTime = 1800;
            game.Frames(5);
            Assert.False(GamePlay.PlayerFloatingNow);
            game.Press(Keys.Enter);
            game.Until(() => LevelIntro.IntroStatus > 4, 20);
        }

        [Fact]
        public void KeyFliesToThePlayerAndOpensItsLock()
        {
            Level level = game.OpenLevel("Flatlands");
            KeyPart key = level.GameParts.OfType<KeyPart>().First(k => k.name == "KEY0");
            Assert.False(KeyPart.HaveKey[0]);
            // From the side away from its position2, in its height band.
            game.StandAt(new Vector3(843, 35, -175), key.position1);
            game.Until(() => KeyPart.HaveKey[0], 10);

            LockPart keyhole = level.GameParts.OfType<LockPart>().First(k => k.name == "KEYHOLE0");
            game.StandAt(new Vector3(484, 35, -2800), keyhole.position1);
            game.Until(() => keyhole.actionComplete, 10);
            Assert.True(level.GameParts[keyhole.partNum + 1].actionComplete);
        }

        [Fact]
        public void ClosedBarHoldsThePlayerAndThePartsAfterItMoveOnceAFrame()
        {
            Global.noThreats = true;
            try
            {
                Level level = game.OpenLevel("Flatlands");
                BarPart bar = level.GameParts.OfType<BarPart>().First(b => !b.actionComplete);
                AntPart ant = level.GameParts.OfType<AntPart>().First(a => a.partNum > bar.partNum);
                // The ant walks on open ground while the player leans on the bar.
                ant.position1 = new Vector3(1500, ant.position1.Y, -1500);
                // Within the bar's box (with the placeholder rod, a small one below eye height).
                Vector3 leaning = (bar.oBoundingBox.corner[0] + bar.oBoundingBox.corner[6]) / 2;
                game.StandAt(leaning, leaning + new Vector3(0, 0, -100));
                float longestStep = 0;
                for (int i = 0; i < 30; i++)
                {
                    Vector3 before = ant.position1;
                    game.Frames(1);
                    longestStep = System.Math.Max(longestStep, Vector3.Distance(before, ant.position1));
                }
                Assert.Equal(leaning, Camera.cameraPosition);
                Assert.Equal(AntPart.AntMoveAmt, longestStep, 2);
            }
            finally
            {
                Global.noThreats = false;
            }
        }

        [Fact]
        public void BumpingAChasePolyhedronShowsItsBoxAndPlayFloatsItOn()
        {
            Level level = game.OpenLevel("Flatlands");
            PolyChasePart poly = level.GameParts.OfType<PolyChasePart>().First(p => !p.polyFloating);
            Vector3 centre = poly.position1 + new Vector3(0, poly.floorHeight, 0);
            game.StandAt(centre + new Vector3(0, 0, 30), centre);
            game.Until(() => poly.hitCount > 0, 5);
            // The first bump shows the polyhedron's own box, and it stays put until Play.
            Assert.False(ScreenPrinter.FlashBox);
            game.Frames(5);
            Assert.False(poly.polyFloating);
            game.Click(ScreenPrinter.LinesToPrint.Find(l => l.selectable && l.text == "Play"));
            Assert.True(poly.polyFloating);
        }
    
        [Fact]
        public void QuestionStageTakesAClickedAnswerAndTheCompletedLevelRecordsItsTime()
        {
            Level level = game.OpenLevel("Flatlands");
            // Landing on the polyhedra stage with every chase polyhedron collected starts it.
            for (int i = 0; i < PolyChasePart.HaveChasePoly.Count; i++)
                PolyChasePart.HaveChasePoly[i] = true;
            LevelQuestions.QuestionStatus = 1;
            game.Until(() => LevelQuestions.QuestionStatus == QuestionStates.ENTER_WORD && ScreenPrinter.TextBox, 20);
            // The player waits for the polyhedra to come to rest: moving, two of them can pass in
            // front of each other, and a click takes the first one its ray meets in list order.
            game.Until(() => !level.PolysChase.Any(p => p.polyFloating));

            // A wrong click names the polyhedron clicked; then the player clicks the one the question names.
            string asked = GameDriver.Const<string>(typeof(LevelQuestions), "correctPolyName");
            string wrong = asked.Contains("Octahedron") ? "Icosahedron" : "Octahedron";
            ClickPolyhedron(level.PolysChase.First(p => p.polyName == wrong));
            Assert.StartsWith("Try again. That is an " + wrong + ".", GameDriver.Const<string>(typeof(LevelQuestions), "questionPrefix"));
            ClickPolyhedron(level.PolysChase.First(p => asked.Contains(p.polyName)));
            Assert.Equal(1, GameDriver.Const<int>(typeof(LevelQuestions), "correctCount"));

            // The level complete state shows its box, which records the time.
            for (int i = 0; i < 5; i++)
                Progress.mBestTime[1, i] = 0;
            LevelQuestions.QuestionStatus = 22;
            game.Until(() => LevelQuestions.QuestionStatus == QuestionStates.TRIAL_END);
            game.Frames(2);
            Assert.InRange(Progress.mBestTime[1, 0], (int)Global.timeNow - 1, (int)Global.timeNow + 1);
            Assert.Equal("PW-Anon", Progress.mBestTimeTag[1, 0]);
        }

        void ClickPolyhedron(PolyChasePart poly)
        {
            Vector3 onScreen = game.Game.GraphicsDevice.Viewport.Project(poly.position1 + new Vector3(0, poly.floorHeight, 0),
                (Matrix)game.Field("projectionMatrix"), Camera.viewMatrix, Matrix.Identity);
            Mouse.SetPosition((int)onScreen.X, (int)onScreen.Y);
            game.Frames(1);
            game.Press(Keys.Enter);
        }
    }
}
