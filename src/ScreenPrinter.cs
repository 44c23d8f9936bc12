/*
 * Builds and draws on-screen text with XNA's SpriteBatch. Callers queue LineFormat entries into
 * LinesToPrint through the Print and Setup methods, and a draw method replays that list each time
 * it is called. ScreenPrinterSetup must run first, after titleSafeArea is set, because fonts,
 * textures and layout sizes come from it. Plain lines go through DrawTextSplashAndLevelEdit; while
 * TextBox or FlashBox is set, DrawText draws a dialog whose first entry is a background box that
 * fixes a vertical shift for every later entry. Layout and drawing share currentPos and
 * lineSelected, which counts from the end of the list, and the remaining methods draw one-off
 * overlays such as the clock, loading text and red tint.
 */
#define WINDOWID
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;


namespace PolyWobble
{
    static class ScreenPrinter
    {
        // *********** Variables *******
        public static int lineSelected = 0;     // 1 based for leting me use -lineSelected index
        /// <summary>
        /// Set by SetupQuestionBox and cleared by SetupTextBox; while set, DrawText gives a black
        /// backing only to selectable entries at list index 6 or later.
        /// </summary>
        public static bool quizBox = false;
        /// <summary>
        /// Action letter of the selected entry, updated by the keyboard default in SetupTextBox and
        /// by mouse hover in DrawText.
        /// </summary>
        public static string lineSelectedAction = "Q";
        /// <summary>
        /// Set by DrawText on Windows when no gamepad is connected and a text box (not a flash box)
        /// is showing; nothing here clears it.
        /// </summary>
        public static bool waitingForTextBoxInput = false;

        /// <summary>
        /// One queued draw entry. For cNormal, position is the top-left corner; for centered styles
        /// it is the text center. DrawText offsets every entry by the title-safe area, while the
        /// splash path offsets only centered lines.
        /// </summary>
        public struct LineFormat
        {
            public Vector2 position;
            public int style;           // 0 normal, 1 center text for menu, 2 text in Box
                                        // 3 buttons, 4 box background.
            public Color color;

            public string text;
            /// <summary>
            /// Scale passed to DrawString; DrawText treats the value 2 specially and draws with
            /// Font2.
            /// </summary>
            public float size;
            /// <summary>
            /// For selectable entries this is the hit rectangle, built relative to the safe area
            /// and moved to screen coordinates the first time DrawText draws it.
            /// </summary>
            public Rectangle boxExtents;   // used for the text box calculations
            public bool boxExtentsSet;      // set once the extents are offset to the safe area
            /// <summary>
            /// Selectable entries get a black backing, a mouse hit test and a yellow highlight when
            /// selected.
            /// </summary>
            public bool selectable;
            public string action;           // used for mouse clicking
        }

        /// <summary>
        /// A piece of text with its measured size, used while wrapping box text into lines.
        /// </summary>
        public struct textPartFormat
        {
            public string text;
            public Vector2 size;
        }

        /// <summary>
        /// Style codes for LineFormat.style. cBoxInfo has the same value as tBigBox, so DrawText
        /// draws box background entries through its tBigBox branch.
        /// </summary>
        private const int cNormal = 0;
        private const int cCenter = 1;
        private const int cBox = 2;
        private const int cButtons = 3;
        private const int cBoxInfo = 4;

        public static Color fontColor = Color.Black;
        public static float fontSize = 1f;
        private static Color TextBoxColor = Color.White;
        private static Color TextBoxButtonColor = Color.LightGray;
        public static bool DrawGrayBackground = true;

        /// <summary>
        /// Marker that forces a line break in box text: word splitting turns it into a "~ " piece,
        /// which SetupTextBox treats as the start of a new line.
        /// </summary>
        public const string NewLine = " ~ ";

        /// <summary>
        /// Box type codes matched against BoxData.boxType; tBigBox also serves as the
        /// background-entry style.
        /// </summary>
        public const int tCenterBox = 2;
        public const int tBigBox = 4;
        public const int tFlashBox = 3;

        /// <summary>
        /// Screen rectangle of the keyboard-selected entry, recorded on first draw so DrawText can
        /// move the hidden mouse back onto it on later calls.
        /// </summary>
        static Rectangle selectedExtents;
        // ******** Private variables ********
        public static List<LineFormat> LinesToPrint;

        /// <summary>
        /// Style for the clock drawn by DrawTime; only its color, size and position are used.
        /// </summary>
        public static LineFormat TimeInfo;


        /// <summary>
        /// Layout cursor shared by the Print and Setup methods. DrawTextSplashAndLevelEdit also
        /// overwrites it with the last drawn centered position, safe-area offset included.
        /// </summary>
        static Vector2 currentPos;
        /// <summary>
        /// Layout size copied from titleSafeArea at setup; the Real pair holds the full viewport
        /// size and is used for full-width bars.
        /// </summary>
        static int ScreenWidth;
        static int ScreenHeight;
        static int ScreenWidthReal;
        static int ScreenHeightReal;
        /// <summary>
        /// Must be assigned before ScreenPrinterSetup runs, since ScreenWidth and ScreenHeight are
        /// copied from it there. The draw methods add its Left and Top to every layout position.
        /// </summary>
        static public Rectangle titleSafeArea;

        /// <summary>
        /// Set by DrawText once a non-flash box background has been drawn, and cleared by
        /// ClearListForSure.
        /// </summary>
        public static bool BoxUp = false;
        public static bool FlashBox = false;
        /// <summary>
        /// Global.timeNow value after which DrawText removes the flash box; 0 marks a box that is
        /// not a flash box.
        /// </summary>
        public static float FlashBoxOffAt = 0;

        /// <summary>
        /// Font1 draws most text; Font2 draws size-2 titles and the level-loading message.
        /// </summary>
        static SpriteFont Font1;
        static SpriteFont Font2;
        static SpriteBatch spriteBatch;
        static Texture2D GrayBackTex = null;
        static Texture2D FlashBackTex = null;
        static Texture2D ButtonATex = null;
        static Texture2D ButtonBTex = null;
        static Texture2D ButtonXTex = null;
        static Texture2D ButtonYTex = null;
        static Texture2D EndingPic = null;

        /// <summary>
        /// When set, ClearList keeps the list unless the part editor is showing. The box builders
        /// set it, and ClearListForSure does not reset it.
        /// </summary>
        public static bool saveList = false;

        static Vector2 FontPos;
        static Color FontColor;

        // For Text Box
        public static float boxTextScale = 1f;

        /// <summary>
        /// Set while a text or question box is queued; together with FlashBox it decides whether
        /// DrawText or the splash path draws the list.
        /// </summary>
        public static bool TextBox = false;

        /// <summary>
        /// Gamepad button legend; SetupButton searches it for each button marker.
        /// </summary>
        public static string ButtonText;
        /// <summary>
        /// Icon positions relative to the safe area; (0,0) means no icon, and PrintButtonTex skips
        /// it.
        /// </summary>
        public static Vector2 buttonAPosition;
        public static Vector2 buttonBPosition;
        public static Vector2 buttonXPosition;
        public static Vector2 buttonYPosition;

        /// <summary>
        /// Name of the last box shown through the regular text box path.
        /// </summary>
        public static string BoxName = "";
        /// <summary>
        /// Line count of the first "Tip" box, remembered for the life of the program so later tips
        /// are padded to the same height.
        /// </summary>
        static int Tip1LineCount = 0;

