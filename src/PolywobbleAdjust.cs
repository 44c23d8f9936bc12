/*
 * Runs the garden editor for the five consecutive polyhedra starting at TetraInx as a state
 * machine in Status. A prompt stage checks quiz 2 and asks for confirmation, and a setup stage
 * fixes the camera and hides everything else. The edit stage then reads stick and keyboard on each
 * call to pick a polyhedron and change its texture, size or spin rates about X, Y and Z, redrawing
 * a value readout each time. The rates in GardenPolyWobbleRotationsRates are added to the parts'
 * rotations both at the end of Adjust and by RotateThePolyWobble. PolyChasePart.HaveChasePoly
 * marks the selected polyhedron.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace PolyWobble
{
    static class PolywobbleAdjust
    {
        /// <summary>
        /// True while the edit stage runs; set in setup and cleared on exit.
        /// </summary>
        public static bool AdjustingPolyWobble = false;
        /// <summary>
        /// Property being edited: 0 selection, 1 texture, 2 size, 3 to 5 spin rate about X, Y and
        /// Z. Left and right step through it with wraparound.
        /// </summary>
        public static int changeWhat = 0;
        /// <summary>
        /// Step latches: one horizontal push, or one vertical push for selection or texture, makes
        /// one step, and the latch is released when the input returns to rest.
        /// </summary>
        static bool WaitForXToZero = false;
        static bool WaitForYToZero = false;
        static int PatternIndex = -34;
        /// <summary>
        /// Radians added to rotation1 of part TetraInx + i on each call, one entry per polyhedron.
        /// </summary>
        public static Vector3[] GardenPolyWobbleRotationsRates = new Vector3[5];

        /// <summary>
        /// Stages: 1 start, 122 quiz-needed message, 123 confirm, 124 setup, 2 editing; 0 matches
        /// no case and only spins the parts.
        /// </summary>
        public static int Status=0;
        public static int TetraInx = 0;
        /// <summary>
        /// selectedPoly runs 0..4 and selectedInx is TetraInx plus the same offset; they always
        /// move together.
        /// </summary>
        static int selectedPoly = 0;
        static int selectedInx = 0;

        /// <summary>
        /// Value captured when a vertical push begins; size and rates are computed from it each
        /// frame, not accumulated.
        /// </summary>
        static float ChangeBase = 0.0f;
        /// <summary>
        /// Set one second before the push begins so the elapsed term starts at 1; 0 means no push
        /// is in progress.
        /// </summary>
        static float ChangeStartedAt = 0.0f;
        /// <summary>
        /// Direction of the current push; the opposite direction does nothing until the input
        /// returns to rest.
        /// </summary>
        static float LastSignOfY = 0.0f;

        internal static void Adjust(Level level)
        {            
            switch (Status)
            {
                // Without quiz 2 complete, a message is shown and the editor waits in 122;
                // otherwise it asks for confirmation in 123.
                case 1:
                    if (!Progress.Quiz2Complete)
                    {
                        ScreenPrinter.ShowTextBox(level, "DOQUIZ2");
                        Status = 122;
                        return;
                    }

                    ScreenPrinter.ShowTextBox(level, "MODPOLY");
                    Status = 123;
                    return;
                case 122: // do quiz, clear
                    {
                        // Any of X, A or B dismisses the message and returns garden status and
                        // Status to 0.
                        if (Inputs.XButtonDownEvent || Inputs.AButtonDownEvent || Inputs.BButtonDownEvent)
                        {
                            ScreenPrinter.ClearListForSure();
                            GamePlay.SetGardenSpecialStatus(0);
                            Status = 0;
                            return;
                        }
                        break;
                    }
                case 123:
                    // X cancels and A moves on to setup.
                    if (Inputs.XButtonDownEvent)
                    {
                        ScreenPrinter.ClearListForSure();
                        GamePlay.SetGardenSpecialStatus(0);
                        Status = 0;
                        return;
                    }
                    else if (Inputs.AButtonDownEvent)
                    {
                        ScreenPrinter.ClearListForSure();
                        Status = 124;
                        return ;
                    }
                    break;
                case 124:// selecting...
                    // Fixed view of the polyhedra; the exit path sets the same pose again.
                    Camera.cameraPosition = new Vector3(464, 335, -330);
                    Camera.leftrightRot = 0.1112f;
                    Camera.updownRot = 0.0047f;
                    Camera.UpdateViewMatrix();

                    level.mShowLandscape = false;
                    level.mShowSkybox = false;
                    level.hideStaticModels = true;

                    // Hides every part outside TetraInx..TetraInx+4.
                    foreach (GamePart part in level.GameParts)
                    {
                        if (part.partNum < TetraInx || part.partNum >TetraInx+4)
                        {
                            part.visible = false;
                        }
                    }

                    AdjustingPolyWobble = true;
                    selectedPoly = 0;
                    selectedInx = TetraInx;
                    // PatternIndex shows which texture section carries the asterisk mark.
                    PatternIndex = CurrentTexture(selectedInx, level);
                    PolyChasePart.HaveChasePoly[0] = true;
                    ScreenPrinter.DrawGrayBackground = false;
                    Status = 2;

                    break;
                case 2:
                    {
                        // A steps to the next polyhedron, clearing the old highlight first and
                        // wrapping from 4 back to 0.
                        if (Inputs.AButtonDownEvent)
                        {
                            PolyChasePart.HaveChasePoly[selectedPoly] = false;
                            selectedPoly++;
                            selectedInx++;
                            if (selectedPoly > 4)
                            {
                                selectedPoly = 0;
                                selectedInx = TetraInx;
                                PatternIndex = CurrentTexture(selectedInx, level);
                            }
                            PatternIndex = CurrentTexture(selectedInx, level);
                            PolyChasePart.HaveChasePoly[selectedPoly] = true;
                        }
                        if (Inputs.XButtonDownEvent)
                        {
                            // Exit restores the scene and makes every part visible, including any
                            // that were hidden before setup.
                            Camera.cameraPosition = new Vector3(464, 335, -330);
                            Camera.leftrightRot = 0.1112f;
                            Camera.updownRot = 0.0047f;
                            Camera.UpdateViewMatrix();

                            level.mShowLandscape = true;
                            level.mShowSkybox = true;
                            level.hideStaticModels = false;

                            foreach (GamePart part in level.GameParts)
                            {
                                part.visible = true;
                            }

                            AdjustingPolyWobble = false;

                            PolyChasePart.HaveChasePoly[selectedPoly] = false;
                            ScreenPrinter.ClearListForSure();
                            GamePlay.SetGardenSpecialStatus(0);
                            Status = 0;
                            return;

                        }
                        // Only the stick axis with the larger deflection counts; W/S or Up/Down
                        // then force the vertical value to ±1.
                        float move = Inputs.gamePadState.ThumbSticks.Left.X;
                        float moveY = Inputs.gamePadState.ThumbSticks.Left.Y;

                        if (Math.Abs(move) > Math.Abs(moveY))
                        {
                            moveY = 0;
                        }
                        else
                        {
                            move = 0;
                        }
                        if (Inputs.keyboardState.IsKeyDown(Keys.S) || Inputs.keyboardState.IsKeyDown(Keys.Down))
                        {
                            moveY = -1;
                        }
                        if (Inputs.keyboardState.IsKeyDown(Keys.W) || Inputs.keyboardState.IsKeyDown(Keys.Up))
                        {
                            moveY = 1;
                        }
                        // A horizontal push past 0.5, or a side key, steps changeWhat once per
                        // push (left down, right up, wrapping within 0..5) and restarts any
                        // vertical change.
                        if (Math.Abs(move) > 0.5f || Inputs.keyboardState.IsKeyDown(Keys.A) || Inputs.keyboardState.IsKeyDown(Keys.D) || 
                                    Inputs.keyboardState.IsKeyDown(Keys.Left) || Inputs.keyboardState.IsKeyDown(Keys.Right))
                        {
                            if (!WaitForXToZero)
                            {
                                if (move < 0 || Inputs.keyboardState.IsKeyDown(Keys.A) || Inputs.keyboardState.IsKeyDown(Keys.Left))
                                {
                                    changeWhat--;
                                    if (changeWhat < 0)
                                    {
                                        changeWhat = 5;
                                    }
                                    WaitForXToZero = true;
                                    ChangeBase = 0.0f;
                                    ChangeStartedAt = 0.0f;
                                }
                                else
                                {
                                    changeWhat++;
                                    if (changeWhat > 5)
                                    {
                                        changeWhat = 0;
                                    }
                                    WaitForXToZero = true;
                                    ChangeBase = 0.0f;
                                    ChangeStartedAt = 0.0f;
                                }
                            }
                        }
                        else
                        {
                            WaitForXToZero = false;
                        }
                        if (moveY != 0)
                        {
                            // On the first frame of a vertical push, starting a second early makes
                            // the elapsed term 1, the edited property's current value becomes the
                            // base, and the push direction is stored.
                            if (ChangeStartedAt == 0.0f)
                            {
                                ChangeStartedAt = Global.timeNow - 1.0f;
                                switch (changeWhat)
                                {
                                    case 0:
                                        break;
                                    case 1:
                                        break;
                                    case 2: // size
                                        ChangeBase = level.GameParts[selectedInx].scale1.X;
                                        break;
                                    case 3: // rotationX
                                        ChangeBase = GardenPolyWobbleRotationsRates[selectedPoly].X;
                                        break;
                                    case 4:// rotationY
                                        ChangeBase = GardenPolyWobbleRotationsRates[selectedPoly].Y;
                                        break;
                                    case 5:// rotationZ
                                        ChangeBase = GardenPolyWobbleRotationsRates[selectedPoly].Z;
                                        break;
                                }
                                LastSignOfY = Math.Sign(moveY);
                            }
                            // Pushes against the stored direction are ignored until release resets
                            // ChangeStartedAt.
                            if (LastSignOfY == Math.Sign(moveY))
                            {
                                float diff = Global.timeNow - ChangeStartedAt;
                                switch (changeWhat)
                                {
                                    case 0:
                                        // Selection and texture step once per push: down goes back
                                        // and up goes forward, with the selection wrapping between
                                        // 0 and 4.
                                        if (Math.Abs(moveY) > 0.5f && !WaitForYToZero)
                                        {
                                            if (moveY < 0 || Inputs.keyboardState.IsKeyDown(Keys.S) || Inputs.keyboardState.IsKeyDown(Keys.Down))
                                            {
                                                WaitForYToZero = true;
                                                PolyChasePart.HaveChasePoly[selectedPoly] = false;
                                                selectedPoly--;
                                                selectedInx--;
                                                if (selectedPoly < 0)
                                                {
                                                    selectedPoly = 4;
                                                    selectedInx = TetraInx + 4;
                                                    PatternIndex = CurrentTexture(selectedInx, level);
                                                }
                                                PatternIndex = CurrentTexture(selectedInx, level);
                                                PolyChasePart.HaveChasePoly[selectedPoly] = true;
                                            }
                                            else
                                            {
                                                WaitForYToZero = true;
                                                PolyChasePart.HaveChasePoly[selectedPoly] = false;
                                                selectedPoly++;
                                                selectedInx++;
                                                if (selectedPoly > 4)
                                                {
                                                    selectedPoly = 0;
                                                    selectedInx = TetraInx;
                                                    PatternIndex = CurrentTexture(selectedInx, level);
                                                }
                                                PatternIndex = CurrentTexture(selectedInx, level);
                                                PolyChasePart.HaveChasePoly[selectedPoly] = true;
                                            }
                                        }
                                        break;
                                    case 1:
                                        if (Math.Abs(moveY) > 0.5f && !WaitForYToZero)
                                        {
                                            if (moveY < 0)
                                            {
                                                // IncrementTexture changes the part's pattern, and
                                                // PatternIndex is then re-read from the asterisk
                                                // mark.
                                                TextureMgmt.IncrementTexture(-1, selectedInx, level);
                                                WaitForYToZero = true;
                                                PatternIndex = CurrentTexture(selectedInx, level);
                                            }
                                            else
                                            {
                                                TextureMgmt.IncrementTexture(1, selectedInx, level);
                                                WaitForYToZero = true;
                                                PatternIndex = CurrentTexture(selectedInx, level);
                                            }
                                        }
                                        break;
                                    case 2: // size
                                        // The elapsed term is cubed and truncated, so changes
                                        // speed up the longer it is held. On the first frame it is
                                        // 1, giving base + 0.1 in size. After 0.5 s it is 1.5³ =
                                        // 3.375, truncated to 3, giving base + 0.3; after 1 s it
                                        // is 8.
                                        diff = (int)Math.Pow(diff, 3) * Math.Sign(moveY);

                                        GamePart oPart = level.GameParts[selectedInx];
                                        float newVal = ChangeBase + (diff * 0.1f);

                                        // Size is applied uniformly on all three axes, and the
                                        // readout shows scale1.X.
                                        oPart.scale1 = new Vector3(newVal);
                                        break;
                                    case 3:
                                        // Rate changes use the same cubic steps at 0.001 each, so
                                        // 3 steps add 0.003 rad per call to the base rate.
                                        diff = (int)Math.Pow(diff, 3) * Math.Sign(moveY);

                                        float newVal3 = ChangeBase + (diff * 0.001f);
                                        GardenPolyWobbleRotationsRates[selectedPoly].X = newVal3;
                                        break;
                                    case 4:
                                        diff = (int)Math.Pow(diff, 3) * Math.Sign(moveY);

                                        float newVal4 = ChangeBase + (diff * 0.001f);

                                        GardenPolyWobbleRotationsRates[selectedPoly].Y = newVal4;
                                        break;
                                    case 5:
                                        diff = (int)Math.Pow(diff, 3) * Math.Sign(moveY);

                                        float newVal5 = ChangeBase + (diff * 0.001f);

                                        GardenPolyWobbleRotationsRates[selectedPoly].Z = newVal5;
                                        break;
                                }
                            }
                        }
                        else
                        {
                            // Releasing the vertical input ends the push and frees the step latch.
                            ChangeStartedAt = 0.0f;
                            WaitForYToZero = false;
                        }


                        // The readout is rebuilt every frame from a cleared print list.
                        ScreenPrinter.ClearListForSure();

                        // Pixel offsets from the title-safe area: a column for each label and two
                        // rows, one for titles and one for values.
                        int xDiff_1_2 = 60;
                        int xHalf = 10;
                        int xThird = 76;
                        int xFourth = 200;
                        int xFifth = 350;
                        int titleRow = 2;
                        int valueRow = 30;

                        // The property being changed is drawn in yellow and the rest in white, or
                        // in gray at a window width of 640.
                        Color selColor = Color.White;
                        Color unselColor = Color.Yellow; 
                        
                        if (Global.windowWidth == 640)
                        {
                            selColor = Color.Gray;
                            unselColor = Color.Yellow;
                        }

                        string aString = "Poly ";
                        Color lColor;
                        if (changeWhat == 0) lColor = unselColor;
                        else lColor = selColor;
                        ScreenPrinter.Print(ScreenPrinter.titleSafeArea.Left + xHalf, ScreenPrinter.titleSafeArea.Top + titleRow, aString, lColor);

                        aString = "Texture";
                        if (changeWhat == 1) lColor = unselColor;
                        else lColor = selColor;
                        ScreenPrinter.Print(ScreenPrinter.titleSafeArea.Left + xThird, ScreenPrinter.titleSafeArea.Top + titleRow, aString, lColor);
                        aString = PatternIndex.ToString();
                        ScreenPrinter.Print(ScreenPrinter.titleSafeArea.Left + xThird + 40, ScreenPrinter.titleSafeArea.Top + valueRow, aString, lColor);

                        aString = "Size";
                        if (changeWhat == 2) lColor = unselColor;
                        else lColor = selColor;
                        ScreenPrinter.Print(ScreenPrinter.titleSafeArea.Left + xFourth, ScreenPrinter.titleSafeArea.Top + titleRow, aString, lColor);
                        aString = String.Format("{0,5:0.00}", level.GameParts[selectedInx].scale1.X);
                        ScreenPrinter.Print(ScreenPrinter.titleSafeArea.Left + xFourth - 10, ScreenPrinter.titleSafeArea.Top + valueRow, aString, lColor);

                        aString = "Rotation";
                        // The Rotation title lights up for any of the three axis rates.
                        if (changeWhat >= 3) lColor = unselColor;
                        else lColor = selColor;
                        ScreenPrinter.Print(ScreenPrinter.titleSafeArea.Left + xFifth, ScreenPrinter.titleSafeArea.Top + titleRow, aString, lColor);

                        if (changeWhat == 3) lColor = unselColor;
                        else lColor = selColor;
                        // Rates are shown times 100 with one decimal, so 0.003 appears as 0.3.
                        aString = String.Format("{0,5:0.0}", GardenPolyWobbleRotationsRates[selectedPoly].X*100);
                        ScreenPrinter.Print(ScreenPrinter.titleSafeArea.Left + xFifth-110+xDiff_1_2, ScreenPrinter.titleSafeArea.Top + valueRow, aString, lColor);

                        if (changeWhat == 4) lColor = unselColor;
                        else lColor = selColor;
                        aString = String.Format("{0,5:0.0}", GardenPolyWobbleRotationsRates[selectedPoly].Y*100);
                        ScreenPrinter.Print(ScreenPrinter.titleSafeArea.Left + xFifth-110+xDiff_1_2*2, ScreenPrinter.titleSafeArea.Top + valueRow, aString, lColor);

                        if (changeWhat == 5) lColor = unselColor;
                        else lColor = selColor;
                        aString = String.Format("{0,5:0.0}", GardenPolyWobbleRotationsRates[selectedPoly].Z*100);
                        ScreenPrinter.Print(ScreenPrinter.titleSafeArea.Left + xFifth-110+xDiff_1_2*3, ScreenPrinter.titleSafeArea.Top + valueRow, aString, lColor);

                        if (Global.KeyboardInput) aString = "Use Arrow Keys to select and adjust. Press X to eXit";
                        else aString = "Use Left Stick to select and adjust, X to eXit";
                        ScreenPrinter.Print(
                        ScreenPrinter.titleSafeArea.Left+5, ScreenPrinter.titleSafeArea.Bottom - 36, aString, selColor);

                        break;
                    }
            }
            // Any call that reaches this point, including ones in stages that match no case, adds
            // each rate to its part's rotation. It then rebuilds the world matrix as scale, then
            // X·Y·Z rotation, then translation; stages that return early skip this for that call.
            for (int i = 0; i < 5; i++)
            {
                GamePart pPart = level.GameParts[i + TetraInx];

                pPart.rotation1 = pPart.rotation1 + GardenPolyWobbleRotationsRates[i];

                Matrix scaleMatrix = Matrix.CreateScale(pPart.scale1);
                Matrix translateMatrix = Matrix.CreateTranslation(pPart.position1);
                Matrix rotateMatrix = Matrix.CreateRotationX(pPart.rotation1.X) * Matrix.CreateRotationY(pPart.rotation1.Y) * Matrix.CreateRotationZ(pPart.rotation1.Z);
                pPart.worldMatrix = scaleMatrix * rotateMatrix * translateMatrix;

            }

            return;
        }

        private static int CurrentTexture(int selectedInx, Level level)
        {
            string pats = ((Polyhedra)level.GameParts[selectedInx]).texturePatterns;

            string[] sections = pats.Split('/');
            for (int i = 0; i < sections.Length; i++)
            {
                if (sections[i].StartsWith("*"))
                {
                    return i;
                }
            }
            return 0;
        }

        /// <summary>
        /// Applies the spin rates and rebuilds the world matrices of the five parts in the same way
        /// as the end of Adjust, without running the editor.
        /// </summary>
        public static void RotateThePolyWobble(Level level)
        {
            for (int i = 0; i < 5; i++)
            {
                GamePart pPart = level.GameParts[i + TetraInx];

                pPart.rotation1 = pPart.rotation1 + GardenPolyWobbleRotationsRates[i];

                Matrix scaleMatrix = Matrix.CreateScale(pPart.scale1);
                Matrix translateMatrix = Matrix.CreateTranslation(pPart.position1);
                Matrix rotateMatrix = Matrix.CreateRotationX(pPart.rotation1.X) * Matrix.CreateRotationY(pPart.rotation1.Y) * Matrix.CreateRotationZ(pPart.rotation1.Z);
                pPart.worldMatrix = scaleMatrix * rotateMatrix * translateMatrix;

            }
        }

    }
}
