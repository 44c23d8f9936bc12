/*
 * Decides, once per frame in UpdateGame, which part of play gets control. A garden special mode, a
 * tip button, the level intro, the test questions or a player float each take over and end the
 * frame early. Otherwise level 5 selection input runs, every game part is updated and the camera
 * is slid against the landscape. Floats share static state: floatPlayerToStart fills the start,
 * mid and end points and times, FloatThePlayer moves the camera along a quadratic curve between
 * them each frame, and WrapUpPlayerFloat lands the player and checks where. All state lives in
 * static fields shared across levels, so SetGamePlayDefaults resets it, along with flags in other
 * classes, before play.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Audio;

namespace PolyWobble
{
    static class GamePlay
    {
        // ===========================================================
        // This is a static class for maintaining a game overall status,
        // and being the main turnstile to the sub-processing portions of
        // the game.
        // ===========================================================
        public const int cNone = 0;
        /// <summary>
        /// Cleared just before the game parts are updated. Once it is true after any part's Update,
        /// UpdateGame returns at once, skipping the remaining parts, the slide reset and the view
        /// matrix update for that frame.
        /// </summary>
        public static bool GameUpdatePassComplete = false;
        /// <summary>
        /// Cleared before the part loop. If it is still false after every part has updated, both
        /// slide parts' SlidingNow flags are cleared, so a part must set it each frame to keep a
        /// slide going.
        /// </summary>
        public static bool OnASlide = false;

        // Flags for initiating player float
        public static float PlayerFloatStartTime;
        /// <summary>
        /// Times in Global.timeNow units. A float runs from the start time to the end time set by
        /// floatPlayerToStart (4 seconds for a float to the start point), and FloatThePlayer
        /// divides by their difference to get progress.
        /// </summary>
        public static float PlayerFloatEndTime;
        /// <summary>
        /// Start, mid and end points are the three control points of the quadratic curve the camera
        /// follows during a float. The mid point is the halfway point raised to a fixed height, so
        /// the path arcs upward.
        /// </summary>
        public static Vector3 PlayerFloatStartPosition;
        public static Vector3 PlayerFloatMidPosition;
        public static Vector3 PlayerFloatEndPosition;
        /// <summary>
        /// With Debug set, the B button while tips are shown steps DebugBox forward through
        /// level.TextBoxList instead of showing the previous tip.
        /// </summary>
        public static bool Debug = false; public static int DebugCt = 0; public static int DebugBox = 0;
        /// <summary>
        /// True from floatPlayerToStart until WrapUpPlayerFloat. While it is set, UpdateGame hands
        /// each frame to FloatThePlayer and returns before any game part updates.
        /// </summary>
        public static bool PlayerFloatingNow = false;
        /// <summary>
        /// One-shot request read by UpdateGame. It is cleared before floatPlayerToStart runs, so
        /// the float is set up once and the movement itself begins on the next frame.
        /// </summary>
        public static bool forcePlayerFloatToStart = false;
        /// <summary>
        /// Compared with 3 when a float finishes; on a match it goes back to 0 and the HELPINFO box
        /// is shown.
        /// </summary>
        public static int PlayerFloatedToStartCount = 0;
        /// <summary>
        /// Chooses the landing rules in FloatThePlayer and WrapUpPlayerFloat. toPolyhedraStage
        /// floats take only their height from the curve and land on the ground, while other types
        /// follow the full curve; floatPlayerToStart sets toStart.
        /// </summary>
        public static FloatWhere PlayerFloatType;
        /// <summary>
        /// -99 marks no bridge, stairs or plate in these fields. SetGamePlayDefaults resets those
        /// three, and FloatThePlayer clears the bridge and stairs values on every floating frame.
        /// </summary>
        public static int PlayerWasOnBridge = -99;
        public static int PlayerWasOnStairs = -99; public static bool PlayerGoingUpFancyStairs;
        public static int PlayerWasOnPlate = -99;
        public static int PlayerOnSimpleStairs = -99;
        public static bool PlayerOnHomePlate = false;

        /// <summary>
        /// 0 (cNone) means normal play; 1 to 4 pick PolyWobble adjust, bot logic, signs or movies
        /// in HandleGardenSpecialOperation, which then receives every frame. Change it through
        /// SetGardenSpecialStatus so the music is faded or restarted along with it.
        /// </summary>
        public static int GardenSpecialStatus = 0;
        /// <summary>
        /// Camera rotations captured when a float is set up. FloatThePlayer blends between start
        /// and end only while the intro or questions are running.
        /// </summary>
        static float PlayerFloatStartLeftRightRotation,
            PlayerFloatStartUpDownRotation,
            PlayerFloatEndLeftRightRotation,
            PlayerFloatEndUpDownRotation;
        /// <summary>
        /// Fly sound cue started by floatPlayerToStart and stopped when the float lands or is
        /// aborted.
        /// </summary>
        public static Cue PlayerCue;
        public static bool TipsUp = false;
        /// <summary>
        /// Index of the tip box shown, kept between 1 and Global.LastTip by wrapping at both ends.
        /// It is not reset by SetGamePlayDefaults, so the tips reopen where they were left.
        /// </summary>
        public static int TipCount = 1;
        /// <summary>
        /// Name of the text box that was on screen when the tips opened, shown again when they
        /// close. An empty string means none was up, and closing the tips then clears the screen
        /// and hides the mouse.
        /// </summary>
        public static string BoxWasUp = "";

        /// <summary>
        /// Resets the cross-class play flags before a level starts: plate, dinosaur warning, lock
        /// attempts, slides, last raised poly, float and stair state, tips and questions. It then
        /// reinitializes the questions and drops queued spoken comments.
        /// </summary>
        public static void SetGamePlayDefaults()
        {
            // used to be set at creation

            StepPlatePart.resetStepPlate();
            PlayerWasOnPlate = -99;
            DinosaurPart.gaveDinoWarning = false;
            LockPart.JustFinishedFailedUnlockAttempt = false;
            LockPart.LockAttempted = 0;
            MarbleSlidePart.SlidingNow = false;
            FancySlidePart.SlidingNow = false;

            Polyhedra.lastRaisedPoly = -1;
            PlayerFloatingNow = false;
            PlayerWasOnBridge = -99;
            PlayerWasOnStairs = -99;
            PlayerGoingUpFancyStairs = false;
            PlayerOnHomePlate = false;
            // An intro marked IntroSkip stays skipped. Any other status restarts at 1, which
            // UpdateGame advances to 2 on the next frame before running the intro.
            if (LevelIntro.IntroStatus != LevelIntro.IntroSkip)
            {
                LevelIntro.IntroStatus = 1;
            }
            LevelQuestions.QuestionStatus = cNone;
            TipsUp = false;

            LevelQuestions.Initialize();
            Sounds.ClearQueuedComments();
        }
        /// <summary>
        /// Runs one frame of play. The order of checks is a priority list: each earlier mode that
        /// is active returns before later ones run, so moving a block changes which modes can
        /// interrupt which. hillClimbing only matters at the end, where it stops sliding against
        /// the landscape.
        /// </summary>
        public static void UpdateGame(Matrix projectionMatrix, Level level,
            bool hillClimbing, GamePadState gamePadState)
        {
            Inputs.rString = "";

            // Global.timeNow is the time base for floats, flash box timers and every other time
            // comparison made this frame.
            Global.timeNow = level.elapsedTime;

            Vector3 c = Camera.cameraPosition;
            // The collision sphere uses this frame's X and Z but last frame's height, with a
            // radius of 3.
            c.Y = Camera.oldCameraPosition.Y;

            Camera.cameraSphere = new BoundingSphere(c,3f);

            // ****************************
            // Various game garden specials
            // ****************************

            if (GardenSpecialStatus > cNone) // GardenSpecialStatus is different than cNone
            {
                // A garden special mode owns the whole frame: tips, intro, questions, floats and
                // part updates are all skipped until SetGardenSpecialStatus(cNone) is called.
                HandleGardenSpecialOperation(projectionMatrix, level, gamePadState);
                return;
            } // end if garden special status
            else
            {
                // ****************************
                // Check if currently showing or initialize tips
                if (TipsUp)
                {
                    // With tips shown, X closes them, A steps to the next tip and B to the
                    // previous one. If no button is pressed nothing here returns, and the frame
                    // skips the intro, questions, float and box handling but still reaches the
                    // level 5 input, part updates and landscape sliding below.
                    if (Inputs.XButtonDownEvent)
                    {
                        if (Global.game.IsMouseVisible) { Inputs.XButtonDownEvent = false; }
                        TipsUp = false;
                        // Closing restores the box that was up before the tips, or clears the
                        // screen and hides the mouse when there was none.
                        if (BoxWasUp != "") { ScreenPrinter.ShowTextBox(level, BoxWasUp); }
                        else
                        {
                            Inputs.ShowMouse(false);
                            ScreenPrinter.ClearListForSure();
                        }
                        return;
                    }
                    else if (Inputs.AButtonDownEvent)
                    {
                        if (Global.game.IsMouseVisible) { Inputs.AButtonDownEvent = false; }
                        TipCount++;
                        // Wraps forward: with LastTip 10, TipCount goes from 10 to 11 and back to
                        // 1, showing TIP1.
                        if (TipCount > Global.LastTip) { TipCount = 1; }
                        ScreenPrinter.ShowTextBox(level, ("TIP" + TipCount.ToString()));
                        return;
                    }
                    else if (Inputs.BButtonDownEvent) // backup tip
                    {
                        if (Global.game.IsMouseVisible) { Inputs.BButtonDownEvent = false; }

                        // In debug mode DebugBox is incremented before use, so the first press
                        // shows entry 1. This branch does not return, so the frame continues to
                        // the level 5 and part update code.
                        if (Debug) { DebugBox++; ScreenPrinter.ShowTextBox(level, level.TextBoxList[DebugBox].name); }
                        else
                        {
                            TipCount--;
                            // Wraps backward: from 1 it drops to 0 and then becomes LastTip.
                            if (TipCount < 1) { TipCount = Global.LastTip; }
                            ScreenPrinter.ShowTextBox(level, ("TIP" + TipCount.ToString()));
                            return;
                        }
                    }
                }
                else
                {
                    // Tips open only when no question is active and the intro status is
                    // IntroComplete or 6. In trial mode they are further limited to level index 1
                    // or below, or 5 and above.
                    if (Inputs.XButtonDownEvent && LevelQuestions.QuestionStatus == cNone) // Intro is 0
                    {
                        if (LevelIntro.IntroStatus == LevelIntro.IntroComplete || LevelIntro.IntroStatus == 6)
                        {
                            if (!Guide.IsTrialMode || Global.LevelInx <= 1 || Global.LevelInx >= 5)
                            {
                                if (Global.WindowsGame) { Inputs.XButtonDownEvent = false; }
                                // Putting the camera back on its old position discards any
                                // movement made this frame before the tips appear.
                                Camera.cameraPosition = Camera.oldCameraPosition;
                                TipsUp = true;
                                // Records the box being replaced so the X handler above can bring
                                // it back.
                                if (ScreenPrinter.BoxUp) { BoxWasUp = ScreenPrinter.BoxName; } else { BoxWasUp = ""; }
                                ScreenPrinter.ShowTextBox(level, ("TIP" + TipCount.ToString()));
                                return;
                            }
                        }
                    }

                // ***********************
                // Introduction Processing
                // ***********************


                if (LevelIntro.IntroStatus != LevelIntro.IntroComplete)
                {
                    // Status 1 is set by SetGamePlayDefaults. It becomes 2 once, and from then on
                    // DoLevelIntro runs every frame, receiving the projection matrix and camera
                    // sphere by reference, until the status reaches IntroComplete.
                    if (LevelIntro.IntroStatus == 1) // get intro started - setup
                    {
                        LevelIntro.IntroStatus = 2;
                    }
                    LevelIntro.DoLevelIntro(ref projectionMatrix, level, ref Camera.cameraSphere);
                    return;
                } // end if introstatus != 0

                // *************
                // TestQuestions
                // *************


                if (LevelQuestions.QuestionStatus > cNone)
                {
                    // A QuestionStatus above cNone hands the frame to the questions;
                    // WrapUpPlayerFloat sets it to 1 when a float lands near the intro point.
                    LevelQuestions.DoLevelQuestions(ref projectionMatrix, level, gamePadState);
                    return;
                } // end if questionStatus > 0

                // Queued spoken comments only play once the intro and questions are out of the
                // way.
                Sounds.PlayQueuedComments();

                // ****************************
                // Handle Out Of Level Bounds
                // ****************************
                if (Landscape.outOfBounds) // out of landscape or
                {
                    // Leaving the landscape puts the camera back where it was last frame;
                    // processing then continues.
                    Camera.setCameraPos(Camera.oldCameraPosition);
                }

                // ***************************************************
                // Player Floating Back to Start Point - processing
                // ***************************************************


                if (PlayerFloatingNow || forcePlayerFloatToStart)
                {
                    // A forced float is only set up in this frame, with no red tint.
                    // FloatThePlayer moves the camera from the next frame on, and all later
                    // processing, including game part updates, waits until the float ends.
                    if (forcePlayerFloatToStart)
                    {
                        forcePlayerFloatToStart = false;
                        floatPlayerToStart(level, false);
                    }
                    else
                    {
                        FloatThePlayer(projectionMatrix, level);
                    }
                    return;
                }

                // ***************************
                // Manage Polyhedra displaying
                // ***************************

                if (ScreenPrinter.BoxUp)
                {
                    // While a text box is up, A dismisses it. With no poly of interest (-1) that
                    // is all. Otherwise A also calls UpdatePolyPosition for that part, and its
                    // world matrix and the view matrix are refreshed every frame the box stays up.
                    // The part at PolyOfInterest is cast to PolyChasePart.
                    if (Polyhedra.PolyOfInterest == -1)
                    {
                        if (Inputs.AButtonDownEvent)
                        {
                            ScreenPrinter.ClearListForSure();                            
                        }
                    }
                    else
                    {
                        GamePart p = level.GameParts[Polyhedra.PolyOfInterest];
                        if (Inputs.AButtonDownEvent)
                        {
                            ScreenPrinter.ClearListForSure();
                            Polyhedra.UpdatePolyPosition(Polyhedra.PolyOfInterest, projectionMatrix, (PolyChasePart)p, level);
                        }

                        Polyhedra.SetPolyWorldMatrix((PolyChasePart)p);

                        Camera.UpdateViewMatrix();
                    }
                } // end if ScreenPrinter.BoxUp
                }


                // ****************************************
                // Special Processing for Polyhedra Texture change (level 5)
                // ****************************************

                if (Global.LevelInx == 5)
                {
                    // Level 5 only: nearby garden polys are rotated, then a selection frustum is
                    // built for picking the poly the player is looking at.
                    PolyGardenPart.RotateNearGardenPoly(ref projectionMatrix, level, level.PolysVisible);

                    Matrix NewProj = projectionMatrix;
                    // Scaling the projection's X and Y scale terms by 1.5 narrows the field of
                    // view. boundingFrustrum5 therefore covers only the central part of the
                    // screen, and polys near the edge of view are not picked.
                    NewProj.M11 *= 1.5f;
                    NewProj.M22 *= 1.5f;

                    Camera.boundingFrustrum5 = new BoundingFrustum(Camera.viewMatrix * NewProj);

                    // ****************************
                    // Check for various inputs within this level
                    // ****************************
                    if (Inputs.rightShoulderDownEvent || Inputs.leftShoulderDownEvent || Inputs.RightTriggerDownEvent ||
                        (Inputs.LeftTriggerDownEvent && !Global.ignoreTriggers) || Inputs.AButtonDownEvent)
                    {
                        // Start fresh, lets get the closest object within the bounding frustrum

                        Vector3 c5 = Camera.cameraPosition;
                        // Heights are truncated to whole steps of 100 for both the camera and the
                        // polys, so a poly on the same floor compares by horizontal distance: a
                        // camera Y of 275 becomes 200, because int of 2.75 is 2. The search runs
                        // on any of these button presses, before they are told apart below.
                        c5.Y = 100 * (int)(c5.Y / 100);

                        // Starting value for the nearest distance. An index of -1 means no poly
                        // qualified, and each action below then does nothing.
                        float closestDistance3 = 100000;
                        int closestInx3 = -1;

                        foreach (GamePart p in level.GameParts)
                        {
                            if (p.type == pt.gardenPoly)
                            {
                                if (((Polyhedra)p).texturePatterns != "z") // skip the poly marked to be skipped
                                {
                                    // Any poly whose box points are inside or intersecting the
                                    // frustum qualifies; only Disjoint boxes are rejected.
                                    ContainmentType retVal = Geometric.FrustrumContainsOBBPoints(Camera.boundingFrustrum5, p.oBoundingBox);

                                    if (retVal != ContainmentType.Disjoint)
                                    {
                                        Vector3 v = p.position1;
                                        v.Y = 100 * (int)(v.Y / 100);

                                        float d = Vector3.Distance(c5, v);
                                        if (d < closestDistance3)
                                        {
                                            closestDistance3 = d;
                                            // partNum is stored and later used directly as an
                                            // index into level.GameParts.
                                            closestInx3 = p.partNum;
                                        }
                                    }
                                }
                            }
                        }


                        // Right shoulder or right trigger steps the nearest poly's texture forward
                        // by 1, and left steps it back. Both are refused with a two-second
                        // PassQuiz1First box until quiz 1 is complete. AutoColorChange is turned
                        // off so the chosen texture stays.
                        if (Inputs.rightShoulderDownEvent ||
                            (Inputs.RightTriggerDownEvent && !Global.ignoreTriggers))
                        {
                            if (closestInx3 != -1)
                            {
                                if (!Progress.Quiz1Complete)
                                {
                                    ScreenPrinter.ShowTextBox(level, "PassQuiz1First", 2);
                                    // FlashBoxOffAt is given as an absolute time, here two seconds
                                    // after timeNow.
                                    ScreenPrinter.FlashBoxOffAt = Global.timeNow + 2f;
                                }
                                else
                                {
                                    TextureMgmt.IncrementTexture(1, closestInx3, level);
                                    PolyGardenPart.AutoColorChange = false;
                                }
                            }
                        } // end if right shoulder down

                        if (Inputs.leftShoulderDownEvent ||
                            (Inputs.LeftTriggerDownEvent && !Global.ignoreTriggers))
                        {
                            if (closestInx3 != -1)
                            {
                                if (!Progress.Quiz1Complete)
                                {
                                    ScreenPrinter.ShowTextBox(level, "PassQuiz1First", 2);
                                    ScreenPrinter.FlashBoxOffAt = Global.timeNow + 2f;
                                }
                                else
                                {
                                    TextureMgmt.IncrementTexture(-1, closestInx3, level);
                                    PolyGardenPart.AutoColorChange = false;
                                }
                            }
                        } // end if left shoulder down

                        if (Inputs.AButtonDownEvent)
                        {
                            if (closestInx3 != -1)
                            {
                                // The exact match with eyeHeight + 300 identifies the raised
                                // camera. From there, a poly less than 200 away starts PolyWobble
                                // adjust, which takes over UpdateGame from the next frame.
                                if (Camera.oldCameraPosition.Y == Global.eyeHeight + 300) // up and down moving processing
                                {
                                    // Let's test it to see if within Wobble Adjust range

                                    if (Vector3.Distance(level.GameParts[closestInx3].position1, Camera.oldCameraPosition) < 200)
                                    {
                                        SetGardenSpecialStatus(1);
                                        PolywobbleAdjust.Status = 1;
                                    } // Got Close - start PolyWobble Adjust
                                }
                                else
                                {
                                    // At ground height, A starts the poly rotating with value 2
                                    // and shows its sound bank box. A FlashBoxOffAt of 100000
                                    // keeps the box up until the A release below lowers it to 0.1.
                                    GamePart p = level.GameParts[closestInx3];
                                    ((PolyGardenPart)p).rotatingNow = 2;
                                    ScreenPrinter.ShowTextBox(level, ((Polyhedra)p).polySoundBankName, ((PolyGardenPart)p).rotatingNow);
                                    ScreenPrinter.FlashBoxOffAt = 100000;
                                    // don't turn off until up and down movement stops
                                }

                            }
                        } // end if A button pressed
                    } // end right or left shoulder down

                    // On A release below the raised height, queued comments are dropped,
                    // FlashBoxOffAt is set to 0.1 (a time already passed) and the event is
                    // consumed. At the raised height the release is ignored.
                    if (Inputs.AButtonUpEvent)
                    {
                        if (Camera.oldCameraPosition.Y < Global.eyeHeight + 300)  // Not up and down moving processing
                        {
                            Sounds.ClearQueuedComments();
                            ScreenPrinter.FlashBoxOffAt = 0.1f;
                            Inputs.AButtonUpEvent = false;
                        } // end if not up and down moving
                    } // end if A button released
                } // end if level == 5

                // Cleared before the part updates so only a part that sets it during this frame's
                // Update leaves it true.
                PlayerGoingUpFancyStairs = false;

                // ***********************************
                // Update all Game Parts andlevel 3 slosh
                // ***********************************

                GameUpdatePassComplete = false;
                OnASlide = false;
                // Every part is updated in list order. A part may end the frame by setting
                // GameUpdatePassComplete, which stops the loop and skips everything below.
                foreach (GamePart p in level.GameParts)
                {
                    p.Update(projectionMatrix);
                    if (GameUpdatePassComplete) { return; }
                }
                if (!OnASlide)
                {
                    MarbleSlidePart.SlidingNow = false;
                    FancySlidePart.SlidingNow = false;
                }

                // *****************
                // Update View Matrix
                // *****************
                if (Camera.cameraAlreadyUpdated)
                {
                    // A one-frame flag: when the camera was already updated this frame, the
                    // landscape slide and view update are skipped and the flag is cleared for the
                    // next frame.
                    Camera.cameraAlreadyUpdated = false;
                    return;
                }
                else
                {
                    bool TestForLevel3 = false;
                    if (Global.LevelInx == 3)
                    {
                        // On level 3, a camera position that TestForOKSlope accepts is not slid.
                        TestForLevel3 = Landscape.TestForOKSlope(Camera.cameraPosition);
                    }
                    // Landscape sliding is skipped while hill climbing, on either slide, on the
                    // Splash level or while the landscape is flattening.
                    if (!TestForLevel3 && !hillClimbing && !MarbleSlidePart.SlidingNow && !FancySlidePart.SlidingNow &&
                        level.name != "Splash" && !Landscape.FlattenLandScape)
                    {
                        // ***********************
                        // Start sliding if slanty
                        // ***********************

                        SlideAgainstLandscape();

                    }
                    // The view matrix is rebuilt after any slide so it uses the final camera
                    // position.
                    Camera.UpdateViewMatrix();
                }
            }
        }

        /// <summary>
        /// Runs the garden special mode chosen by GardenSpecialStatus. Values outside 1 to 4 run
        /// nothing here, and UpdateGame still returns after calling it.
        /// </summary>
        private static void HandleGardenSpecialOperation(Matrix projectionMatrix, Level level, GamePadState gamePadState)
        {
            switch (GardenSpecialStatus)
            {
                case 1: // PolyWobble Adjust
                    {
                        PolywobbleAdjust.Adjust(level);
                        break;
                    } // end case 1

                case 2: // Bot logic
                    {
                        BotLogic.Adjust(level, gamePadState);
                        break;
                    }
                case 3: // sign processing in garden
                    {
                        SignPart.ProcessSigns(level);
                        break;
                    } // end case 3


                case 4: // Movie processing
                    {
                        // Movie mode edits when Global.makeAndTestMovies is set and otherwise
                        // plays back.
                        if (Global.makeAndTestMovies)
                        {
                            RecordPlay.MovieEdit(projectionMatrix, level);
                        }
                        else
                        {
                            RecordPlay.MoviePlay(projectionMatrix, level);
                        }
                        break;
                    } // end case 4
            } // end special statis switch
        }
        /// <summary>
        /// Entering a special mode starts a five-second music fade. Returning to cNone restarts
        /// music track 3 when a level is loaded, music is enabled, and the game is either not in
        /// trial mode or still within the trial viewing time.
        /// </summary>
        public static void SetGardenSpecialStatus(int p)
        {
            GardenSpecialStatus = p;
            if (p == cNone)
            {
                if (Global.currentLevel != null &&
                    !Sounds.noMusic &&
                    (!Guide.IsTrialMode || Global.currentLevel.elapsedTime <= Global.trialViewTimeLimit))
                {
                    Sounds.PlayMusic(3);
                }
            }
            else
            {
                // In 5 seconds time will be zero
                Sounds.SetupMusicFade(5.0f);
            }
        }

        /// <summary>
        /// Keeps the camera from moving freely over landscape height changes. On level 3, and on
        /// other levels when the eye is part way between height steps, the move is clamped at level
        /// tile edges or slid along a diagonal. On flat ground on level 2 and above, a move into a
        /// tile of a different height is stopped just short of the tile edge.
        /// </summary>
        private static void SlideAgainstLandscape()
        {
            // Height step size: 50 on level 3, otherwise 100.
            float step = 100;
            if (Global.LevelInx == 3) { step = 50; }
            // The returned height is not used; the call comes before Landscape.outOfBounds and the
            // corner tiles are read.
            Landscape.LandscapeHeight(Camera.cameraPosition);
            if (Landscape.outOfBounds)
            {
                Camera.setCameraPos(Camera.oldCameraPosition);
            }
            else
            {
                // Level 3 always takes the corner path whenever the camera is in bounds, and the
                // height is reset to last frame's Y at the end.
                if (Global.LevelInx == 3) // all matching 150
                {
                    // Corners of the tile under the camera, converted to world coordinates. Equal
                    // Y on two corners marks a level edge.
                    Vector3 UL = Landscape.TileToActual(Landscape.cornerUL);
                    Vector3 UR = Landscape.TileToActual(Landscape.cornerUR);
                    Vector3 LL = Landscape.TileToActual(Landscape.cornerLL);
                    Vector3 LR = Landscape.TileToActual(Landscape.cornerLR);
                    Vector3 oldPos = Camera.oldCameraPosition;
                    Vector3 newPos = Camera.cameraPosition;

                    // Each check tests whether the old position lies on or beyond a level edge
                    // and, if so, pins only the X or Z coordinate that crosses it. The first match
                    // wins, so a position beyond two edges is only pinned on the first.
                    if (oldPos.X <= UL.X && UL.Y == UR.Y)  // on upper limit
                    {
                        Camera.cameraPosition.X = UL.X;
                    }
                    else if (oldPos.X >= LL.X && LL.Y == LR.Y) // on lower limit
                    {
                        Camera.cameraPosition.X = LL.X;                        
                    }
                    else if (oldPos.Z <= UR.Z && UR.Y == LR.Y) // on right limit
                    {
                        Camera.cameraPosition.Z = UR.Z; // lowering
                    }
                    else if (oldPos.Z >= UL.Z && UL.Y == LL.Y) // on left limit
                    {
                        Camera.cameraPosition.Z = UL.Z; // rising
                    }
                    else if (UR.Y == LL.Y && (UR.Y == LR.Y || UR.Y == UL.Y)) // slopey landscape here
                    {
                        // When the UR and LL corners share height with a third corner, the move is
                        // turned into a slide along the UR–LL diagonal.
                        SlantySlide(UR, LL, oldPos, newPos);
                    }
                    else
                    {
                        // Any other corner layout cancels the move on level 3.
                        Camera.cameraPosition = Camera.oldCameraPosition; // diagonal no slide action zone
                    }
                    // Height is held at last frame's value here, whatever X and Z were chosen.
                    Camera.setCameraPosY(Camera.oldCameraPosition.Y);
                }
                else
                {
                    // A camera height above eye height that is not a whole number of steps means
                    // the player is on a slope. With eyeHeight E and step 100, Y = E + 150 gives
                    // 150 % 100 = 50 and takes this path, while Y = E + 200 gives 0 and takes the
                    // flat path.
                    if ((Camera.cameraPosition.Y - Global.eyeHeight) % step != 0.0f)
                    {
                        Vector3 UL = Landscape.TileToActual(Landscape.cornerUL);
                        Vector3 UR = Landscape.TileToActual(Landscape.cornerUR);
                        Vector3 LL = Landscape.TileToActual(Landscape.cornerLL);
                        Vector3 LR = Landscape.TileToActual(Landscape.cornerLR);
                        Vector3 oldPos = Camera.oldCameraPosition;
                        Vector3 newPos = Camera.cameraPosition;

                        if (oldPos.X <= UL.X && UL.Y == UR.Y)  // on upper limit
                        {
                            Camera.cameraPosition.X = UL.X;
                        }
                        else if (oldPos.X >= LL.X && LL.Y == LR.Y) // on lower limit
                        {
                            Camera.cameraPosition.X = LL.X;
                        }
                        else if (oldPos.Z <= UR.Z && UR.Y == LR.Y) // on right limit
                        {
                            Camera.cameraPosition.Z = UR.Z; // lowering
                        }
                        else if (oldPos.Z >= UL.Z && UL.Y == LL.Y) // on left limit
                        {
                            Camera.cameraPosition.Z = UL.Z; // rising
                        }
                        else if (UR.Y == LL.Y && (UR.Y == LR.Y || UR.Y == UL.Y)) // slopey landscape here
                        {
                            SlantySlide(UR, LL, oldPos, newPos);
                        }
                        else
                        {
                            // Outside level 3, an unmatched layout snaps the old X and Z to the
                            // nearest multiple of 100. Math.Round rounds halves to even, so 1234
                            // becomes 1200, 1250 also becomes 1200, and 1350 becomes 1400.
                            Camera.cameraPosition.X = (float)(Math.Round(Camera.oldCameraPosition.X / 100, 0)) * 100;
                            Camera.cameraPosition.Z = (float)(Math.Round(Camera.oldCameraPosition.Z / 100, 0)) * 100;
                        }
                        Camera.setCameraPosY(Camera.oldCameraPosition.Y);
                    }
                    else
                    {
                        // On flat ground, edge blocking only applies from level index 2 upward.
                        if (Global.LevelInx >= 2)  // better slide of backgrounds as possible
                        {
                            // Tile indices come from the old position: X = 460 gives 410 / 100 +
                            // 0.5 = 4.6, truncated to 4, and X = 550 gives 5. The second index is
                            // taken the same way from -Z.
                            int tileX = (int)(((((Camera.oldCameraPosition.X - 50f))) / 100f) + 0.5f);
                            int tileY = (int)((((-Camera.oldCameraPosition.Z) - 50f)) / 100f + 0.5f);


                            bool bb = false;
                            if (Global.LevelInx == 5)
                            {
                                // bb marks the far corner of the map: tileX above terrainWidth - 6
                                // and tileY above terrainHeight - 7 on level 5, and one tile
                                // larger in each direction elsewhere.
                                bb = ((tileX > Landscape.terrainWidth - 6) && (tileY > Landscape.terrainHeight - 7));
                            }
                            else
                            {
                                bb = ((tileX > Landscape.terrainWidth - 7) && (tileY > Landscape.terrainHeight - 8));
                            }

                            // && binds tighter than ||, so blocking runs in two cases. The first
                            // is when the tile is outside the 6 by 6 corner at indices 0 to 5, or
                            // the camera is off eye height, and the tile is not in the far corner.
                            // The second is when the tile lies in the 2 by 2 block of indices 4
                            // and 5.
                            if (((tileX >= 6) || (tileY >= 6) || Camera.cameraPosition.Y != Global.eyeHeight) && !bb || (tileX == 4 || tileX == 5) && (tileY == 4 || tileY == 5))
                            {
                                // inzMoved records which axis was clamped (1 to 4) and is only
                                // tested later for being 0.
                                int inzMoved = 0;
                                Vector3 oldPos = Camera.oldCameraPosition;
                                Vector3 newPos = Camera.cameraPosition;
                                // Height of the tile the move starts on, compared with the tile
                                // one step ahead on each moving axis.
                                float lSHeightCurrent = Landscape.LandscapeHeight2(oldPos);

                                // Moving in +X: when the next tile's height differs, X is stopped
                                // before the boundary at thisBlockStart. It stops 10 units short
                                // if the next tile is higher and 0.01 if it is lower, so stepping
                                // down gets much closer to the edge. From X = 1230 the boundary is
                                // 1300, and a move to 1295 onto a higher tile is cut to 1290.
                                if (oldPos.X < newPos.X) // x is increasing
                                {
                                    Vector3 testingPosTop = new Vector3(oldPos.X + 100f, oldPos.Y, oldPos.Z);

                                    float lSHeightTesting = Landscape.LandscapeHeight2(testingPosTop);
                                    float thisBlockStart = (int)(oldPos.X / 100) * 100 + 100;
                                    if (lSHeightTesting != lSHeightCurrent)
                                    {
                                        float epDiff = 10;
                                        if (lSHeightTesting < lSHeightCurrent) { epDiff = 0.01f; }

                                        if (newPos.X > thisBlockStart - epDiff)
                                        {
                                            newPos.X = thisBlockStart - epDiff;
                                        }
                                        inzMoved = 1;
                                    }
                                }
                                else if (oldPos.X > newPos.X) // x is decreasing
                                {
                                    Vector3 testingPosTop = new Vector3(oldPos.X - 100f, oldPos.Y, oldPos.Z);

                                    float lSHeightTesting = Landscape.LandscapeHeight2(testingPosTop);
                                    // Moving in -X, the boundary is the current block's own start
                                    // (1200 for X = 1230), so X is held at 1210 or 1200.01.
                                    float thisBlockStart = (int)(oldPos.X / 100) * 100;
                                    if (lSHeightTesting != lSHeightCurrent)
                                    {
                                        float epDiff = 10;
                                        if (lSHeightTesting < lSHeightCurrent) { epDiff = 0.01f; }

                                        if (newPos.X < thisBlockStart + epDiff)
                                        {
                                            newPos.X = thisBlockStart + epDiff;
                                        }
                                        inzMoved = 2;
                                    }
                                }

                                if (oldPos.Z < newPos.Z) // z is increasing
                                {
                                    Vector3 testingPosTop = new Vector3(oldPos.X, oldPos.Y, oldPos.Z + 100f);

                                    float lSHeightTesting = Landscape.LandscapeHeight2(testingPosTop);
                                    // Moving in +Z, the boundary is found by truncating toward
                                    // zero: for Z = -1230 it is -1200, so Z is held at -1210 or
                                    // -1200.01.
                                    float thisBlockStart = (int)(oldPos.Z / 100) * 100;
                                    if (lSHeightTesting != lSHeightCurrent)
                                    {
                                        float epDiff = 10;
                                        if (lSHeightTesting < lSHeightCurrent) { epDiff = 0.01f; }

                                        if (newPos.Z > thisBlockStart - epDiff)
                                        {
                                            newPos.Z = thisBlockStart - epDiff;
                                        }
                                        inzMoved = 3;
                                    }
                                }
                                else if (oldPos.Z > newPos.Z) // z going down
                                {
                                    Vector3 testingPosTop = new Vector3(oldPos.X, oldPos.Y, oldPos.Z - 100f);

                                    float lSHeightTesting = Landscape.LandscapeHeight2(testingPosTop);

                                    // Moving in -Z, the boundary is one block further down: for Z
                                    // = -1230 it is -1200 - 100 = -1300, so Z is held at -1290 or
                                    // -1299.99.
                                    float thisBlockStart = (int)(oldPos.Z / 100) * 100 - 100;
                                    if (lSHeightTesting != lSHeightCurrent)
                                    {
                                        float epDiff = 10;
                                        if (lSHeightTesting < lSHeightCurrent) { epDiff = 0.01f; }
                                        if (newPos.Z < thisBlockStart + epDiff)
                                        {
                                            newPos.Z = thisBlockStart + epDiff;
                                        }
                                        inzMoved = 4;
                                    }
                                }
                                // Height is kept from the old position; setCameraPos then decides
                                // the final position.
                                newPos.Y = oldPos.Y;

                                Vector3 d2 = Camera.cameraPosition;
                                Camera.setCameraPos(newPos);

                                Vector3 d3 = Camera.cameraPosition;

                                // If the camera height after setCameraPos differs from its height
                                // before the call and no axis was clamped, the whole move is
                                // undone back to the old position.
                                if (d2.Y != d3.Y) // must have bombed otherwise
                                {
                                    if (inzMoved == 0) { Camera.setCameraPos(oldPos); }
                                }


                            }
                        } // end if not level 1
                    }
                }
            }
        }

        /// <summary>
        /// Prepares the level for flattening. It sets Landscape.FlattenLandScape, which also stops
        /// landscape sliding in UpdateGame, and adjusts parts. Parts marked doNotFlatten get
        /// position2 copied from position1; otherwise dinosaurs, bars, keys, keyholes and dolmens
        /// are hidden.
        /// </summary>
        public static void StartFlatteningLandscape(Level level)
        {
            Landscape.FlattenLandScape = true;
            foreach (GamePart p in level.GameParts)
            {
                if (p.doNotFlatten) { p.position2 = p.position1; }
                else if (p.type == pt.dinosaur || p.type == pt.bar || p.type == pt.key || 
                    p.type == pt.keyhole || p.type == pt.dolmen) { p.visible = false; }

                // The part named ANT3 is moved to a fixed position whether or not it is marked
                // doNotFlatten.
                if (p.name == "ANT3") // not on ground to start with
                {
                    p.position1 = new Vector3(1516.57f, 342.0f, -104.23f); // -3.2m 2.2m
                }

                // Play with fancy polys under slide

                if (p.type == pt.fancyPoly && Global.LevelInx == 3)
                {
                    // On level 3, fancy polys with typeInx 2 and 5 have position2 raised by 50,
                    // typeInx 3 is lowered by 30 and typeInx 4 by 33. Any other typeInx keeps its
                    // position.
                    switch (p.typeInx)
                    {
                        case 1: break;// no changes
                        case 6: break; // no changes
                        case 2: p.position2.Y = p.position2.Y + 50; break;
                        case 3: p.position2.Y = p.position2.Y - 30; break;
                        case 4: p.position2.Y = p.position2.Y - 33; break;
                        case 5: p.position2.Y = p.position2.Y + 50; break; // fancy slopes to level 3 floor
                    }
                }
                
            }
        }

        /// <summary>
        /// Advances a float one frame. Once timeNow reaches the end time the float is wrapped up.
        /// Otherwise the camera is placed on the curve and the limited model update runs, because
        /// UpdateGame skips the normal part updates while a float is active.
        /// </summary>
        public static void FloatThePlayer(Matrix projectionMatrix, Level level)
        {
            PlayerWasOnBridge = -99;
            PlayerWasOnStairs = -99;

            if (Global.timeNow >= PlayerFloatEndTime)  // one last call on float stuff
            {
                WrapUpPlayerFloat(level);
                // Copying the landed position and rotations into the old values means code that
                // reverts to the old position next frame uses the landing spot rather than a point
                // on the float path.
                Camera.oldCameraPosition = Camera.cameraPosition;
                Camera.oldUpdownRot = Camera.updownRot;
                Camera.oldLeftrightRot = Camera.leftrightRot;

                // After the count reaches 3, the HELPINFO box is shown and counting starts again.
                if (PlayerFloatedToStartCount == 3)
                {
                    PlayerFloatedToStartCount = 0;
                    ScreenPrinter.ShowTextBox(level, "HELPINFO");
                }
            }
            else // still floating along
            {
                // y is the fraction of the float elapsed, from 0 to 1. Two linear blends and a
                // blend of those give a quadratic curve: at y = 0.5 the point is 0.25 start + 0.5
                // mid + 0.25 end. With start and end at height 200 and mid at 800, the camera is
                // at 500, the curve's peak.
                float y = (Global.timeNow - PlayerFloatStartTime) / (PlayerFloatEndTime - PlayerFloatStartTime);
                Vector3 pfsm = ((1 - y) * PlayerFloatStartPosition) + (y * PlayerFloatMidPosition);
                Vector3 pfse = ((1 - y) * PlayerFloatMidPosition) + (y * PlayerFloatEndPosition);
                Vector3 rv = ((1 - y) * pfsm) + (y * pfse);

                // Rotation is only driven during the intro or questions; at other times the
                // player's own view direction is left alone.
                if (LevelIntro.IntroStatus != LevelIntro.IntroComplete || LevelQuestions.QuestionStatus != 0)
                {
                    Camera.leftrightRot = ((1 - y) * PlayerFloatStartLeftRightRotation) +
                        (y * PlayerFloatEndLeftRightRotation);
                    Camera.updownRot = ((1 - y) * PlayerFloatStartUpDownRotation) +
                        (y * PlayerFloatEndUpDownRotation);
                }

                // While a robot sound is playing within 600, its volume follows (100 / 3D
                // distance) squared, which is 0.25 at 200, and both distances grow by 2 each
                // frame. Past 600 they are set to 3000, the value floatPlayerToStart treats as no
                // robot near, and the cue is stopped.
                if (RobotPart.ClosestRobotDist2D < 600 && RobotPart.RobotCue != null)
                {
                    Sounds.SetRobotsVolume((float)(Math.Pow((100f / RobotPart.ClosestRobotDist3D), 2)));
                    RobotPart.ClosestRobotDist2D += 2;
                    RobotPart.ClosestRobotDist3D += 2;
                    if (RobotPart.ClosestRobotDist2D > 600) { RobotPart.ClosestRobotDist2D = 3000; RobotPart.ClosestRobotDist3D = 3000; Sounds.StopSound(RobotPart.RobotCue); RobotPart.RobotCue = null; }
                }

                // Stage floats take only their height from the curve. X and Z stay wherever the
                // camera is, and the float ends when the curve meets the ground.
                if (PlayerFloatType == FloatWhere.toPolyhedraStage)
                {
                    Vector3 v = Camera.cameraPosition;
                    // A camera outside 0 to terrainWidth * 100 in X, or outside 0 to terrainHeight
                    // * 100 in Y, is put back on its old position, and the frame ends without the
                    // model update.
                    if (v.X < 0 || v.X > (Landscape.terrainWidth * 100) || v.Y < 0 ||
                        v.Y > (Landscape.terrainHeight * 100))
                    {
                        Camera.setCameraPos(Camera.oldCameraPosition);
                        return;
                    }
                    else
                    {
                        float lH = Landscape.LandscapeHeight(Camera.cameraPosition);
                        // Landing is tested when the curve's eye-level height reaches the ground,
                        // but only after a quarter of the float, so the ground at take-off is not
                        // taken as a landing.
                        if (rv.Y - Global.eyeHeight <= lH && y > 0.25)
                        {
                            // Gameplay check #120 - not at end of stairs
                            // Check for stairs special case
                            bool badLandingSpot = false;
                            // A height change of more than 10 since last frame counts as a bad
                            // landing. The following checks add fixed spots at ground height 300,
                            // and one at 400 on level 4, each tried only while no earlier check
                            // has matched.
                            badLandingSpot = Math.Abs(Camera.oldCameraPosition.Y - Camera.cameraPosition.Y) > 10f;
                            if (!badLandingSpot) // test for bridge corner special case
                            {
                                badLandingSpot = (Camera.cameraPosition.X >= 2900 && Camera.cameraPosition.Z <= -2900 && lH == 300);
                            }
                            if (!badLandingSpot) // test for bridge corner special case
                            {
                                badLandingSpot = (Camera.cameraPosition.X <= 100 && Camera.cameraPosition.Z >= -100 && lH == 300);
                            }
                            if (!badLandingSpot && Global.LevelInx == 4) // test for stairs corner special case
                            {
                                badLandingSpot = (Camera.cameraPosition.X >= 300 && Camera.cameraPosition.X <= 400
                                    && Math.Abs(Camera.cameraPosition.Z) >= 2700
                                    && Math.Abs(Camera.cameraPosition.Z) <= 2800 && lH == 300);
                            }
                            if (!badLandingSpot && Global.LevelInx == 4) // test for stairs corner special case
                            {
                                badLandingSpot = (Camera.cameraPosition.X >= 2700 && Camera.cameraPosition.X <= 2800 &&
                                    Math.Abs(Camera.cameraPosition.Z) >= 300 &&
                                    Math.Abs(Camera.cameraPosition.Z) <= 400 && lH == 300);
                            }
                            if (!badLandingSpot && Global.LevelInx == 4) // test for stairs corner special case
                            {
                                badLandingSpot = (Camera.cameraPosition.X >= 2700 && Camera.cameraPosition.X <= 2800 &&
                                    Math.Abs(Camera.cameraPosition.Z) >= 1900 &&
                                    Math.Abs(Camera.cameraPosition.Z) <= 2000 && lH == 300);
                            }
                            if (!badLandingSpot && Global.LevelInx == 4) // test for stairs corner special case
                            {
                                badLandingSpot = (Camera.cameraPosition.X >= 2000 && Camera.cameraPosition.X <= 2100 &&
                                    Math.Abs(Camera.cameraPosition.Z) >= 2000 &&
                                    Math.Abs(Camera.cameraPosition.Z) <= 2100 && lH == 400);
                            }

                            // A ground height that is not a multiple of 50, or a bad spot, aborts
                            // the landing: a hit sound plays and a new float back to the start
                            // begins with the red tint.
                            if (lH % 50 != 0 || badLandingSpot) // abort on a slope or steep grade
                            {
                                Sounds.StopSound(PlayerCue);
                                Sounds.PlaySoundOnce(Sounds.cHit);
                                floatPlayerToStart(level, true);
                            }
                            else
                            {
                                // A good landing ends at the current X and Z with the eye above
                                // the ground; returning skips the model update this frame.
                                PlayerFloatEndPosition = Camera.cameraPosition;
                                PlayerFloatEndPosition.Y = lH + Global.eyeHeight;
                                WrapUpPlayerFloat(level);
                                return;
                            }
                        }
                        else
                        {
                            Camera.setCameraPosY(rv.Y);
                        }
                    }
                }
                else
                {
                    // Other float types follow the curve in all three coordinates.
                    Camera.setCameraPos(rv);
                }
                UpdateCameraAndModels(ref projectionMatrix, level);
            } // end else still floating along
        }
        /// <summary>
        /// Refreshes the models that must keep moving while normal updates are paused. Chase polys
        /// either float or just rebuild their world matrix, and spinners, ants, sunflowers and kill
        /// flowers run their own Update; then the view matrix is rebuilt. The projection matrix is
        /// returned as passed in.
        /// </summary>
        public static Matrix UpdateCameraAndModels(ref Matrix projectionMatrix, Level level)
        {
            foreach (GamePart p in level.GameParts)
            {
                if (p is PolyChasePart)
                {
                    if (((PolyChasePart)p).polyFloating)
                    {
                        Polyhedra.FloatThisPoly((PolyChasePart)p, level);
                    }
                    else
                    {
                        Polyhedra.SetPolyWorldMatrix((PolyChasePart)p);
                    }
                }
                else if (p is SpinnerPart || p is AntPart || p is SunflowerPart || p is KillFlowerPart)
                {
                    p.Update(projectionMatrix);
                }
            }

            Camera.UpdateViewMatrix();
            return projectionMatrix;
        }

        /// <summary>
        /// Ends a float: the flag is cleared, the fly cue stopped, a hit sound played, and the
        /// camera height snapped to ground plus eye height. The view matrix is rebuilt before that
        /// height change.
        /// </summary>
        private static void WrapUpPlayerFloat(Level level)
        {
            PlayerFloatingNow = false;
            Sounds.StopSound(PlayerCue);
            Sounds.PlaySoundOnce(Sounds.cHit);
            Camera.UpdateViewMatrix();
            Camera.setCameraPosY(Landscape.LandscapeHeight(Camera.cameraPosition) + Global.eyeHeight);
            // A landing within 400 of the intro point, at exactly its height, starts the questions
            // with status 1, which UpdateGame then runs.
            if (Vector3.Distance(Camera.cameraPosition, level.IntroPoint.Position) < 400 &&
                Camera.cameraPosition.Y == level.IntroPoint.Position.Y)
            {
                LevelQuestions.QuestionStatus = 1;
            }
            else
            {
                // Gameplay check #127 - check in at stairs and bridges
                if (PlayerFloatType == FloatWhere.toPolyhedraStage)
                {
                    // On stage floats, a landing that overlaps a marble slide, marble stairs
                    // (sphere radius 0.8) or fancy stairs (radius 0.1) sends the player floating
                    // back to the start. The loop keeps going after a match.
                    foreach (GamePart p in level.GameParts)
                    {
                        switch (p.type)
                        {
                            case pt.marbleSlide:
                                {
                                    BoundingSphere boundingSphere = new BoundingSphere(Camera.cameraPosition, 0.8f);
                                    bool retVal = Geometric.OBBIntersectsSphere(p, boundingSphere);
                                    if (retVal)
                                    {
                                        floatPlayerToStart(level, true);
                                    } // revert back to start level.
                                    break;
                                } // end case: marbleSlide;

                            case pt.marbleStairs:
                                {
                                    BoundingSphere boundingSphere = new BoundingSphere(Camera.cameraPosition, 0.8f);
                                    bool retVal = Geometric.OBBIntersectsSphere(p, boundingSphere);
                                    if (retVal)
                                    {
                                        floatPlayerToStart(level, true);
                                    } // revert back to start level.
                                    break;
                                } // end case: marbleStairs;

                            case pt.fancyStairs:
                                {
                                    BoundingSphere boundingSphere = new BoundingSphere(Camera.cameraPosition, 0.1f);
                                    bool retVal = Geometric.OBBIntersectsSphere(p, boundingSphere);
                                    if (retVal)
                                    {
                                        floatPlayerToStart(level, true);
                                    } // revert back to start level.
                                    break;
                                } // end case: fancyStairs;


                        } // switch operation
                    } // foreach loop through parts

                } // end if on polyhedra stage checking
                else
                {
                    // Other floats end exactly at PlayerFloatEndPosition, replacing the
                    // ground-snapped position set above.
                    Camera.setCameraPos(PlayerFloatEndPosition);
                }
            }
        }
        /// <summary>
        /// Moves the camera for a move across a sloped tile. If the path from oldPos to newPos
        /// crosses the UR–LL diagonal, the camera is placed on that diagonal and slid along it.
        /// Otherwise it is pushed just across the nearest grid lines or kept at the old position.
        /// Only X and Z are changed.
        /// </summary>
        public static void SlantySlide(Vector3 ur, Vector3 ll, Vector3 oldPos, Vector3 newPos)
        {
            Vector2 nn;
            nn = new Vector2();
            Vector2 uu;
            if (Geometric.LinesCross(oldPos, newPos, ur, ll, ref nn))
            {
                uu = new Vector2(ur.X, ur.Z);
                Vector2 nn1 = new Vector2(ll.X, ll.Z);
                Vector2 oo = new Vector2(oldPos.X, oldPos.Z);
                Vector2 pp = new Vector2(newPos.X, newPos.Z);
                // tf is where the crossing lies on the diagonal, as a fraction of its X span: 0 at
                // LL, 1 at UR.
                float tf = (nn1.X - nn.X) / (nn1.X - uu.X);
                // x is the diagonal length and y the length of the attempted move.
                float x = Vector2.Distance(nn1, uu);
                float y = Vector2.Distance(oo, pp);
                Vector2 mm = uu - nn;
                Vector2 nn2 = pp - nn;
                // l is the angle between the direction toward UR and the direction of the move,
                // both taken from the crossing point. It gets a negative sign when nn2.X - mm.X is
                // not positive.
                float l = (nn2.X - mm.X > 0 ? 1 : -1) * (float)Math.Acos((Vector2.Dot(Vector2.Normalize(mm), Vector2.Normalize(nn2))));
                float o = MathHelper.ToDegrees(l);
                // A degree value below 90, which includes every negative value, moves tf toward UR
                // by half the move length as a fraction of the diagonal; otherwise tf moves toward
                // LL. On a 100 by 100 tile the diagonal is about 141.4, so a move of 10 shifts tf
                // by about 0.035.
                if (o < 90)
                {
                    tf = tf + ((y / x) * 0.5f);
                }
                else
                {
                    tf = tf - ((y / x) * 0.5f);
                }
                // Sets the camera to LL + tf * (UR - LL), written as a negated expression.
                Camera.cameraPosition.X = -((tf * (ll.X - ur.X)) - ll.X);
                Camera.cameraPosition.Z = -((tf * (ll.Z - ur.Z)) - ll.Z);
            }
            else
            {
                // With no crossing, the old position is rounded to the nearest multiple of 100 on
                // each axis and pushed 3 units past it, away from the old position. X = 1280 gives
                // 1303, X = 1220 gives 1197, and a position already on a grid line stays there.
                float baf = (float)(Math.Round(oldPos.X / 100f, 0)) * 100;
                float caf = (float)(Math.Round(oldPos.Z / 100f, 0)) * 100;
                Vector3 nvt = new Vector3();
                nvt.X = baf + (Math.Sign(baf - oldPos.X) * 3);
                nvt.Z = caf + (Math.Sign(caf - oldPos.Z) * 3);
                // If that push points against the direction the camera moved on X or Z, the old
                // position is kept instead; only the first matching test applies.
                if ((oldPos.X < Camera.cameraPosition.X) && (nvt.X < oldPos.X))
                {
                    nvt = oldPos;
                }
                else if ((oldPos.X > Camera.cameraPosition.X) && (nvt.X > oldPos.X))
                {
                    nvt = oldPos;
                }
                else if ((oldPos.Z < Camera.cameraPosition.Z) && (nvt.Z < oldPos.Z))
                {
                    nvt = oldPos;
                }
                else if ((oldPos.Z > Camera.cameraPosition.Z) && (nvt.Z > oldPos.Z))
                {
                    nvt = oldPos;
                }
                Camera.cameraPosition.X = nvt.X;
                Camera.cameraPosition.Z = nvt.Z;
            }
        }
        /// <summary>
        /// Sets up a float from last frame's camera position back to the level's start point and
        /// start rotations; FloatThePlayer carries it out from its next call. Slides are stopped
        /// and the fly cue started.
        /// </summary>
        public static void floatPlayerToStart(Level level, bool ShowRedTint)
        {
            // Gameplay check #128 - use get gamestartpoint
            PlayerFloatingNow = true;
            MarbleSlidePart.SlidingNow = false;
            FancySlidePart.SlidingNow = false;

            PlayerCue = Sounds.PlaySound(Sounds.cFly);

            PlayerFloatType = FloatWhere.toStart;

            PlayerFloatStartPosition = Camera.oldCameraPosition;
            PlayerFloatEndPosition = level.GameStartPoint.Position;

            // The mid control point starts halfway between start and end, and its height is then
            // replaced below.
            PlayerFloatMidPosition = (PlayerFloatStartPosition + PlayerFloatEndPosition) / 2.0f;

            PlayerFloatStartLeftRightRotation = Camera.leftrightRot;
            PlayerFloatStartUpDownRotation = Camera.updownRot;
            PlayerFloatEndLeftRightRotation = level.GameStartPoint.Rotation.X;
            PlayerFloatEndUpDownRotation = level.GameStartPoint.Rotation.Y;

            PlayerFloatStartTime = Global.timeNow;

            if (PlayerFloatType == FloatWhere.toPolyhedraStage)
            {
                PlayerFloatEndTime = Global.timeNow + 15f;
                PlayerFloatMidPosition.Y = 1200f;
            }
            else
            {
                // A float to the start lasts 4 seconds; ShowRedTint sets
                // Global.HitScreenRedTransparency to 200.
                PlayerFloatEndTime = Global.timeNow + 4f;
                // in a second or two and 4 seconds max.
                if (ShowRedTint) { Global.HitScreenRedTransparency = 200; }

                // When a robot is tracked (distance not 3000), the arc peaks higher, with a mid
                // control height of 1200 rather than 800.
                if (RobotPart.ClosestRobotDist2D != 3000)
                {
                    PlayerFloatMidPosition.Y = 1200f;
                }
                else
                {
                    PlayerFloatMidPosition.Y = 800f;
                }
            }
        }

        /// <summary>
        /// Puts the level in a fixed state for testing game logic. Threats and spinners are always
        /// turned off, then Global.testGameLogic picks the setup; any value not listed in the
        /// switch only applies those two flags.
        /// </summary>
        internal static void SetupToTestGameLogic(Level level, Matrix projectionMatrix)
        {
            Global.noThreats = true;
            SpinnerPart.noSpinners = true;

            switch (Global.testGameLogic)
            {
                case 0:
                case 1:
                    // Values 0 and 1 skip the intro and place the camera at the start point with
                    // its rotations.
                    LevelIntro.IntroStatus = LevelIntro.IntroSkip;
                    Camera.leftrightRot = level.GameStartPoint.Rotation.X;
                    Camera.updownRot = level.GameStartPoint.Rotation.Y;
                    Camera.setCameraPos(level.GameStartPoint.Position);
                    break;

                case 10:
                case 11:
                case 12:
                case 13:
                    // Values 10 to 13 jump past the intro with all five chase polys collected, the
                    // questions at status 3 and a flattening increment of 10. Ants and spinners
                    // are hidden, and every chase poly is processed with hit count 3 and position
                    // index 3.
                    Global.GetAllChasePolys = true;
                    LevelIntro.IntroStatus = LevelIntro.IntroComplete;
                    LevelQuestions.QuestionStatus = 3;
                    Landscape.FlattenIncrement = 10f;
                    for (int i = 0; i < 5; i++) { PolyChasePart.HaveChasePoly[i] = true; }

                    foreach (GamePart p in level.GameParts)
                    {
                        if (p.type == pt.ant || p.type == pt.spinner)
                        {
                            p.visible = false;
                        }
                        if (p.type == pt.chasePoly)
                        {
                            ((PolyChasePart)p).hitCount = 3;
                            ((PolyChasePart)p).currentPositionInx = 3;
                            Polyhedra.ProcessPoly(projectionMatrix, (PolyChasePart)p, true);
                        }
                    }
                    break;
            }
        }

    }
}
