/*
 * Each test runs on the shared GameDriver, and xUnit makes a new instance of this class for it, so
 * the constructor opens the Poly Garden afresh and Dispose takes the game back to the trial's main
 * menu afterwards. The tests move the player next to a garden part, press Enter or click text-box
 * lines, and then read the game's static state: bot and quiz steps, sign pages, adjuster status
 * and saved progress flags. StartQuizOne and AnswerQuizQuestion follow the quiz bot's states in
 * order, so a quiz test must call StartQuizOne first and then answer each question in turn.
 */
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace PolyWobble.Tests
{
    /// <summary>
    /// The Poly Garden: kiosk tours and quizzes, signs and the polywobble adjuster, played with
    /// the full game (the trial would cut the garden off after 45 seconds).
    /// </summary>
    [Collection("game")]
    public class GardenTests : System.IDisposable
    {
        readonly GameDriver game;
        readonly Level level;

        public GardenTests(GameDriver game)
        {
            this.game = game;
            // OpenFullGameLevel marks all five levels complete and leaves trial mode before it
            // opens the garden, so every test starts in the full game.
            level = game.OpenFullGameLevel("Poly Garden");
        }

        public void Dispose()
        {
            // Turns trial simulation back on before ToMainMenu, so the shared game goes back to
            // the trial state for the next test.
            Guide.SimulateTrialMode = true;
            game.ToMainMenu();
        }

        /// <summary>Stands on the garden's upper walk, where kiosks answer, next to the part.</summary>
        void StandBeside(GamePart part, Vector3 offset)
        {
            // The player's height does not depend on the part's own Y. With an offset of (30, 0,
            // 30), the player stands 30 units off the part along both X and Z.
            Vector3 at = new Vector3(part.position1.X, Global.eyeHeight + 300, part.position1.Z) + offset;
            game.StandAt(at, part.position1);
            game.Frames(3);
        }

        [Fact]
        public void KioskTourPlaysItsGardenMovieToTheEnd()
        {
            GizmoPart kiosk = level.GameParts.OfType<GizmoPart>().First(g => g.name == "GIZMO0");
            StandBeside(kiosk, new Vector3(30, 0, 30));
            // didGizmoFlash holds the part number of the kiosk that reacted to the player, which
            // shows the kiosk is ready before Enter is pressed.
            Assert.Equal(kiosk.partNum, GizmoPart.didGizmoFlash);
            game.Press(Keys.Enter);
            // The tour's two introductions, then the movie.
            game.Until(() => ScreenPrinter.TextBox);
            game.Press(Keys.Enter);
            game.Press(Keys.Enter);
            game.Until(() => RecordPlay.MoviePlaying, 5);
            float highest = 0;
            // highest keeps the greatest camera Y seen in each frame while the movie plays. The
            // wait ends when the bot reaches RotatePoly, with a limit of 40 seconds.
            game.Until(() =>
            {
                highest = System.Math.Max(highest, Camera.cameraPosition.Y);
                return BotLogic.BotStatus == (int)Bot.RotatePoly;
            }, 40);
            Assert.False(RecordPlay.MoviePlaying);
            // Garden/Tour0.pwm rises to 420 on its way past the kiosks.
            Assert.InRange(highest, 419f, 421f);
        }

        [Fact]
        public void PassedQuizKeepsItsFlagThroughTheSettingsSaveAndLoad()
        {
            Progress.Quiz1Complete = false;
            StartQuizOne();
            for (int question = 0; question < 10; question++)
                AnswerQuizQuestion(true);
            Assert.True(Progress.Quiz1Complete);
            // Passing the quiz brings up the save-settings screen. Once that screen has gone, the
            // level screen should be back on top.
            game.Until(() => game.Top != GameDriver.Screen("cSaveSettings"));
            Assert.Equal(GameDriver.Screen("cLevel5"), game.Top);

            // The flag is cleared first, so it can only be true again if the load screen reads it
            // back from the saved settings.
            Progress.Quiz1Complete = false;
            Global.PushScreenOntoStack(GameDriver.Screen("cLoadUserSettings"));
            game.Frames(2);
            Assert.True(Progress.Quiz1Complete);
        }

        void StartQuizOne()
        {
            GizmoPart kiosk = level.GameParts.OfType<GizmoPart>().First(g => g.name == "GIZMO5");
            StandBeside(kiosk, new Vector3(30, 0, 30));
            game.Press(Keys.Enter);
            game.Until(() => BotLogic.BotStatus == (int)Bot.WaitForA);
            // Through the quiz's introduction to its first question.
            for (int i = 0; i < 3 && BotLogic.BotStatus == (int)Bot.WaitForA; i++)
                game.Press(Keys.Enter);
        }

        /// <summary>The player points at the right answer, or another line, and clicks it.</summary>
        void AnswerQuizQuestion(bool right)
        {
            game.Until(() => BotLogic.BotStatus == (int)Bot.PrepareToPose1);
            game.Press(Keys.Enter);
            Assert.Equal((int)Bot.PrepareToPose2, BotLogic.BotStatus);
            // The right answer, or the last line ("none of these") when none is.
            int correct = GameDriver.Const<int>(typeof(BotLogic), "correctChoice");
            if (correct == -1)
                correct = GameDriver.Const<int>(typeof(BotLogic), "lastChoice");
            // A wrong answer is 1, or 2 when 1 is the correct one. For example, correct 3 gives 1.
            int choice = right ? correct : (correct == 1 ? 2 : 1);
            // Answer lines are counted back from the end of the printed lines: choice 1 is the
            // sixth line from the end and choice 2 the fifth.
            game.Click(ScreenPrinter.LinesToPrint[ScreenPrinter.LinesToPrint.Count - (7 - choice)]);
        }

        [Fact]
        public void FailedQuizCountsTheQuestionsAsked()
        {
            // Quiz 1 allows no wrong answer: the second question, answered wrong, ends it.
            StartQuizOne();
            AnswerQuizQuestion(true);
            AnswerQuizQuestion(false);
            game.Until(() => ScreenPrinter.LinesToPrint.Any(l => l.text != null && l.text.StartsWith("You Got")));
            Assert.Contains(ScreenPrinter.LinesToPrint, l => l.text == "You Got 1 of 2 Correct");
        }

        [Fact]
        public void GardenPolyhedronInFullViewRisesAndCyclesItsColours()
        {
            PolyGardenPart poly = level.GameParts.OfType<PolyGardenPart>().First(p => p.name == "GARDENPOLY2");
            game.StandAt(new Vector3(poly.position1.X, Global.eyeHeight, poly.position1.Z + 150), poly.position1);
            game.Frames(1);
            // The polyhedron's whole box has to lie inside boundingFrustrum5. Two frames later it
            // should be rotating.
            Assert.Equal(ContainmentType.Contains, Geometric.FrustrumContainsOBBPoints(Camera.boundingFrustrum5, poly.oBoundingBox));
            game.Frames(2);
            Assert.Equal(1, poly.gpRotate);
            string pattern = poly.texturePatterns;
            // The colour pattern has to change within the change interval plus two seconds.
            game.Until(() => poly.texturePatterns != pattern, PolyGardenPart.ColorChangeInterval + 2);
        }

        [Fact]
        public void SignShowsItsPages()
        {
            SignPart sign = level.GameParts.OfType<SignPart>().First(s => s.typeInx == 3);
            game.StandAt(sign.position1 + new Vector3(0, 3, 4), sign.position1);
            game.Frames(3);
            game.Press(Keys.Enter);
            // Each further Enter moves SignStatus on by one page, from 1 to 3.
            Assert.Equal(3, SignPart.SelectedSign);
            game.Frames(2);
            Assert.Equal(1, SignPart.SignStatus);
            game.Press(Keys.Enter);
            Assert.Equal(2, SignPart.SignStatus);
            game.Press(Keys.Enter);
            Assert.Equal(3, SignPart.SignStatus);
            // Clicking the selectable line whose action is "X" closes the sign, which sets
            // SelectedSign to -1.
            game.Click(ScreenPrinter.LinesToPrint.Find(l => l.selectable && l.action == "X"));
            Assert.Equal(-1, SignPart.SelectedSign);
        }

        [Fact]
        public void PolywobbleCanBeAdjustedOnceQuizTwoIsPassed()
        {
            // The polywobble's five shapes stand together on the upper walk.
            PolyGardenPart poly = level.GameParts.OfType<PolyGardenPart>().First(p => p.name == "GARDENPOLY50");
            Progress.Quiz2Complete = false;
            StandBeside(poly, new Vector3(0, 0, 120));
            game.Press(Keys.Enter);
            // Without quiz 2 the adjuster shows status 122, and Enter returns it to 0. With quiz 2
            // passed it shows 123 and goes on to 2.
            Assert.Equal(122, PolywobbleAdjust.Status);
            game.Press(Keys.Enter);
            Assert.Equal(0, PolywobbleAdjust.Status);

            Progress.Quiz2Complete = true;
            StandBeside(poly, new Vector3(0, 0, 120));
            game.Press(Keys.Enter);
            Assert.Equal(123, PolywobbleAdjust.Status);
            game.Press(Keys.Enter);
            game.Frames(2);
            Assert.Equal(2, PolywobbleAdjust.Status);
            // Right twice picks the size; holding up grows the chosen polyhedron.
            game.Press(Keys.Right);
            game.Press(Keys.Right);
            // selectedInx is read after the two Right presses and is used as an index into
            // GameParts.
            int chosen = GameDriver.Const<int>(typeof(PolywobbleAdjust), "selectedInx");
            float before = level.GameParts[chosen].scale1.X;
            game.Hold(Keys.Up);
            game.Frames(10);
            game.Hold();
            Assert.True(level.GameParts[chosen].scale1.X > before);
            // X ends the adjustment and returns the status to 0.
            game.Press(Keys.X);
            Assert.Equal(0, PolywobbleAdjust.Status);
        }
    }
}
