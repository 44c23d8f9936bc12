/*
 * Turns raw keyboard, mouse and gamepad polls into static per-frame state: a stored level for each
 * button plus one-frame down or up event flags. ProcessUserInputDevices picks one source each
 * frame. It reads the pad when gamePadConnected is set, and otherwise reads keyboard and mouse on
 * desktop. Both paths write the same button fields, so readers such as signs and keys check one
 * set of flags whatever the device. AdjustCamera then reads the stored pad, keyboard and mouse
 * snapshots to move and rotate the Camera, so it relies on that frame's poll having already run.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Input;

namespace PolyWobble
    {
    static class Inputs
        {
        public static string playerName = "";
        public static string newPlayerName = "";
        /// <summary>
        /// Graphics device whose viewport centre ShowMouse(bool) uses to park the cursor; it must
        /// be assigned before the cursor is first hidden.
        /// </summary>
        public static GraphicsDevice device;
        /// <summary>
        /// Mouse state taken right after the cursor was parked at a known point; AdjustCamera
        /// measures mouse-look as the offset from this snapshot.
        /// </summary>
        static MouseState originalMouseState;
        public static MouseState mouseState;
        public static string rString;
        public static GamePadState gamePadState;
        public static KeyboardState keyboardState;
        /// <summary>
        /// Multipliers applied on top of AdjustCamera's amount argument: MoveSpeed for walking,
        /// TurnSpeed for right-stick yaw only.
        /// </summary>
        public static float MoveSpeed = 20.0f;
        public static float TurnSpeed = 2.625f;
        /// <summary>
        /// Flips the sign of right-stick pitch in AdjustCamera.
        /// </summary>
        public static bool InvertYAxis = false;


        //gamePad
        public static ButtonState LBState = ButtonState.Released;
        /// <summary>
        /// Each ...State field holds the last seen level of a button, and each ...DownEvent is true
        /// only in the frame that level went from Released to Pressed. On keyboard, Space and T
        /// stand in for the shoulder buttons.
        /// </summary>
        public static bool leftShoulderDownEvent = false;
        public static ButtonState RBState = ButtonState.Released;
        public static bool rightShoulderDownEvent = false;
        public static ButtonState AButtonState = ButtonState.Released;
        public static ButtonState BButtonState = ButtonState.Released;
        public static ButtonState XButtonState = ButtonState.Released;
        public static ButtonState YButtonState = ButtonState.Released;
        public static ButtonState BackButtonState = ButtonState.Released;
        public static ButtonState StartButtonState = ButtonState.Released;
        /// <summary>
        /// Triggers are stored as bools because any nonzero trigger value counts as pressed.
        /// </summary>
        public static bool RightTriggerState = false;
        public static bool LeftTriggerState = false;

        public static bool AButtonDownEvent = false;
        public static bool AButtonUpEvent = false;
        /// <summary>
        /// Receives the up flag on the text-box path, so AButtonUpEvent keeps its value while a
        /// selection is being made.
        /// </summary>
        public static bool DummyButtonUpEvent = false;

        public static bool BButtonDownEvent = false;
        public static bool XButtonDownEvent = false;
        public static bool YButtonDownEvent = false;
        public static bool BackButtonDownEvent = false;
        public static bool StartButtonDownEvent = false;
        public static bool RightTriggerDownEvent = false;
        public static bool LeftTriggerDownEvent = false;
        public static bool EscapePressed = false;

        /// <summary>
        /// Pitch limits; updownRot is clamped between these after every stick or mouse change, so
        /// the view stops at straight up or straight down.
        /// </summary>
        static float minus90Radians = MathHelper.ToRadians(-90f);
        static float plus90Radians = MathHelper.ToRadians(90f);

        //BlackBars
        public static float movieHeight = 335.0f;
        public static string bottomText = "";
        public static string bottomText2 = "xxx";
        /// <summary>
        /// When set, the cursor is never shown or moved, and ProcessUserInputDevices reads the pad
        /// instead of keyboard and mouse.
        /// </summary>
        public static bool gamePadConnected = false;


        /// <summary>
        /// Acts only on desktop with no pad. Hiding also parks the cursor at the viewport centre
        /// and snapshots that state, so the next AdjustCamera call measures from the centre rather
        /// than from wherever the cursor was.
        /// </summary>
        public static void ShowMouse(bool showMouse)
            {
            if (Global.WindowsGame && !gamePadConnected)
                {
                if (showMouse)
                    {
                    Global.game.IsMouseVisible = true;
                    }
                else
                    {
                    Global.game.IsMouseVisible = false;
                    Viewport viewport = device.Viewport;
                    Mouse.SetPosition(viewport.Width / 2, device.Viewport.Height / 2);
                    originalMouseState = Mouse.GetState();
                    }
                }
            }

        /// <summary>
        /// Parks the visible cursor at the rectangle's centre, for example 100,50 for a 200 by 100
        /// rectangle at 0,0. It records that state as the mouse-look reference.
        /// </summary>
        public static void ShowMouse(Rectangle rect)
            {
            if (Global.WindowsGame && !gamePadConnected)
                {
                Mouse.SetPosition(rect.Center.X, rect.Center.Y);
                originalMouseState = Mouse.GetState();
                Global.game.IsMouseVisible = true;
                }
            }

        /// <summary>
        /// When a pad is connected, keyboard and mouse events are not derived. The keyboard is only
        /// re-polled while the part editor is open, so code reading keyboardState sees current
        /// keys. On a non-desktop build without a pad nothing is polled and every field keeps its
        /// last value.
        /// </summary>
        public static void ProcessUserInputDevices(PlayerIndex playerIndex)
            {
            if (Inputs.gamePadConnected)
                {
                Inputs.ProcessGamePad(playerIndex);
                if (LevelEdit.ShowPartEditor)
                    Inputs.keyboardState = Keyboard.GetState();
                return;
                }

            if (Global.WindowsGame)
                Inputs.ProcessKeyboardAndMouse();
            }

        public static void ProcessKeyboardAndMouse()
            {
            // Each poll is taken once here; every CheckButtons call below reads these snapshots
            // through KeyboardButtonState.
            keyboardState = Keyboard.GetState();
            mouseState = Mouse.GetState();
            CheckButtons(Keys.Space, ref LBState, ref leftShoulderDownEvent);
            CheckButtons(Keys.T, ref RBState, ref rightShoulderDownEvent);
            // While a text box waits for a choice and QuestionStatus is 0 or less, only Escape and
            // the one button named by lineSelectedAction are checked, with left click or Enter as
            // that button. The other button fields keep their previous values.
            if (ScreenPrinter.waitingForTextBoxInput && LevelQuestions.QuestionStatus <= 0)
                {
                CheckButtons(Keys.Escape, ref BackButtonState, ref BackButtonDownEvent);

                if (ScreenPrinter.lineSelectedAction == "A")
                    CheckButtons(mouseState.LeftButton, Keys.Enter, ref AButtonState, ref AButtonDownEvent, ref DummyButtonUpEvent);
                else if (ScreenPrinter.lineSelectedAction == "B")
                    CheckButtons(mouseState.LeftButton, Keys.Enter, ref BButtonState, ref BButtonDownEvent, ref DummyButtonUpEvent);
                else if (ScreenPrinter.lineSelectedAction == "X")
                    CheckButtons(mouseState.LeftButton, Keys.Enter, ref XButtonState, ref XButtonDownEvent, ref DummyButtonUpEvent);
                else if (ScreenPrinter.lineSelectedAction == "Y")
                    CheckButtons(mouseState.LeftButton, Keys.Enter, ref YButtonState, ref YButtonDownEvent, ref DummyButtonUpEvent);
                // Cleared after a single frame, so the next call falls back to the normal mapping
                // unless something sets the wait flag again.
                ScreenPrinter.waitingForTextBoxInput = false;
                return;
                }
            // Normal mapping: left click or Enter act as A, and the B, X, Y and Escape keys drive
            // B, X, Y and Back.
            CheckButtons(mouseState.LeftButton, Keys.Enter, ref AButtonState, ref AButtonDownEvent, ref AButtonUpEvent);
            CheckButtons(Keys.B, ref BButtonState, ref BButtonDownEvent);
            CheckButtons(Keys.X, ref XButtonState, ref XButtonDownEvent);
            CheckButtons(Keys.Y, ref YButtonState, ref YButtonDownEvent);
            CheckButtons(Keys.Escape, ref BackButtonState, ref BackButtonDownEvent);
            }

        /// <summary>
        /// Toggles the given state between Pressed and Released.
        /// </summary>
        public static void ReverseButtonState(ref ButtonState AButtonState)
            {
            if (AButtonState == ButtonState.Pressed)
                AButtonState = ButtonState.Released;
            else
                AButtonState = ButtonState.Pressed;
            }

        /// <summary>
        /// Edge detector over two keys, where either key counts as the button. A press while the
        /// stored state is Released sets Pressed and fires the event once. A held press keeps the
        /// event false, and no press resets both.
        /// </summary>
        public static void CheckButtons(Keys key1, Keys key2, ref ButtonState buttonState, ref bool buttonEvent)
            {
            if ((KeyboardButtonState(key1) == ButtonState.Pressed) ||
                (KeyboardButtonState(key2) == ButtonState.Pressed))
                {
                if (buttonState == ButtonState.Released)
                    {
                    buttonState = ButtonState.Pressed;
                    buttonEvent = true;
                    // While a text box waits, this blocks until the left mouse button is up, then
                    // stores Released. A key still held on the next frame then fires the event
                    // again.
                    if (ScreenPrinter.waitingForTextBoxInput)
                        buttonState = WaitForButtonUp(buttonState);
                    }
                else
                    buttonEvent = false;
                }
            else
                {
                buttonState = ButtonState.Released;
                buttonEvent = false;
                }
            }

        /// <summary>
        /// Same edge rule as the two-key overload, for a single key.
        /// </summary>
        public static void CheckButtons(Keys key1, ref ButtonState buttonState, ref bool buttonEvent)
            {
            if (KeyboardButtonState(key1) == ButtonState.Pressed)
                {
                if (buttonState == ButtonState.Released)
                    {
                    buttonState = ButtonState.Pressed;
                    buttonEvent = true;
                    if (ScreenPrinter.waitingForTextBoxInput)
                        buttonState = WaitForButtonUp(buttonState);
                    }
                else
                    buttonEvent = false;
                }
            else
                {
                buttonState = ButtonState.Released;
                buttonEvent = false;
                }
            }

        /// <summary>
        /// Mouse button or key drives one button, with both edges reported. For frames pressed,
        /// pressed, released, down reads true, false, false and up reads false, false, true.
        /// </summary>
        public static void CheckButtons(ButtonState mouseButton, Keys key2, ref ButtonState buttonState,
                                            ref bool buttonDownEvent, ref bool buttonUpEvent)
            {
            if ((mouseButton == ButtonState.Pressed) ||
                (KeyboardButtonState(key2) == ButtonState.Pressed))
                {
                if (buttonState == ButtonState.Released)
                    {
                    buttonState = ButtonState.Pressed;
                    buttonDownEvent = true;
                    buttonUpEvent = false;
                    // With QuestionStatus 4 the state stays Pressed, so holding the button does
                    // not repeat the down event.
                    if (ScreenPrinter.waitingForTextBoxInput && LevelQuestions.QuestionStatus != 4)
                        buttonState = WaitForButtonUp(buttonState);
                    }
                else
                    {
                    buttonDownEvent = false;
                    buttonUpEvent = false;
                    }
                }
            else
                {
                // The up event fires only when the stored state was Pressed, so it appears once
                // per release.
                if (buttonState == ButtonState.Pressed)//released
                    {
                    buttonState = ButtonState.Released;

                    buttonDownEvent = false;
                    buttonUpEvent = true;
                    }
                else
                    {
                    buttonDownEvent = false;
                    buttonUpEvent = false;
                    }
                }
            }

        /// <summary>
        /// Re-polls keyboard and mouse in a tight loop until the left mouse button is up. It always
        /// returns Released. Only the mouse ends the loop, and keyboardState and mouseState are
        /// left at the last poll.
        /// </summary>
        static ButtonState WaitForButtonUp(ButtonState buttonState)
            {
            while (mouseState.LeftButton == ButtonState.Pressed)
                {
                keyboardState = Keyboard.GetState();
                mouseState = Mouse.GetState();
                }
            buttonState = ButtonState.Released;
            return buttonState;
            }

        /// <summary>
        /// Reads the stored keyboardState snapshot, not a fresh poll, so the result reflects the
        /// latest Keyboard.GetState taken in this class.
        /// </summary>
        public static ButtonState KeyboardButtonState(Keys keys)
            {
            if (keyboardState.IsKeyDown(keys))
                return ButtonState.Pressed;
            else
                return ButtonState.Released;
            }

        /// <summary>
        /// Same one-frame rule as the keyboard path, but the pad reports each button's level
        /// directly and it is compared with the stored one. Only A also reports an up edge. A's up
        /// flag is left alone when nothing changes, so it stays true until A is pressed again.
        /// </summary>
        public static void ProcessGamePad(PlayerIndex playerIndex)
            {
            gamePadState = GamePad.GetState(playerIndex);

            if (gamePadState.Buttons.LeftShoulder != LBState)
                {
                LBState = gamePadState.Buttons.LeftShoulder;
                if (LBState == ButtonState.Pressed)
                    leftShoulderDownEvent = true;
                else
                    leftShoulderDownEvent = false;
                }
            else
                leftShoulderDownEvent = false;

            if (gamePadState.Buttons.RightShoulder != RBState)
                {
                RBState = gamePadState.Buttons.RightShoulder;
                if (RBState == ButtonState.Pressed)
                    rightShoulderDownEvent = true;
                else
                    rightShoulderDownEvent = false;
                }
            else
                rightShoulderDownEvent = false;

            if (gamePadState.Buttons.A != AButtonState)
                {
                AButtonState = gamePadState.Buttons.A;
                if (AButtonState == ButtonState.Pressed)
                    {
                    AButtonDownEvent = true;
                    AButtonUpEvent = false;
                    }
                else
                    {
                    AButtonDownEvent = false;
                    AButtonUpEvent = true;
                    }
                }
            else
                AButtonDownEvent = false;

            if (gamePadState.Buttons.B != BButtonState)
                {
                BButtonState = gamePadState.Buttons.B;
                if (BButtonState == ButtonState.Pressed)
                    BButtonDownEvent = true;
                else
                    BButtonDownEvent = false;
                }
            else
                BButtonDownEvent = false;

            if (gamePadState.Buttons.X != XButtonState)
                {
                XButtonState = gamePadState.Buttons.X;
                if (XButtonState == ButtonState.Pressed)
                    XButtonDownEvent = true;
                else
                    XButtonDownEvent = false;
                }
            else
                XButtonDownEvent = false;

            if (gamePadState.Buttons.Y != YButtonState)
                {
                YButtonState = gamePadState.Buttons.Y;
                if (YButtonState == ButtonState.Pressed)
                    YButtonDownEvent = true;
                else
                    YButtonDownEvent = false;
                }
            else
                YButtonDownEvent = false;

            if (gamePadState.Buttons.Back != BackButtonState)
                {
                BackButtonState = gamePadState.Buttons.Back;
                if (BackButtonState == ButtonState.Pressed)
                    BackButtonDownEvent = true;
                else
                    BackButtonDownEvent = false;
                }
            else
                BackButtonDownEvent = false;

            if (gamePadState.Buttons.Start != StartButtonState)
                {
                StartButtonState = gamePadState.Buttons.Start;
                if (StartButtonState == ButtonState.Pressed)
                    StartButtonDownEvent = true;
                else
                    StartButtonDownEvent = false;
                }
            else
                StartButtonDownEvent = false;

                {
                // Triggers are analog, and only exactly 0 counts as released, so a pull of 0.05
                // already fires the down event.
                bool Ppressed = (gamePadState.Triggers.Right == 0) ? false : true;
                if (Ppressed != RightTriggerState)
                    {
                    RightTriggerState = Ppressed;
                    RightTriggerDownEvent = (RightTriggerState == true) ? true : false;
                    }
                else
                    RightTriggerDownEvent = false;
                bool leftPressed = (gamePadState.Triggers.Left == 0) ? false : true;
                if (leftPressed != LeftTriggerState)
                        {
                        LeftTriggerState = leftPressed;
                        LeftTriggerDownEvent = (LeftTriggerState == true) ? true : false;
                        }
                    else
                    LeftTriggerDownEvent = false;
                }
            }

        /// <summary>
        /// Does nothing until the level intro is complete. The hillClimbing and PartsList arguments
        /// are not read here, and the device argument, not the static field, supplies the
        /// recentring viewport.
        /// </summary>
        public static void AdjustCamera
                        (float amount, GraphicsDevice device, ref bool hillClimbing, List<GamePart> PartsList)
            {
            if (LevelIntro.IntroStatus != LevelIntro.IntroComplete)
                return;
            float moveAmount = amount * MoveSpeed;
            // The pose is saved before any change, so other code can compare against or return to
            // where the camera was this frame.
            Camera.oldCameraPosition = Camera.cameraPosition;
            Camera.oldUpdownRot = Camera.updownRot;
            Camera.oldLeftrightRot = Camera.leftrightRot;

            float leftRightInput = Inputs.gamePadState.ThumbSticks.Left.X;
            float forwardInput = Inputs.gamePadState.ThumbSticks.Left.Y;
            // On the keyboard, W/A/S/D and the arrow keys push the left stick all the way.
            if (Global.KeyboardInput)
                {
                // Down and right are checked after up and left, so W with S gives -1 and A with D
                // gives 1.
                if (keyboardState.IsKeyDown(Keys.W) || keyboardState.IsKeyDown(Keys.Up))
                    forwardInput = 1.0f;
                if (keyboardState.IsKeyDown(Keys.S) || keyboardState.IsKeyDown(Keys.Down))
                    forwardInput = -1.0f;
                if (keyboardState.IsKeyDown(Keys.A) || keyboardState.IsKeyDown(Keys.Left))
                    leftRightInput = -1.0f;
                if (keyboardState.IsKeyDown(Keys.D) || keyboardState.IsKeyDown(Keys.Right))
                    leftRightInput = 1.0f;
                }
            // An open box stops walking only; stick and mouse looking still apply below.
            if (ScreenPrinter.BoxUp)
                {
                leftRightInput = 0.0f;
                forwardInput = 0.0f;
                }
            
            float turnBy = Inputs.gamePadState.ThumbSticks.Right.X;
            float pitchBy = -Inputs.gamePadState.ThumbSticks.Right.Y;

            if (turnBy != 0)
                {
                // Cubing keeps the sign and softens small deflections: 0.5 gives 0.125 and full
                // deflection gives 1, before amount and TurnSpeed.
                float turnAmount = (float)Math.Pow(turnBy, 3) * amount * TurnSpeed;
                Camera.leftrightRot -= Camera.stickRotationSpeed * turnAmount;
                }
            if (pitchBy != 0)
                {
                // Pitch uses amount alone, with no curve or TurnSpeed. InvertYAxis and
                // KeyboardInput each flip the sign, so both together cancel.
                float turnAmount = amount;
                    if (InvertYAxis)
                        turnAmount = -1 * turnAmount;
                    if (Global.KeyboardInput)
                        turnAmount = -1 * turnAmount;

                Camera.updownRot -= Camera.stickRotationSpeed * pitchBy * turnAmount;
                if (Camera.updownRot < Inputs.minus90Radians)
                    Camera.updownRot = Inputs.minus90Radians;
                if (Camera.updownRot > Inputs.plus90Radians)
                    Camera.updownRot = Inputs.plus90Radians;
                }

            if (leftRightInput != 0)
                {
                Vector3 moveVector = new Vector3(leftRightInput, 0, 0);
                Camera.AddToCameraPosition(moveVector * moveAmount);
                }
            if (forwardInput != 0)
                {
                // Forward stick maps to negative Z, the forward direction in XNA's right-handed
                // convention.
                Vector3 moveVector = new Vector3(0, 0, -forwardInput);
                if (GamePlay.PlayerGoingUpFancyStairs)
                    Camera.AddToCameraPosition(moveVector * moveAmount / 4); //player going up tower -- limit speed
                else
                    Camera.AddToCameraPosition(moveVector * moveAmount);
                }
                {
                // The whole state is compared, so a change only in a button also enters. In that
                // case both offsets are zero and only the recentre runs. Looking is skipped while
                // a text box is shown.
                if (mouseState != originalMouseState)
                    {
                    if (!ScreenPrinter.TextBox)
                        {
                        float xDifference = mouseState.X - originalMouseState.X;
                        float yDifference = mouseState.Y - originalMouseState.Y;
                        // Damping: 10 pixels right becomes 5, and 10 pixels down becomes 2.
                        xDifference = xDifference / 2;
                        yDifference = yDifference / 5;
                        if (xDifference != 0)
                            {
                            Camera.leftrightRot -= Camera.rotationSpeed * xDifference * amount;
                            }
                        if (yDifference != 0)
                            {
                            Camera.updownRot -= Camera.rotationSpeed * yDifference * amount;
                            if (Camera.updownRot < Inputs.minus90Radians)
                                Camera.updownRot = Inputs.minus90Radians;
                            if (Camera.updownRot > Inputs.plus90Radians)
                                Camera.updownRot = Inputs.plus90Radians;
                            }
                        Viewport viewport = device.Viewport;
                        // The cursor goes back to centre after each use, so each frame measures a
                        // fresh offset from the same snapshot.
                        Mouse.SetPosition(viewport.Width / 2, device.Viewport.Height / 2);
                        }
                    }
                }
            }
        }
    }