        /// <summary>
        /// Number of small marker blocks DrawText draws above a bottom-pinned box.
        /// </summary>
        public static int AddCheat = 0;


        // *********** functions **********
        public static void ScreenPrinterSetup(GraphicsDeviceManager pGraphics, GraphicsDevice pDevice,
                                    ContentManager mContent, string pFontName, string pFontName2)
        {
            // One SpriteBatch is reused by every draw method, and each draw method wraps its own
            // work in Begin/End.
            spriteBatch = new SpriteBatch(pDevice);
            Font1 = mContent.Load<SpriteFont>(pFontName);
            Font2 = mContent.Load<SpriteFont>(pFontName2);

            GrayBackTex=mContent.Load<Texture2D>("Menues\\darkGrayTrans");
            FlashBackTex = mContent.Load<Texture2D>("Menues\\white");
            ButtonATex = mContent.Load<Texture2D>("buttons\\ButtonA");
            ButtonBTex = mContent.Load<Texture2D>("buttons\\ButtonB");
            ButtonXTex = mContent.Load<Texture2D>("buttons\\ButtonX");
            ButtonYTex = mContent.Load<Texture2D>("buttons\\ButtonY");

            Viewport viewport = pGraphics.GraphicsDevice.Viewport;

            ScreenWidthReal = viewport.Width;
            ScreenHeightReal = pGraphics.GraphicsDevice.Viewport.Height;
          
            // Uses the safe area, not the viewport, so if titleSafeArea is still zero here, all
            // relative layout ends up at zero size.
            ScreenWidth = titleSafeArea.Width;
            ScreenHeight = titleSafeArea.Height;

            TimeInfo = new LineFormat();
            // Initial clock placement; DrawTime recomputes the position on each call, so only the
            // color and size set here stay in effect.
            TimeInfo.boxExtents = new Rectangle(ScreenWidth- 50, 5, 100, 30); 
            TimeInfo.size = .75f;
            TimeInfo.color = Color.DarkKhaki;
            TimeInfo.position = new Vector2(ScreenWidth - 50, 20);
           
            FontColor = Color.Yellow;
            FontPos = new Vector2(ScreenWidth / 2, 30);
            fontSize = 1f; // used for everything
            // The list starts empty here, so the Print methods can only be used after setup.
            LinesToPrint = new List<LineFormat>();
        }

        public static void DrawTextSplashAndLevelEdit()
        {
            // With nothing queued, only the rString overlay is shown, and it opens its own batch.
            if (LinesToPrint.Count == 0)
            {
                if(Inputs.rString!=null)
                  DrawRString(true);
                return;
            }
            spriteBatch.Begin();
            

            for (int nline = 0; nline < LinesToPrint.Count; nline++)
            {
                LineFormat bf = LinesToPrint[nline];
                // A text of exactly one space is skipped entirely, gray backing included.
                if (bf.text != " ")
                {
                    if (DrawGrayBackground)
                    {
                        // The backing scales the Font1 measure by .75 wide and .67 high. For
                        // example, text measuring 200×40 gets a 155×26 box starting 5 pixels left
                        // of the position.
                        Vector2 textExtents = Font1.MeasureString(bf.text);
                        Rectangle textBox = new Rectangle((int)bf.position.X - 5,
                            (int)bf.position.Y, (int)(textExtents.X * .75f + 5), (int)(textExtents.Y * .67f));
                        spriteBatch.Draw(GrayBackTex, textBox, Color.White);
                    }

                    if (bf.style == cNormal)
                    {
                        Vector2 origin = new Vector2(0, 0);
                        // Normal lines use the global fontSize, not bf.size, and on this path get
                        // no safe-area offset.
                        spriteBatch.DrawString(Font1, bf.text, bf.position, bf.color, 0, origin, fontSize, 0, 0.5f);
                    }
                    else if (bf.style == cCenter)
                    {
                        // An origin at the text center makes position the center of the drawn
                        // string.
                        Vector2 origin = (Font1.MeasureString(bf.text)) / 2;
                        Vector2 position;

                        string s = bf.text;
                        // "empty" is drawn as a blank, so it still keeps its place in the list.
                        if (s=="empty")
                            s=" ";

                        // An X of -1 places the line one Font1 line spacing below currentPos
                        // instead of at its own position.
                        if (bf.position.X != -1)
                            position = new Vector2(bf.position.X + titleSafeArea.X,
                                              bf.position.Y + titleSafeArea.Y);
                        else
                            position = new Vector2(currentPos.X + titleSafeArea.X,
                                              currentPos.Y + Font1.LineSpacing * fontSize + titleSafeArea.Y);
                        spriteBatch.DrawString(Font1, s, position, bf.color,
                                            0, origin, bf.size, 0, 0.5f);
                        currentPos = position; // so I can use PrintRelativeNext thyat goes down one lien spacing
                    }
                }
            }
            // The rString overlay is drawn inside this batch, after the list, so it appears on
            // top.
            if(Inputs.rString!=null)
                DrawRString(false);
            spriteBatch.End();
        }

        /// <summary>
        /// xpos and ypos are fractions of the safe-area size; for example, 0.5 and 0.25 on an
        /// 1100×620 safe area give (550, 155). The color also becomes the default for later
        /// PrintRelativeNext and Print(string) calls.
        /// </summary>
        public static void PrintRelative(float xpos, float ypos, string text, Color color)
        {
            LineFormat bf = new LineFormat();
            bf.position = new Vector2(ScreenWidth * xpos, ScreenHeight * ypos);
            currentPos = bf.position;
            bf.text = text;
            fontColor = color;
            bf.color = fontColor;
            bf.style = cCenter;
            bf.size = fontSize;
            LinesToPrint.Add(bf);
        }

        /// <summary>
        /// Places a centered line one Font1 line spacing (times fontSize) below the previous one,
        /// reusing the last color.
        /// </summary>
        public static void PrintRelativeNext(string text)
        {
            LineFormat bf = new LineFormat();
            currentPos.Y += Font1.LineSpacing * fontSize;
            bf.position = currentPos;
            bf.text = text;
            bf.color = fontColor;
            bf.style = cCenter;
            bf.size = fontSize;
            LinesToPrint.Add(bf);
        }

        /// <summary>
        /// Absolute top-left placement. size stays 0 because cNormal drawing on the splash path
        /// uses fontSize instead.
        /// </summary>
        public static void Print(float xpos, float ypos, string text, Color color)
        {
            LineFormat bf = new LineFormat();
            bf.position = new Vector2(xpos, ypos);
            currentPos = bf.position;
            bf.text = text;
            fontColor = color;
            bf.color = fontColor;
            bf.style = cNormal;
            LinesToPrint.Add(bf);
        }

        /// <summary>
        /// Same placement as above, but keeps the current fontColor.
        /// </summary>
        public static void Print(float xpos, float ypos, string text)
        {
            LineFormat bf = new LineFormat();
            bf.position = new Vector2(xpos, ypos);
            currentPos = bf.position;
            bf.text = text;
            bf.color = fontColor;
            bf.style = cNormal;
            LinesToPrint.Add(bf);
        }

