/*
 * Readable signs. Each sign's Update notices when the camera touches it, faces it and shares its
 * height band, and then flashes a read prompt once. An A press selects the sign through shared
 * statics and calls SetGardenSpecialStatus(3). ProcessSigns then runs the selected sign's text
 * each frame, with SignStatus as the page or step counter. Closing clears SelectedSign and calls
 * SetGardenSpecialStatus(0). Because these statics are shared, only one sign is selected or
 * prompting at a time.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace PolyWobble{
    class SignPart : GamePart
        {
        /// <summary>
        /// partNum of the sign whose prompt was last flashed, or -1. It stops the prompt
        /// re-flashing every frame.
        /// </summary>
        public static int didSignFlash = -1;
        /// <summary>
        /// typeInx of the chosen sign, which picks the branch in ProcessSigns; -1 falls to the
        /// default and does nothing.
        /// </summary>
        public static int SelectedSign = -1;
        public static int SignStatus = 0;

        public void init(GamePartData part, Level level)
            {
            initfrom(part, level);
            }

        public override void Update(Matrix projectionMatrix)
            {
            // Signs in a different 100-unit height band from the camera return at once, leaving
            // didSignFlash as it was.
            if ((int)(position1.Y / 100.0f) != (int)(Camera.oldCameraPosition.Y / 100.0f))
                return;
            bool yes = Geometric.OBBIntersectsSphere(this, Camera.cameraSphere);
            if (yes)
                {
                ContainmentType contains1 = Geometric.FrustrumContainsOBBPoints(Camera.boundingFrustrum5, oBoundingBox);
                if ((contains1 == ContainmentType.Contains) ||
                     (contains1 == ContainmentType.Intersects))
                    {
                    if (Inputs.AButtonDownEvent)
                        {
                        // Selecting resets SignStatus to 0, so ProcessSigns shows the first text
                        // on its next run.
                        ScreenPrinter.ClearListForSure();
                        didSignFlash = partNum;
                        GamePlay.SetGardenSpecialStatus(3);
                        SelectedSign = typeInx;
                        SignStatus = 0;
                        return;
                        }
                    else
                        {
                        // The prompt shows once per approach and closes after 2 seconds.
                        // didSignFlash returns to -1 when the camera leaves or looks away, which
                        // allows the prompt again.
                        if (didSignFlash != partNum)
                            {
                            didSignFlash = partNum;
                            ScreenPrinter.ShowTextBox(Global.currentLevel,"PressAToRead",2);
                            ScreenPrinter.FlashBoxOffAt = Global.timeNow + 2.0f;
                            return;
                            }
                        }
                    }
                else
                    if (partNum == didSignFlash)
                    didSignFlash = -1;
                }
            else
                if (partNum == didSignFlash)
                didSignFlash = -1;
            }

        /// <summary>
        /// Meant to run each frame. Status 0 shows a sign's first text and moves to 1, and later
        /// button events step through pages. Each branch exits by setting SignStatus and
        /// SelectedSign to -1.
        /// </summary>
        public static void ProcessSigns(Level level)
            {
            switch (SelectedSign)
                {
                case 1 : case 2: //regular signs
                    if (SignStatus == 0)
                        {
                        // Sign 2 shows a different text once Progress.Quiz3Complete is set.
                        if (SelectedSign == 2 && Progress.Quiz3Complete)
                            ScreenPrinter.ShowTextBox(level, "Quiz3Pass");
                        else
                            ScreenPrinter.ShowTextBox(level, "Sign" + SelectedSign.ToString());
                        SignStatus = 1;
                        }
                    else
                        {
                        if (Inputs.AButtonDownEvent)
                            {
                            SignStatus = -1;
                            SelectedSign = -1;
                            ScreenPrinter.ClearListForSure();
                            GamePlay.SetGardenSpecialStatus(0);
                            }
                        }
                    break;
                case 3: //ABX sign
                    // Sign 3 cycles pages 1 to 7, with text keys built as "Sign3" plus the page. A
                    // wraps 7 to 1, B wraps 1 to 7 and X closes; A and B in the same frame both
                    // apply.
                    int lim = 7;
                    if (SignStatus == 0)
                        {
                        ScreenPrinter.ShowTextBox(level, "Sign31");
                        SignStatus = 1;
                        return;
                        }
                    if (Inputs.AButtonDownEvent)
                        {
                        SignStatus++;
                        if (SignStatus > lim) SignStatus = 1;
                        ScreenPrinter.ClearListForSure();
                        ScreenPrinter.ShowTextBox(level, "Sign3" + SignStatus.ToString());
                        }
                    if (Inputs.BButtonDownEvent)
                        {
                        SignStatus--;
                        if (SignStatus < 1) SignStatus = lim;
                        ScreenPrinter.ClearListForSure();
                        ScreenPrinter.ShowTextBox(level, "Sign3" + SignStatus.ToString());
                        }
                    if (Inputs.XButtonDownEvent)
                        {
                        SignStatus = -1;
                        SelectedSign = -1;
                        ScreenPrinter.ClearListForSure();
                        GamePlay.SetGardenSpecialStatus(0);
                        }
                    break;
                case 4: //cliff sign
                    if (SignStatus == 0)
                        {
                        ScreenPrinter.ShowTextBox(level, "Sign4A");
                        SignStatus = 1;
                        return;
                        }
                        // Sign 4 has two pages. On page 1, X closes and A moves to page 2.
                        if (SignStatus == 1)
                            {
                        if (Inputs.XButtonDownEvent)
                            {
                            SignStatus = -1;
                            SelectedSign = -1;
                            ScreenPrinter.ClearListForSure();
                            GamePlay.SetGardenSpecialStatus(0);
                            }
                        if (Inputs.AButtonDownEvent)
                            {
                            SignStatus = 2;
                            ScreenPrinter.ClearListForSure();
                            ScreenPrinter.ShowTextBox(level, "Sign4B");
                            // Returning here keeps the same A press from being read again by the
                            // page-2 check below, which would close the sign at once.
                            return;
                            }
                        }
                        // On page 2, A closes the sign and B goes back to page 1.
                        if (SignStatus == 2)
                            {
                        if (Inputs.AButtonDownEvent)
                            {
                            SignStatus = -1;
                            SelectedSign = -1;
                            ScreenPrinter.ClearListForSure();
                            GamePlay.SetGardenSpecialStatus(0);
                            }
                        if (Inputs.BButtonDownEvent)
                            {
                            SignStatus = 1;
                            ScreenPrinter.ClearListForSure();
                            ScreenPrinter.ShowTextBox(level, "Sign4A");
                            }
                    }
                    break;
                default:
                    break;
                }
            }
        }
    }
