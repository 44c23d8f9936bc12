/*
 * Builds and runs a two-column settings screen on an hhMenu: the constructor puts audio options in
 * the left column and control and difficulty options in the right column, stores each item's index
 * in a field, and ties each item to an action code and its neighbours. Update is called each
 * frame. B or Start leaves the screen. Otherwise, when A is pressed or the stick is off centre, it
 * switches on the selected item's action code to toggle a flag or step a value, writes the result
 * straight into the static Sounds, Inputs, Global, AntPart or SpinnerPart settings, and rewrites
 * that item's label. Draw renders the menu until Reset to Defaults discards it.
 */
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Input;
using System;

namespace PolyWobble
{
    class Settings
    {
        /// <summary>
        /// Each of these fields holds the index that AddTextOnNextLineAt returned for its item, so
        /// SetRelations and ItemFor can refer to items by index.
        /// </summary>
        int setMusic;
        int setMusicVol;
        int setSounds;
        int setSoundsVol;
        int setComments;
        int setCommentVol;
        int setReturn;
        int setMoveSpeed;
        int setTurnSpeed;
        int setReverseUpDown;
        int setThreats;
        int setAntsSpeed;
        int setSpinnersSpeed;
        int setDefault;
        int setProgress;
        /// <summary>
        /// Upper end of the turn speed range. It is the clamp in Update and the max passed to
        /// VolSpeed, and one twentieth of it (0.36) is the step per unit of stick.
        /// </summary>
        float maxTSpeed = 7.2f;
        /// <summary>
        /// Action codes passed to SetRelations and matched against pressAction in Update. Only
        /// their distinctness matters, not their order, and the Threats item uses cAnts.
        /// </summary>
        const int cMusic = 1;
        const int cMusicVol = 2;
        const int cSounds = 3;
        const int cSoundsVol = 4;
        const int cSpeech = 5;
        const int cSpeechVol = 6;
        const int cReturn = 7;
        const int cMoveSpeed = 8;
        const int cTurnSpeed = 9;
        const int cAnts = 10;
        const int cAntsSpeed = 13;
        const int cProgress = 12;
        const int cSpinnerSpeed = 14;
        const int cDefault = 11;
        const int cReverseUpDown = 15;
        public hhMenu mSettings; 
        /// <summary>
        /// Read by the constructor: 0 selects Music, and any other value goes through ItemFor.
        /// </summary>
        int SetupMenuDefaultSelection = 1; 