        /// <summary>
        /// Continues as a left-aligned line one line spacing below currentPos.
        /// </summary>
        public static void Print(string text)
        {
            LineFormat bf = new LineFormat();
            currentPos.Y += Font1.LineSpacing * fontSize;
            bf.position = currentPos;
            bf.text = text;
            bf.color = fontColor;
            bf.style = cNormal;
            LinesToPrint.Add(bf);
        }

        /// <summary>
        /// Keeps a saved box on screen across ordinary clears; the part editor forces the clear
        /// anyway.
        /// </summary>
        public static void ClearList()
        {
            if (!saveList || LevelEdit.ShowPartEditor)
            {
                LinesToPrint.Clear();
                TextBox = false;
            }
        }

        /// <summary>
        /// Always empties the list and drops TextBox and BoxUp, without touching saveList or
        /// FlashBox.
        /// </summary>
        public static void ClearListForSure()
        {
            if (Global.WindowsGame)
            {
                // Hides the mouse for keyboard-and-mouse play, except while the player is entering
                // a word.
                if (!Inputs.gamePadConnected)
                    if(LevelQuestions.QuestionStatus!=(int)QuestionStates.ENTER_WORD)
                        Inputs.ShowMouse(false);
            }

            LinesToPrint.Clear();
            TextBox = false;
            BoxUp = false;
        }


        /// <summary>
        /// Behaves the same as PrintRelativeNext.
        /// </summary>
        public static void PrintRelativeNext2(string text)
        {
            LineFormat bf = new LineFormat();
            currentPos.Y += Font1.LineSpacing * fontSize;
            bf.position = currentPos;
            bf.text = text;
            bf.color = fontColor;
            bf.style = cCenter;
            bf.size = fontSize;
            LinesToPrint.Add(bf);
        }


