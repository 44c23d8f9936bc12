/*
 * Builds a menu from a list of entries (gray background boxes, text lines and spacing markers),
 * lays the text out inside the last gray box, draws it with a SpriteBatch, and moves a selection
 * among the entries from d-pad, keyboard, thumbstick or mouse input. Callers add entries with
 * AddGrayRectangle, AddTextAt, the AddTextOn... methods and SkipALine, link them with
 * SetRelations, then call DrawMenu(true) to measure the text and set scaler and lineShift before
 * calling DrawMenu(false) to draw. PaintMenu serves both passes: the sizing pass records each
 * line's bounds, and the drawing pass builds mouse hit boxes from those bounds.
 * SetDPadAndStickRelatedValues runs once per frame to update selectedItem, or LeftStickValue when
 * GrayAllExceptSelected is set. The d-pad edge state is static, so every menu instance shares it.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace PolyWobble
{
    class hhMenu
    {
        /// <summary>
        /// Style codes kept in LineFormat.style; PaintMenu switches on them and skips any other
        /// value.
        /// </summary>
        const int cNormal = 0;
        const int cText = 1;
        const int cGrayRect = 2;
        public Vector2 curPosition;//current location of drawn menu item for help in lining up next or sequential menu items

        Color curFontColor = Color.Yellow;//current font color for help in lining up next or sequential menu items
        public float fontSize = 1.0f;
        /// <summary>
        /// The selected item is painted in this color, and in PaintMenu a Yellow item also gets the
        /// wider mouse box, so with the default the selected line's click area grows.
        /// </summary>
        Color colorOfSelectedItem = Color.Yellow;

        public List<LineFormat> MenuItems = new List<LineFormat>();
        /// <summary>
        /// Static, so every instance shares it; PaintMenu overwrites it with each gray rectangle it
        /// lays out, and the trial text in DrawMenu is placed relative to it.
        /// </summary>
        public static Rectangle mainMenuGrayBox = new Rectangle(100, 100, 200, 200);
        int ScreenWidth;
        int ScreenHeight;
        SpriteFont Font1;
        SpriteFont Font2;
        SpriteBatch spriteBatch;
        /// <summary>
        /// Pixel offset added to every text position; DrawMenu(true) sets it so the text block's
        /// center lands on the box center.
        /// </summary>
        public Vector2 lineShift = new Vector2(0, 0);
        /// <summary>
        /// A value of zero or more asks DrawMenu(true) to fit the text to the box; a negative value
        /// is taken as a fixed scale and only its absolute value is used. After a sizing pass it is
        /// never negative, so the next sizing pass fits again.
        /// </summary>
        public float scaler = 1.0f;
        Texture2D GrayBackTex;
        Texture2D PinkTex;
        Texture2D LockIcon;
        public int selectedItem;
        public float LeftStickValue;
        /// <summary>
        /// Each State field holds the last seen button state; the matching PressedEvent is true
        /// only on the frame the state changes to Pressed, so a held button gives one event.
        /// </summary>
        static ButtonState DPadLeftState = ButtonState.Released;
        static bool DPadLeftPressedEvent = false;
        static ButtonState DPadRightState = ButtonState.Released;
        static bool DPadRightPressedEvent = false;
        static ButtonState DPadUpState = ButtonState.Released;
        static bool DPadUpPressedEvent = false;
        static ButtonState DPadDownState = ButtonState.Released;
        static bool DPadDownPressedEvent = false;
        Vector2 FontPos;
        /// <summary>
        /// The stick must return inside the 0.5 dead zone on both axes before it can move the
        /// selection again, so one push moves one item.
        /// </summary>
        bool LeftStickWasCentered = true;
        /// <summary>
        /// Same re-arming rule as LeftStickWasCentered, used for LeftStickValue in single-item
        /// mode.
        /// </summary>
        bool LeftStickValueWasCentered = true;

        //"boxes" within which to draw an item
        public bool AddLocksToGrayLines = false;
        /// <summary>
        /// Together with AddLocksToGrayLines, makes DrawMenu(false) draw the trial notice beside
        /// the gray box.
        /// </summary>
        public bool inTrialMode = false;
        /// <summary>
        /// Pixel size, center and corners of the most recently painted gray rectangle; text
        /// positions are fractions of this box.
        /// </summary>
        public float boxWidth;
        public float boxHeight;
        public float boxCenterX;
        public float boxCenterY;
        public float boxUpperLeftX;
        public float boxUpperLeftY;
        public float boxLowerRightX;
        public float boxLowerRightY;
        /// <summary>
        /// Extents of the text block, gathered only during a sizing pass and used to compute scaler
        /// and lineShift.
        /// </summary>
        public float textBoxLeft = 0;
        public float textBoxRight = 0;
        public float textBoxTop = 0;
        public float textBoxBottom = 0;
        /// <summary>
        /// Multiplies the fitted scale, so values under 1 leave a margin around the text.
        /// </summary>
        private float scalerFactor;
        /// <summary>
        /// When set, every item except the selected one (and index 16 on Windows) is drawn black,
        /// and input sets LeftStickValue instead of moving selectedItem.
        /// </summary>
        public bool GrayAllExceptSelected = false;
        /// <summary>
        /// Last mouse position seen; the mouse changes the selection only when it has moved since
        /// then.
        /// </summary>
        Vector2 mouseOldLoc;
        /// <summary>
        /// Font1 draws and measures the menu lines and Font2 draws the trial notice; the viewport
        /// size is read once here, so gray rectangle fractions are always scaled by the size at
        /// construction.
        /// </summary>
        public hhMenu( GraphicsDeviceManager pGraphics, GraphicsDevice pDevice, ContentManager mContent, string pFontName, string pFontName2, float pScalerFactor)
        {
            mouseOldLoc = new Vector2(0,0);
            // Seeding with the current mouse position keeps a stationary cursor from selecting an
            // item on the first update.
            mouseOldLoc.X = Inputs.mouseState.X;
            mouseOldLoc.Y = Inputs.mouseState.Y;
            spriteBatch = new SpriteBatch(pDevice);
            Font1 = mContent.Load<SpriteFont>(pFontName);
            Font2 = mContent.Load<SpriteFont>(pFontName2);
            GrayBackTex = mContent.Load<Texture2D>("Menues\\darkGrayTrans");
            PinkTex = mContent.Load<Texture2D>("Menues\\pink");
            LockIcon = mContent.Load<Texture2D>("Menues\\lock3");
            ScreenWidth = pGraphics.GraphicsDevice.Viewport.Width;
            ScreenHeight = pGraphics.GraphicsDevice.Viewport.Height;
            FontPos = new Vector2(ScreenWidth / 2, 30);
            scalerFactor = pScalerFactor;
        }
        /// <summary>
        /// Center and size are fractions of the screen. Example: (0.5, 0.5, 0.6, 0.8) on 1280x720
        /// gives 768x576, whose ratio 1.33 exceeds 1.25, so PaintMenu narrows it to 720x576
        /// centered at (640, 360) with its upper left at (280, 72).
        /// </summary>
        public void AddGrayRectangle(float centerX, float centerY, float width, float height)
        {
            LineFormat t = new LineFormat();
            t.style = cGrayRect;
            t.position = new Vector2(centerX, centerY);
            t.boxSize = new Vector2(width, height);
            MenuItems.Add(t);
        }
        
        /// <summary>
        /// Starts a block of lines: ySpacing -1 tells PaintMenu to reset the cursor to ypos as a
        /// fraction of box height, while xpos is a fraction of box width. The chosen color carries
        /// on to later lines, and the returned index is what SetRelations expects.
        /// </summary>
        public int AddTextAt(float xpos, float ypos, string text, Color color)
        {
            LineFormat t = new LineFormat();
            t.ySpacing = -1;        //specifies first line
            t.position = new Vector2(xpos, ypos);
            curPosition = t.position;
            t.text = text;
            curFontColor = color;
            t.color = curFontColor;
            t.style = cText;
            t.size = fontSize;
            MenuItems.Add(t);
            return MenuItems.Count-1;
        }
        /// <summary>
        /// Changes the running color first, so this line and all following lines use it until it is
        /// changed again.
        /// </summary>
        public int AddTextOnNextLineAt(float xpos, string text, Color color)
        {
            curFontColor = color;
            return AddTextOnNextLineAt(xpos, text);
        }

        /// <summary>
        /// PaintMenu ignores the stored Y of this item and moves the cursor down by one line
        /// spacing times size and scaler from the previous line; only xpos is used directly.
        /// </summary>
        public int AddTextOnNextLineAt(float xpos, string text)
        {
            LineFormat t = new LineFormat();
            curPosition.X = xpos;
            t.ySpacing = 1;
            t.position = curPosition;
            t.text = text;
            t.color = curFontColor;
            t.style = cText;
            t.size = fontSize;
            MenuItems.Add(t);
            return MenuItems.Count - 1;
        }

        /// <summary>
        /// ySpacing 0 keeps the cursor Y, so this item sits on the previous line at a different X.
        /// </summary>
        public int AddTextOnSameLineAt(float xpos, string text)
        {
            LineFormat t = new LineFormat();
            curPosition.X = xpos;
            t.ySpacing = 0;
            t.position = curPosition;
            t.text = text;
            t.color = curFontColor;
            t.style = cText;
            t.size = fontSize;
            MenuItems.Add(t);
            return MenuItems.Count - 1;
        }
        /// <summary>
        /// The "&lt;empty line&gt;" marker moves the cursor down without drawing or measuring. It
        /// still takes a list index, so indices returned later and used in SetRelations count it,
        /// as they count gray rectangles.
        /// </summary>
        public void SkipALine()
        {
            LineFormat t = new LineFormat();
            t.style = cText;
            t.ySpacing = 1;            //means to skip one full line 
            t.text = "<empty line>";
            t.size = fontSize;
            MenuItems.Add(t);
        }
        /// <summary>
        /// Moves the cursor down by frac lines, for example 0.5 for half a line.
        /// </summary>
        public void SkipALine(float frac)
        {
            LineFormat t = new LineFormat();
            t.style = cText;
            t.ySpacing = frac;         //means to skip a fractional line
            t.text = "<empty line>";
            t.size = fontSize;
            MenuItems.Add(t);
        }
 


        /// <summary>
        /// Sizing mode only measures; drawing mode paints the entries and, in trial mode, the
        /// notice.
        /// </summary>
        public void DrawMenu(bool Sizing)
        {
            if (Sizing)     //if we are size determining, we don't want to draw anything
            {
                // Extremes start inverted so the first measured line sets all four bounds.
                textBoxLeft = 30000;
                textBoxRight = -30000;
                textBoxTop = 30000;
                textBoxBottom = -30000;
                if (scaler >= 0)   //if scaler is not negative, fit the text into the box
                {
                    // The first pass measures at the current scaler to get the text block size.
                    PaintMenu(Sizing);
                    // The smaller of the width and height ratios keeps the block inside both
                    // dimensions. Example: a 720x576 box with a 400x300 block gives 1.8 and 1.92,
                    // so scaler is 1.8, and with a factor of 0.9 it becomes 1.62.
                    if ((boxWidth / (textBoxRight - textBoxLeft)) < (boxHeight / (textBoxBottom - textBoxTop)))
                    {
                        scaler = (boxWidth / (textBoxRight - textBoxLeft));
                    }
                    else
                    {
                        scaler = (boxHeight / (textBoxBottom - textBoxTop));

                    }
                    scaler = scalerFactor*scaler;
                }
                else                //if scaler is negative, the caller specified it, so use its absolute value and still check the bounds
                {
                    scaler = Math.Abs(scaler);
                }
                // Bounds are reset and measured again at the new scaler, because line spacing and
                // text width both change with it.
                textBoxLeft = 30000;
                textBoxRight = -30000;
                textBoxTop = 30000;
                textBoxBottom = -30000;
                
                PaintMenu(Sizing);

                // Moves the block center onto the box center; a box centered at 640 with text
                // spanning 300 to 700 gives a shift of 140.
                lineShift.X = boxCenterX - ((textBoxLeft + textBoxRight) / 2);
                lineShift.Y = boxCenterY - ((textBoxTop + textBoxBottom) / 2);

            }
            else
            {
                // The whole menu and the trial notice are drawn in a single Begin/End batch.
                spriteBatch.Begin();
                PaintMenu(Sizing);
                if (this.inTrialMode && AddLocksToGrayLines)
                {
                    String[] s = new String[6];
                    s[0] = "Trial Version";
                    s[1] = "You can play";
                    s[2] = "Flatlands or";
                    s[3] = "briefly view";
                    s[4] = "the other levels.";
                    // The fourth line's half height serves as the common line step for every
                    // notice line.
                    Vector2 halfSize = Font2.MeasureString(s[3])/2;
                    float shrink = 1;
                    // On windows shorter than 610 pixels the notice is drawn at 65% scale with
                    // tighter spacing.
                    if (Global.windowHeight < 610)
                    {
                        shrink = 0.65f;
                    }
                    // The notice starts at 68% of the box width and above the box middle by
                    // wayDown half-heights. The first line is drawn 1.25 times larger with 1.5
                    // spacing; later lines use 1.6 spacing from a start 0.8 half-heights lower.
                    float wayDown = 3.5f*shrink;
                    float xPos = 0.68f;
                    for (int i = 0; i < 5; i++)
                    {
                        if (i == 0)
                        {
                            spriteBatch.DrawString(Font2,
                                                    s[i],
                                                    new Vector2(mainMenuGrayBox.Left + (mainMenuGrayBox.Width * xPos), (mainMenuGrayBox.Top + (mainMenuGrayBox.Height/2)- (halfSize.Y * wayDown)) + (i * halfSize.Y*1.5f*shrink)),
                                                    Color.Tomato,
                                                    0,
                                                    new Vector2(0, 0),
                                                    new Vector2(shrink * 1.25f),
                                                    SpriteEffects.None,
                                                    0.5f);
                        }
                        else
                        {
                            spriteBatch.DrawString(Font2,
                                                    s[i],
                                                    new Vector2(mainMenuGrayBox.Left + (mainMenuGrayBox.Width * xPos), (mainMenuGrayBox.Top + (mainMenuGrayBox.Height/2) - (halfSize.Y * (wayDown-0.8f))) + (i * halfSize.Y*1.6f*shrink)),
                                                    Color.Tomato,
                                                    0,
                                                    new Vector2(0, 0),
                                                    new Vector2(shrink),
                                                    SpriteEffects.None,
                                                    0.5f);
                        }
                    }
                }
                spriteBatch.End();
            }
        }

        /// <summary>
        /// Walks the entries in list order, carrying the cursor Y from one text line to the next,
        /// so order matters and a gray rectangle must come before the text placed inside it.
        /// </summary>
        private void PaintMenu(bool Sizing )
        {

            for (int i = 0; i < MenuItems.Count; i++)
            {
                LineFormat t = MenuItems[i];
                switch (t.style)
                {
                    case cGrayRect:
                        boxWidth = t.boxSize.X * ScreenWidth;
                        boxHeight = t.boxSize.Y * ScreenHeight;

                        //in main menu, might have to restrict aspect ratio of gray box
                        float aspectRatio = 1.25f;
                        // The aspect clamp only narrows the box; a box taller than 1.25:1 keeps
                        // its size.
                        if ((boxWidth / boxHeight) > aspectRatio)
                        {
                            boxWidth = boxHeight * aspectRatio;
                        }
                        boxCenterX = t.position.X * ScreenWidth;
                        boxCenterY = t.position.Y * ScreenHeight;
                        boxUpperLeftX = boxCenterX - (boxWidth / 2);
                        boxUpperLeftY = boxCenterY - (boxHeight / 2);
                        boxLowerRightX = boxUpperLeftX + boxWidth;
                        boxLowerRightY = boxUpperLeftY + boxHeight;

                        mainMenuGrayBox = new Rectangle((int)boxUpperLeftX, (int)boxUpperLeftY, (int)boxWidth, (int)boxHeight);
 
                        if (!Sizing)
                        {
                            spriteBatch.Draw(GrayBackTex, mainMenuGrayBox, Color.White);
                        }

                        break;
                    case cText:

                        // The selected line is drawn 25% larger and in the selection color.
                        float ItemDrawScaler = 1.0f;
                        Color itemColor = t.color;
                        if (i == selectedItem)//currently drawn item is the hover item
                        {
                            ItemDrawScaler = 1.25f;
                            itemColor = colorOfSelectedItem;
                        }
                        else if (this.GrayAllExceptSelected)
                        {
                            // With graying on, index 16 keeps its own color only when the game
                            // runs on Windows.
                            if (i != 16 || !Global.WindowsGame)
                            {
                                itemColor = Color.Black;
                            }
                        }

                        string drawItem = t.text;
                        // These placeholder texts are replaced with the current Inputs strings on
                        // every paint, so measuring and drawing use the live text.
                        if (drawItem == "Bottom Text")      //changing for realtime changes
                        {
                            drawItem = Inputs.bottomText; 
                        }
                        if (drawItem == "Bottom Text2")       //changing for realtime changes
                        {
                            drawItem = Inputs.bottomText2;
                        }
                        // The unscaled half size is the draw origin, which makes drawPos the
                        // center of the text; the scaled half size sets the horizontal bounds.
                        Vector2 halfSize = Font1.MeasureString(drawItem)/2 ;
                        Vector2 halfScaled = Font1.MeasureString(drawItem) / 2 * t.size * scaler;

                        // The marker is tested on t.text, so a skipped line only moves the cursor.
                        if (t.text == "<empty line>")
                        {
                            curPosition.Y = curPosition.Y + (Font1.LineSpacing * t.size * t.ySpacing * scaler);
                        }
                        else
                        {
                            if (t.ySpacing == -1)        //if -1 is specified (meaning first line only), move the cursor to the correct position based upon the menu location in that first line
                            {
                                // The first line's Y is its fraction of the box height measured
                                // from the box top.
                                curPosition.Y = t.position.Y * boxHeight + boxUpperLeftY;
                            }
                            else
                            {
                                curPosition.Y = curPosition.Y + (Font1.LineSpacing * t.size * t.ySpacing * scaler);
                            }
                            Vector2 drawPos;
                            drawPos = new Vector2(t.position.X * boxWidth + boxUpperLeftX,curPosition.Y);     //use previously assigned Y ofrst line, and update it with the calddated line space based on the text size

                            drawPos += this.lineShift;

                            // The item rectangle is filled only here, so mouse boxes built in the
                            // drawing pass depend on DrawMenu(true) having run first. X and W hold
                            // the scaled left edge and width; Y and Z hold the center Y and
                            // unscaled half height.
                            if (Sizing)
                            {
                                if ((drawPos.X - halfScaled.X) < textBoxLeft)
                                {
                                    textBoxLeft = drawPos.X - halfScaled.X;
                                }
                                if ((drawPos.X + halfScaled.X) > textBoxRight)
                                {
                                    textBoxRight = drawPos.X + halfScaled.X;
                                }
                                if ((drawPos.Y - halfSize.Y) < textBoxTop)
                                {
                                    textBoxTop = drawPos.Y - halfSize.Y;
                                }
                                if ((drawPos.Y + halfSize.Y) > textBoxBottom)
                                {
                                    textBoxBottom = drawPos.Y + halfSize.Y;
                                }

                                t.rectangle.X = (int)(drawPos.X - halfScaled.X);
                                t.rectangle.W = (int)(halfScaled.X * 2);
                                t.rectangle.Y = (int)drawPos.Y;
                                t.rectangle.Z = (int)halfSize.Y;
                                MenuItems[i] = t;
                            }
                            else if (itemColor != Color.Plum)
                            {
                                // Only items with a press action that are not grayed to black get
                                // a click box. Example: a Yellow item gains 20 pixels on the left
                                // and 40 in width; any other color gains 10 and 30.
                                if (t.pressAction != 0 && itemColor != Color.Black)
                                {
                                    //build the box used for mouse clicking on this item
                                    Rectangle boxRectangle;
                                    if (itemColor == Color.Yellow)
                                    {
                                        boxRectangle = new Rectangle((int)t.rectangle.X - 20, (int)((drawPos.Y - halfScaled.Y) + 7), (int)t.rectangle.W + 40, (int)t.rectangle.Z + 10);
                                    }
                                    else
                                    {
                                        boxRectangle = new Rectangle((int)t.rectangle.X - 10, (int)((drawPos.Y - halfScaled.Y) + 7), (int)t.rectangle.W + 30, (int)t.rectangle.Z + 5);
                                    }
                                    t.mouseBox = boxRectangle;
                                    MenuItems[i] = t;


                                }

                                // This line is not drawn; its Y is handed to
                                // SplashScreen.MenuPolytextureY.
                                if (drawItem == "POLYWOBBLE")
                                {
                                    SplashScreen.MenuPolytextureY = drawPos.Y;
                                }
                                else
                                {
                                    spriteBatch.DrawString(Font1,
                                                drawItem,
                                                drawPos,
                                                itemColor,
                                                0,
                                                halfSize,
                                                t.size * ItemDrawScaler * scaler,
                                                SpriteEffects.None,
                                            0.5f);




                                    // Gray half-size lines get a lock icon when locks are on: a
                                    // square whose side is half the scaled text height, set left
                                    // of the text. A 40-pixel-high line gives a 20-pixel lock
                                    // ending 22 pixels before the text, or 25 for lines starting
                                    // with "B".
                                    if (itemColor == Color.Gray && this.AddLocksToGrayLines && t.size == 0.5f)
                                    {
                                        float LockScalar = 1.1f;
                                        if (drawItem.StartsWith("B"))
                                        {
                                            LockScalar = 1.25f;
                                        }
                                        Vector2 copysize = (Font1.MeasureString(drawItem) * t.size * ItemDrawScaler * scaler);
                                        int size = (int)(copysize.Y / 2);
                                        int xInt = (int)(drawPos.X - (copysize.X / 2) - (size*LockScalar));
                                        int yInt =  (int)(drawPos.Y - size/2);//base on left for this item
                                        Rectangle LockRect = new Rectangle(xInt, yInt, size, size);
                                        spriteBatch.Draw(LockIcon, LockRect, Color.White);

                                    }

                                }




                            }

                        }

                        break;
                    default:
                        break;
                }





            }

        }
        /// <summary>
        /// Left and right point back to the item itself, so horizontal input leaves this item
        /// selected.
        /// </summary>
        public void SetRelations(int thisItem, int pressAction, int itemUp, int itemDown)
        {
            SetRelations( thisItem,  pressAction,  itemUp,  thisItem,  itemDown,  thisItem);
        }
        /// <summary>
        /// Stores the action code and the list indices of the four neighbors; the indices are those
        /// returned by the Add methods.
        /// </summary>
        public void SetRelations(int thisItem, int pressAction, int itemUp, int itemRight, int itemDown, int itemLeft)
        {
            LineFormat t = MenuItems[thisItem];
            t.pressAction = pressAction;
            t.itemUp = itemUp;
            t.itemRight = itemRight;
            t.itemDown = itemDown;
            t.itemLeft = itemLeft;
            MenuItems[thisItem] = t;
        }
        /// <summary>
        /// Meant to run once per frame; the edge events it computes last only for that frame.
        /// </summary>
        internal void SetDPadAndStickRelatedValues(GamePadState GamePadState)
        {
            float x,y;
            bool DpadDominate;

            // With a gamepad, each direction raises an event only on the frame its state changes
            // to Pressed.
            if (!Global.KeyboardInput)
            {
                if (GamePadState.DPad.Left != DPadLeftState)
                {
                    DPadLeftState = GamePadState.DPad.Left;
                    DPadLeftPressedEvent = (DPadLeftState == ButtonState.Pressed) ? true : false;

                }
                else
                {
                    DPadLeftPressedEvent = false;
                }
                if (GamePadState.DPad.Right != DPadRightState)
                {
                    DPadRightState = GamePadState.DPad.Right;
                    DPadRightPressedEvent = (DPadRightState == ButtonState.Pressed) ? true : false;

                }
                else
                {
                    DPadRightPressedEvent = false;
                }
                if (GamePadState.DPad.Up != DPadUpState)
                {
                    DPadUpState = GamePadState.DPad.Up;
                    DPadUpPressedEvent = (DPadUpState == ButtonState.Pressed) ? true : false;

                }
                else
                {
                    DPadUpPressedEvent = false;
                }
                if (GamePadState.DPad.Down != DPadDownState)
                {
                    DPadDownState = GamePadState.DPad.Down;
                    DPadDownPressedEvent = (DPadDownState == ButtonState.Pressed) ? true : false;

                }
                else
                {
                    DPadDownPressedEvent = false;
                }
            }
            else
            {
                // With keyboard input, each direction takes an arrow key or a WASD key, and
                // Inputs.CheckButtons updates the same shared state and event fields.
                Inputs.CheckButtons(Keys.Left, Keys.A, ref DPadLeftState, ref DPadLeftPressedEvent);
                Inputs.CheckButtons(Keys.Right, Keys.D, ref DPadRightState, ref DPadRightPressedEvent);
                Inputs.CheckButtons(Keys.Up, Keys.W, ref DPadUpState, ref DPadUpPressedEvent);
                Inputs.CheckButtons(Keys.Down, Keys.S, ref DPadDownState, ref DPadDownPressedEvent);
            }
            if (!this.GrayAllExceptSelected)
            {
                x = 0;
                y = 0;
                DpadDominate = false;

                // The first d-pad event in the order Down, Up, Left, Right wins; only with no
                // event is the stick read.
                if (DPadDownPressedEvent)
                {
                    y = -1;
                    DpadDominate = true;
                }
                else if (DPadUpPressedEvent)
                {
                    y = 1;
                    DpadDominate = true;
                }
                else if (DPadLeftPressedEvent)
                {
                    x = -1;
                    DpadDominate = true;
                }
                else if (DPadRightPressedEvent)
                {
                    x = 1;
                    DpadDominate = true;
                }
                else
                {
                    x = GamePadState.ThumbSticks.Left.X;
                    y = GamePadState.ThumbSticks.Left.Y;
                    // Stick axes under 0.5 are treated as centered.
                    if (Math.Abs(x) < 0.5)
                    {
                        x = 0;
                    }
                    if (Math.Abs(y) < 0.5)
                    {
                        y = 0;
                    }
                }
                if ((x != 0 || y != 0))
                {
                    // A d-pad event always moves the selection, while the stick moves it once and
                    // then waits for recentering.
                    if (LeftStickWasCentered || DpadDominate)
                    {
                        if (!DpadDominate)
                        {
                            LeftStickWasCentered = false;
                        }
                        // The larger axis decides the direction; a tie goes vertical, and a
                        // positive stick Y means up.
                        if (Math.Abs(x) > Math.Abs(y))
                        {
                            // Follows links until it reaches a non-Plum item, so every chain of
                            // links must lead to one or this loop does not end.
                            do
                            {
                                if (x < 0)
                                {
                                    selectedItem = MenuItems[selectedItem].itemLeft;
                                }
                                else
                                {
                                    selectedItem = MenuItems[selectedItem].itemRight;
                                }
                            }
                            while (MenuItems[selectedItem].color == Color.Plum);
                        }
                        else
                        {
                            do
                            {
                                if (y < 0)
                                {
                                    selectedItem = MenuItems[selectedItem].itemDown;
                                }
                                else
                                {
                                    selectedItem = MenuItems[selectedItem].itemUp;
                                }
                            } while (MenuItems[selectedItem].color == Color.Plum);
                        }
                    }
                }
                else
                {
                    // The stick back in the dead zone re-arms stick movement.
                    if (x == 0 && y == 0)
                    {
                        LeftStickWasCentered = true;
                    }
                }
            }
            else //in the case of a single item selectable only menu
            {
                // Down and left give -1, up and right give +1; with no event the stick path below
                // resets it to 0, so a value lasts one frame per press or push.
                if (DPadDownPressedEvent)
                {
                    LeftStickValue = -1;
                }
                else if (DPadUpPressedEvent)
                {
                    LeftStickValue = 1;
                }
                else if (DPadLeftPressedEvent)
                {
                    LeftStickValue = -1;
                }
                else if (DPadRightPressedEvent)
                {
                    LeftStickValue = 1;
                }
                else
                {

                    x = GamePadState.ThumbSticks.Left.X;
                    y = GamePadState.ThumbSticks.Left.Y;
                    LeftStickValue = 0;
                    if (Math.Abs(x) < 0.5)
                    {
                        x = 0;
                    }
                    if (Math.Abs(y) < 0.5)
                    {
                        y = 0;
                    }
                    if ((x != 0 || y != 0))
                    {
                        if (LeftStickValueWasCentered)
                        {
                            LeftStickValueWasCentered = false;
                            // X wins when both axes are past the dead zone: a stick at (0.7, -0.9)
                            // gives +1.
                            if (x != 0)
                            {
                                LeftStickValue = Math.Sign(x);
                            }
                            else
                            {
                                LeftStickValue = Math.Sign(y);
                            }
                        }

                    }
                    else
                    {
                        if (x == 0 && y == 0)
                        {
                            LeftStickValueWasCentered = true;
                        }
                    }
                }

            }
            // On Windows a visible, moving mouse selects the first item whose mouse box from the
            // last drawing pass contains it, edges included.
            if (Global.WindowsGame)
            {
                //select the menu item under the mouse
                int xpos = Inputs.mouseState.X;
                int ypos = Inputs.mouseState.Y;
                if (xpos != mouseOldLoc.X || ypos != mouseOldLoc.Y)
                {
                    mouseOldLoc.X = xpos;
                    mouseOldLoc.Y = ypos;
                    if (Global.game.IsMouseVisible)
                    {
                        for (int i = 0; i < MenuItems.Count; i++)
                        {
                            LineFormat t = MenuItems[i];
                            Rectangle mBox = t.mouseBox;
                            if (xpos >= mBox.Left && xpos <= mBox.Right)
                            {
                                if (ypos >= mBox.Top && ypos <= mBox.Bottom)
                                {
                                    selectedItem = i;
                                    break;
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Returns the action code of the current item, 0 when the item has none.
        /// </summary>
        internal int PressActionOfSelected()
        {
            return MenuItems[selectedItem].pressAction;
        }
        /// <summary>
        /// Returns the first index with that action code, or 0 when none matches, which is also a
        /// valid index.
        /// </summary>
        internal int ItemFor(int itemAction)
        {
            for (int i = 0; i < MenuItems.Count; i++)
            {
                if (MenuItems[i].pressAction == itemAction)
                {
                    return i;
                }
            }
            return 0;
        }
    }
}