        #region Constructor
        public Settings(GraphicsDeviceManager pGraphics, GraphicsDevice pDevice, ContentManager pContent)
        {
            // Horizontal positions, as screen fractions, of the left (audio) column and the right
            // (controls) column.
            float lx = 0.27f;
            float ly = 0.69f;

            mSettings = new hhMenu(pGraphics, pDevice, pContent, "SpriteFont2", "SpriteFont1", 1f);
            mSettings.AddGrayRectangle(0.5f, 0.5f, 0.8f, 0.8f);
            mSettings.fontSize = 1.25f;            
            String name = Inputs.playerName;
            // The placeholder player name is shown as Guest in the title.
            if (name == "PW-Anon")
                name = "Guest";
            mSettings.AddTextAt(0.5f, 0.15f, name + " Settings", Color.Coral);
            mSettings.fontSize = 0.8f;
			mSettings.AddTextOnNextLineAt(0.5f, " ", Color.White);
            // Each label is built from the current static value, so a newly built menu shows the
            // settings as they stand when the constructor runs.
            setMusic = mSettings.AddTextOnNextLineAt(lx, "Music: " + OnOff(!Sounds.noMusic));
            setMusicVol = mSettings.AddTextOnNextLineAt(lx, "Volume: " + VolSpeed(0f, Sounds.musicVolume, 1f));
            mSettings.SkipALine(.5f);
            setSounds = mSettings.AddTextOnNextLineAt(lx, "Sounds: " + OnOff(!Sounds.noSounds));
            setSoundsVol = mSettings.AddTextOnNextLineAt(lx, "Volume: " + VolSpeed(0f, Sounds.soundsVolume, 1f));
            mSettings.SkipALine(.5f);
            setComments = mSettings.AddTextOnNextLineAt(lx, "Speech: " + OnOff(!Sounds.noSpeech));
            setCommentVol = mSettings.AddTextOnNextLineAt(lx, "Volume: " + VolSpeed(0f, Sounds.speechVolume, 1f));
            mSettings.SkipALine(.5f);
            setDefault = mSettings.AddTextOnNextLineAt(lx, "Reset to Defaults");
            mSettings.fontSize = 1f;
            setReturn = mSettings.AddTextOnNextLineAt(0.5f, "Return");
            mSettings.SkipALine(.2f);
            mSettings.fontSize = 0.8f;

            mSettings.SkipALine(0.5f);
            String pressA;
            if(Global.WindowsGame)
                pressA = "Select with Arrow Keys or Mouse then click Left Mouse Button";
            else
                pressA = "Select with Left Stick then press A";
            mSettings.fontSize = 0.5f;
            mSettings.AddTextOnNextLineAt(0.5f, pressA, Color.Gray);

            mSettings.fontSize = 1.5f;
            // Puts a blank entry back at the title's height so the following lines start again
            // from the top, which places the second column at ly beside the first.
            mSettings.AddTextAt(0.5f, 0.15f, " ", Color.White);
            mSettings.fontSize = 0.8f;
            mSettings.AddTextOnNextLineAt(0.5f, " ");
            setReverseUpDown = mSettings.AddTextOnNextLineAt(ly, "Invert Y-Axis: " + YesNo(Inputs.InvertYAxis));
            setThreats = mSettings.AddTextOnNextLineAt(ly, "Threats: " + OnOff(!Global.noThreats));
            mSettings.SkipALine(.5f);
            setAntsSpeed = mSettings.AddTextOnNextLineAt(ly, "Ant Speed: " + VolSpeed(0f, AntPart.AntMoveAmt, 2f));
            setSpinnersSpeed = mSettings.AddTextOnNextLineAt(ly, "Spinner Speed: " + VolSpeed(0f, SpinnerPart.SpinnerMoveAmt, 2f));
            mSettings.SkipALine(.5f);
            setMoveSpeed = mSettings.AddTextOnNextLineAt(ly, "Move Speed: " + VolSpeed(2f, Inputs.MoveSpeed, 22f));
            setTurnSpeed = mSettings.AddTextOnNextLineAt(ly, "Turn Speed: " + VolSpeed(0f, Inputs.TurnSpeed, maxTSpeed));
            mSettings.SkipALine(.5f);
            setProgress = mSettings.AddTextOnNextLineAt(ly, "Progress Report");
            // The second argument is the action code that Update switches on. The last four name
            // neighbouring items, which by the layout read as above, right, below and left: Music
            // lists Return, Invert Y-Axis, Music Volume and itself. Each left-column row pairs
            // with the right-column item on the same row, and edge items name themselves.
            mSettings.SetRelations(setMusic, cMusic, setReturn, setReverseUpDown, setMusicVol, setMusic);
            mSettings.SetRelations(setMusicVol, cMusicVol, setMusic, setThreats, setSounds, setMusicVol);
            mSettings.SetRelations(setSounds, cSounds, setMusicVol, setAntsSpeed, setSoundsVol, setSounds);
            mSettings.SetRelations(setSoundsVol, cSoundsVol, setSounds, setSpinnersSpeed, setComments, setSoundsVol);
            mSettings.SetRelations(setComments, cSpeech, setSoundsVol, setMoveSpeed, setCommentVol, setComments);
            mSettings.SetRelations(setCommentVol, cSpeechVol, setComments, setTurnSpeed, setDefault, setCommentVol);
            mSettings.SetRelations(setDefault, cDefault, setCommentVol, setProgress, setReturn, setDefault);
            mSettings.SetRelations(setReverseUpDown, cReverseUpDown, setReturn, setReverseUpDown, setThreats, setMusic);
            mSettings.SetRelations(setThreats, cAnts, setReverseUpDown, setThreats, setAntsSpeed, setMusicVol);
            mSettings.SetRelations(setAntsSpeed, cAntsSpeed, setThreats, setAntsSpeed, setSpinnersSpeed, setSounds);
            mSettings.SetRelations(setSpinnersSpeed, cSpinnerSpeed, setAntsSpeed, setSpinnersSpeed, setMoveSpeed, setSoundsVol);
            mSettings.SetRelations(setMoveSpeed, cMoveSpeed, setSpinnersSpeed, setMoveSpeed, setTurnSpeed, setComments);
            mSettings.SetRelations(setTurnSpeed, cTurnSpeed, setMoveSpeed, setTurnSpeed, setProgress, setCommentVol);
            // Progress moves down to Return and Return moves down to Music, so vertical movement
            // wraps between the bottom and the top.
            mSettings.SetRelations(setProgress, cProgress, setTurnSpeed, setProgress, setReturn, setDefault);
            mSettings.SetRelations(setReturn, cReturn, setDefault, setReturn, setMusic, setReturn);            
            
            // With the initial value of 1, the second branch runs.
            if (SetupMenuDefaultSelection == 0)
                mSettings.selectedItem = setMusic;
            else
                mSettings.selectedItem = mSettings.ItemFor(SetupMenuDefaultSelection);                            
			mSettings.DrawMenu (true);
        }
#endregion