        // ==========================================================
        internal static void SetupTextBox(string boxTitle, string boxText, int boxType,
                                          string AButton, string BButton, string XButton, string YButton,
                                          Level level)
        {
            // Builds the full entry list for a dialog: the background entry first, then an
            // optional title, wrapped body lines and buttons, all positioned relative to the safe
            // area so DrawText can shift them down together.
            ScreenPrinter.ClearListForSure();
            saveList = true;
            TextBox = true;
            FlashBox = false;
            FlashBoxOffAt = 0;

            // Width is tied to the screen height; on a 1280×720 safe area the box is 756 wide and
            // starts at X = 262.
            float maxWidth = ScreenHeight*1.05f;

            // Subtracting titleSafeArea.Top cancels the Top that DrawText adds back, so the box
            // starts at 60% of the safe height before DrawText pins it.
            Rectangle r = new Rectangle((int)((ScreenWidth - maxWidth) / 2), (int)(ScreenHeight * .6f - titleSafeArea.Top),
                (int)maxWidth, (int)(ScreenHeight * .25f));

            // Big boxes start higher, at 30% of the height, and are then handled as a center box.
            if (boxType == ScreenPrinter.tBigBox)
            {
                r.Y=(int)(ScreenHeight * .3f);
                boxType = ScreenPrinter.tCenterBox;
            }

            List<textPartFormat> tpf = new List<textPartFormat>();
          

            // Splits the text after each space, keeping the space on the piece: "Go now" becomes
            // "Go " and "now". The last word gets no trailing space, and widths are measured
            // unscaled here.
            string wrapped = boxText;
            while (wrapped.Length > 0)
            {
                textPartFormat txtPart = new textPartFormat();
                int index = wrapped.IndexOf(" ") + 1;
                if (index == 0)
                {
                    txtPart.text = wrapped;
                    wrapped = "";
                }
                else
                {
                    txtPart.text =  wrapped.Substring(0, index);
                    wrapped = wrapped.Remove(0, index);
                }
                txtPart.size = Font1.MeasureString(txtPart.text);
                tpf.Add(txtPart);
            }

            // boxTextScale is static and is also read later by SetupQuestionBox and
            // PrintButtonTex, so this call sets it for them too.
            if (level == null)
            boxTextScale = .8f;
            else
            boxTextScale = level.StampSizeFactor*.8f;


            // joins to incomplete lines to form a coplete line.
            float largestTextSize=0;
            List<textPartFormat> tpf2 = new List<textPartFormat>();
            tpf2.Clear();
            float curLineSize=0;
            wrapped="";
            largestTextSize =0;
            // Greedy fill: a piece joins the current line while the scaled running width stays
            // below r.Width. With r.Width 756 and pieces of 300, 300 and 300, the first two make
            // 600 and the third would reach 900, so the line is closed and the third starts the
            // next one.
            for (int i = 0; i < tpf.Count; i++)
            {
                if (curLineSize + tpf[i].size.X * boxTextScale < r.Width && tpf[i].text !="~ ")
                {
                    wrapped += tpf[i].text;
                    curLineSize += tpf[i].size.X * boxTextScale;
                }
                else
                {
                    // A "~ " piece always closes the line and starts the next with a space that
                    // Trim removes. If the very first piece is too wide or is "~ ", an empty line
                    // is emitted first.
                    string tmp = tpf[i].text;   // special special "~ " = " "
                    if (tmp == "~ ") tmp = " ";

                    textPartFormat tpf1 = new textPartFormat();
                    tpf1.text = wrapped.Trim();
                    tpf1.size = Font1.MeasureString(tpf1.text) * boxTextScale; ;
                    tpf2.Add(tpf1);
                    if (tpf1.size.X > largestTextSize) largestTextSize = tpf1.size.X;

                    wrapped = tmp;
                    curLineSize = (tpf[i].size.X) * boxTextScale;
                }
            }
            // Flushes the last open line, so tpf2 always holds at least one entry and the tpf2[0]
            // reads below find one even for empty text.
            textPartFormat tpf3=new textPartFormat();
            tpf3.text = wrapped.Trim();
            tpf3.size = Font1.MeasureString(tpf3.text) * boxTextScale;
            tpf2.Add(tpf3);
                if (tpf3.size.X > largestTextSize) largestTextSize = tpf3.size.X;
            // The title check is case-sensitive "Tip", unlike the "TIP" box-name check in
            // ShowTextBox.
            if (boxTitle.Contains("Tip"))
            {
                // For example, if the first tip had 5 lines and this one has 3, two blank lines
                // are appended so the box keeps the same height.
                if (Tip1LineCount == 0) Tip1LineCount = tpf2.Count;
                while (Tip1LineCount > tpf2.Count)
                {
                    textPartFormat tpf4 = new textPartFormat();
                    tpf4.text = " ";
                    tpf4.size = Font1.MeasureString(tpf4.text) * boxTextScale;
                    tpf2.Add(tpf4);
                }
            }

            // Height = the title row at 1.1 lines, each body line, and 1.25 lines for the button
            // row. With 20-pixel lines, a title and three lines give 22 + 60 + 25 = 107.
            float boxHeight = 0;
            if(boxTitle !="")
                boxHeight += tpf2[0].size.Y*1.1f;
            for (int i = 0; i < tpf2.Count; i++)
                boxHeight += tpf2[i].size.Y;
            boxHeight += tpf2[0].size.Y * 1.25f;  

            // The background entry goes first so that DrawText computes yShift from it before any
            // text is drawn.
            LineFormat bf = new LineFormat();
            bf.style=cBoxInfo;
            // Extends 50 pixels past the text area on each side and starts half a line above the
            // first row, since text rows are centered on their Y.
            bf.boxExtents = new Rectangle(
                r.X - 50, (int)(r.Y - tpf2[0].size.Y / 2), r.Width+100, (int)boxHeight);
            LinesToPrint.Add(bf);

            // The cursor starts at the horizontal center of the box, and every row below is
            // centered on it.
            currentPos = new Vector2((r.Left + r.Width / 2), (int)(r.Y));
            
            if (boxTitle != "")
            {
                LineFormat bfTitle = new LineFormat();
                bfTitle.position = currentPos;
                bfTitle.text = boxTitle;
                // Small windows shrink the title while a word is being entered.
                if (LevelQuestions.QuestionStatus == (int)QuestionStates.ENTER_WORD  && Global.windowWidth<=640)
                    bfTitle.size = boxTextScale*.85f;
                else
                    bfTitle.size = boxTextScale*1.1f;

                bfTitle.color = Color.Gold;
                bfTitle.style = cCenter;
                LinesToPrint.Add(bfTitle);
                currentPos.Y=currentPos.Y+tpf2[0].size.Y*1.1f;
            }

            // Each row is spaced by its own measured height; padded tip rows use the height of a
            // single space.
            for (int i = 0; i < tpf2.Count; i++)
            {
                LineFormat bf1 = new LineFormat();
                bf1.position = currentPos;
                bf1.text = tpf2[i].text;
                bf1.color =TextBoxColor;
                bf1.style = cBox;
                bf1.size = boxTextScale;
                LinesToPrint.Add(bf1);
                currentPos.Y += tpf2[i].size.Y;
            }

            currentPos.Y += tpf2[0].size.Y * .25f;
            // Keyboard mode builds clickable buttons; otherwise a single legend line with button
            // icons is used.
            if (Global.KeyboardInput)
            {
                int nButtons = 0;
                string[] keys = new string[4];
                string[] chars = new string[4];
                // Non-empty labels are packed in A, B, X, Y order, so with only B and Y given they
                // fill slots 0 and 1.
                if (AButton != "")
                {
                    keys[nButtons] = AButton;
                    chars[nButtons] = "A";
                    nButtons++;
                }
                if (BButton != "")
                {
                    keys[nButtons] = BButton;
                    chars[nButtons] = "B";
                    nButtons++;                  
                }

                if (XButton != "")
                {
                    keys[nButtons] =  XButton;
                    chars[nButtons] = "X";
                    nButtons++;
                }
                if (YButton != "")
                {
                    keys[nButtons] =  YButton;
                    chars[nButtons] = "Y";
                    nButtons++;
                }
                // The total width includes four trailing spaces per label as a gap, scaled like
                // the button text.
                float totalWidth = 0;

                float scale = boxTextScale * 1.1f;
                for (int bn = 0; bn < nButtons; bn++)
                {
                    Vector2 size = Font1.MeasureString(keys[bn] + "    ") * scale;
                    totalWidth += size.X;
                }
                // -1 means nothing is selected: DrawText compares against Count - lineSelected,
                // which then points past the list and highlights nothing.
                lineSelected = -1;
                quizBox = false;
                // Moves the cursor left by half the row width so the buttons are centered as a
                // group.
                currentPos.X -= totalWidth / 2;
                for (int bn = 0; bn < nButtons; bn++)
                {
                    LineFormat bf1 = new LineFormat();
                    Vector2 size = Font1.MeasureString(keys[bn] + "    ") * scale;
                    bf1.position = new Vector2(currentPos.X +size.X/2, currentPos.Y);
                    bf1.text = keys[bn];
                    bf1.color = TextBoxButtonColor;
                    bf1.style = cBox;
                    bf1.size = scale;
                    bf1.selectable = true;
                    bf1.action = chars[bn];
                    // Hit rectangle: the scaled label width plus 20, and the unscaled text height
                    // plus 4, centered on the button position.
                    Vector2 position = Font1.MeasureString(keys[bn]);
                    position.X = position.X * scale + 20;
                    position.Y = position.Y + 4;
                    bf1.boxExtents = new Rectangle(
                        (int)(bf1.position.X - position.X / 2), (int)(bf1.position.Y - position.Y / 2),
                        (int)position.X, (int)position.Y);
                    // With the mouse hidden, the first button becomes the keyboard default; its
                    // list index is stored for now.
                    if (bn == 0 && Global.game.IsMouseVisible==false)
                    {
                        lineSelected = LinesToPrint.Count;
                        lineSelectedAction = chars[bn];
                    }
                    LinesToPrint.Add(bf1);
                    currentPos.X += size.X;
                }

                // The else pairs with the inner if. When a default exists, its index is turned
                // into a count from the end: index 5 in a list of 7 gives 2, and DrawText recovers
                // 7 - 2 = 5. With no buttons, the mouse is shown instead.
                if (Global.game.IsMouseVisible == false)
                    if (lineSelected == -1)
                        Inputs.ShowMouse(true);
                    else
                        lineSelected = LinesToPrint.Count - lineSelected;
            }
            else
            {
                // The legend lists only the labels that were given, each behind its button letter.
                ButtonText = "";
                if (AButton != "")
                    ButtonText += "   A " + AButton;
                if (BButton != "")
                    ButtonText += "   B " + BButton;
                if (XButton != "")
                    ButtonText += "   X " + XButton;
                if (YButton != "")
                    ButtonText += "   Y " + YButton;


                LineFormat bf1 = new LineFormat();
                bf1.position = currentPos;
                bf1.text = ButtonText;
                bf1.color = TextBoxButtonColor;
                bf1.style = cBox;
                bf1.size = boxTextScale;
                LinesToPrint.Add(bf1);
                // Each icon position is found from its letter's place in the legend; letters that
                // are missing yield (0,0) and are not drawn.
                buttonAPosition = SetupButton("  A ", boxTextScale, bf1);
                buttonBPosition = SetupButton("  B ", boxTextScale, bf1);
                buttonXPosition = SetupButton("  X ", boxTextScale, bf1);
                buttonYPosition = SetupButton("  Y ", boxTextScale, bf1);
            }
            
            // Leaves the cursor one line below the button row.
            currentPos.Y += tpf2[0].size.Y;
        }

        internal static void SetupFlashBox(string boxTitle, string boxText, int boxType, 
                string AButton, string BButton, string XButton, string YButton, Level level)
        {
            // Uses a plain Clear rather than ClearListForSure, so the mouse state is left alone.
            LinesToPrint.Clear();
            saveList = true;
            TextBox = false;
            BoxUp = false;
            FlashBox = true;
            // The banner disappears once Global.timeNow passes this value, 5 units from now.
            FlashBoxOffAt = Global.timeNow+ 5;

            LineFormat bf = new LineFormat();
            // Style tBigBox with color Red is what DrawText recognises as the flash banner; other
            // colors get the gray bottom box.
            bf.style = tBigBox;
            bf.color=Color.Red; 
            // Only Y and Height matter here, because DrawText stretches the bar across the full
            // viewport width.
            bf.boxExtents = new Rectangle(0,10,ScreenWidth,50);
            LinesToPrint.Add(bf);

            LineFormat bfTitle = new LineFormat();
            bfTitle.position = new Vector2(ScreenWidth * .5f, 35);
            bfTitle.text = boxTitle;
            // Size 2 sends the title through DrawText's Font2 path, which falls back to a shrunken
            // Font1 if the title is too wide.
            bfTitle.size = 2;
            bfTitle.color = Color.Red;
            bfTitle.style = cCenter;
            LinesToPrint.Add(bfTitle);
        }

