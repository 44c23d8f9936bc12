/*
 * Shows a menu screen listing the player's level and quiz progress, which is kept in static fields
 * shared with the rest of the game, and lets the player reset that progress or, when
 * Global.AllowProgressChanges is set, step it forward by hand. The constructor builds every text
 * line once on an hhMenu, keeps the item indices it gets back, and links only the selectable items
 * through SetRelations along with a press-action code. Update reads the button events, switches on
 * the selected item's press action and changes the static state. After any change it sets nullIt
 * and Global.ReMakeMainMenu, because the displayed text is fixed when the screen is built. Draw
 * forwards to the menu.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Storage;
using System.Xml.Serialization;

using System;
using Microsoft.Xna.Framework.Content;

namespace PolyWobble
{
    class Progress
    {
        /// <summary>
        /// Press-action codes are stored on menu items by the second argument of SetRelations and
        /// compared in Update's switch, so they must stay distinct.
        /// </summary>
        const int cDefault = 1;
        const int cReturn = 2;
        const int cAllowChg = 3;

        /// <summary>
        /// Indexed by level number 1 to 4, so slot 0 is only ever cleared. A value of 10 means the
        /// level is complete and 0 means it is not.
        /// </summary>
        public static int [] mLevelStatus = new int[5];
        /// <summary>
        /// Indexed as [level, slot], where a value of 0 means no time is recorded. GetBestTimes
        /// reads only slots 0 to 4 of each level.
        /// </summary>
        public static int [,] mBestTime = new int[5, 7];
        public static string [,] mBestTimeTag = new string[5, 7];
        /// <summary>
        /// QuizStatus treats quiz n as unlocked once quiz n-1 has been passed.
        /// </summary>
        public static bool Quiz1Complete = false;
        public static int Quiz1BestScore = 0;
        public static bool Quiz2Complete = false;
        public static int Quiz2BestScore = 0;
        public static bool Quiz3Complete = false;
        public static int Quiz3BestScore = 0;


        public hhMenu mProgress;

        /// <summary>
        /// These are item indices returned by AddTextOnNextLineAt. The level and quiz lines get no
        /// relations, so they are for display only.
        /// </summary>
        int setLevel1;
        int setLevel2;
        int setLevel3;
        int setLevel4;
        int setQuiz1;
        int setQuiz2;
        int setQuiz3;


        /// <summary>
        /// Only these three items are linked by SetRelations, so menu navigation moves among them
        /// alone.
        /// </summary>
        int setDefault;
        int setReturn;
        int setAllowChg;
        public Progress(GraphicsDeviceManager pGraphics, GraphicsDevice pDevice, ContentManager pContent)
        {
            float mX = .5f;
            if (mProgress != null)
                mProgress = null;

            mProgress = new hhMenu(pGraphics, pDevice, pContent, "SpriteFont2", "SpriteFont1", 1);

            mProgress.AddGrayRectangle( .5f,  .5f, .8f,  .8f);
            mProgress.fontSize = 1f;
            string tplName = Inputs.playerName;
            // The stored name "PW-Anon" is shown as "Guest".
            if (Inputs.playerName == "PW-Anon")
                tplName = "Guest";
            mProgress.AddTextAt(.5f, .15f, tplName + " Progress", Color.Coral);

            mProgress.fontSize = .5f;
            // A blank line used as a spacer under the title.
            mProgress.AddTextOnNextLineAt(.5f, " ", Color.DarkGray );

            // For example, if level 1 has status 10 and two recorded times, this line reads
            // "Flatlands: Complete (" followed by the two formatted times separated by a space and
            // then ")".
            setLevel1 = mProgress.AddTextOnNextLineAt(mX, "Flatlands: " + LevelStatus(1) + GetBestTimes(1));
            setLevel2 = mProgress.AddTextOnNextLineAt(mX, "Wormstone: " + LevelStatus(2) + GetBestTimes(2));
            setLevel3 = mProgress.AddTextOnNextLineAt(mX, "Wilderness: " + LevelStatus(3) + GetBestTimes(3));
            setLevel4 = mProgress.AddTextOnNextLineAt(mX, "Brickton: " + LevelStatus(4) + GetBestTimes(4));
            mProgress.SkipALine(.5f);
            setQuiz1 = mProgress.AddTextOnNextLineAt(mX, "Garden Quiz 1: " + QuizStatus(1));
            setQuiz2 = mProgress.AddTextOnNextLineAt(mX, "Garden Quiz 2: " + QuizStatus(2));
            setQuiz3 = mProgress.AddTextOnNextLineAt(mX, "Garden Quiz 3: " + QuizStatus(3));

            mProgress.fontSize = .6f;
            mProgress.SkipALine(.5f);
            // if changing progress - then do extra buttons (AllowProgressChanges)
            if (Global.AllowProgressChanges)
            {
                setDefault = mProgress.AddTextOnNextLineAt(mX, "Reset Progress & Best Times", Color.White );
                // On Windows with no gamepad connected, Update also accepts the X key in place of
                // A, so the hint names the keys.
                if (Global.WindowsGame && !Inputs.gamePadConnected )
                    setAllowChg = mProgress.AddTextOnNextLineAt(mX, "Set Progress with X & B keys", Color.White);
                else
                    setAllowChg = mProgress.AddTextOnNextLineAt(mX, "Set Progress with A & B", Color.White);
                setReturn = mProgress.AddTextOnNextLineAt(.5f, "Return");

                mProgress.SkipALine( .2f);

                // In these calls the first neighbour argument links to the preceding item in this
                // list and the third links to the following one. The other neighbour slots point
                // back to the item itself, which gives the chain Reset, Set Progress, Return.
                mProgress.SetRelations(setDefault, cDefault, setDefault, setDefault, setAllowChg, setDefault);
                mProgress.SetRelations(setAllowChg, cAllowChg, setDefault, setAllowChg, setReturn, setAllowChg);
                mProgress.SetRelations(setReturn, cReturn, setAllowChg, setReturn, setReturn, setReturn);
                // Update sets WasChangingProgress together with nullIt, so after a rebuild the
                // cursor goes back to the set-progress item and the player can keep stepping.
                if (Global.WasChangingProgress)
                    mProgress.selectedItem = setAllowChg;
                else
                    mProgress.selectedItem = setReturn;

            }
            else
            {
                setDefault = mProgress.AddTextOnNextLineAt(mX, "Forget All Progress", Color.White );
                setReturn = mProgress.AddTextOnNextLineAt(.5f, "Return");

                mProgress.SkipALine(.2f);

                // With no progress-change item, Reset and Return are linked directly to each
                // other.
                mProgress.SetRelations(setDefault, cDefault, setDefault, setDefault, setReturn, setDefault);
                mProgress.SetRelations(setReturn, cReturn, setDefault, setReturn, setReturn, setReturn);
                mProgress.selectedItem = setReturn;
            }

            mProgress.DrawMenu(true);
         }

        /// <summary>
        /// Joins the nonzero times in slots 0 to 4 with spaces and wraps them in " (" and ")". It
        /// returns "" when no time is recorded. For example, slots {0, a, 0, b, 0} give " (" +
        /// FormatTime(a) + " " + FormatTime(b) + ")".
        /// </summary>
        string GetBestTimes(int i)
        {
            string t = "";

            for (int j = 0; j <= 4; j++)
            {
                if (mBestTime[i, j] != 0)
                {
                    if (t == "")
                        t = " (";
                    else
                        t += " ";
                    t += Geometric.FormatTime(mBestTime[i, j]);
                }
            }
            if (t != "")
                t += ")";
            return t;
        }

        /// <summary>
        /// Returns padded "Passed  " or "Pending ", or "Locked" when the quiz before it is not
        /// passed. Quiz 1 is never locked, and any other number gives "".
        /// </summary>
        string QuizStatus( int quizNum)
        {
            switch (quizNum)
            {
                case 1: 
                    if (Quiz1Complete)
                        return "Passed  ";
                    else
                        return "Pending ";


                case 2:
                    if (Quiz2Complete)
                        return "Passed  ";
                    else if (Quiz1Complete)
                        return "Pending ";
                    else
                        return "Locked";

                case 3:
                    if (Quiz3Complete)
                        return "Passed  ";
                    else if (Quiz2Complete)
                        return "Pending ";
                    else
                        return "Locked";


                default:
                    return "";
            }
        }

        /// <summary>
        /// Works the same way as QuizStatus: level n shows as pending only once level n-1 has
        /// status 10. Level 1 is never locked, and an unknown level number gives "".
        /// </summary>
        string LevelStatus(int levelNum)
        {
            switch (levelNum)
            {
                case 1:
                    if (mLevelStatus[1] == 10)
                        return "Complete";
                    else
                        return "Pending ";
                    
                
                case 2:
                    if (mLevelStatus[2] == 10)
                        return "Complete";
                    else if (mLevelStatus[1] == 10)
                        return "Pending ";
                    else
                        return "Locked";

                case 3:
                    if (mLevelStatus[3] == 10)
                        return "Complete";
                    else if (mLevelStatus[2] == 10)
                        return "Pending ";
                    else
                        return "Locked";
                            
                
                case 4:
                    if (mLevelStatus[4] == 10)
                        return "Complete";
                    else if (mLevelStatus[3] == 10)
                        return "Pending ";
                    else
                        return "Locked";
                    
                default:
                    return "";
            }

        }
        /// <summary>
        /// Called each frame while this screen is active. Nothing happens unless A, B or the
        /// keyboard X key has just been pressed. nullIt is set to true whenever progress changes.
        /// </summary>
        public void Update(PlayerIndex playerIndex, ref bool nullIt)
        {

            mProgress.SetDPadAndStickRelatedValues(Inputs.gamePadState);

            // The X key counts only on Windows with no gamepad connected.
            bool xKey = Global.WindowsGame && !Inputs.gamePadConnected && Inputs.XButtonDownEvent ;

            if (Inputs.AButtonDownEvent || Inputs.BButtonDownEvent || xKey)
            {

                // The selected item is read here and stored back into MenuItems after the switch.
                LineFormat linf = mProgress.MenuItems[mProgress.selectedItem];

                switch (linf.pressAction)
                {
                    case cAllowChg :
                        Global.WasChangingProgress = true;
                        // roll thru statuses of level completion
                        if (Inputs.YButtonDownEvent)
                        {
                            Global.quickLevels = !Global.quickLevels;
                            if (Global.quickLevels)
                                Sounds.PlaySoundOnce(Sounds.cKeyCatch);
                            else
                                Sounds.PlaySoundOnce(Sounds.cHit);
                        }
                        if (Inputs.AButtonDownEvent || xKey)
                        {
                            // Each press marks the first level whose status is 0 as complete. For
                            // example, {_,10,0,0,0} becomes {_,10,10,0,0}. Once no level has
                            // status 0, all four are cleared. A level whose status is neither 0
                            // nor 10 is passed over.
                            if (mLevelStatus[1] == 0)
                                mLevelStatus[1] = 10;
                            else if (mLevelStatus[2] == 0)
                                mLevelStatus[2] = 10;
                            else if (mLevelStatus[3] == 0)
                                mLevelStatus[3] = 10;
                            else if (mLevelStatus[4] == 0)
                                mLevelStatus[4] = 10;

                            else
                            {
                                mLevelStatus[1] = 0;
                                mLevelStatus[2] = 0;
                                mLevelStatus[3] = 0;
                                mLevelStatus[4] = 0;

                            }
                            nullIt = true;
                            Global.ReMakeMainMenu = true;
                        }
                        if (Inputs.BButtonDownEvent)
                        {
                            // B steps through the quizzes the same way: it passes the first
                            // unpassed quiz, and once all three are passed it clears them.
                            if (!Quiz1Complete)
                                Quiz1Complete = true;
                            else if (!Quiz2Complete)
                                Quiz2Complete = true;
                            else if (!Quiz3Complete)
                                Quiz3Complete = true;
                            
                            else
                            {
                                Quiz1Complete = false;
                                Quiz2Complete = false;
                                Quiz3Complete = false;
                            }
                            nullIt = true;
                            Global.ReMakeMainMenu = true;
                        }
                        
                        break;
                  
                    case cDefault: 
                        // Only A triggers a reset, never B or X. It also clears slot 0 and then
                        // reinitialises the saved user settings and level timings through
                        // Global.LdSv.
                        if (Inputs.AButtonDownEvent)
                        {
                            mLevelStatus[0] = 0;
                            mLevelStatus[1] = 0;
                            mLevelStatus[2] = 0;
                            mLevelStatus[3] = 0;
                            mLevelStatus[4] = 0;
                            Quiz1Complete = false;
                            Quiz2Complete = false;
                            Quiz3Complete = false;
                            
                            nullIt = true;
                            Global.ReMakeMainMenu = true;
                            Global.SaveLoadText = "Game Data Initialized - reset by user";
                            Global.LdSv.InitializeUserSettings();
                            Global.LdSv.InitializeLevelTimings();
                        }
                        break;
                    case cReturn:
                        if (Inputs.AButtonDownEvent)
                        {
                            // Clearing WasChangingProgress makes the next opening of this screen
                            // select Return.
                            Global.PopScreenFromStack();
                            Global.WasChangingProgress = false;
                        }
                        break;

                }

                if ( mProgress != null)
                    mProgress.MenuItems[mProgress.selectedItem] = linf;

            }
        }
        /// <summary>
        /// Does nothing once mProgress is null. Afterwards it always passes false, unlike the
        /// constructor's single DrawMenu(true).
        /// </summary>
        internal void Draw()
        {
            if (mProgress != null)
            {
                mProgress.DrawMenu(false);
            }
        }


    }
}