        #region Stats formatting methods
        /// <summary>
        /// Converts cur to a whole percentage of the range from min to max. For example, a move
        /// speed of 12 in 2..22 gives (12-2)/20*100 = 50, and a turn speed of 3.6 out of 7.2 also
        /// gives 50. Every caller passes a max greater than min.
        /// </summary>
        private String VolSpeed(float min, float cur, float max)
        {
            return Math.Round((((cur - min) / (max - min)) * 100), 0).ToString();
        }

        private String OnOff(Boolean boo)
        {
            if (boo) return "On";
            else return "Off";              
        }

        private String YesNo(Boolean boo)
        {
            if (boo) return "Yes";
            else return "No";
        }
        #endregion

        /// <summary>
        /// Called each frame while this screen is active. mProgress is passed by reference so that
        /// choosing Progress Report can clear the caller's instance.
        /// </summary>
        public void Update(PlayerIndex playerIndex, ref Progress mProgress)
        {
            // B or Start leave the screen: gray-out mode is cleared, this screen is popped and
            // screen 17 is pushed.
            if (Inputs.BButtonDownEvent || Inputs.StartButtonDownEvent)
            {
                mSettings.GrayAllExceptSelected = false;
                Global.PopScreenFromStack();
                Global.PushScreenOntoStack(17);
            }
            else
            {
                // Refreshes LeftStickValue from the current pad state before it is tested below.
                mSettings.SetDPadAndStickRelatedValues(Inputs.gamePadState);   
                // Because a nonzero stick value also enters this block, moving the stick on a
                // toggle item flips it just as A does.
                if (Inputs.AButtonDownEvent || mSettings.LeftStickValue != 0)
                {
                    // The entry edited here is stored back into MenuItems after the switch.
                    LineFormat lf = mSettings.MenuItems[mSettings.selectedItem];                    
                    switch (lf.pressAction)
                    {
                        case cMusic:
                            // Music is stopped before the flag flips only if it was playing, and
                            // it restarts with the last track only if it ends up on.
                            if (!Sounds.noMusic)
                                Sounds.StopMusic();

                            Sounds.noMusic = !Sounds.noMusic;
                            lf.text = "Music: " + OnOff(!Sounds.noMusic);
                            if (!Sounds.noMusic)
                                Sounds.PlayMusic(Sounds.lastMusicPlayed);
                            break;
                        case cMusicVol:
                            // A press on an adjustable item toggles gray-out mode; the stick then
                            // changes the value, here by 0.05 per unit of LeftStickValue.
                            if (Inputs.AButtonDownEvent)
                                ReverseGrayAllSelected();

                            // Example: a volume of 0.5 with a stick value of 1 becomes 0.55 and
                            // shows 55. Results are clamped to 0..1, so every step moves the label
                            // by 5.
                            float musVol = (mSettings.LeftStickValue * .05f) + Sounds.musicVolume;
                            if (musVol > 1f)
                                musVol = 1f;
                            if (musVol < 0f)
                                musVol = 0f;
                            Sounds.musicVolume = musVol;
                            //music volume = ((x-0)/(1-0))*100 = 100x
                            lf.text = "Volume: " + VolSpeed(0f, musVol, 1f);
                            Sounds.SetMusicVolume(musVol);
                            break;
                        case cSounds:
                            // Cued sounds of the current level are stopped only when sounds are
                            // being turned off and a level exists.
                            if (Global.currentLevel != null && !Sounds.noSounds)
                                Sounds.StopAllCuedSounds(Global.currentLevel);
                            Sounds.noSounds = !Sounds.noSounds;
                            lf.text = "Sounds: " + OnOff(!Sounds.noSounds);
                            break;
                        case cSoundsVol:
                            if (Inputs.AButtonDownEvent)
                                ReverseGrayAllSelected();

                            float soundsVol = (mSettings.LeftStickValue * .05f) + Sounds.soundsVolume;
                            if (soundsVol > 1f)
                                soundsVol = 1f;
                            if (soundsVol < 0f)
                                soundsVol = 0f;
                            Sounds.soundsVolume = soundsVol;
                            //volume = ((x-0)/(1-0))*100 = 100x
                            lf.text = "Volume: " + VolSpeed(0f, soundsVol, 1f);
                            Sounds.soundsVolume = soundsVol;
                            Sounds.SetSoundsVolume();
                            // A sample sound plays after the change so the new level can be heard.
                            Sounds.PlaySoundOnce(Sounds.cKeyCatch);
                            break;
                        case cSpeech:
                            Sounds.noSpeech = !Sounds.noSpeech;
                            lf.text = "Speech: " + OnOff(!Sounds.noSpeech);
                            break;
                        case cSpeechVol:
                            if (Inputs.AButtonDownEvent)
                                ReverseGrayAllSelected();

                            float cmtVol = (mSettings.LeftStickValue * .05f) + Sounds.speechVolume;
                            if (cmtVol > 1f)
                                cmtVol = 1f;
                            // Speech volume bottoms out at 0.05 rather than 0, so its label never
                            // reads below 5.
                            if (cmtVol < .05f)
                                cmtVol = .05f;
                            Sounds.speechVolume = cmtVol;
                            //volume = ((x-0)/(1-0))*100 = 100x
                            lf.text = "Volume: " + VolSpeed(0f, cmtVol, 1f);
                            Sounds.speechVolume = cmtVol;
                            Sounds.SetSpeechVolume();
                            // Plays a speech cue as an audible sample of the new speech level.
                            Sounds.soundBank.PlayCue("43");
                            break;
                        case cMoveSpeed:
                            if (Inputs.AButtonDownEvent)
                                ReverseGrayAllSelected();

                            // Move speed steps by 1 per unit and is clamped to 2..22. Its label
                            // shows 0 at 2 and 100 at 22, so each step adds 5.
                            float moveSp = (mSettings.LeftStickValue * 1f) + Inputs.MoveSpeed;
                            if (moveSp > 22f)
                                moveSp = 22f;
                            if (moveSp < 2f)
                                moveSp = 2f;
                            Inputs.MoveSpeed = moveSp;
                            lf.text = "Move Speed: " + VolSpeed(2f, Inputs.MoveSpeed, 22f);
                            break;
                        case cTurnSpeed:
                            if (Inputs.AButtonDownEvent)
                                ReverseGrayAllSelected();

                            // Turn speed steps by maxTSpeed/20, so 20 steps cover 0 to maxTSpeed
                            // and each step moves the label by 5.
                            float turnSp = (mSettings.LeftStickValue * maxTSpeed/20) + Inputs.TurnSpeed;
                            if (turnSp > maxTSpeed)
                                turnSp = maxTSpeed;
                            if (turnSp < 0f)
                                turnSp = 0f;
                            Inputs.TurnSpeed = turnSp;
                            lf.text = "Turn Speed: " + VolSpeed(0f, Inputs.TurnSpeed, maxTSpeed);
                            break;
                        case cAnts:
                            // Flips whether threats are enabled; the label shows On when noThreats
                            // is false.
                            Global.noThreats = !Global.noThreats;
                            lf.text = "Threats: " + OnOff(!Global.noThreats);
                            break;
                        case cAntsSpeed:
                            if (Inputs.AButtonDownEvent)
                                ReverseGrayAllSelected();
                            
                            // Ant speed and spinner speed both step by 0.1 within 0..2, which is 5
                            // per step on the label.
                            float antSp = (mSettings.LeftStickValue * .1f) + AntPart.AntMoveAmt;
                            if (antSp > 2f)
                                antSp = 2f;
                            if (antSp < 0f)
                                antSp = 0f;
                            AntPart.AntMoveAmt = antSp;
                            lf.text = "Ants Speed: " + VolSpeed(0f, AntPart.AntMoveAmt, 2f);
                            break;
                        case cSpinnerSpeed:
                            if (Inputs.AButtonDownEvent)
                                ReverseGrayAllSelected();

                            float spSp = (mSettings.LeftStickValue * .1f) + SpinnerPart.SpinnerMoveAmt;
                            if (spSp > 2f)
                                spSp = 2f;
                            if (spSp < 0f)
                                spSp = 0f;
                            SpinnerPart.SpinnerMoveAmt = spSp;
                            lf.text = "Spinner Speed: " + VolSpeed(0f, SpinnerPart.SpinnerMoveAmt, 2f);
                            break;
                        case cReverseUpDown:
                            Inputs.InvertYAxis = !Inputs.InvertYAxis;
                            lf.text = "Invert Y-Axis: " + YesNo(Inputs.InvertYAxis);
                            break;
                        case cDefault:
                            Global.SaveLoadText = "Game Data Initialized - reset by user";
                            // Resets the user settings, then discards the menu. After that, the
                            // null check following the switch skips the write-back, and Draw skips
                            // drawing while mSettings is null.
                            Global.LdSv.InitializeUserSettings();
                            SetupMenuDefaultSelection = setDefault;
                            mSettings = null; //reset the menu to get the stats again
                            // Volumes are reapplied so the reset values take effect at once rather
                            // than on the next change.
                            Sounds.SetSpeechVolume();
                            Sounds.SetSoundsVolume();
                            Sounds.SetMusicVolume(Sounds.musicVolume);
                            break;
                        case cProgress:
                            // Progress changes are allowed if, at the moment this item is chosen,
                            // either the numpad plus key is held on Windows with no pad connected,
                            // or both shoulder buttons are held.
                            if (Global.WindowsGame && !Inputs.gamePadConnected && Inputs.keyboardState.IsKeyDown(Keys.Add))
                                Global.AllowProgressChanges = true;
                            GamePadButtons gamePadButtons = Inputs.gamePadState.Buttons;
                            if (gamePadButtons.LeftShoulder == ButtonState.Pressed && Inputs.gamePadState.Buttons.RightShoulder == ButtonState.Pressed)
                                Global.AllowProgressChanges = true;
                            // Clears the caller's Progress through the ref parameter before
                            // pushing screen 15.
                            if (mProgress != null) { mProgress = null; }
                            Global.PushScreenOntoStack(15);
                            break;
                        case cReturn:
                            // Unlike the B/Start path, this path leaves gray-out mode as it is,
                            // and it resumes the narrative cue when a recording is playing.
                            if (Global.game.IsMouseVisible)
                                Inputs.AButtonDownEvent = false;   //needed for mouse users
                            Global.PopScreenFromStack();
                            Global.PushScreenOntoStack(17);
                            if (RecordPlay.MoviePlaying) RecordPlay.NarrativeCue.Resume();
                            break;
                    }
                    // Skipped after Reset to Defaults, when mSettings has been set to null.
                    if (mSettings != null) mSettings.MenuItems[mSettings.selectedItem] = lf;

                }      //end if( pressA || left stick)
            }          //end else
        }      //end Update fn