        internal static void SetupQuestionBox(List<string>rawLines, Level level)
        {
            // Builds a question dialog: the first raw line is the question and each following line
            // is an answer. rawLines must hold at least one line because tpf[0] is read, and
            // boxTextScale is used as last set by SetupTextBox.
            ClearListForSure();
            saveList = true;
            TextBox = true;
            FlashBox = false;
            FlashBoxOffAt = 0;

            float maxWidth = ScreenHeight * 1.05f;
            Rectangle r = new Rectangle((int)((ScreenWidth - maxWidth) / 2), (int)(ScreenHeight * .6f - titleSafeArea.Top),
                (int)maxWidth, (int)(ScreenHeight * .25f));

            List<textPartFormat> tpf = new List<textPartFormat>();

            tpf.Clear();

            for (int i = 0; i < rawLines.Count; i++)
            {
                textPartFormat txtPart = new textPartFormat();
                txtPart.text = rawLines[i].Trim();
                // Widths are scaled here, unlike the first measurement in SetupTextBox, and lines
                // are not wrapped.
                txtPart.size = Font1.MeasureString(txtPart.text)*boxTextScale;
                tpf.Add(txtPart);
            }

            float boxHeight = 0;
            for (int i = 0; i < tpf.Count; i++)
                boxHeight += tpf[i].size.Y;
            boxHeight += tpf[0].size.Y * 1.25f;
            
            LineFormat bf = new LineFormat();
            bf.style = cBoxInfo;
            bf.boxExtents = new Rectangle(
                r.X - 50, (int)(r.Y - tpf[0].size.Y / 2), r.Width+100, (int)boxHeight);
            LinesToPrint.Add(bf);

            currentPos = new Vector2((r.Left + r.Width / 2), (int)(r.Y));

            for (int i = 0; i < tpf.Count; i++)
            {
                LineFormat bf1 = new LineFormat();
                bf1.position = currentPos;
                bf1.text = tpf[i].text;
                bf1.color = Color.White;
                bf1.style = cBox;
                bf1.size = boxTextScale;
                if (Global.KeyboardInput)
                {
                    // Every line after the question becomes selectable with action "A"; the
                    // question line does not.
                    if (i > 0)
                    {
                        bf1.selectable = true;
                        bf1.action = "A";
                        Vector2 tsize = Font1.MeasureString(bf1.text);
                        tsize.X = tsize.X * boxTextScale + 20;
                        tsize.Y += 4;
                        bf1.boxExtents = new Rectangle(
                            (int)(bf1.position.X - tsize.X / 2), (int)(bf1.position.Y - tsize.Y / 2),
                            (int)tsize.X, (int)tsize.Y);
                    }
                }
                LinesToPrint.Add(bf1);
                currentPos.Y += tpf[i].size.Y;
            }

            currentPos.Y += tpf[0].size.Y * .25f;
            if (Global.KeyboardInput)
            {
                // Back and Exit fill slots 4 and 5 of the eight-slot arrays, so both loops start
                // at 4.
                int nButtons = 4;
                string[] keys = new string[8];
                string[] chars = new string[8];
                keys[nButtons] = "Back"; chars[nButtons] = "B"; nButtons++;
                keys[nButtons] = "Exit"; chars[nButtons] = "X"; nButtons++; 
                float totalWidth = 0;
                
                float scale = boxTextScale * 1.1f;
                for (int bn = 4; bn < nButtons; bn++)  // note: starts at 4
                {
                    Vector2 size = Font1.MeasureString(keys[bn] + "    ") * scale;
                    totalWidth += size.X;
                }
                // Counted from the end: the list holds the background, the raw lines and two
                // buttons. With five raw lines the count is 8, and 8 - 6 = 2 selects the first
                // answer; other line counts select a different entry.
                lineSelected = 6;
                // quizBox makes DrawText skip the black backing below index 6; in the five-line
                // case, answers stay unboxed and only Back and Exit get boxes.
                quizBox = true;
                currentPos.X -= totalWidth / 2;
                for (int bn = 4; bn < nButtons; bn++)
                {
                    LineFormat bf1 = new LineFormat();
                    Vector2 size = Font1.MeasureString(keys[bn] + "    ") * scale;
                    bf1.position = new Vector2(currentPos.X + size.X / 2, currentPos.Y);
                    bf1.text = keys[bn];
                    bf1.color = TextBoxButtonColor;
                    bf1.style = cBox;
                    bf1.size = scale;
                    bf1.selectable = true;
                    bf1.action = chars[bn];
                    Vector2 position = Font1.MeasureString(keys[bn]);
                    position.X = position.X * scale + 20;
                    position.Y = position.Y + 4;
                    bf1.boxExtents = new Rectangle(
                        (int)(bf1.position.X - position.X / 2), (int)(bf1.position.Y - position.Y / 2),
                        (int)position.X, (int)position.Y);
                    LinesToPrint.Add(bf1);
                    currentPos.X += size.X;
                }
            }
            else
            {
                // Fixed legend with no Y action, so the Y icon position is cleared.
                ButtonText = "   A OK    B Back    X Exit";
                LineFormat bf1 = new LineFormat();
                bf1.position = currentPos;
                bf1.text = ButtonText;
                bf1.color = Color.LightGray;
                bf1.style = cBox;
                bf1.size = boxTextScale;
                LinesToPrint.Add(bf1);
                buttonAPosition = SetupButton("  A ", boxTextScale, bf1);
                buttonBPosition = SetupButton("  B ", boxTextScale, bf1);
                buttonXPosition = SetupButton("  X ", boxTextScale, bf1);
                buttonYPosition =new Vector2(0,0);
            }
            currentPos.Y += tpf[0].size.Y;
        }

        /// <summary>
        /// Returns the icon position for a button letter, relative to the safe area. s1 runs
        /// through the marker's two leading spaces, so its width reaches the letter. The legend is
        /// drawn centered on ScreenWidth / 2, so its left edge is that center minus half its scaled
        /// width. For example, a 400-wide legend on a 1000-wide safe area starts at 300, and a
        /// 20-wide s1 puts the icon at 317.
        /// </summary>
        private static Vector2 SetupButton(string marker, float textScale, LineFormat bf)
        {
            if (ButtonText.IndexOf(marker) != -1)
            {
                string s1 = ButtonText.Substring(0, ButtonText.IndexOf(marker) + 2);
                int textSize = (int)(ScreenWidth / 2 - Font1.MeasureString(ButtonText).X * textScale / 2);
                Vector2 s1Size = Font1.MeasureString(s1) * textScale;
               
                // Y sits a third of the text height above the row's center line.
                return new Vector2(textSize + s1Size.X - 3, bf.position.Y - s1Size.Y / 3);
            }
            else

                return new Vector2(0, 0);
        }


        internal static void ShowTextBox(Level level, string p)
        {
            // Skipped entirely while recording a movie; -99 never forces the flash path.
            if (Global.MakingMovie)
                return;

            ShowTextBox(level, p, -99);
        }

