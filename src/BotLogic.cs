/*
 * Runs an in-world guide bot as a per-frame state machine. Adjust is called each update. When
 * BotStatus is ReadyToReceive and a gizmo part has flashed, it chooses a tour (typeInx 0 to 4) or
 * a quiz (typeInx 5 and up) and sets Start. Each later call advances one step of DoTourBot or
 * DoQuizBot, driven by button-down events from Inputs. A tour ends by handing a recorded movie and
 * sound to RecordPlay. A quiz moves the camera, hides the level, spins shuffled polyhedra with
 * four answers each, scores them and restores the scene.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace PolyWobble
{
    static class BotLogic
    {
        /// <summary>
        /// Current step, stored as an int cast of a Bot value. ReadyToReceive is the idle state in
        /// which a new gizmo flash is accepted.
        /// </summary>
        public static int BotStatus = 0;
        /// <summary>
        /// Added to a polyhedron number to get its index in level.GameParts; set outside this
        /// class.
        /// </summary>
        public static int polyBase = 0;
        /// <summary>
        /// Added to a polyhedron number to get the index in level.TextBoxList of the box whose
        /// title is that polyhedron's name.
        /// </summary>
        public static int boxBase = 0;
        /// <summary>
        /// Which bot Adjust drives, as an int cast of BotControl; -1 until the first gizmo flash.
        /// It is not cleared when a bot returns to ReadyToReceive, so later calls still reach that
        /// bot, whose default case just returns.
        /// </summary>
        static int switcher = -1;
        /// <summary>
        /// Tour number, the flashed part's typeInx, 0 to 4.
        /// </summary>
        static int tourNum = -1;
        /// <summary>
        /// Quiz number, typeInx minus 4, so typeInx 5 gives quiz 1.
        /// </summary>
        static int quizNum = -1;
        static Level level = null;

        /// <summary>
        /// Polyhedron number the quiz wants on screen; -1 tells ShowANewPoly to only put the
        /// current part back.
        /// </summary>
        static int polyToShow = -10;
        static string polyToShowName = "";
        /// <summary>
        /// Polyhedron number whose part is currently moved to the quiz spot, or -1 when none. It is
        /// compared with polyToShow to decide when ShowANewPoly must run.
        /// </summary>
        static int polyNowShowing = -1;
        /// <summary>
        /// Position in quizList of the current question.
        /// </summary>
        static int quizInx = 0;
        static List<int> quizList = new List<int>();
        /// <summary>
        /// True when the quiz ended by running through the list or by too many misses, so
        /// PrePoseEndTour scores it; false means the player quit with X or the result screen was
        /// dismissed, and the scene is just restored.
        /// </summary>
        static bool quizFinished = false;
        /// <summary>
        /// When set, quizzes 2 and 3 allow only 2 misses, and quiz 3 asks 4 questions and passes at
        /// 4 correct.
        /// </summary>
        public static bool quickQuiz = false;
        /// <summary>
        /// Answer line text size, captured once from the first question box built; 0 means not
        /// captured yet. bigTextSize is 1.2 times it.
        /// </summary>
        static float normalTextSize = 0;
        static float bigTextSize = 0;
        static int currentSelection = 0;
        /// <summary>
        /// Edge detector for the left stick: the selection moves only on the call where the stick
        /// leaves a Y of 0, so holding it steps once.
        /// </summary>
        static bool LeftStickWasZero = true;
        /// <summary>
        /// Answer texts in screen order, filled by MakeChoiceList and shown by MakeQuestionBox.
        /// </summary>
        static List<String> choiceList = new List<string>();
        /// <summary>
        /// Number of answers per question, and also the 1-based line that holds None of the above
        /// when that choice appears.
        /// </summary>
        static int lastChoice = 4;
        /// <summary>
        /// Fixed camera pose for quizzes, set in Adjust.
        /// </summary>
        static CameraLocAndRot QuizLocation;
        /// <summary>
        /// Camera pose saved at quiz start and restored when the quiz scene is left.
        /// </summary>
        static CameraLocAndRot OriginalLocation;
        /// <summary>
        /// Pose of the displayed part before it was moved to the quiz spot, so ShowANewPoly can put
        /// it back.
        /// </summary>
        static Vector3 showingOrigPosition;
        static Vector3 showingOrigScale;
        static Vector3 showingOrigRotation;
        /// <summary>
        /// Pose given to each displayed part; set outside this class.
        /// </summary>
        public static Vector3 polyQuizPosition;
        public static Vector3 polyQuizScale;
        public static Vector3 polyQuizRotation;
        /// <summary>
        /// Score of the running quiz; correctCount + wrongCount is the number of questions
        /// answered.
        /// </summary>
        static int correctCount = 0;
        static int wrongCount = 0;
        /// <summary>
        /// Misses allowed; the quiz ends once wrongCount exceeds it. Example: quiz 2 has 3, so the
        /// fourth miss ends it.
        /// </summary>
        static int maxWrong = 0;
        /// <summary>
        /// Shuffled pool of polyhedron numbers for the current quiz; MakeChoiceList draws wrong
        /// answers from it.
        /// </summary>
        static List<int> workingList;
        /// <summary>
        /// Index in level.TextBoxList of the prompt box whose text is rewritten before each
        /// ShowTextBox(level, "QuizReady").
        /// </summary>
        public static int quizReadyBox = 0;
        /// <summary>
        /// Index of quiz 1's fail box; quiz N uses quizFirstFailBox + N - 1.
        /// </summary>
        public static int quizFirstFailBox = 0;
        /// <summary>
        /// Set once the follow-up intro text has been shown, so the next A press moves on instead
        /// of repeating it.
        /// </summary>
        static bool GaveSecondMessage = false;
        /// <summary>
        /// Appended to the tour sound file name, e.g. Tour2a-16.
        /// </summary>
        static int soundFreq = 16;


        /// <summary>
        /// 1-based line of the right answer in choiceList, or -1 when the shown polyhedron was left
        /// out of the choices; in that case the last line, None of the above, is right.
        /// </summary>
        static int correctChoice = 0;


        /// <summary>
        /// Called each update. Only in ReadyToReceive does it read GizmoPart.didGizmoFlash, an
        /// index into pLevel.GameParts, whose part's typeInx picks the bot and its number. It then
        /// runs one step of the chosen bot in the same call, so Start is handled at once.
        /// </summary>
        internal static void Adjust(Level pLevel, GamePadState gamePadState)
        {

            if (BotStatus == (int)Bot.ReadyToReceive)
            {
                if (GizmoPart.didGizmoFlash >= 0)
                {
                    level = pLevel;
                    int tyi = pLevel.GameParts[GizmoPart.didGizmoFlash].typeInx;
                    // typeInx 0 to 4 are tours; 5 and up are quizzes.
                    if (tyi <= 4)
                    {
                        switcher = (int)BotControl.TourBot;
                        tourNum = tyi;
                    }
                    else
                    {
                        switcher = (int)BotControl.QuizBot;
                        quizNum = tyi - 4;  // 1 thru N where N is how many quizzes there are.
                    }
                    // Fixed quiz viewpoint used by StartQuiz. Rotation holds the left-right angle,
                    // then the up-down angle.
                    QuizLocation.Position = new Vector3(2187f, 222f, -536f);
                    QuizLocation.Rotation = new Vector2(5.7698f, .1336f);
                    BotStatus = (int)Bot.Start;

                }

            }
            // Dispatches on every call, not just on a flash; once a bot is back in ReadyToReceive,
            // its default case returns.
            if (switcher == (int)BotControl.TourBot)
            {
                DoTourBot();
            }
            else if (switcher == (int)BotControl.QuizBot)
            {
                DoQuizBot(gamePadState, pLevel);
            }



        }

        /// <summary>
        /// Steps the tour. Start shows an intro or a not-yet text, Wait and WaitForA react to
        /// button presses, and StartMovie hands control to the recorded tour. Each exit sets
        /// ReadyToReceive, clears the printed text and calls SetGardenSpecialStatus.
        /// </summary>
        private static void DoTourBot()
        {
            switch (BotStatus)
            {


                default:
                    {
                        return;
                    }
                case (int)Bot.Start:
                    {
                        Camera.leftrightRot = Geometric.FixRadianAngle(Camera.leftrightRot);
                        // Tour 0 is always open. Tour 1 needs mLevelStatus[1] of at least 10, and
                        // tours 2 to 4 need mLevelStatus[4] of at least 10; otherwise a wait
                        // message is shown.
                        if (tourNum == 0)
                        {
                            ScreenPrinter.ShowTextBox(level, "TourIntro0");
                            BotStatus = (int)Bot.WaitForA;
                            GaveSecondMessage = false;
                        }
                        else if (tourNum == 1)
                        {
                            if (Progress.mLevelStatus[1] < 10)
                            {
                                ScreenPrinter.ShowTextBox(level, "TourWait1");
                                BotStatus = (int)Bot.Wait;
                            }
                            else
                            {
                                ScreenPrinter.ShowTextBox(level, "TourIntro1");
                                BotStatus = (int)Bot.WaitForA;
                                GaveSecondMessage = false;
                            }
                        }
                        else
                        {
                            if (Progress.mLevelStatus[4] < 10)
                            {
                                ScreenPrinter.ShowTextBox(level, "TourWaitX");
                                BotStatus = (int)Bot.Wait;
                            }
                            else
                            {
                                // Text box name is built from the number, e.g. TourIntro3.
                                // GaveSecondMessage is not reset here because only tour 0 reads
                                // it.
                                ScreenPrinter.ShowTextBox(level, "TourIntro" + tourNum.ToString());
                                BotStatus = (int)Bot.WaitForA;
                            }

                        }
                    }
                    break;

                // Wait only dismisses the not-yet message; A returns to idle.
                case (int)Bot.Wait:
                    {
                        if (Inputs.AButtonDownEvent)
                        {
                            BotStatus = (int)Bot.ReadyToReceive;
                            ScreenPrinter.ClearListForSure();
                            GamePlay.SetGardenSpecialStatus(0);

                        }
                    }
                    break;

                // X cancels. A is tested after it, so if both arrive in one call, A's branch
                // decides the state.
                case (int)Bot.WaitForA:
                    {
                        if (Inputs.XButtonDownEvent)
                        {
                            BotStatus = (int)Bot.ReadyToReceive;
                            ScreenPrinter.ClearListForSure();
                            GamePlay.SetGardenSpecialStatus(0);
                        }
                        if (Inputs.AButtonDownEvent)
                        {
                            // For tour 0 with keyboard input, the first A shows a second intro box
                            // and the next A starts the movie.
                            if (!GaveSecondMessage && Global.KeyboardInput && tourNum == 0)
                            {
                                ScreenPrinter.ShowTextBox(level, "TourIntro0B");
                                GaveSecondMessage = true;

                            }
                            else
                            {
                                BotStatus = (int)Bot.StartMovie;
                                currentSelection = 0;
                                ScreenPrinter.ClearListForSure();
                                // Asks RecordPlay to play the tour; e.g. tour 2 gives sound
                                // Tour2a-16 and movie Tour2.pwm.
                                RecordPlay.PlayGameMovie = true;
                                RecordPlay.StartMovie = true;
                                RecordPlay.SoundFileName = "Tour" + tourNum.ToString() + "a-" + soundFreq.ToString();
                                RecordPlay.PolywobbleMovieName = "Tour" + tourNum.ToString() + ".pwm";
                            }
                        }
                    }
                    break;

                // Runs on the call after the movie was requested. The bot goes idle and the garden
                // special status is set to 4 rather than the 0 used on the other exits.
                case (int)Bot.StartMovie:
                    {
                        BotStatus = (int)Bot.ReadyToReceive;
                        ScreenPrinter.ClearListForSure();
                        GamePlay.SetGardenSpecialStatus(4);

                    }
                    break;

            }

        }

        /// <summary>
        /// Steps the quiz one state per call. Start and WaitForA show the intro. StartQuiz sets up
        /// the scene, PrepareToPose1 shows the spinning polyhedron and PrepareToPose2 takes an
        /// answer. After a right answer the flow loops back to PrepareToPose1; after a miss it
        /// waits in PostBadEndQuestionWait. PrePoseEndTour scores a finished quiz and waits in
        /// PostQuizQuestionWait, then runs a second time to restore the scene.
        /// </summary>
        private static void DoQuizBot(GamePadState gamePadState, Level level)
        {
            switch (BotStatus)
            {

                default:
                    {
                        return;
                    }
                case (int)Bot.Start:
                    {
                        // Quiz 1 needs mLevelStatus[1] of at least 10 and allows no misses;
                        // quizzes 2 and 3 need mLevelStatus[4] of at least 10.
                        if (quizNum == 1)
                        {
                            if (Progress.mLevelStatus[1] < 10)
                            {
                                ScreenPrinter.ShowTextBox(level, "QuizWait1");
                                BotStatus = (int)Bot.Wait;
                            }
                            else
                            {
                                ScreenPrinter.ShowTextBox(level, "QuizIntro1");
                                BotStatus = (int)Bot.WaitForA;
                                GaveSecondMessage = false;
                                maxWrong = 0;
                            }

                        }
                        else
                        {
                            // Quick mode allows 2 misses; otherwise quiz 2 allows 3 and quiz 3
                            // allows 5. Any other quiz number keeps the previous maxWrong.
                            if (quickQuiz)
                                maxWrong = 2;
                            else
                            {
                                if (quizNum == 2)
                                    maxWrong = 3;
                                if (quizNum == 3)
                                    maxWrong = 5;
                            }
                            if (Progress.mLevelStatus[4] < 10)
                            {
                                ScreenPrinter.ShowTextBox(level, "QuizWaitX");
                                BotStatus = (int)Bot.Wait;
                            }
                            else
                            {
                                ScreenPrinter.ShowTextBox(level, "QuizIntro" + quizNum.ToString());
                                BotStatus = (int)Bot.WaitForA;
                            }
                        }
                    }
                    break;

                case (int)Bot.Wait:
                    {
                        if (Inputs.AButtonDownEvent)
                        {
                            BotStatus = (int)Bot.ReadyToReceive;
                            ScreenPrinter.ClearListForSure();
                            GamePlay.SetGardenSpecialStatus(0);

                        }
                    }
                    break;

                case (int)Bot.WaitForA:
                    {
                        if (Inputs.XButtonDownEvent)
                        {
                            BotStatus = (int)Bot.ReadyToReceive;
                            ScreenPrinter.ClearListForSure();
                            GamePlay.SetGardenSpecialStatus(0);
                        }
                        if (Inputs.AButtonDownEvent)
                        {
                            // Only quiz 1 shows a second intro box on its first A press.
                            if (!GaveSecondMessage && quizNum == 1)
                            {
                                ScreenPrinter.ShowTextBox(level, "QuizIntro1b");
                                GaveSecondMessage = true;
                            }
                            else
                            {
                                BotStatus = (int)Bot.StartQuiz;
                                currentSelection = 0;
                                ScreenPrinter.ClearListForSure();

                            }

                        }
                    }
                    break;
                // Runs once per quiz. It resets the score, saves the camera and jumps to
                // QuizLocation, and hides every part. It then builds the question list and points
                // polyToShow at the first entry. The polyhedron itself appears on the next call,
                // in PrepareToPose1.
                case (int)Bot.StartQuiz:
                    {
                        quizFinished = false;
                        correctCount = 0;
                        wrongCount = 0;
                        OriginalLocation.Position = Camera.cameraPosition;
                        OriginalLocation.Rotation.X = Camera.leftrightRot;
                        OriginalLocation.Rotation.Y = Camera.updownRot;
                        Camera.cameraPosition = QuizLocation.Position;
                        Camera.leftrightRot = QuizLocation.Rotation.X;
                        Camera.updownRot = QuizLocation.Rotation.Y;
                        Camera.UpdateViewMatrix();
                        foreach (GamePart gp in level.GameParts)
                            gp.visible = false;

                        // Reset to -1 so PrepareToPose1 sees polyToShow differ and calls
                        // ShowANewPoly. This also stops ShowANewPoly from restoring a part left
                        // over from a previous quiz.
                        polyNowShowing = -1;
                        MakeQuizList(quizNum);
                        quizInx = 0;
                        polyToShow = quizList[quizInx];
                        // The name is kept for the wrong-answer message.
                        polyToShowName = level.TextBoxList[polyToShow + boxBase].title;
                        BotStatus = (int)Bot.PrepareToPose1;
                        BoxData tb = level.TextBoxList[quizReadyBox];
                        // The modified box is written back into the list so the shown text
                        // changes; e.g. quiz 1 reads What is this? (1 of 10).
                        tb.text = "What is this? (1 of " + quizList.Count.ToString() + ")";
                        level.TextBoxList[quizReadyBox] = tb;
                        ScreenPrinter.ShowTextBox(level, "QuizReady");
                        // Speech is queued as clip names and started by PlayQueuedComments, which
                        // PrepareToPose1 also calls on every call.
                        if (!Sounds.noSpeech)
                        {
                            Sounds.queuedComments.Add("qHereWeGo");
                            Sounds.queuedComments.Add("qPause7");
                            // Picks one of two phrasings with equal chance.
                            int randDlog = Global.random.Next(2);
                            switch (randDlog)
                            {
                                case 0: Sounds.queuedComments.Add("qWhatIsThis"); break;
                                case 1: Sounds.queuedComments.Add("qWhatIsThisCalled"); break;
                                    
                            }
                            
                            Sounds.PlayQueuedComments();
                        }

                    }
                    break;

                // Shown while the player looks at the spinning polyhedron; A opens the answer list
                // and X quits without scoring.
                case (int)Bot.PrepareToPose1:
                    {
                        // True on the first call of each new question, since polyToShow has
                        // changed while polyNowShowing still holds the old number.
                        if (polyToShow != polyNowShowing)
                            ShowANewPoly(level);
                        RotateThePoly(level);
                        Sounds.PlayQueuedComments();
                        if (Inputs.XButtonDownEvent)
                        {
                            BotStatus = (int)Bot.PrePoseEndTour;
                            quizFinished = false;
                        }
                        else if (Inputs.AButtonDownEvent)
                        {
                            BotStatus = (int)Bot.PrepareToPose2;
                            ScreenPrinter.ClearListForSure();
                            MakeQuestionBox();
                            // Starts on the first answer after a new question, where
                            // currentSelection was set to 0. After B from the answer list, the
                            // previous highlight is kept.
                            if (currentSelection < 1)
                                currentSelection = 1;
                            SelectQuestion(currentSelection);
                        }


                    }
                    break;

                // Answer list state. With a keyboard, the mouse-selected line sets the choice on
                // each call. With a gamepad, each push of the left stick moves the highlight one
                // line, wrapping between 1 and lastChoice.
                case (int)Bot.PrepareToPose2:
                    {
                        RotateThePoly(level);
                        if (Global.KeyboardInput)
                        {
                            SelectQuestion(currentSelection);
                        }
                        else
                        {
                            if (LeftStickWasZero)
                            {
                                if (gamePadState.ThumbSticks.Left.Y != 0)
                                {
                                    // Pushing up gives a positive Y and moves to a lower-numbered
                                    // line; e.g. pushing up from 1 wraps to 4, and pushing down
                                    // from 4 wraps to 1.
                                    int thisSelect = currentSelection - Math.Sign(gamePadState.ThumbSticks.Left.Y);
                                    if (thisSelect < 1)
                                        thisSelect = lastChoice;
                                    if (thisSelect > lastChoice)
                                        thisSelect = 1;
                                    SelectQuestion(thisSelect);
                                }
                            }
                            LeftStickWasZero = (gamePadState.ThumbSticks.Left.Y == 0);

                        }
                        if (Inputs.AButtonDownEvent)
                        {
                            // Right when the highlighted line matches correctChoice, or when
                            // correctChoice is -1 and the last line, None of the above, is chosen.
                            // Global.quickLevels counts any answer as right and fills the score.
                            if (Global.quickLevels || (currentSelection == correctChoice || (correctChoice == -1 && currentSelection == lastChoice)))
                            {
                                if (Global.quickLevels)
                                {
                                    correctCount = quizList.Count;  // quick way through
                                    quizInx = quizList.Count;
                                }
                                else {
                                    correctCount++;
                                    quizInx++;
                                }
                                // Ends the quiz after the last question; e.g. with 10 questions,
                                // quizInx reaching 10 ends it.
                                if (quizInx == quizList.Count || wrongCount > maxWrong)
                                {
                                    if (!Sounds.noSpeech)
                                        Sounds.PlayQueuedComments();
                                    quizFinished = true;
                                    BotStatus = (int)Bot.PrePoseEndTour;
                                }
                                else
                                {
                                    if (!Sounds.noSpeech)
                                    {
                                        Sounds.ClearQueuedComments();
                                        // The polyhedron number is queued as a clip name ahead of
                                        // the praise.
                                        Sounds.queuedComments.Add(polyToShow.ToString());
                                        int randDlog = Global.random.Next(5);
                                        switch (randDlog)
                                        {
                                            case 0: Sounds.queuedComments.Add("qGood"); break;
                                            case 1: Sounds.queuedComments.Add("qOK"); break;
                                            case 2: Sounds.queuedComments.Add("qFine"); break;
                                            case 3: Sounds.queuedComments.Add("qThatsIt"); break;
                                            case 4: Sounds.queuedComments.Add("qYeah"); break;
                                        }
                                        Sounds.queuedComments.Add("qPause7");
                                        int randDlog2 = Global.random.Next(2);
                                        switch (randDlog2)
                                        {
                                            case 0: Sounds.queuedComments.Add("qWhatIsThis"); break;
                                            case 1: Sounds.queuedComments.Add("qWhatIsThisCalled"); break;
                                        }
                                        
                                        Sounds.PlayQueuedComments();
                                    }

                                    // Next question. polyNowShowing still holds the old number, so
                                    // PrepareToPose1 swaps the displayed part.
                                    polyToShow = quizList[quizInx];
                                    polyToShowName = level.TextBoxList[polyToShow + boxBase].title;
                                    currentSelection = 0;
                                    BotStatus = (int)Bot.PrepareToPose1;
                                    BoxData tb = level.TextBoxList[quizReadyBox];
                                    // quizInx is 0-based, so after the first right answer of 10
                                    // this reads (2 of 10).
                                    tb.text = "Good. What is this? (" + (quizInx + 1).ToString() + " of " + quizList.Count.ToString() + ")";
                                    level.TextBoxList[quizReadyBox] = tb;
                                    ScreenPrinter.ShowTextBox(level, "QuizReady");

                                }

                            }
                            else
                            {
                                // A miss does not advance quizInx here: the player first sees the
                                // right name, and PostBadEndQuestionWait advances it. Quiz 1 has
                                // maxWrong 0, so its first miss ends the quiz.
                                wrongCount++;
                                if (quizInx == quizList.Count || wrongCount > maxWrong)
                                {
                                    if (!Sounds.noSpeech)
                                        Sounds.PlayQueuedComments();
                                    quizFinished = true;
                                    BotStatus = (int)Bot.PrePoseEndTour;
                                }
                                else
                                {
                                    if (!Sounds.noSpeech)
                                    {
                                        Sounds.ClearQueuedComments();
                                        int randDlog = Global.random.Next(2);
                                        switch (randDlog)
                                        {
                                            case 0: Sounds.queuedComments.Add("qNopeThatsA"); break;
                                            case 1: Sounds.queuedComments.Add("qNoThatsA"); break;
                                        }
                                        Sounds.queuedComments.Add(polyToShow.ToString());
                                        Sounds.PlayQueuedComments();
                                    }
                                    BoxData tb = level.TextBoxList[quizReadyBox];
                                    tb.text = "No. That's a " + polyToShowName;
                                    level.TextBoxList[quizReadyBox] = tb;
                                    ScreenPrinter.ShowTextBox(level, "QuizReady");
                                    BotStatus = (int)Bot.PostBadEndQuestionWait;
                                }
                            }
                        }
                        // X and B are checked after A, so in the same call they override the state
                        // that A set.
                        if (Inputs.XButtonDownEvent)
                        {
                            BotStatus = (int)Bot.PrePoseEndTour;
                            quizFinished = false;
                        }
                        // B goes back to viewing the polyhedron, with the prompt box replacing the
                        // answer list.
                        if (Inputs.BButtonDownEvent)
                        {
                            ScreenPrinter.ShowTextBox(level, "QuizReady");
                            BotStatus = (int)Bot.PrepareToPose1;
                        }

                    }
                    break;

                // Reached with quizFinished true to score the quiz, or false to leave the quiz
                // scene. A scored quiz comes back here a second time, through
                // PostQuizQuestionWait, with quizFinished false to restore the camera.
                case (int)Bot.PrePoseEndTour:
                    {
                        if (!Sounds.noSpeech)
                            Sounds.ClearQueuedComments();

                        // Clears the right-answer line that MakeChoiceList handed to
                        // ScreenPrinter.
                        ScreenPrinter.AddCheat = 0;
                        if (quizFinished)
                        {
                            // Pass marks: quiz 1 needs all 10, quiz 2 needs 10 of 13, and quiz 3
                            // needs 15 of 20, or 4 of 4 in quick mode. A quiz ended early by
                            // misses can fall short of these.
                            bool pass = false;
                            switch (quizNum)
                            {

                                case 1: pass = correctCount >= 10; break;
                                case 2: pass = correctCount >= 10; break;
                                case 3:
                                    {
                                        if (quickQuiz)
                                            pass = correctCount >= 4;
                                        else
                                            pass = correctCount >= 15;
                                        break;
                                    }

                            }
                            if (pass)
                            {

                                ScreenPrinter.ShowTextBox(level, "Quiz" + quizNum.ToString() + "Pass");
                                if (!Sounds.noSpeech)
                                {
                                    Sounds.ClearQueuedComments();
                                    if (quizNum == 3)
                                        Sounds.queuedComments.Add("qWowWowWow");
                                    else
                                        Sounds.queuedComments.Add("qGoodWork");
                                    Sounds.PlayQueuedComments();
                                }
                                switch (quizNum)
                                {
                                    case 1: Progress.Quiz1Complete = true; break;
                                    case 2: Progress.Quiz2Complete = true; break;
                                    case 3: Progress.Quiz3Complete = true; break;
                                }
                                Global.PushScreenOntoStack(Global.cSaveSettings);
                            }
                            else
                            {
                                // Each quiz has its own fail box, starting at quizFirstFailBox and
                                // in quiz order, and its title is rewritten with the score.
                                // correctCount + wrongCount is the number of questions asked, for
                                // example "You Got 7 of 9 Correct".
                                BoxData tb = level.TextBoxList[quizFirstFailBox + quizNum - 1];
                                tb.title = "You Got " + correctCount.ToString() + " of " + (correctCount + wrongCount).ToString() + " Correct";
                                level.TextBoxList[quizFirstFailBox + quizNum - 1] = tb;
                                ScreenPrinter.ShowTextBox(level, "Quiz" + quizNum.ToString() + "Fail");
                                if (!Sounds.noSpeech)
                                {
                                    Sounds.ClearQueuedComments();
                                    Sounds.queuedComments.Add("qBetterLuckNextTime");
                                    Sounds.PlayQueuedComments();
                                }
                            }
                            // Puts the last polyhedron back and hides it; the camera and parts are
                            // restored on the next pass.
                            polyToShow = -1;
                            ShowANewPoly(level);
                            BotStatus = (int)Bot.PostQuizQuestionWait;
                        }
                        else
                        {
                            // Quitting mid-question leaves a polyhedron at the quiz spot, so it is
                            // put back first. After a scored quiz, polyToShow is already -1.
                            if (polyToShow > 0)
                            {
                                polyToShow = -1;
                                ShowANewPoly(level);
                            }
                            Camera.cameraPosition = OriginalLocation.Position;
                            Camera.leftrightRot = OriginalLocation.Rotation.X;
                            Camera.updownRot = OriginalLocation.Rotation.Y;
                            Camera.UpdateViewMatrix();
                            // Undoes the hiding done in StartQuiz and shows the landscape again.
                            foreach (GamePart gp in level.GameParts)
                                gp.visible = true;
                            level.mShowLandscape = true;
                            BotStatus = (int)Bot.ReadyToReceive;
                            ScreenPrinter.ClearListForSure();
                            GamePlay.SetGardenSpecialStatus(0);
                        }


                    }
                    break;
                // After a miss the right name is on screen. A moves past the missed question, so
                // it is not asked again.
                case (int)Bot.PostBadEndQuestionWait:
                    {

                        RotateThePoly(level);
                        Sounds.PlayQueuedComments();
                        if (Inputs.XButtonDownEvent)
                        {
                            BotStatus = (int)Bot.PrePoseEndTour;
                            quizFinished = false;
                        }
                        if (Inputs.AButtonDownEvent)
                        {
                            quizInx++;
                            // E.g. in quiz 2, after the last of 13 questions quizInx becomes 13
                            // and the quiz ends.
                            if (quizInx == quizList.Count || wrongCount > maxWrong)
                            {
                                if (!Sounds.noSpeech)
                                    Sounds.PlayQueuedComments();
                                quizFinished = true;
                                BotStatus = (int)Bot.PrePoseEndTour;
                            }
                            else
                            {
                                if (!Sounds.noSpeech)
                                {
                                    int randDlog = Global.random.Next(2);
                                    switch (randDlog)
                                    {
                                        case 0: Sounds.queuedComments.Add("qWhatIsThis"); break;
                                        case 1: Sounds.queuedComments.Add("qWhatIsThisCalled"); break;
                                    }

                                    Sounds.PlayQueuedComments();
                                }

                                polyToShow = quizList[quizInx];
                                polyToShowName = level.TextBoxList[polyToShow + boxBase].title;
                                currentSelection = 0;
                                BotStatus = (int)Bot.PrepareToPose1;
                                BoxData tb = level.TextBoxList[quizReadyBox];
                                tb.text = "What is this? (" + (quizInx + 1).ToString() + " of " + quizList.Count.ToString() + ")";
                                level.TextBoxList[quizReadyBox] = tb;
                                ScreenPrinter.ShowTextBox(level, "QuizReady");
                            }
                        }
                    }
                    break;

                // Result screen: A sends the bot back to PrePoseEndTour with quizFinished false,
                // which restores the normal view.
                case (int)Bot.PostQuizQuestionWait:
                    {
                        Sounds.PlayQueuedComments();
                        if (Inputs.AButtonDownEvent)
                        {
                            BotStatus = (int)Bot.PrePoseEndTour;
                            quizFinished = false;
                        }
                    }
                    break;

            }

        }

        private static void SelectQuestion(int select)
        {
            if (Global.KeyboardInput)
            {
                // Maps the selected screen line to an answer number: lineSelected 6 gives 1, and 3
                // gives 4.
                currentSelection = 7 - ScreenPrinter.lineSelected;
                for (int q = 1; q < 5; q++)
                {
                    if (q == currentSelection)
                    {
                        ScreenPrinter.LineFormat thisLine = ScreenPrinter.LinesToPrint[q + 1];
                        // At 640 pixels wide or less, the chosen line keeps its current size.
                        if (Global.windowWidth > 640)
                            thisLine.size = bigTextSize;
                        ScreenPrinter.LinesToPrint[q + 1] = thisLine;
                    }
                    else
                    {
                        ScreenPrinter.LineFormat thisLine = ScreenPrinter.LinesToPrint[q + 1];
                        thisLine.size = normalTextSize;
                        ScreenPrinter.LinesToPrint[q + 1] = thisLine;
                    }
                }
                return;
            }

            // currentSelection 0 means nothing is highlighted yet, so there is no line to reset.
            if (currentSelection > 0)
            {
                ScreenPrinter.LineFormat thisLine = ScreenPrinter.LinesToPrint[currentSelection + 1];
                thisLine.color = Color.White;
                thisLine.size = normalTextSize;
                ScreenPrinter.LinesToPrint[currentSelection + 1] = thisLine;
            }
            ScreenPrinter.LineFormat newLine = ScreenPrinter.LinesToPrint[select + 1];
            newLine.color = Color.Yellow;
            if (Global.windowWidth > 640)
                newLine.size = bigTextSize;
            ScreenPrinter.LinesToPrint[select + 1] = newLine;

            currentSelection = select;
        }


        /// <summary>
        /// Builds the lines for ScreenPrinter: an instruction line suited to the input device, then
        /// the four answers from choiceList.
        /// </summary>
        private static void MakeQuestionBox()
        {

            List<String> Questions = new List<String>();

            if (Global.KeyboardInput)
                Questions.Add("Click on your answer with the mouse:");
            else
                Questions.Add("Select your answer with left stick:");

            for (int i = 0; i < choiceList.Count; i++)
            {
                Questions.Add(choiceList[i]);
            }

            ScreenPrinter.SetupQuestionBox(Questions, level);
            if (normalTextSize == 0f)
            {
                normalTextSize = ScreenPrinter.LinesToPrint[3].size;
                bigTextSize = normalTextSize * 1.2f;
            }
            // Dims the instruction line and shrinks it to 80% of the answer size.
            ScreenPrinter.LineFormat thisLine = ScreenPrinter.LinesToPrint[1];
            thisLine.color = Color.LightGray;
            thisLine.size = normalTextSize * .8f;
            ScreenPrinter.LinesToPrint[1] = thisLine;
        }




        /// <summary>
        /// Spins the displayed part by 0.01 radians about each axis per call. It rebuilds the world
        /// matrix from scale, then rotation, then translation, with floorHeight added to Y.
        /// ShowANewPoly undoes the changed rotation when the part is swapped out.
        /// </summary>
        private static void RotateThePoly(Level level)
        {

            GamePart ppg = level.GameParts[polyToShow + polyBase];

            ppg.rotation1.X += .01f;
            ppg.rotation1.Y += .01f;
            ppg.rotation1.Z += .01f;

            Matrix localScaleMat = Matrix.CreateScale(ppg.scale1);
            Matrix worldTransMat = Matrix.CreateTranslation(ppg.position1.X, ppg.position1.Y + ppg.floorHeight, ppg.position1.Z);
            Matrix localRotMat = Matrix.CreateRotationX(ppg.rotation1.X) * Matrix.CreateRotationY(ppg.rotation1.Y) * Matrix.CreateRotationZ(ppg.rotation1.Z);
            ppg.worldMatrix = localScaleMat * localRotMat * worldTransMat;

            return;
        }

        /// <summary>
        /// Fills workingList with the quiz's pool of polyhedron numbers, shuffles it and copies
        /// questions into quizList. Quiz 3 takes the first 20 of 26 (4 in quick mode), quiz 2 takes
        /// all 13, and quiz 1 takes its 5 twice. workingList stays as the shuffled pool for
        /// MakeChoiceList's wrong answers.
        /// </summary>
        private static void MakeQuizList(int quizNum)
        {
            workingList = new List<int>();
            switch (quizNum)
            {
                case 1:
                    workingList.Add(39);  // hendecagon
                    workingList.Add(40);  // dodecagon
                    workingList.Add(41);  // triskaidecagon
                    workingList.Add(42);  // tetrakaidecagon
                    workingList.Add(43);  // Pentadecagon
                    break;
                case 2:
                    workingList.Add(18);  // Gyrobifastigium
                    workingList.Add(19);  // Triangular Hebesphenorotunda 
                    workingList.Add(20);  // Snub Diphenoid
                    workingList.Add(21);  // Augmented Hexagonal Prism
                    workingList.Add(25);  //  Parabidiminished Rhombicosidodecahedron 
                    workingList.Add(26);  //  Metabidiminished Rhombicosidodecahedron
                    workingList.Add(27);  //  Gyrate Rhombicosidodecahedron
                    workingList.Add(28);  //  Parabigyrate Rhombicosidodecahedron
                    workingList.Add(31);  //  Metabigyrate Rhombicosidodecahedron
                    workingList.Add(32);  //  Trigyrate Rhombicosidodecahedron
                    workingList.Add(33);  //  Diminished Rhombicosidodecahedron
                    workingList.Add(34);  //  Paragyrate Diminished Rhombicosidodecahedron
                    workingList.Add(36);  //  Gyrate Rhombicosidodecahedron
                    break;
                case 3:
                    workingList.Add(02);  // StelIIated Pentakis Dodecahedron 
                    workingList.Add(03);  // Pentagonal Dodecahedron
                    workingList.Add(04);  // Deltoidal Hexacontahedron
                    workingList.Add(05);  // Disdyakis Triacontahedron
                    workingList.Add(06);  // Pentagonal Hexacontahedron
                    workingList.Add(07);  // Pentakis Dodecahedron 
                    workingList.Add(08);  // Rhombic Hexacontahedron
                    workingList.Add(09);  // Tetrakis Hexahedron
                    workingList.Add(10);  // Triakis Icosahedron
                    workingList.Add(11);  // Hexaroid
                    workingList.Add(12);  // Deltahedral Hexacontahedron
                    workingList.Add(13);  // Deltoidal Icositetrahedron
                    workingList.Add(14);  // Disdyakis Dodecahedron
                    workingList.Add(15);  // Pentagonal Icositetrahedron
                    workingList.Add(16);  // Rhombic Dodecahedron
                    workingList.Add(17);  // Triakis Octahedron
                    workingList.Add(22);  // Triakis Tetrahedron
                    workingList.Add(23);  // Triangular Orthobicupola
                    workingList.Add(24);  // Triangular Orthocupolarotunda
                    workingList.Add(29);  // Orthobicupola
                    workingList.Add(30);  // Biaugmented Triangular Prism
                    workingList.Add(35);  // Gyroelongated Triangular Bicupola
                    workingList.Add(37);  // Parabiaugmented Dodecahedron
                    workingList.Add(38);  // Metabiaugmented Dodecahedron
                    workingList.Add(44);  // Hexadecahedral Prism
                    workingList.Add(45);  // Heptadecahedral Prism
                    break;
            }
            workingList = RandomizeWorkingList(workingList);
            quizList.Clear();
            switch (quizNum)
            {
                case 3:
                    {
                        int howmany = 20;
                        if (quickQuiz)
                            howmany = 4;
                        for (int i = 0; i < howmany; i++) quizList.Add(workingList[i]);
                        break;
                    }

                case 2:
                    {
                        for (int i = 0; i < 13; i++) quizList.Add(workingList[i]);
                        break;
                    }

                // Quiz 1 asks each of its 5 polyhedra twice. The pool is reshuffled until its
                // first entry differs from the fifth question, so one polyhedron is not asked
                // twice in a row, and 5 more are added for 10 in all.
                case 1:
                    {
                        for (int i = 0; i < 5; i++) quizList.Add(workingList[i]);
                        int lastOne = quizList[4];
                        do
                        {
                            workingList = RandomizeWorkingList(workingList);
                        } while (quizList[4] == workingList[0]);
                        for (int i = 0; i < 5; i++) quizList.Add(workingList[i]);
                        break;
                    }
            }
            return;
        }

        /// <summary>
        /// Shuffles by drawing items at random into a temporary list, then moving them back in
        /// drawn order. The returned list is the same object that was passed, and an empty list
        /// comes back empty.
        /// </summary>
        static List<int> RandomizeWorkingList(List<int> workingList)
        {
            List<int> origList = new List<int>();
            while (workingList.Count > 0)
            {
                int inx = Global.random.Next(0, workingList.Count);
                origList.Add(workingList[inx]);
                workingList.RemoveAt(inx);
            }

            while (origList.Count > 0)
            {
                workingList.Add(origList[0]);
                origList.RemoveAt(0);
            }
            return workingList;
        }
        /// <summary>
        /// Swaps the displayed polyhedron. First the part for polyNowShowing goes back to its saved
        /// pose, hidden, with its world matrix rebuilt. Then, if polyToShow is positive, that
        /// part's pose is saved, the part moves to the quiz pose and is shown, and the answer
        /// choices are built. With polyToShow -1, only the old part is put back and polyNowShowing
        /// is left unchanged.
        /// </summary>
        static void ShowANewPoly(Level level)
        {

            if (polyNowShowing > 0)
            {
                GamePart ppg = level.GameParts[polyNowShowing + polyBase];
                ppg.position1 = showingOrigPosition;
                ppg.scale1 = showingOrigScale;
                ppg.rotation1 = showingOrigRotation;
                ppg.visible = false;

                Matrix localScaleMat = Matrix.CreateScale(ppg.scale1);
                Matrix worldTransMat = Matrix.CreateTranslation(ppg.position1.X, ppg.position1.Y + ppg.floorHeight, ppg.position1.Z);
                Matrix localRotMat = Matrix.CreateRotationX(ppg.rotation1.X) * Matrix.CreateRotationY(ppg.rotation1.Y) * Matrix.CreateRotationZ(ppg.rotation1.Z);
                ppg.worldMatrix = localScaleMat * localRotMat * worldTransMat;
            }

            if (polyToShow > 0)
            {
                // The cast requires a quiz polyhedron's part to be a PolyGardenPart, which
                // supplies gpScale.
                PolyGardenPart ppg = (PolyGardenPart)level.GameParts[polyToShow + polyBase];


                showingOrigPosition = ppg.position1;
                showingOrigScale = ppg.scale1;
                showingOrigRotation = ppg.rotation1;
                ppg.position1 = polyQuizPosition;


                // Uniform scale one less than gpScale; e.g. gpScale 3 gives (2, 2, 2).
                ppg.scale1 = new Vector3(ppg.gpScale - 1);
                ppg.rotation1 = polyQuizRotation;
                ppg.visible = true;

                // Advances the part's texture 0 to 3 times at random, so one polyhedron can look
                // different between questions.
                int times = Global.random.Next(0, 4);
                for (int i = 0; i < times; i++)
                    TextureMgmt.IncrementTexture(1, polyToShow + polyBase, level);
                polyNowShowing = polyToShow;

                MakeChoiceList(level);
                return;
            }
        }

        /// <summary>
        /// Builds four answer lines for polyNowShowing: the right one plus three distinct wrong
        /// ones drawn from workingList. With chance 3/4 the four are simply shuffled; otherwise the
        /// last line becomes None of the above. With chance 1/16 overall the right answer is
        /// dropped and None is right. With chance 3/16, three of the four are drawn at random and
        /// None is appended; if the right one was not drawn, correctChoice stays -1 and None is
        /// right.
        /// </summary>
        private static void MakeChoiceList(Level level)
        {
            GamePart ppg = level.GameParts[polyNowShowing + polyBase];


            correctChoice = -1;
            List<int> thisChoiceList = new List<int>();
            thisChoiceList.Add(polyNowShowing);
            // Keeps drawing until there are four distinct numbers, so the pool must hold at least
            // four; quiz 1's pool of five meets this.
            while (thisChoiceList.Count < lastChoice)
            {
                int inx = workingList[Global.random.Next(0, workingList.Count)];
                bool foundIt = false;
                for (int i = 0; i < thisChoiceList.Count; i++)
                {
                    if (thisChoiceList[i] == inx)
                    {
                        foundIt = true;
                        break;
                    }
                }
                if (!foundIt)
                    thisChoiceList.Add(inx);
            }

            if (Global.random.Next(0, 4) < 1)  // Maybe a "None of the Above" choice
            {
                if (Global.random.Next(0, 4) < 1)   // "None of the above" is it
                {
                    // Entry 0 is always the right answer, so removing it leaves three wrong ones
                    // in drawn order.
                    thisChoiceList.RemoveAt(0);   // get rid of it as a valid pick
                    thisChoiceList.Add(-1);  // put "none of the above" choice in
                    correctChoice = lastChoice;
                }
                else  // Remove one. Ansewr is not "'None'
                {
                    List<int> tempList = new List<int>();
                    for (int i = 0; i < thisChoiceList.Count; i++)
                        tempList.Add(thisChoiceList[i]);
                    thisChoiceList.Clear();
                    // Draws three of the four at random; correctChoice records the 1-based line if
                    // the right one is drawn.
                    while (thisChoiceList.Count < lastChoice - 1)
                    {
                        int inx = Global.random.Next(0, tempList.Count);
                        int val = tempList[inx];
                        thisChoiceList.Add(val);
                        tempList.RemoveAt(inx);
                        if (val == polyNowShowing)
                            correctChoice = thisChoiceList.Count;
                    }
                    thisChoiceList.Add(-1);  // put "none of the above" choice in
                }
            }
            else   // randomize answers
            {
                List<int> tempList = new List<int>();
                for (int i = 0; i < thisChoiceList.Count; i++)
                    tempList.Add(thisChoiceList[i]);
                thisChoiceList.Clear();
                while (thisChoiceList.Count < lastChoice)
                {
                    int inx = Global.random.Next(0, tempList.Count);
                    int val = tempList[inx];
                    thisChoiceList.Add(val);
                    tempList.RemoveAt(inx);
                    if (val == polyNowShowing)
                        correctChoice = thisChoiceList.Count;
                }

            }


            choiceList.Clear();
            for (int i = 0; i < lastChoice; i++)
            {
                int val = thisChoiceList[i];
                // Positive entries are polyhedron numbers whose names are box titles; -1 becomes
                // None of the above.
                if (val > 0)
                {
                    string title = level.TextBoxList[val + boxBase].title;
                    if (title == "Hexahedron or Cube")
                        title = "Hexahedron";
                    choiceList.Add(title);
                }
                else
                    choiceList.Add("None of the above");

            }
            // Tells ScreenPrinter which line is right, with -1 mapped to the last line.
            if (correctChoice == -1)
                ScreenPrinter.AddCheat = lastChoice;
            else
                ScreenPrinter.AddCheat = correctChoice;

        }


    }

}