        /// <summary>
        /// Flips gray-out of all items except the selected one. It also swaps the hint text in
        /// entry 16, the entry whose text matches the Windows hint set in the constructor, hiding
        /// the mouse while a value is being adjusted and showing it again afterwards.
        /// </summary>
        private void ReverseGrayAllSelected()
        {
            mSettings.GrayAllExceptSelected = !mSettings.GrayAllExceptSelected;
            if (mSettings.GrayAllExceptSelected)
            {
                LineFormat lfOptions = mSettings.MenuItems[16];
                lfOptions.text = "Adjust with Arrow Keys then click Left Mouse Button";
                mSettings.MenuItems[16] = lfOptions;
                Inputs.ShowMouse(false);
            }
            else
            {
                LineFormat lfOptions = mSettings.MenuItems[16];
                lfOptions.text = "Select with Arrow Keys or Mouse then click Left Mouse Button";
                mSettings.MenuItems[16] = lfOptions;
                Inputs.ShowMouse(true);
            }
        }

        #region Draw Methods
        /// <summary>
        /// Draws nothing once Reset to Defaults has discarded the menu.
        /// </summary>
        internal void Draw()
        {
            if (mSettings != null)
            {
                mSettings.DrawMenu(false);
            }
        }
        #endregion
    }
}