        internal static void ShowTextBox(Level level, string p, int hitCount)
        {
            
            // Linear search; the first box with a matching name wins.
            int textBoxInx=-1;
            for (int i = 0; i < level.TextBoxList.Count; i++)
                if (level.TextBoxList[i].name == p)
                {
                    textBoxInx = i;
                    break;
                }

            if (textBoxInx != -1)
            {
                BoxData box = level.TextBoxList[textBoxInx];
                // A flash box is used for flash box types, for a hitCount above 1, or once
                // questions have started, except at trial end. The default of -99 from the shorter
                // overload never forces it.
                if ((box.boxType == tFlashBox ||
                    hitCount > 1 || LevelQuestions.QuestionStatus >= (int)QuestionStates.ENTER_QUESTION)
                    && LevelQuestions.QuestionStatus != (int)QuestionStates.TRIAL_END)
                {
                    SetupFlashBox(box.title, box.text, box.boxType,
                                 box.AButtonText, box.BButtonText,
                                 box.XButtonText, box.YButtonText, level);
                }
                else
                {
                    string title = box.title;
                    string text = box.text;
                    BoxName = p;
                    // Tip titles get an "(n of m)" counter built from the game's tip count.
                    if(p.Contains("TIP"))
                        title += "  ("+GamePlay.TipCount.ToString()+" of "+(Global.LastTip).ToString()+")";
                    // Level-complete boxes record the time and append the best-times table.
                    if (p.Contains("LEVELCOMPLETE"))
                        MakeLevelCompleteBox(level,ref title, ref text);
                    
                    SetupTextBox(title, text, box.boxType,
                                 box.AButtonText, box.BButtonText, 
                                 box.XButtonText, box.YButtonText, level);
                }
                // Speech is queued only after the box is set up, and only when speech is on, a
                // spoken line exists and movies are not being made.
                if (Sounds.noSpeech)
                    return;

                if (box.spoken != "" && !Global.makeAndTestMovies)
                    Sounds.queuedComments.Add(box.spoken);
            }
            else
                SetupTextBox(p + "Box Info Missing", "BadBox", 2,
                             "OK", "", "", "", level);
        }

        /// <summary>
        /// Keeps five best times per level in Progress, where a 0 entry means an empty slot. The
        /// current time, rounded to a whole number, fills the first empty slot; when all five are
        /// used, it replaces the largest time only if it is strictly smaller. The player name, or
        /// "Guest" when blank, is stored as the tag.
        /// </summary>
        private static void MakeLevelCompleteBox(Level level, ref string boxTitle, ref string boxText)
        {
            int t1 = (int)Math.Round(Global.timeNow, 0);
            int saveInxToUse = -1; 
            for (int i = 0; i < 5; i++)
            {
                if(Progress.mBestTime[Global.LevelInx,i]==0)
                {
                    Progress.mBestTime[Global.LevelInx,i]=t1;
                    if (Inputs.playerName == "")
                        Progress.mBestTimeTag[Global.LevelInx,i]="Guest";
                    else
                        Progress.mBestTimeTag[Global.LevelInx,i] = Inputs.playerName;
                    saveInxToUse = i;
                    break;
                }
            }
            if (saveInxToUse == -1)  // no empty spaces
            {
                // The strict > keeps the first of equal largest times; for 90, 75, 90 it picks
                // slot 0.
                int maxTime = 0;
                for (int i = 0; i < 5; i++)
                {
                    if (Progress.mBestTime[Global.LevelInx,i] > maxTime)
                    {
                        maxTime = Progress.mBestTime[Global.LevelInx,i];
                        saveInxToUse = i;
                    }
                }
                if (t1 < maxTime)
                {
                    Progress.mBestTime[Global.LevelInx, saveInxToUse] = t1;
                    if (Inputs.playerName == "")
                        Progress.mBestTimeTag[Global.LevelInx, saveInxToUse] = "Guest";
                    else
                        Progress.mBestTimeTag[Global.LevelInx, saveInxToUse] = Inputs.playerName;
                }
            }

            // need to sort list by time and use offfset to fix places if they had the 
            // same time.  The offset does not effect the takes and I will round to an int
            // when saving.
            List<float> tmpSort = new List<float>();
            // Adding slot/10 makes equal times distinct and orders them by slot: 90, 75, 90 in
            // slots 0 to 2 sort to 75.1, 90.0, 90.2.
            for (int i = 0; i < 5; i++)
            {
                if (Progress.mBestTime[Global.LevelInx, i] != 0)
                {
                    tmpSort.Add((float)Progress.mBestTime[Global.LevelInx, i] + (float)(i) / 10);
                    
                }
            }
            tmpSort.Sort();

            // The new time goes in the title. Each sorted time is appended behind NewLine, so
            // SetupTextBox puts each one on its own row.
            boxTitle += "  (Time: " + Geometric.FormatTime(t1) + ")";

            for (int i = 0; i < tmpSort.Count; i++)
            {
                boxText += NewLine + Geometric.FormatTime(tmpSort[i]);
            }
        }

        /// <summary>
        /// Draws the running clock on each call, right-aligned 10 pixels inside the safe area's
        /// right edge and 5 below its top, at the same .75 scale the width measurement uses.
        /// </summary>
        public static void DrawTime()
        {
            string printNow = Geometric.FormatTime(Global.timeNow);

            TimeInfo.position.X = ScreenWidth - 60-Font1.MeasureString(printNow).X * .75f;
            TimeInfo.position.Y = 40;
            TimeInfo.position.X = titleSafeArea.Right - 10 - Font1.MeasureString(printNow).X * .75f;
            TimeInfo.position.Y = titleSafeArea.Top + 5;

            spriteBatch.Begin();
            spriteBatch.DrawString(Font1, printNow, TimeInfo.position,
                TimeInfo.color, 0, new Vector2(0, 0), TimeInfo.size, 0, 0.5f);
            spriteBatch.End();
        }

        /// <summary>
        /// A position of (0,0) means no icon. Otherwise the 31×31 source region is drawn into a
        /// square 25 × boxTextScale wide, offset into screen space and by DrawText's yShift so the
        /// icons move with the pinned box.
        /// </summary>
        private static void PrintButtonTex(Vector2 buttonAPosition, Texture2D ButtonATex, float shift)
        {
            if (buttonAPosition != new Vector2(0, 0))
            {
                Rectangle sColor = new Rectangle(0, 0, 31, 31);
                Rectangle textPosition2 = new Rectangle(
                                (int)buttonAPosition.X + titleSafeArea.Left,
                                (int)(buttonAPosition.Y+titleSafeArea.Top+shift),
                                (int)(25 * boxTextScale), (int)(25 * boxTextScale));
                ScreenPrinter.spriteBatch.Draw(ButtonATex, textPosition2, sColor, Color.White);
            }
        }


