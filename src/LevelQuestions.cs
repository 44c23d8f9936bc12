/*
 * Runs the end-of-level quiz and the free-roam ending after it as a state machine driven once per
 * frame. DoLevelQuestions switches on QuestionStatus. In order, it flies the camera to the level's
 * intro point, checks that all five chase polys are held, and asks the player to pick named polys
 * by mouse ray or left stick. Ten right answers in a row start the wobble finale, then landscape
 * flattening, and then collecting fancy polys until the level ends. All state lives in static
 * fields shared by the helpers, and Initialize must run first because it caches the level's
 * GameParts list that the later stages index by part number.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using System.Xml.Serialization;

namespace PolyWobble
{
    /// <summary>
    /// Every field is static, so only one quiz can be in progress at a time, and each level reuses
    /// the same fields after Initialize resets them.
    /// </summary>
    static class LevelQuestions
    {
        /// <summary>
        /// Selects the case DoLevelQuestions runs each frame. 0 is idle, and setting it to 1 starts
        /// the sequence. A value with no matching case, such as the 24 set at the end, leaves the
        /// method doing nothing but playing queued comments.
        /// </summary>
        public static int QuestionStatus = 0;
        /// <summary>
        /// Equals the idle value 0 of QuestionStatus.
        /// </summary>
        public const int cNone = 0;
        /// <summary>
        /// Used only by the mouse-picking branch to unproject the cursor, so it must be assigned
        /// before state 4 runs without a gamepad.
        /// </summary>
        public static GraphicsDevice device;
        /// <summary>
        /// Do the questions for levels here.
        /// </summary>
        static bool shufflingPolys = false;
        /// <summary>
        /// Track the two shuffle phases. Phase one floats all chase polys to one shared point;
        /// phase two floats them back to their newly assigned slots. The block that starts phase
        /// one resets the other three flags, and shuffle1Started is cleared when a shuffle ends.
        /// </summary>
        static bool shuffle1Started = false, shuffle2Complete = false, shuffle2Started = false, shuffle1Complete = false;
        /// <summary>
        /// Edge detector for the left stick, so one push moves the selection one step no matter how
        /// long the stick is held.
        /// </summary>
        static bool LeftStickWasZero = true;
        /// <summary>
        /// Records each frame whether the A button is up.
        /// </summary>
        static bool buttonAWasUp = true;
        /// <summary>
        /// The first, sound-bank part of the selected PolyList entry. MovePolys compares it with
        /// each poly's polySoundBankName to decide which poly to animate as selected.
        /// </summary>
        static string selectedPolyName = "";
        /// <summary>
        /// Index into level.PolyList of the current choice. -1 means nothing is selected, and while
        /// it is -1 an A press cannot submit an answer.
        /// </summary>
        static int selectedPolyInx = -1;
        /// <summary>
        /// The full "soundBank|displayName" PolyList entry that is the right answer to the current
        /// question.
        /// </summary>
        static string correctPolyName = "";
        /// <summary>
        /// questionCount is the position in inxList within the current round. correctCount is the
        /// streak of right answers: any wrong answer resets it to 0, and reaching 10 ends the quiz.
        /// </summary>
        static int questionCount = 0, correctCount = 0;
        /// <summary>
        /// Text put in front of the question box body, either "Correct. " or a "Try again" line
        /// naming the wrong pick.
        /// </summary>
        static string questionPrefix = "";
        /// <summary>
        /// Part numbers of the five chase polys being floated during a shuffle, used to index
        /// level.GameParts.
        /// </summary>
        static int[] polysToFloat;
        /// <summary>
        /// Number of distinct fancy polys collected. It only rises on a first contact, so it cannot
        /// exceed the number of distinct typeInx values.
        /// </summary>
        static int HaveFancyCount = 0;
        /// <summary>
        /// Indexed by a fancy poly's typeInx, so typeInx must lie in 0..6.
        /// </summary>
        public static bool[] HaveFancy = new bool[7];

        /// <summary>
        /// The Move fields describe the 1.5-second intro flight set up in state 1 and played back
        /// in state 2.
        /// </summary>
        static float MoveStartTime;
        static float MoveEndTime;
        static Vector3 MoveStartPosition;
        static Vector3 MoveMidPosition;
        static Vector3 MoveEndPosition;
        static float MoveStartLRRot;
        static float MoveStartUDRot;
        static float MoveEndLRRot;
        static float MoveEndUDRot;
        /// <summary>
        /// A random permutation of PolyList indices that gives the order questions are asked in one
        /// round.
        /// </summary>
        static List<int> inxList = new List<int>();
        /// <summary>
        /// Cached from Global.currentLevel by Initialize. It is indexed by partNum elsewhere, so
        /// part numbers must be positions in this list.
        /// </summary>
        static List<GamePart> GameParts;

        /// <summary>
        /// Clears the streak, selection, fancy-poly flags and counters for a new level and
        /// re-caches the part list. QuestionStatus and the shuffle flags are not touched here.
        /// </summary>
        public static void Initialize()
        {
            GameParts = Global.currentLevel.GameParts;
            LeftStickWasZero = true;
            buttonAWasUp = true;
            selectedPolyName = "";
            selectedPolyInx = -1;
            correctPolyName = "";
            questionCount = 0;
            correctCount = 0;
            questionPrefix = "";
            HaveFancyCount = 0;
            for (int i = 0; i < 7; i++)
            {
                HaveFancy[i] = false;
            }
            // Resets the wobble size limit to 1; EnlargePolyWobble later raises it as fancy polys
            // are collected.
            PolyChasePart.polyWobbleMaxScale = 1.0f;
            Landscape.HeightMapFlattened = false;
        }
        /// <summary>
        /// Advances the quiz by one frame. Each case does its work and, where a stage ends, sets
        /// the next QuestionStatus so the following frame picks it up. Most cases also refresh the
        /// chase polys through UpdateMovingModels so they keep animating.
        /// </summary>
        public static void DoLevelQuestions(ref Matrix projectionMatrix, Level level, GamePadState gamePadState)
        {
            // Runs every frame in every state, so speech cues queued by any earlier frame play out
            // even while the machine is idle.
            Sounds.PlayQueuedComments();

            switch (QuestionStatus)
            {
                case 0:
                    {
                        return;
                    }
                case 1:     //Start move camera to start pos.
                    {
                        // Captures the current camera pose as the start of the flight and the
                        // intro point's pose as the end. State 2 interpolates between them over
                        // 1.5 seconds of Global.timeNow.
                        QuestionStatus = 2;
                        MoveStartPosition = Camera.cameraPosition;
                        MoveEndPosition = level.IntroPoint.Position;
                        // The control point is placed halfway along the straight line, so the
                        // curve traced in state 2 stays on that line.
                        MoveMidPosition = (MoveStartPosition + MoveEndPosition) / 2;
                        MoveStartTime = Global.timeNow;
                        MoveEndTime = Global.timeNow + 1.5f;
                        MoveStartLRRot = Geometric.FixRadianAngle(Camera.leftrightRot);
                        MoveStartUDRot = Camera.updownRot;
                        MoveEndLRRot = level.IntroPoint.Rotation.X;
                        MoveEndUDRot = level.IntroPoint.Rotation.Y;
                        break;
                    }
                case 2:     //Intro move Camera to Intro Point
                    {
                        float percent;
                        Vector3 pos1, pos2, finalPos;

                        // Once the time has passed, the camera snaps to the exact end pose, so a
                        // late frame whose fraction would be above 1 never overshoots.
                        if (Global.timeNow >= MoveEndTime)
                        {
                            QuestionStatus = 3;
                            Camera.setCameraPos(MoveEndPosition);
                            Camera.leftrightRot = MoveEndLRRot;
                            Camera.updownRot = MoveEndUDRot;
                            Camera.UpdateViewMatrix();
                        }
                        else
                        {
                            // The fraction of the flight done: with start 10.0, end 11.5 and now
                            // 10.75, percent is 0.5. The nested blends form a quadratic Bezier,
                            // but because the middle point is the midpoint the result reduces to
                            // (1-percent)*start + percent*end, so the camera moves at constant
                            // speed. At 0.5 it is exactly halfway.
                            percent = (Global.timeNow - MoveStartTime) / (MoveEndTime - MoveStartTime);
                            pos1 = (1 - percent) * MoveStartPosition + percent * MoveMidPosition;
                            pos2 = (1 - percent) * MoveMidPosition + percent * MoveEndPosition;
                            finalPos = (1 - percent) * pos1 + percent * pos2;
                            // Yaw and pitch are blended linearly with the same fraction, so
                            // rotation and position finish together.
                            Camera.leftrightRot = (1 - percent) * MoveStartLRRot + percent * MoveEndLRRot;
                            Camera.updownRot = (1 - percent) * MoveStartUDRot + percent * MoveEndUDRot;
                            Camera.setCameraPos(finalPos);
                            UpdateMovingModels(ref projectionMatrix, level);
                            Camera.UpdateViewMatrix();
                        }
                        break;
                    }
                case 3:     //Start Question Time
                    {
                        // The quiz only starts if every entry in PolyChasePart.HaveChasePoly is
                        // true. Otherwise the state returns to idle and shows the NOTGOTALL box.
                        bool haveAll = true;

                        foreach (bool haveChasePoly in PolyChasePart.HaveChasePoly)
                        {
                            haveAll = haveAll && haveChasePoly;
                        }
                        if (haveAll == false)
                        {
                            QuestionStatus = 0;
                            Sounds.PlaySoundOnce(Sounds.cHit);
                            ScreenPrinter.ShowTextBox(level, "NOTGOTALL");
                        }
                        else
                        {
                            int i;
                            string[] stringSplit;

                            // State 4 is set before the test-mode break below, so test runs still
                            // enter the answer state without a question being asked.
                            QuestionStatus = 4;
                            Sounds.SetupMusicFade(5.0f);
                            selectedPolyInx = -1;
                            selectedPolyName = "";
                            // Clears the held flags for indices 0 to 4, so the chase polys and
                            // keys must be re-collected before another quiz.
                            for (i = 0; i < 5; i++)
                            {
                                PolyChasePart.HaveChasePoly[i] = false;
                                KeyPart.HaveKey[i] = false;
                            }
                            // With testGameLogic above 11 no question is asked; state 4's submit
                            // condition is then true without a button press, and it jumps straight
                            // to the wobble finale.
                            if (Global.testGameLogic > 11)
                            {
                                break;
                            }
                            // false keeps the polys where they stand and only draws a new random
                            // question order.
                            MakeTestInxList(level, false);
                            questionCount = 0;
                            questionPrefix = "";
                            correctPolyName = level.PolyList[inxList[questionCount]];
                            questionPrefix = "";

                            // PolyList entries have the form "soundBank|displayName". Part [0]
                            // with a "q" prefix names the spoken question cue, and part [1] is
                            // shown in the box title.
                            stringSplit = correctPolyName.Split('|');
                            if (!Sounds.noSpeech)
                            {
                                Sounds.queuedComments.Add("q" + stringSplit[0]);
                            }
                            AskAQuestion(stringSplit[1], level);
                        }
                        break;
                    }
                case 4:     //Wait for A/B Button to be pressed. Look for selected polys.
                    {
                        string[] stringSplit;
                        // The shuffle takes many frames. Each unfinished phase returns early, so
                        // the rest of state 4, including answer input, is skipped until both
                        // phases end.
                        if (shufflingPolys)
                        {
                            selectedPolyInx = -1;
                            selectedPolyName = "";
                            // On the first frame of a shuffle, every chase poly is sent floating
                            // to the same fixed world point.
                            if (!shuffle1Started)
                            {
                                int n = -1;

                                polysToFloat = new int[5];
                                shuffle1Started = true;
                                shuffle2Started = false;
                                shuffle1Complete = false;
                                shuffle2Complete = false;

                                Vector3 polyMoveToPos = new Vector3(2716.94f, 250, -2709.88f);
                                foreach (GamePart part in level.GameParts)
                                {
                                    if (part.type == pt.chasePoly)
                                    {
                                        Polyhedra.SetupFloatPolyTo((Polyhedra)part, polyMoveToPos, 265);
                                        // n starts at -1, so the first chase poly lands in slot 0.
                                        // The array has five slots, so the level must hold exactly
                                        // five chasePoly parts.
                                        n++;
                                        polysToFloat[n] = part.partNum;
                                    }
                                }
                            }
                            // Waits until none of the five is still floating before phase two
                            // starts.
                            if (!shuffle1Complete)
                            {
                                UpdateMovingModels(ref projectionMatrix, level);
                                for (int n = 0; n < 5; n++)
                                {
                                    Polyhedra poly = (Polyhedra)(level.GameParts[polysToFloat[n]]);
                                    if (poly.polyFloating)
                                    {
                                        return;
                                    }
                                }
                                shuffle1Complete = true;
                            }
                            // Phase two assigns the polys to new slots and a new question order,
                            // then floats them from the shared point back to their new base
                            // positions.
                            if (!shuffle2Started)
                            {
                                PolyChasePart polyChase;
                                int n = -1;

                                shuffle2Started = true;
                                MakeTestInxList(level, true);
                                questionCount = 0;
                                // Draws the order again, which also reshuffles the slots again,
                                // until the first question of the new round differs from the last
                                // question answered, so the same poly is never asked twice in a
                                // row across rounds.
                                while (correctPolyName == level.PolyList[inxList[questionCount]])
                                {
                                    MakeTestInxList(level, true);
                                }
                                questionPrefix = "";
                                Vector3 polyMoveToPos = new Vector3(2716.94f, 250, -2709.88f);
                                foreach (GamePart part in level.GameParts)
                                {
                                    if (part.type == pt.chasePoly)
                                    {
                                        polyChase = (PolyChasePart)part;
                                        // MakeTestInxList has just moved position1 to the new
                                        // question position, so it is put back at the shared point
                                        // and the float starts from there to polyBasePos.
                                        polyChase.position1 = polyMoveToPos;
                                        Polyhedra.SetupFloatPolyTo((PolyChasePart)polyChase, polyChase.polyBasePos, 265);
                                        n++;
                                        polysToFloat[n] = part.partNum;
                                    }
                                }
                            }

                            if (!shuffle2Complete)
                            {
                                UpdateMovingModels(ref projectionMatrix, level);
                                for (int n = 0; n < 5; n++)
                                {
                                    Polyhedra poly = (Polyhedra)level.GameParts[polysToFloat[n]];
                                    if (poly.polyFloating)
                                    {
                                        return;
                                    }
                                }
                                shuffle2Complete = true;
                            }


                            // Both phases are done, so the first question of the new round is
                            // asked and the shuffle flags are cleared for the next round.
                            correctPolyName = level.PolyList[inxList[questionCount]];
                            stringSplit = correctPolyName.Split('|');
                            if (!Sounds.noSpeech)
                            {
                                Sounds.queuedComments.Add("q" + stringSplit[0]);
                            }
                            AskAQuestion(stringSplit[1], level);
                            shuffle1Started = false;
                            shufflingPolys = false;
                        }
                        else
                        {
                            // Mouse picking is used on Windows when no gamepad is connected;
                            // otherwise the left stick steps through PolyList.
                            if ((Global.WindowsGame) && (!Inputs.gamePadConnected))
                            {
                                // The cursor is unprojected at depth 0 and depth 1 with an
                                // identity world matrix; the two world points give the direction
                                // of a pick ray from the camera through the cursor.
                                Vector3 nearsource = new Vector3((float)Inputs.mouseState.X, (float)Inputs.mouseState.Y, 0f);
                                Vector3 farsource = new Vector3((float)Inputs.mouseState.X, (float)Inputs.mouseState.Y, 1f);

                                Vector3 nearPoint = device.Viewport.Unproject(nearsource, projectionMatrix, Camera.viewMatrix, Matrix.Identity);
                                Vector3 farPoint = device.Viewport.Unproject(farsource, projectionMatrix, Camera.viewMatrix, Matrix.Identity);
                                Vector3 direction = farPoint - nearPoint;
                                direction.Normalize();
                                Ray pickRay = new Ray(nearPoint, direction);

                                // The selection is cleared every frame, so it follows the cursor,
                                // and a click only answers if the cursor is over a poly at that
                                // moment.
                                selectedPolyInx = -1;
                                selectedPolyName = "";
                                foreach (PolyChasePart poly in level.PolysChase)
                                {
                                    // The hit sphere is centred on the poly raised by its
                                    // floorHeight, with polyRadius as its radius.
                                    Vector3 boundingPosition = new Vector3(poly.position1.X, poly.position1.Y + poly.floorHeight, poly.position1.Z);
                                    BoundingSphere bs = new BoundingSphere(boundingPosition, poly.polyRadius);
                                    float? ans = bs.Intersects(pickRay);
                                    if (ans.HasValue)
                                    {
                                        // Finds the first PolyList entry whose text contains the
                                        // hit poly's name. Its index becomes the selection, so the
                                        // answer check compares the whole entry string.
                                        selectedPolyInx = 0;
                                        while (selectedPolyInx < level.PolyList.Count)
                                        {
                                            if (level.PolyList[selectedPolyInx].Contains(poly.polyName))
                                            {
                                                break;
                                            }
                                            selectedPolyInx++;
                                        }
                                        stringSplit = level.PolyList[selectedPolyInx].Split('|');
                                        selectedPolyName = stringSplit[0];
                                        // The first hit in PolysChase order wins, not the nearest
                                        // one along the ray.
                                        break;      //No need to test rest of polys
                                    }
                                }
                            }
                            else
                            {
                                if (LeftStickWasZero)
                                {
                                    if (gamePadState.ThumbSticks.Left.X != 0)
                                    {
                                        // Starting from no selection, a push left selects the last
                                        // entry and a push right selects the first.
                                        if (selectedPolyInx == -1)
                                        {
                                            if (Math.Sign(gamePadState.ThumbSticks.Left.X) < 0)
                                            {
                                                selectedPolyInx = level.PolyList.Count - 1;
                                            }
                                            else
                                            {
                                                selectedPolyInx = 0;
                                            }
                                        }
                                        else
                                        {
                                            // Steps by the sign of the stick and wraps around.
                                            // With 5 entries, index 4 plus 1 becomes 5 and wraps
                                            // to 0, and index 0 minus 1 becomes -1 and wraps to 4.
                                            selectedPolyInx += Math.Sign(gamePadState.ThumbSticks.Left.X);
                                            if (selectedPolyInx >= level.PolyList.Count)
                                            {
                                                selectedPolyInx = 0;
                                            }
                                            if (selectedPolyInx < 0)
                                            {
                                                selectedPolyInx = level.PolyList.Count - 1;
                                            }
                                        }
                                        stringSplit = level.PolyList[selectedPolyInx].Split('|');
                                        selectedPolyName = stringSplit[0];
                                    }
                                }
                                // Updated every frame, so a further step needs the stick to return
                                // to exactly 0 first.
                                LeftStickWasZero = gamePadState.ThumbSticks.Left.X == 0;
                            }

                            // Submits on an A press with a selection. A testGameLogic above 11
                            // forces this path without a press.
                            if ((Inputs.AButtonDownEvent && selectedPolyInx != -1) || Global.testGameLogic > 11)
                            {
                                // Any testGameLogic of 11 or more skips the answer check and
                                // starts the finale; at exactly 11 an A press with a selection is
                                // still needed to get here.
                                if (Global.testGameLogic >= 11)
                                {
                                    ScreenPrinter.ClearListForSure();
                                    MakePolywobble(level, projectionMatrix);
                                    QuestionStatus = 5;
                                    break;
                                }
                                // Right answer: the streak and the round position both advance.
                                // Ten in a row ends the quiz even in the middle of a round.
                                if (level.PolyList[selectedPolyInx] == correctPolyName)
                                {
                                    questionPrefix = "Correct. ";
                                    questionCount++;
                                    correctCount++;

                                    if (correctCount >= 10)
                                    {
                                        QuestionStatus = 5;
                                        ScreenPrinter.ClearListForSure();
                                        MakePolywobble(level, projectionMatrix);
                                        if (!Sounds.noSpeech)
                                        {
                                            // Earlier queued cues are dropped so the completion
                                            // line plays at once.
                                            Sounds.ClearQueuedComments(); 
                                            Sounds.queuedComments.Add("qExcellentQuestionsComplete");
                                        }
                                    }
                                    else
                                    {
                                        if (!Sounds.noSpeech)
                                        {
                                            Sounds.ClearQueuedComments();
                                            // Next(5) returns 0 to 4, so one of the five praise
                                            // cues is always queued. The pause cue and then the
                                            // next question's cue follow it.
                                            switch (Global.random.Next(5))
                                            {
                                                case 0:
                                                    {
                                                        Sounds.queuedComments.Add("qGood");
                                                        break;
                                                    }
                                                case 1:
                                                    {
                                                        Sounds.queuedComments.Add("qOK");
                                                        break;
                                                    }
                                                case 2:
                                                    {
                                                        Sounds.queuedComments.Add("qFine");
                                                        break;
                                                    }
                                                case 3:
                                                    {
                                                        Sounds.queuedComments.Add("qThatsIt");
                                                        break;
                                                    }
                                                case 4:
                                                    {
                                                        Sounds.queuedComments.Add("qYeah");
                                                        break;
                                                    }
                                            }
                                            Sounds.queuedComments.Add("qPause7");
                                        }
                                        // Every entry of the round has been asked, so the next
                                        // frames run the shuffle, which asks the next question
                                        // itself when it finishes.
                                        if (questionCount == level.PolyList.Count)
                                        {
                                            shufflingPolys = true;
                                        }
                                        else
                                        {
                                            correctPolyName = level.PolyList[inxList[questionCount]];
                                            stringSplit = correctPolyName.Split('|');
                                            if (!Sounds.noSpeech)
                                            {
                                                Sounds.queuedComments.Add("q" + stringSplit[0]);
                                            }
                                            AskAQuestion(stringSplit[1], level);
                                        }
                                    }
                                }
                                else
                                {
                                    string tempPolyName;
                                    string[] selectedSplit, correctSplit;

                                    // Wrong answer: the streak drops to 0, but questionCount and
                                    // correctPolyName stay as they were, so the same question is
                                    // asked again.
                                    correctCount = 0;
                                    tempPolyName = level.PolyList[selectedPolyInx];
                                    selectedSplit = tempPolyName.Split('|');
                                    // On level 1, slots 2 and 4 get "an" instead of "a"; this is
                                    // tied to the order of that level's PolyList.
                                    if ((selectedPolyInx == 2) || (selectedPolyInx == 4))
                                    {
                                        if (Global.LevelInx == 1)
                                        {
                                            // The prefix names the wrongly picked poly by the
                                            // display half of its entry.
                                            questionPrefix = "Try again. That is an " + selectedSplit[1] + ". ";
                                        }
                                        else
                                        {
                                            questionPrefix = "Try again. That is a " + selectedSplit[1] + ". ";
                                        }
                                    }
                                    else
                                    {
                                        questionPrefix = "Try again. That is a " + selectedSplit[1] + ". ";
                                    }
                                    correctSplit = correctPolyName.Split('|');
                                    // Queued cues are cleared even when speech is off. With speech
                                    // on, the wrong pick's "n" cue, a pause and the question cue
                                    // are queued in that order.
                                    Sounds.ClearQueuedComments();
                                    if (!Sounds.noSpeech)
                                    {
                                        Sounds.queuedComments.Add("n" + selectedSplit[0]);
                                        Sounds.queuedComments.Add("qPause7");
                                        Sounds.queuedComments.Add("q" + correctSplit[0]);
                                    }
                                    AskAQuestion(correctSplit[1], level);
                                }
                            }
                            else if (Inputs.AButtonDownEvent && !Sounds.noSpeech)
                            {
                                Sounds.queuedComments.Add("qUseLeft");
                            }
                            buttonAWasUp = !gamePadState.IsButtonDown(Buttons.A);
                            // Keeps the chase polys animating while the player is choosing.
                            UpdateMovingModels(ref projectionMatrix, level);
                        }
                        break;
                    }
                case 5:     //floating the completed polys in original position haven't landed yet
                    {
                        // Waits until no chase poly is still floating from MakePolywobble, then
                        // starts flattening the landscape.
                        bool somethingStillMoving = false;

                        foreach (PolyChasePart poly in level.PolysChase)
                        {
                            if (poly.polyFloating)
                            {
                                somethingStillMoving = true;
                                break;
                            }
                        }
                        if (!somethingStillMoving)
                        {
                            QuestionStatus = 6;
                            GamePlay.StartFlatteningLandscape(level);
                        }
                        UpdateMovingModels(ref projectionMatrix, level);
                        break;
                    }
                case 6:     //Continue flattening landscape
                    {
                        // The flattening has finished, so fancy polys get fresh oriented bounding
                        // boxes for the camera checks in GatherFancyPolys.
                        if (Landscape.FlattenLandScape == false)
                        {
 
                            foreach (GamePart part in GameParts)
                            {
                                if (part.type == pt.fancyPoly)
                                {
                                    Geometric.CreateOrientedBoundingBox(level.ModelList[part.modelInx].model, part);
                                } else if (part.type != pt.chasePoly)
                                {
                                    // Every other part except chase polys has all eight box
                                    // corners collapsed to one point at -1000 on each axis.
                                    for (int i = 0; i < 8; i++)
                                    {
                                        part.oBoundingBox.corner[i] = new Vector3(-1000.0f, -1000.0f, -1000.0f);
                                    }
                                }
                            }

                            // Test runs above 11 skip the final text and go straight to the camera
                            // descent.
                            if (Global.testGameLogic > 11)
                            {
                                QuestionStatus = 9;
                            }
                            else
                            {
                                QuestionStatus = 7;
                            }
                            UpdateMovingModels(ref projectionMatrix, level);
                        }
                        UpdateMovingModels(ref projectionMatrix, level);
                        break;
                    }
                case 7:
                    {
                        // Shows FINALTEXT once, then state 8 waits for it to be dismissed.
                        QuestionStatus = 8;
                        ScreenPrinter.lineSelected = -1;
                        ScreenPrinter.ShowTextBox(level, "FINALTEXT");
                        UpdateMovingModels(ref projectionMatrix, level);
                        break;
                    }
                case 8: //Waiting for A Button to be pressed so that player can read text.
                    {
                        if (Inputs.AButtonDownEvent)
                        {
                            // With the mouse, the click event is cleared here so the click that
                            // closes the text is not read again as a press by a later state.
                            if ((Global.WindowsGame) && (!Inputs.gamePadConnected))
                            {
                                Inputs.AButtonDownEvent = false;
                            }
                            QuestionStatus = 9;
                            ScreenPrinter.ClearListForSure();
                            // The camera is placed at the intro point's pose but raised to a
                            // height of 235, and state 9 then lowers it.
                            Camera.setCameraPos(level.IntroPoint.Position);
                            Camera.leftrightRot = level.IntroPoint.Rotation.X;
                            Camera.updownRot = level.IntroPoint.Rotation.Y;
                            Camera.setCameraPosY(235);
                            Camera.UpdateViewMatrix();
                        }
                        UpdateMovingModels(ref projectionMatrix, level);
                        break;
                    }
                case 9: //Moving Camera to View polys
                    {
                        // Drops 4 units per frame. From 235 down to an eye height of, say, 35,
                        // that takes 50 frames; the camera then snaps to exactly eyeHeight.
                        Camera.cameraPosition.Y -= 4;
                        if (Camera.cameraPosition.Y <= Global.eyeHeight)
                        {
                            Camera.setCameraPosY(Global.eyeHeight);
                            QuestionStatus = 10;
                        }
                        Camera.UpdateViewMatrix();
                        UpdateMovingModels(ref projectionMatrix, level);
                        break;
                    }
                case 10:    //Get Buttons, Joystick, and ball Bounding Boxes to Fancy Polys
                    {
                        // A one-frame step that runs the first gathering pass and moves to state
                        // 11.
                        QuestionStatus = 11;
                        GatherFancyPolys(ref projectionMatrix, level, gamePadState);
                        Camera.UpdateViewMatrix();
                        UpdateMovingModels(ref projectionMatrix, level);
                        break;
                    }
                // States 11 and 12 share the gathering loop. With quickLevels on, an A press ends
                // the level at once, but only on level 1 in trial mode or on levels below 5 in the
                // full game. Otherwise the level ends through the chase-poly check in
                // GatherFancyPolys.
                case 11:   //Gathering Fancy Polys
                case 12:
                    {
                        GatherFancyPolys(ref projectionMatrix, level, gamePadState);
                        Camera.UpdateViewMatrix();
                        UpdateMovingModels(ref projectionMatrix, level);
                        if (Inputs.AButtonDownEvent)
                        {
                            if (Guide.IsTrialMode)
                            {
                                if (Global.quickLevels && Global.LevelInx == 1)
                                {
                                    QuestionStatus = 22;
                                    // A level status of 10 is the same value GatherFancyPolys
                                    // writes when the level is completed normally.
                                    Progress.mLevelStatus[Global.LevelInx] = 10;
                                }
                            }
                            else if (Global.quickLevels && Global.LevelInx < 5)
                            {
                                QuestionStatus = 22;
                                Progress.mLevelStatus[Global.LevelInx] = 10;
                            }
                        }
                        break;
                    }
                case 22: // Level complete, return to mainMenu
                    {
                        // Hides the landscape, asks for the main menu to be rebuilt and shows
                        // LEVELCOMPLETE once; state 23 then waits for A.
                        QuestionStatus = 23;
                        level.mShowLandscape = false;
                        Global.ReMakeMainMenu = true;
                        ScreenPrinter.ShowTextBox(level, "LEVELCOMPLETE", 101);
                        UpdateMovingModels(ref projectionMatrix, level);
                        break;
                    }
                case 23:
                    {
                        if (Inputs.AButtonDownEvent)
                        {

                            // After A the box is cleared and the camera returns to the intro pose.
                            // State 24 has no case, so the quiz stops acting here.
                            QuestionStatus = 24;
                            ScreenPrinter.ClearListForSure();
                            if ((Global.WindowsGame) && (!Inputs.gamePadConnected))
                            {
                                Inputs.AButtonDownEvent = false;
                            }
                            Camera.setCameraPos(level.IntroPoint.Position);
                            Camera.leftrightRot = level.IntroPoint.Rotation.X;
                            Camera.updownRot = level.IntroPoint.Rotation.Y;

                        }
                        UpdateMovingModels(ref projectionMatrix, level);
                        break;
                    }
            }
        }

        /// <summary>
        /// Sends every chase poly floating to the shared final position and makes ghost polys solid
        /// fancy polys again. It also clears the selection so MovePolys no longer treats any poly
        /// as selected. State 5 waits for these floats to finish.
        /// </summary>
        public static void MakePolywobble(Level level, Matrix projectionMatrix)
        {
            selectedPolyInx = -1;
            selectedPolyName = "";
            foreach (PolyChasePart poly in level.PolysChase)
            {
                // Each poly is lifted 30 units before its float is set up.
                poly.position1.Y += 30;
                // A wobble scale of 0 is raised to 1 so the poly does not start at zero size.
                if (poly.polyWobbleScale == 0)
                {
                    poly.polyWobbleScale = 1;
                }
                Polyhedra.SetupFloatPolyTo(poly, Polyhedra.finalEndPosition, 0);
                // typeInx is 1-based here: typeInx 1 clears HaveChasePoly[0].
                PolyChasePart.HaveChasePoly[poly.typeInx - 1] = false;
                poly.floorHeight = 0;
                // floorHeight 0 and radius 500 are set for the finale, and the world matrix is
                // rebuilt at once so the new position shows this frame.
                poly.polyRadius = 500;
                Polyhedra.SetPolyWorldMatrix(poly);
            }
            foreach (GamePart part in GameParts)
            {
                if (part.type == pt.ghostPoly) // Make shadow polys solid again
                {
                    // The ghost part becomes a fancyPoly and takes back its second texture pattern
                    // set, which makes it a target for collection in GatherFancyPolys.
                    part.type = pt.fancyPoly;
                    ((Polyhedra)part).texturePatterns = ((Polyhedra)part).texturePatterns2;
                    TextureMgmt.IncrementTexture(1, part.partNum, level);
                    TextureMgmt.IncrementTexture(-1, part.partNum, level);
                }
            }
        }

        /// <summary>
        /// Fills a type-2 text box for the current question. The parameter is only the display half
        /// of the entry, not the full field of the same name. The title says Click or Pick
        /// depending on the input mode.
        /// </summary>
        private static void AskAQuestion(string correctPolyName, Level level)
        {
            BoxData boxData;

            ScreenPrinter.lineSelectedAction = "A";
            boxData = default(BoxData);
            boxData.boxType = 2;
            if ((Global.WindowsGame) && (!Inputs.gamePadConnected))
            {
                boxData.title = "Click the " + correctPolyName;
            }
            else
            {
                boxData.title = "Pick the " + correctPolyName;
            }
            boxData.text = questionPrefix;
            // The body depends on the streak. With 0 it is the prefix plus a control hint, or,
            // after a wrong answer on a wide screen, the prefix plus "Select the X.". With 1 it
            // reminds the player that 10 in a row are needed. Otherwise it shows the count, so
            // prefix "Correct. " with a streak of 3 gives "Correct. 3 of 10 correct".
            if (correctCount == 0)
            {
                if (boxData.text == "")
                {
                    if ((Global.WindowsGame) && (!Inputs.gamePadConnected))
                    {
                        boxData.text += "Use your mouse and left mouse button to choose.";
                    }
                    else
                    {
                        // Screens wider than 640 get the longer hint that includes the poly's
                        // name.
                        if (Global.windowWidth > 640.0f)
                        {
                            boxData.text += "Select the " + correctPolyName + " with the left stick, then press A.";
                        }
                        else
                        {
                            boxData.text += "Select with left stick, then press A.";
                        }
                    }
                }
                else if (Global.windowWidth > 640.0f)
                {
                    boxData.text += "Select the " + correctPolyName + ".  ";
            }
            }
            else if (correctCount == 1)
            {
                boxData.text += "You need 10 in a row right to continue.";
            }
            else
            {
                boxData.text += correctCount.ToString() + " of 10 correct";
            }
            // In mouse mode the A button label is left empty because a click submits the answer.
            if ((Global.WindowsGame) && (!Inputs.gamePadConnected))
            {
                boxData.AButtonText = "";
            }
            else
            {
                boxData.AButtonText = "This is my answer";
            }
            boxData.BButtonText = "";
            boxData.XButtonText = "";
            boxData.YButtonText = "";

            ScreenPrinter.SetupTextBox(boxData.title, boxData.text, boxData.boxType, boxData.AButtonText, boxData.BButtonText, boxData.XButtonText, boxData.YButtonText, level);
        }
        /// <summary>
        /// Animates one poly each frame. The selected poly spins fast around Y (minus 0.1 per
        /// frame) and, in gamepad mode and when not shuffling, rises 1 unit per frame up to 230.
        /// The others spin slowly and sink to 200. Going from 200 to 230 takes 30 frames.
        /// </summary>
        public static void MovePolys(Polyhedra part)
        {
            if (selectedPolyName == part.polySoundBankName)
            {

                part.rotation1.X += 0.01f;
                part.rotation1.Y -= 0.1f;
                part.rotation1.Z += 0.01f;
                if (!shufflingPolys && ((!Global.WindowsGame) || Inputs.gamePadConnected))
                {
                    part.position1.Y += 1;
                    if (part.position1.Y > 230)
                    {
                        part.position1.Y = 230;
                    }
                }
            }
            else
            {
                part.rotation1.X += 0.005f;
                part.rotation1.Y += 0.005f;
                part.rotation1.Z += 0.005f;
                if (!shufflingPolys)
                {
                    if ((!Global.WindowsGame) || Inputs.gamePadConnected)
                    {
                        part.position1.Y -= 1;
                        if (part.position1.Y < 200)
                        {
                            part.position1.Y = 200;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Same motion for a GamePartData passed by ref, so the changes are written back to the
        /// caller's value. Here the rise and sink apply whatever the input mode.
        /// </summary>
        public static void MovePolys(ref GamePartData part)
        {
            if (selectedPolyName == part.polySoundBankName)
            {
                part.rotation1.X += 0.01f;
                part.rotation1.Y -= 0.1f;
                part.rotation1.Z += 0.01f;
                if (!shufflingPolys)
                {
                    part.position1.Y += 1;
                    if (part.position1.Y > 230)
                    {
                        part.position1.Y = 230;
                    }
                }
            }
            else
            {
            part.rotation1.X += 0.005f;
            part.rotation1.Y += 0.005f;
            part.rotation1.Z += 0.005f;
                if (!shufflingPolys)
                {
                    part.position1.Y -= 1;
                    if (part.position1.Y < 200)
                    {
                        part.position1.Y = 200;
                    }
                }
            }
        }

        /// <summary>
        /// Polys still floating are moved one step along their float; the others only have their
        /// world matrix rebuilt from the current position, rotation and scale.
        /// </summary>
        private static void UpdateMovingModels(ref Matrix projectionMatrix, Level level)
        {
            foreach (PolyChasePart poly in level.PolysChase)
            {
                if (poly.polyFloating)
                {
                    Polyhedra.FloatThisPoly(poly, level);
                }
                else
                {
                    Polyhedra.SetPolyWorldMatrix(poly);
                }
            }
        }
        /// <summary>
        /// Builds a new random question order in inxList. When shufflePolys is true, it first moves
        /// the five chase polys into the five question slots in random order, rewriting PolyList so
        /// that entry n names the poly now in slot n. It clears the selection as well.
        /// </summary>
        private static void MakeTestInxList(Level level, bool shufflePolys)
        {
            selectedPolyInx = -1;
            selectedPolyName = "";
            if (shufflePolys)
            {
                List<string> oldPolyList = new List<string>();

                // Keeps the current first five entries so the loop below can tell whether every
                // slot has changed; PolyList must hold at least five entries.
                for (int n = 0; n < 5; n++)
                {
                    oldPolyList.Add(level.PolyList[n]);
                }
                // Both lists start out equal, so the loop always runs at least once. It retries
                // until no slot holds the same entry it had before.
                while (ListEntryMatch(oldPolyList, level.PolyList))
                {
                    List<Vector2> polyNumList = new List<Vector2>();
                    List<Vector3> position = new List<Vector3>();
                    List<Vector2> newPolyNumList = new List<Vector2>();

                    foreach (PolyChasePart poly in level.PolysChase)
                    {
                        // Each Vector2 packs a part number and its typeInx as floats; they are
                        // cast back to int below, which is exact for small whole numbers.
                        polyNumList.Add(new Vector2(poly.partNum, GameParts[poly.partNum].typeInx));
                        position.Add(((PolyChasePart)(GameParts[poly.partNum])).polyQuestionsPos);
                    }
                    while (polyNumList.Count > 0)
                    {
                        // Repeatedly removing a random element gives a random permutation of the
                        // polys, and the poly drawn nth goes to the nth question position.
                        int n =  Global.random.Next(0, polyNumList.Count);

                        newPolyNumList.Add(polyNumList[n]);
                        polyNumList.RemoveAt(n);
                    }
                    for (int n = 0; n < 5; n++)
                    {
                        PolyChasePart poly = (PolyChasePart)GameParts[(int)newPolyNumList[n].X];
                        poly.position1 = position[n];
                        poly.polyBasePos = position[n];
                        poly.typeInx = (int)newPolyNumList[n].Y;
                        // The scale depends on the slot: slot n uses that poly's own polyScales
                        // value for n+1, so each poly has its own size for every slot.
                        switch (n)
                        {
                            case 0:
                                {
                                    poly.scale1 = new Vector3(poly.polyScales1);
                                    break;
                                }
                            case 1:
                                {
                                    poly.scale1 = new Vector3(poly.polyScales2);
                                    break;
                                }
                            case 2:
                                {
                                    poly.scale1 = new Vector3(poly.polyScales3);
                                    break;
                                }
                            case 3:
                                {
                                    poly.scale1 = new Vector3(poly.polyScales4);
                                    break;
                                }
                            case 4:
                                {
                                    poly.scale1 = new Vector3(poly.polyScales5);
                                    break;
                                }
                        }
                        level.PolyList[n] = poly.polySoundBankName + "|" + poly.polyName;
                    }
                }
            }
            // The same pick-and-remove method gives the question order. With 5 entries, if the
            // first draw picks m=2, inxList becomes [2] and the remaining pool is [0,1,3,4].
            List<int> numList = new List<int>();

            for (int n = 0; n < level.PolyList.Count; n++)
            {
                numList.Add(n);
            }
            inxList.Clear();
            for (int n = 0; n < level.PolyList.Count; n++)
            {
                int m = Global.random.Next(numList.Count);
                inxList.Add(numList[m]);
                numList.RemoveAt(m);
            }
        }
        /// <summary>
        /// Returns true if any of the first five slots still holds the same string in both lists;
        /// both lists must have at least five entries.
        /// </summary>
        private static bool ListEntryMatch(List<string> oldPolyList, List<string> list)
        {
            for (int n = 0; n < 5; n++)
            {
                if (oldPolyList[n] == list[n])
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Runs each frame in states 10 to 12. It collects fancy polys the camera touches and ends
        /// the level once more than five are held and the camera comes near a chase poly. It then
        /// keeps the camera on the landscape, either by undoing out-of-bounds moves or by resolving
        /// moves that end off the 100-unit height steps.
        /// </summary>
        private static void GatherFancyPolys(ref Matrix projectionMatrix, Level level, GamePadState gamePadState)
        {
            BoundingSphere cameraBoundingSphere = new BoundingSphere(Camera.cameraPosition, 3.0f);

            Sounds.PlayQueuedComments();
            // Closing an open box with A also calls EnlargePolyWobble, so this adds to the wobble
            // limit as well as each pickup does.
            if (ScreenPrinter.BoxUp && Inputs.AButtonDownEvent)
            {
                ScreenPrinter.ClearListForSure();
                EnlargePolyWobble();
            }
            foreach (GamePart part in GameParts)
            {
                switch (part.type)
                {
                    case pt.fancyPoly:
                        {
                            PolyGhostPart fancyPoly = (PolyGhostPart)part;
                            float radius = 5.0f;
                            bool have = false;

                            if (Global.LevelInx == 1)
                            {
                                radius = 12.0f;
                            }
                            // The contact sphere is rebuilt around the camera for each fancy poly,
                            // with radius 12 on level 1 and 5 on other levels.
                            cameraBoundingSphere = new BoundingSphere(Camera.cameraPosition, radius);
                            have = Geometric.OBBIntersectsSphere(fancyPoly, cameraBoundingSphere);
                            // Test runs above 12 count every not-yet-held fancy poly as touched.
                            if ((Global.testGameLogic > 12) && (!HaveFancy[fancyPoly.typeInx]))
                            {
                                have = true;
                            }
                            if (fancyPoly.polyFloating)
                            {
                                Polyhedra.FloatThisPoly(fancyPoly, level);
                            }
                            else if (have)
                            {
                                // On first contact, the poly is counted and marked as held, and it
                                // starts a 2-second float that lifts it 30 units along a straight
                                // line (the middle point is again the midpoint). Its text box is
                                // shown unless testGameLogic is 13 or more, and the wobble limit
                                // grows.
                                if (!HaveFancy[fancyPoly.typeInx])
                                {
                                    HaveFancyCount++;
                                    HaveFancy[fancyPoly.typeInx] = true;
                                    fancyPoly.polyFloating = true;
                                    fancyPoly.polyFloatStartPosition = fancyPoly.position1;
                                    fancyPoly.polyFloatEndPosition = fancyPoly.position1;
                                    fancyPoly.polyFloatEndPosition.Y += 30;
                                    fancyPoly.polyFloatMidPosition = (fancyPoly.polyFloatStartPosition + fancyPoly.polyFloatEndPosition) / 2;
                                    fancyPoly.polyFloatStartTime = Global.timeNow;
                                    fancyPoly.polyFloatEndTime = Global.timeNow + 2.0f;

                                    Camera.UpdateViewMatrix();
                                    if (Global.testGameLogic < 13)
                                    {
                                        ScreenPrinter.ShowTextBox(level, fancyPoly.polySoundBankName);
                                    }
                                    EnlargePolyWobble();

                                }
                                else
                                {
                                    // A poly already held can show its text again with an A press
                                    // while the camera touches it.
                                    if (Inputs.AButtonDownEvent)
                                    {
                                        ScreenPrinter.ShowTextBox(level, fancyPoly.polySoundBankName);
                                    }
                                    Polyhedra.SetPolyWorldMatrix(fancyPoly);
                                }
                            }
                            else
                            {
                                // Held polys out of reach still get their world matrix refreshed;
                                // polys not yet held and not floating get no update in this
                                // branch.
                                if (HaveFancy[fancyPoly.typeInx])
                                {
                                    Polyhedra.SetPolyWorldMatrix(fancyPoly);
                                }
                            }
                            break;
                        }
                    case pt.chasePoly:
                        {
                            if ((QuestionStatus == 11) || (QuestionStatus == 12))
                            {
                                Vector3 pos = part.position1;
                                float distance;

                                // The poly's height is set to 0 but the camera's is not, so the
                                // 200-unit distance includes the camera height above the ground.
                                pos.Y = 0;
                                distance = Vector3.Distance(Camera.oldCameraPosition, pos);
                                // More than five means at least six fancy polys. The early return
                                // skips the remaining parts and the landscape checks for this
                                // frame.
                                if ((distance < 200) && (HaveFancyCount > 5))
                                {
                                    QuestionStatus = 22;
                                    Progress.mLevelStatus[Global.LevelInx] = 10;
                                    return;
                                }
                                else
                                {
                                    Polyhedra.SetPolyWorldMatrix((Polyhedra)part);
                                }
                            }
                            break;
                        }
                }
            }
            // Works out the landscape under the new camera position. Off the map, the camera goes
            // back to its previous position.
            Landscape.LandscapeHeight(Camera.cameraPosition);
            if (Landscape.outOfBounds)
            {
                Camera.setCameraPos(Camera.oldCameraPosition);
            }
            else
            {
                // A height above eye level that is not a multiple of 100 means the move ended off
                // a 100-unit step. The first four branches clamp X or Z to the edge of a level
                // side of the tile, on the side the old position came from. The fifth slides along
                // a slope, and the last snaps X and Z to the nearest multiple of 100.
                if ((Camera.cameraPosition.Y - Global.eyeHeight) % 100 != 0)
                {
                    Vector3 ul, ur, ll, lr, oldPos, newPos;

                    ul = Landscape.TileToActual(Landscape.cornerUL);
                    ur = Landscape.TileToActual(Landscape.cornerUR);
                    ll = Landscape.TileToActual(Landscape.cornerLL);
                    lr = Landscape.TileToActual(Landscape.cornerLR);
                    oldPos = Camera.oldCameraPosition;
                    newPos = Camera.cameraPosition;
                    if ((oldPos.X <= ul.X) && (ul.Y == ur.Y))
                    {
                        Camera.cameraPosition.X = ul.X;
                    }
                    else if ((oldPos.X >= ll.X) && (ll.Y == lr.Y))
                    {
                        Camera.cameraPosition.X = ll.X;
                    }
                    else if ((oldPos.Z <= ur.Z) && (ur.Y == lr.Y))
                    {
                        Camera.cameraPosition.Z = ur.Z;
                    }
                    else if ((oldPos.Z >= ul.Z) && (ul.Y == ll.Y))
                    {
                        Camera.cameraPosition.Z = ul.Z;
                    }
                    else if ((ur.Y == ll.Y) && ((ur.Y == lr.Y) || ur.Y == ul.Y))
                    {
                        GamePlay.SlantySlide(ur, ll, oldPos, newPos);
                    }
                    else
                    {
                        // Math.Round rounds halves to even: old X 1549 gives 15.49, which rounds
                        // to 15 and becomes 1500; 1550 gives 15.5, which becomes 1600; 1450 gives
                        // 14.5, which becomes 1400.
                        Camera.cameraPosition.X = (float)Math.Round(Camera.oldCameraPosition.X / 100) * 100;
                        Camera.cameraPosition.Z = (float)Math.Round(Camera.oldCameraPosition.Z / 100) * 100;
                    }
                    // The height is always put back to the previous frame's value, so these
                    // corrections only change X and Z.
                    Camera.setCameraPosY(Camera.oldCameraPosition.Y);
                }
                Camera.UpdateViewMatrix();
            }

        }
        /// <summary>
        /// Does nothing when no fancy poly is held. Otherwise it adds one increment to the wobble
        /// limit, and once more than five are held it sets the limit to polyWobbleMaxMaxScale
        /// instead.
        /// </summary>
        private static void EnlargePolyWobble()
        {
            if (HaveFancyCount > 0)
            {
                if (HaveFancyCount > 5)
                {
                    PolyChasePart.polyWobbleMaxScale = PolyChasePart.polyWobbleMaxMaxScale;
                }
                else
                {
                    PolyChasePart.polyWobbleMaxScale += PolyChasePart.polyWobbleEnlargeIncrement;
                }
            }
        }
    }
}