        public static void DrawText()
        {
            // Nothing is drawn, not even the splash list, while no level is loaded.
            if (Global.currentLevel == null)
            {
                return;
            }

            // Without a box, the splash/editor path draws the list.
            if (!ScreenPrinter.TextBox && !ScreenPrinter.FlashBox)
            {
                DrawTextSplashAndLevelEdit();
                return;
            }

            if (LinesToPrint.Count == 0)
            {
                if(Inputs.rString!=null)
                  DrawRString(true);
                return;
            }
            if (ScreenPrinter.FlashBox)
            {
                // Once the flash time has passed, the list is cleared and nothing is drawn on this
                // call.
                if (FlashBoxOffAt < Global.timeNow)
                {
                    FlashBoxOffAt = 0;
                    FlashBox = false;
                    ScreenPrinter.ClearListForSure();
                    return;
                }
            }
            if (Global.WindowsGame)
            {
                // While a text box waits for input, the hidden mouse is moved onto the selected
                // entry recorded on first draw.
                if (Inputs.gamePadConnected == false && FlashBox == false)
                {
                    waitingForTextBoxInput = true;
                    if(Global.game.IsMouseVisible==false)
                        Inputs.ShowMouse(ScreenPrinter.selectedExtents);
                }
            }

            spriteBatch.Begin();
            // yShift is set by the background entry and added to every later entry; entries before
            // it get 0.
            float yShift = 0;

            for (int nline = 0; nline < LinesToPrint.Count; nline++)
            {
                LineFormat bf = LinesToPrint[nline];

                // Style 4 covers both the flash banner and cBoxInfo backgrounds, and both stretch
                // across the full viewport width.
                if (bf.style == tBigBox)
                {
                    Rectangle box = bf.boxExtents;
                    box.X = 0;
                    box.Width = ScreenWidthReal;
                    // Red marks the flash banner: it is placed at its own Y below the safe top,
                    // tinted GreenYellow over the white texture, with no shift.
                    if (bf.color == Color.Red)
                    {
                        box.Y += titleSafeArea.Top;
                        yShift = 0;
                        spriteBatch.Draw(FlashBackTex, box, Color.GreenYellow);
                    }
                    else
                    {
                        // Markers are 2×1 pixel blocks 4 pixels apart, starting 2 pixels right of
                        // the safe left edge and one pixel above the box top.
                        if (AddCheat > 0)
                        {
                            Rectangle cheat = bf.boxExtents;
                            cheat.X = titleSafeArea.Left - 2;  // some needed because of blur
                            cheat.Width = 2;
                            cheat.Height = 1;
                            for (int i = 0; i < AddCheat; i++)
                            {
                                cheat.X += 4; // some space between blocks
                                cheat.Y = titleSafeArea.Bottom - (bf.boxExtents.Height + 1);
                                spriteBatch.Draw(FlashBackTex, cheat, Color.DarkTurquoise);
                            }
                        }
                        // Pins the box to the safe bottom and shifts every later entry by the same
                        // amount. With a safe top of 36, a safe bottom of 684 and a box at Y 400
                        // that is 150 high, box.Y = 534 and yShift = 534 - (400 + 36) = 98.
                        box.Y = titleSafeArea.Bottom - bf.boxExtents.Height;
                        yShift = box.Y - (bf.boxExtents.Y + titleSafeArea.Y);
                        spriteBatch.Draw(GrayBackTex, box, Color.White);
                    }
                    // BoxUp signals that a non-flash box is on screen.
                    if (FlashBoxOffAt == 0)
                        ScreenPrinter.BoxUp = true;
                }
                else
                {
                    string printNow = bf.text;
                    Vector2 origin = new Vector2(0, 0);
                    if (bf.style != cButtons)
                    {
                        // Size-2 titles are drawn with Font2 at scale 1 if they fit the safe
                        // width. Otherwise the scale drops by 0.1 from 2 until the Font1 width
                        // fits, and since the size is no longer 2, the Font1 path draws it. A
                        // Font1 width of 450 on an 800 safe width ends near 1.7 (900, 855, 810,
                        // then 765). The shrink works on a local copy and is repeated on every
                        // call.
                        if (bf.size == 2)  // note:  This is usally for indium end of level hit
                        {
                            float width = Font2.MeasureString(bf.text).X;
                            if (width > titleSafeArea.Width)
                            {
                                float tSize=2;

                                while (Font1.MeasureString(bf.text).X * tSize > titleSafeArea.Width)
                                    tSize = tSize - .1f;

                                bf.size = tSize;
                                origin = (Font1.MeasureString(bf.text)) / 2;
                            }
                            else
                            {                           
                                origin = (Font2.MeasureString(bf.text)) / 2;
                            }

                        }
                        else
                        {
                            origin = (Font1.MeasureString(bf.text)) / 2;
                        }
                    }

                    // Layout positions are relative to the safe area, plus the box shift.
                    Vector2 position = bf.position;
                    position.X += titleSafeArea.Left;
                    position.Y += (titleSafeArea.Top + yShift);
                    if (bf.size == 2)
                    {
                        spriteBatch.DrawString(Font2, printNow, position, bf.color,
                                               0, origin, 1, 0, 0.5f);
                    }
                    else
                    {
                        if (bf.selectable)
                        {
                            // On first draw, moves the hit rectangle into screen space and writes
                            // the struct back into the list, since bf is a copy; boxExtentsSet
                            // keeps the offset from being added twice.
                            if (bf.boxExtentsSet == false)
                            {
                                Rectangle movedExtents = new Rectangle(
                                    bf.boxExtents.Left + titleSafeArea.Left, (int)(bf.boxExtents.Top + titleSafeArea.Top + yShift),
                                    bf.boxExtents.Width, bf.boxExtents.Height);

                                bf.boxExtents = movedExtents;
                                bf.boxExtentsSet = true;
                                LinesToPrint[nline] = bf;
                                // For the selected entry, its screen rectangle is kept and the
                                // mouse is moved onto it.
                                if (nline == ScreenPrinter.LinesToPrint.Count - ScreenPrinter.lineSelected)
                                {
                                    selectedExtents = movedExtents;
                                    Inputs.ShowMouse(movedExtents);
                                }
                            }
                            else if (Inputs.mouseState.X >= bf.boxExtents.Left && Inputs.mouseState.X <= bf.boxExtents.Right &&
                                Inputs.mouseState.Y >= bf.boxExtents.Top && Inputs.mouseState.Y <= bf.boxExtents.Bottom)
                            {
                                // Hovering selects the entry, stored as a count from the end to
                                // match the keyboard default. The hover test only runs from the
                                // second draw on.
                                ScreenPrinter.lineSelected = ScreenPrinter.LinesToPrint.Count - nline;
                                ScreenPrinter.lineSelectedAction = bf.action;
                            }
                            // Quiz boxes back only entries at index 6 or later; other boxes back
                            // every selectable entry.
                            if (ScreenPrinter.quizBox)
                            {
                                if (nline >= 6)
                                    spriteBatch.Draw(FlashBackTex, bf.boxExtents, Color.Black);
                            }
                            else
                                spriteBatch.Draw(FlashBackTex, bf.boxExtents, Color.Black);
                            // The selected entry is drawn yellow instead of in its own color.
                            if (nline == ScreenPrinter.LinesToPrint.Count - ScreenPrinter.lineSelected)
                            {
                                spriteBatch.DrawString(Font1, printNow, position, Color.Yellow,
                                                   0, origin, bf.size, 0, 0.5f);
                            }
                            else
                            {
                                spriteBatch.DrawString(Font1, printNow, position, bf.color,
                                                   0, origin, bf.size, 0, 0.5f);
                            }
                        }
                        else
                        {
                            spriteBatch.DrawString(Font1, printNow, position, bf.color,
                                                   0, origin, bf.size, 0, 0.5f);
                        }
                    }
                }
            }
            // Icons are drawn after the text, and not for flash banners.
            if (ScreenPrinter.FlashBox == false)
            {
                PrintButtonTex(ScreenPrinter.buttonAPosition, ScreenPrinter.ButtonATex,yShift);
                PrintButtonTex(ScreenPrinter.buttonBPosition, ScreenPrinter.ButtonBTex, yShift);
                PrintButtonTex(ScreenPrinter.buttonXPosition, ScreenPrinter.ButtonXTex, yShift);
                PrintButtonTex(ScreenPrinter.buttonYPosition, ScreenPrinter.ButtonYTex, yShift);
            }

            // The rString overlay goes on top, within the same batch.
            if(Inputs.rString!=null)
                DrawRString(false);

            spriteBatch.End();
        }

        /// <summary>
        /// Draws Inputs.rString once at the safe top-left and then clears it, so it must be set
        /// again before each draw to stay visible. DoSpriteBatch says whether a batch has to be
        /// opened here or is already open.
        /// </summary>
        private static void DrawRString(bool DoSpriteBatch)
        {
            if (DoSpriteBatch)
                spriteBatch.Begin();

            Vector2 origin = new Vector2(0, 0);
            Vector2 position = new Vector2(titleSafeArea.Left, titleSafeArea.Top);
            spriteBatch.DrawString(Font1, Inputs.rString, position, 
                                   Color.Yellow,0, origin, 1, 0, 0.5f);
            Inputs.rString = null;
            if(DoSpriteBatch)
                spriteBatch.End();
        }

        /// <summary>
        /// Shows Global.SaveLoadText with a leading space, 40 pixels above the safe bottom.
        /// </summary>
        public static void DrawSaveLoadInfo()
        {
            spriteBatch.Begin();
            Vector2 origin = new Vector2(0, 0);
            Vector2 position = new Vector2(titleSafeArea.Left, 
                        titleSafeArea.Bottom - 40);
            spriteBatch.DrawString(Font1, " "+Global.SaveLoadText, position,
                                   Color.Yellow, 0, origin, 1, 0, 0.5f);
            spriteBatch.End();
        }

        /// <summary>
        /// Loads the ending picture on the first call, with its path prefixed by Global.PathID, and
        /// keeps it; later calls ignore the content manager. The picture is stretched over the safe
        /// area.
        /// </summary>
        public static void DrawEndingPic(ContentManager mContent)
        {
            
            if ( EndingPic == null)
                EndingPic = mContent.Load<Texture2D>
                        (@"Menues\"+ Global.PathID+"EndingSplash");
            spriteBatch.Begin();
            spriteBatch.Draw(EndingPic, titleSafeArea, Color.White);
            spriteBatch.End();
        }

        /// <summary>
        /// Colors are read when box lines are built, so a change shows on the next box. Bold keeps
        /// white and light gray; non-bold turns both gray only at 640×480 outside the Windows
        /// build.
        /// </summary>
        public static void UseBoldFont(bool useBold)
        {
            TextBoxColor = Color.White;
            TextBoxButtonColor = Color.LightGray;
            
            if (useBold) 
                return;

// use grey when low res.  Why? Why use the high res on?  Because you 
// need Bold when resolution is high.

            if (Global.windowWidth == 640 && Global.windowHeight == 480 && !Global.WindowsGame)
            {
                TextBoxColor = Color.Gray;
                TextBoxButtonColor = Color.Gray;
            }
        }

        /// <summary>
        /// Overlays red at HitScreenRedTransparency/255 opacity over the full window, then lowers
        /// the value by 2 per call, clamped at 0; starting from 200, it takes 100 calls to vanish.
        /// </summary>
        internal static void TintScreenFadingRed()
        {
            spriteBatch.Begin();
            Rectangle r=new Rectangle(0, 0, Global.windowWidth, Global.windowHeight);
       
            spriteBatch.Draw(FlashBackTex, r,
                                    Color.Red * (Global.HitScreenRedTransparency / 255f));
            Global.HitScreenRedTransparency-=2;
            if (Global.HitScreenRedTransparency < 0)
                Global.HitScreenRedTransparency = 0;
            spriteBatch.End();
        }

        /// <summary>
        /// Draws a coral text overlay. The first line holds the player name, the whole seconds of
        /// level time, the level index and, above index 0, the mLevelStatus entry at LevelInx - 1.
        /// After it comes one line per screen-stack entry, 24 pixels apart.
        /// </summary>
        public static void DrawMenuStack()
        {
            string s="Stack";

            spriteBatch.Begin();
            Vector2 origin = new Vector2(0, 0);

            s = Inputs.playerName;
            if (Global.currentLevel != null)
            {
                s += "  " + ((int)Global.currentLevel.elapsedTime).ToString();
                s += "  " + ((int)Global.LevelInx).ToString();
                if (Global.LevelInx != 0)
                    s += "  " + Progress.mLevelStatus[Global.LevelInx-1].ToString();
            }
            Vector2 position = new Vector2(titleSafeArea.Left+10,                                   
                                           titleSafeArea.Top+10);
            spriteBatch.DrawString(Font1, s, position,
                                   Color.Coral, 0, origin, 1, 0, 0.5f);
            for (int j = 0; j < Global.screenStack.Count; j++)
            {
                s = GetMenuName(s, Global.screenStack.ElementAt<int>(j));
                position = new Vector2(titleSafeArea.Left + 10,
                                           titleSafeArea.Top + 10+(j+1)*24);
                spriteBatch.DrawString(Font1, s, position,
                                       Color.Coral, 0, origin, 1, 0, 0.5f);
            }
            spriteBatch.End();
        }

        /// <summary>
        /// Maps a screen id to a fixed name; the incoming string is ignored and unlisted ids give
        /// "cUnknown".
        /// </summary>
        private static string GetMenuName(string s, int i)
        {
            switch (i)
            {
                case 1: s = "cSplash"; break;
                case 3: s = "cLevel1"; break;
                case 4: s = "cLevel2"; break;
                case 5: s = "cLevel3"; break;
                case 6: s = "cLevel4"; break;
                case 7: s = "cLevel5"; break;
                case 8: s = "cSettings"; break;
                case 10: s = "cAbout"; break;
                case 11: s = "cFinalExit"; break;
                case 13: s = "cPause"; break;
                case 14: s = "cTrialEnding"; break;
                case 15: s = "cProgress"; break;
                case 16: s = "cReAquire"; break;
                case 17: s = "cSaveSettings"; break;
                case 18: s = "cLoadUserSettings"; break;
                case 30: s = "cResume"; break;
                case 31: s = "cMainMenu"; break;
                case 32: s = "cBuy"; break;
                case 33: s = "cExit"; break;
                case 34: s = "cResumeHome"; break;
                default: s = "cUnknown"; break;
            }
            return s;
        }

        /// <summary>
        /// Draws the gray menu box, then centers the message horizontally on the safe area with
        /// Font2, 40 pixels above its vertical center.
        /// </summary>
        internal static void DrawLevelLoading(string LoadingLevel)
        {
            spriteBatch.Begin();
            spriteBatch.Draw(GrayBackTex, hhMenu.mainMenuGrayBox, Color.White);
            Vector2 origin = new Vector2(0, 0);
            float shiftLeft = Font2.MeasureString(LoadingLevel).X / 2;
            Vector2 position = new Vector2((titleSafeArea.Left + titleSafeArea.Right) / 2 - shiftLeft,
                                           (titleSafeArea.Top + titleSafeArea.Bottom) / 2 - 40);
            spriteBatch.DrawString(Font2, LoadingLevel, position,
                                   Color.Yellow, 0, origin, 1, 0, 0.5f);
            spriteBatch.End();
        }

    }
   
}
