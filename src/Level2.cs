/*
 * Builds the game level whose index is 2. The constructor sets shared lighting, music and level
 * globals, then loads the level texture, the sky and the landscape. It then runs three passes, and
 * the order matters. The first pass clears GameParts, turns each cell of a block bitmap into
 * landscape blocks, slopes and stairs, adds the bitmap-driven stairs and slides, and swaps two of
 * the resulting parts. The second pass appends every hand-placed model, from spinners,
 * killflowers, keys, gates and bridges to five chase polyhedra and six ghost polyhedra. The third
 * fills TextBoxList with the intro, help, tip, progress and completion messages.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace PolyWobble
{
    /// <summary>
    /// Each method of this class is called from its constructor. Together they fill the part and
    /// text box lists that Level provides, and they write static state kept in Global, Landscape,
    /// Skybox, PolyChasePart and the other shared classes.
    /// </summary>
    class Level2 : PolyWobble.Level
    {
        //========================================================
        private const float cPolyHeight = 23;

        //========================================================
        #region Constructor and Destructor etc
        
        public Level2(GraphicsDeviceManager pGraphics, GraphicsDevice pDevice, Effect effect, ContentManager pContent, Matrix pMatrix) : base(pGraphics, pDevice, effect, pContent, pMatrix)
        {
            // Shared static state is written before any content loads: music slot 1, a land
            // ambient level of 0.725, a light direction of (-1, -1, -0.5) and level index 2.
            // Because these live in static classes, they keep these values after this object is
            // gone, until some other code assigns them again.
            Sounds.lastMusicPlayed = 1;
            Global.LandAmbientLight = 0.725f;
            Global.LandLightDirection = new Vector3(-1, -1, -0.5f);
            Global.LevelInx = 2;

            // polysTexture is not declared in this class, so it belongs to Level. It is loaded
            // from the level's own content folder, using the backslash-separated asset path that
            // the XNA ContentManager takes.
            polysTexture = pContent.Load<Texture2D>("Level2\\polyKey2");

            //Initialize the skybox
            Skybox.skyboxModel = Skybox.LoadSkyboxModel("Skies\\nightSky", pDevice, pContent, "Skies\\skybox2", out Skybox.skyboxTextures, effect);

            // This is a shared setting of ScreenPrinter rather than of this level object. It is
            // set before any of this level's text boxes are built.
            ScreenPrinter.UseBoldFont(false);
            //Set up the landscape
            Landscape.CreateLandscape(pContent, "Level2\\Plat2", "Level2\\WorldTex2",  pDevice);

            // The block pass must run before the static models. It calls GameParts.Clear() and
            // then swaps list entries 4 and 5, which only reaches the intended parts while the
            // list holds nothing but what that pass added. If AddStaticModelsToList ran first, its
            // parts would be wiped by the Clear.
            AddAutomaticModelsToList("Level2", pContent);
            AddStaticModelsToList("Level2", pContent);
            // AddTextBoxesToList only appends to TextBoxList and never clears it. Its boxes live
            // in a list separate from GameParts, so they do not shift the part indices used by the
            // model passes.
            AddTextBoxesToList();
            // Apple trees are set up from a separate instanced model only after the five
            // APPLETREEn parts have been appended to GameParts by AddStaticModelsToList.
            AppleTreePart.SetupInstancedAppleTrees("Models\\AppleTreeDarkInst", pDevice, pContent);
        }

        #endregion
        //========================================================

        #region Add Models To the List etc
        public void AddAutomaticModelsToList(string levelName, ContentManager Content)
        {
            // The landing point is filled in before GameStartPoint takes it. So the start point
            // gets this position and rotation whether the assignment copies the value or shares
            // the object.
            Global.BadEndJumpLandingPoint.Position = new Vector3(2119.76f, 335.0f, -759.41f);
            Global.BadEndJumpLandingPoint.Rotation = new Vector2(1.1202f, -0.4655857f);
            GameStartPoint = Global.BadEndJumpLandingPoint;
            // Clearing here drops every part left from any earlier fill of the list. The indices
            // used in the swap further down therefore count only parts added after this point.
            GameParts.Clear();
            // name is set here, and again in AddStaticModelsToList, to the same levelName the
            // constructor passes, "Level2".
            name = levelName;

            // The Blocks bitmap is the block map. After CollectBlockDataFromBMP, the loops below
            // read Landscape.blockData within blockDataWidth by blockDataHeight, one type code per
            // cell.
            Texture2D heightMap = Content.Load<Texture2D>("Level2\\Blocks");
            Landscape.CollectBlockDataFromBMP(heightMap);          
            // x is the outer loop and z the inner, so cells are handled column by column and
            // AddABlock is called in x-major order.
            for (int x = 0; x < Landscape.blockDataWidth; x++)
            {
                for (int z = 0; z < Landscape.blockDataHeight; z++)
                {
                    // Type codes: 0 adds nothing; 1 and 2 add one block; 3 and 4 add two stacked
                    // blocks; 10 to 29 are slides and stairs. Any other value, such as 5, 9 or 30,
                    // matches no branch and adds nothing.
                    int typ = Landscape.blockData[x, z];
                    if (typ != 0)
                    {
                        // These are plain ifs rather than else-ifs, but the values they test do
                        // not overlap, so at most one branch runs per cell.
                        if (typ == 1)
                        {
                            // Codes 1 and 2 add a single block at height 200 or 100, with
                            // direction -1 and all six flags true. The slope cases below pass a
                            // direction from 0 to 3 instead.
                            Landscape.AddABlock(x, z, 200, -1, true, true, true, true, true, true);
                        }
                        if (typ == 2)
                        {
                            Landscape.AddABlock(x, z, 100, -1, true, true, true, true, true, true);
                        }
                        if (typ == 3)
                        {
                            // Code 3 stacks two blocks in one cell, at heights 100 and 200. The
                            // lower call passes false as the first flag and the upper call passes
                            // false as the second; the other four flags stay true on both calls.
                            Landscape.AddABlock(x, z, 100, -1, false, true, true, true, true, true);
                            Landscape.AddABlock(x, z, 200, -1, true, false, true, true, true, true);
                        }
                        if (typ == 4)
                        {
                            // Code 4 follows the same stacking pattern one level lower, at heights
                            // 0 and 100. Its lower call passes false for both of the first two
                            // flags.
                            Landscape.AddABlock(x, z, 0, -1, false, false, true, true, true, true);
                            Landscape.AddABlock(x, z, 100, -1, true, false, true, true, true, true);
                        }
                        // Codes 10 to 19 give height 100 and codes 20 to 29 give height 200, and
                        // in each group the last digit is the direction. For example, typ 23 gives
                        // dir 3 and height 200, and typ 12 gives dir 2 and height 100.
                        if (typ >= 10 && typ < 30)
                        {
                            //Slides and Stairs
                            int dir = 0;
                            int height = 0;
                            if (typ >= 10 && typ < 20)
                            {
                                dir = typ - 10;
                                height = 100;
                            }
                            else if (typ >= 20 && typ < 30)
                            {
                                dir = typ - 20;
                                height = 200;
                            }

                            // Only directions 0 to 3 have a case, so codes ending in 4 to 9 (such
                            // as 15 or 27) add no block. Directions 0 and 2 compare the cell with
                            // its neighbours along z and pass the results as the last two flags.
                            // Directions 1 and 3 compare along x and pass them as the third and
                            // fourth flags. A flag is false where the neighbour holds exactly the
                            // same code, so a run of equal cells along the slope's axis gets false
                            // on its shared sides.
                            switch (dir)
                            {
                                case 2:
                                    // This reads z + 1 and z - 1, so a cell with direction 0 or 2
                                    // needs map cells on both sides in z and must not lie on the
                                    // first or last z row of blockData. For a run of three cells
                                    // of code 12 along z, the middle cell gets false for both of
                                    // the last two flags, and each end cell gets one false and one
                                    // true.
                                    Landscape.AddABlock(x, z, height, dir, true, true, true, true, typ != Landscape.blockData[x, z + 1], typ != Landscape.blockData[x, z - 1]);
                                    break;
                                case 3:
                                    // This reads x - 1 and x + 1, so a cell with direction 1 or 3
                                    // must have map columns on both sides in x and must not sit on
                                    // the first or last column of blockData.
                                    Landscape.AddABlock(x, z, height, dir, true, true, typ != Landscape.blockData[x - 1, z], typ != Landscape.blockData[x + 1, z], true, true);
                                    break;
                                // Case 0 passes the same arguments as case 2, and case 1 the same
                                // as case 3; within each pair only the dir value itself differs.
                                case 0:
                                    Landscape.AddABlock(x, z, height, dir, true, true, true, true, typ != Landscape.blockData[x, z + 1], typ != Landscape.blockData[x, z - 1]);
                                    break;
                                case 1:
                                    Landscape.AddABlock(x, z, height, dir, true, true, typ != Landscape.blockData[x - 1, z], typ != Landscape.blockData[x + 1, z], true, true);
                                    break;
                            }
                        }
                    }

                }
            }

            // Called once, after the whole map has been walked. Every block from the bitmap is
            // therefore in place before it runs, and the stairs and slides below are added after
            // it.
            Landscape.CopyToBuffers();
            //Remember the blocks have heights not spans
            StairsAndSlides.AddBMPStairsAndSlides("Level2\\stairsSlides", Content, this);

            // Swaps the parts at indices 4 and 5. Removing index 5 shifts later parts down, then
            // inserting at 4 pushes the old index 4 to index 5: parts A B C D E F become A B C D F
            // E. The list must hold at least six parts here, or RemoveAt throws
            // ArgumentOutOfRangeException. Only parts added since the Clear above, such as those
            // from AddBMPStairsAndSlides, can be in the list at this point.
            GamePart itBack = GameParts[5];
            GameParts.RemoveAt(5);
            GameParts.Insert(4, itBack);


            // Set at the end of the block pass, after the bitmap stairs and slides have been
            // added, and not touched again anywhere in this class.
            Landscape.IgnoreStairSlideHeights = false;
        }

        /// <summary>
        /// Appends the level's message boxes to TextBoxList, one new BoxData per message, in the
        /// order written. The boxType values used are 2 for plain and information boxes, 3 for
        /// float boxes and 4 for the completion box. Some texts depend on trial mode, window width
        /// and input type as they stand when this runs; a later change to those does not rebuild
        /// the strings.
        /// </summary>
        internal void AddTextBoxesToList()
        {
            //==============================
            // Start of this level
            BoxData box = new BoxData();
            box.name = "INTRO2";
            box.boxType = 2;  //Basic Box
          
            box.title = "";

            string s = "";
            // Trial mode takes precedence: a trial always gets the two-part trial prompt, whatever
            // the window width. Otherwise the full three-sentence intro is used only when
            // windowWidth is strictly greater than 640. At exactly 640, or narrower, the shortened
            // version ending at "awaits." is used.
            if (Guide.IsTrialMode)
            {
                s += "Trial. Press A to briefly view the ruins.";
                s += " Press Start to return to the menu.";
            }
            else if (Global.windowWidth > 640)
            {
                s += "It's a dark night in a musty ruin, and a new threat";
                s += " awaits. Still though, there are keys to find, gates to";
                s += " unlock, bridges to raise and polyhedra to chase.";
            }
            else
            {
                s += "It's a dark night in a musty ruin, and a new threat";
                s += " awaits.";
            }
        
            // Only the A and Y buttons get labels here; B and X are given empty strings.
            box.text = s;
            box.AButtonText = "Play";
            box.BButtonText = "";
            box.XButtonText = "";
            box.YButtonText = "Settings";
            // Boxes are appended in the order written, so INTRO2 is the first of this method's
            // boxes in TextBoxList.
            TextBoxList.Add(box);

            
            
            //==============================
            // Guide/Help
            box = new BoxData();
            // The 45 seconds in this text is only words. Nothing in this class sets a timer, so if
            // the delay is changed elsewhere, this string has to be edited to match.
            box.name = "INTRO3";
            box.boxType = 2;  //Basic Box
            box.spoken = "";
            box.title = "Have a Look Around";

            s = "";
            s += "You are trapped up here on the wall, but you can";
            s += " still look around and see what you can see. You";
            s += " will automatically be returned to the menu in 45 seconds.";
            box.text = s;

            box.AButtonText = "Play";
            box.BButtonText = "";
            box.XButtonText = "";
            box.YButtonText = "Settings";

            TextBoxList.Add(box);

            //==============================
            //How to use the help without getting lost
            box = new BoxData();
            box.name = "HELPINFO";
            box.boxType = 2;  //information box
            box.spoken = "";
            box.title = "If You Need Help...";
            s = "";
            s += "You can always press X to see tips,";
            // Only the last phrase follows the input type: "Esc" when keyboard input is on, "Back"
            // otherwise. The first half of the sentence is shared.
            if (Global.KeyboardInput)
            {
                s += " Y to change game settings or Esc to exit.";
            }
            else
            {
                s += " Y to change game settings or Back to exit.";
            }
          
            box.text = s;
            box.AButtonText = "Play";
            box.BButtonText = "";
            // Unlike the intro boxes, HELPINFO gives X the label "Tips", in line with its text.
            box.XButtonText = "Tips";
            box.YButtonText = "Settings";

            TextBoxList.Add(box);

            // These two shared values are set between the help box and the tips. LastTip is 2, the
            // same as the number of tip boxes, TIP1 and TIP2, added below.
            Global.LastTip = 2;
            GamePlay.TipCount = 1;
      
            //==============================
            //TIP1
            box = new BoxData();
            box.name = "TIP1";
            box.boxType = 2;  //information box
            box.spoken = "";
            box.title = "Key Locations";
            s = "";
            s += "It's dark out there, but all the keys are attached to trees and they glow";
            s += " so it shouldn't be too hard to find them.";
            box.text = s;

            // The tip box is passed through SetupTipButtons and replaced by what it returns. The
            // box that reaches TextBoxList is the returned one, and its button labels come from
            // that method rather than from here.
            box = SetupTipButtons(box);

            TextBoxList.Add(box);

            //==============================
            //TIP2
            box = new BoxData();
            box.name = "TIP2";
            box.boxType = 2;  //information box
            box.spoken = "";
            box.title = "Beating the Killflowers"; 
            s = "";
            s += "They are quick and nasty, but if you back away as they strike,";
            s += " so they miss you, the killflowers can't hurt you at all while they are"; 
            s += " resetting."; 
            box.text = s;

            // Same pattern as TIP1: the box added is the one SetupTipButtons returns.
            box = SetupTipButtons(box);

            TextBoxList.Add(box);

            //==============================
            //Didn't get all the Fancy Polys
            box = new BoxData();
            // NOTGOTALL and FINALTEXT set their button labels inline rather than through
            // SetupTipButtons. NOTGOTALL labels X as "Tips"; FINALTEXT leaves X empty.
            box.name = "NOTGOTALL";
            box.boxType = 2;  //Basic Box
            box.spoken = "";
            box.title = "Good, but Not Good Enough";
            s = "";
            s += "To proceed you must";
            // The count of three bumps appears only in this text within this class.
            s += " bump into each of the polyhedra three times."; 
            s += " You missed some, so go down the slide";
            s += " and find the ones you missed, then come here again."; 
            box.text = s;

            box.AButtonText = "Play";
            box.BButtonText = "";
            box.XButtonText = "Tips";
            box.YButtonText = "Settings";

            TextBoxList.Add(box);

            //==============================
            //FINALTEXT
            box = new BoxData();
            box.name = "FINALTEXT";
            box.boxType = 2;  //Basic Box
            box.spoken = "";
            box.title = "Questions Complete!";
            s = "";
            s += "Collect the fancy polyhedra then run into the polywobble to complete the level";
            box.text = s;

            // FINALTEXT labels only A, as "Play"; B, X and Y are empty strings.
            box.AButtonText = "Play";
            box.BButtonText = "";
            box.XButtonText = "";
            box.YButtonText = "";

            TextBoxList.Add(box);

            //==============================
            //Level 2 messages
            //==============================

            //Enter the Polywobble 
            box = new BoxData();
            // Float boxes carry a spoken key and a title but no body text or button labels. The
            // spoken strings "EnterPoly" and "steerToPoly" are stored exactly as given, including
            // their different letter case.
            box.name = "Polywobble";
            box.boxType = 3;  //Floatbox
            box.spoken = "EnterPoly";
            box.title = "Enter the PolyWobble";
            TextBoxList.Add(box);



            //Steer For Polyhedra
            box = new BoxData();
            box.name = "SteerForPoly";
            box.boxType = 3;  //Floatbox
            box.spoken = "steerToPoly";
            box.title = "Steer to the Polyhedra";
            TextBoxList.Add(box);

            //==============================
            //Level Completion
            box = new BoxData();
            box.name = "LEVELCOMPLETE";
            // This is the only box in this method with type 4.
            box.boxType = 4;  //Congrats box
            box.spoken = "";
            box.title = "Level Complete";

            s = "";
            // The tildes and dashes are part of the stored text and are kept exactly as written;
            // nothing in this class interprets them.
            s += "Press A to return to the menu. ~  ~ ----- Best Times -----";
            box.text = s;
 
            // Only A is labelled, as "Menu"; the other three labels are empty.
            box.AButtonText = "Menu";
            box.BButtonText = "";
            box.XButtonText = "";
            box.YButtonText = "";

            TextBoxList.Add(box);

            //==============================
          
        }


        /// <summary>
        /// Appends every hand-placed part of the level to GameParts through AddAGamePart. Each part
        /// gets a new GamePartData, so no setting carries over from one part to the next. Each part
        /// has two sets of transforms, position1/rotation1/scale1 and position2/rotation2/scale2;
        /// parts that set only the first leave the second at whatever GamePartData defaults to.
        /// Names are not unique: KEYHOLE0, POST0, WALL0, BRIDGE1, KEYHOLE2, KEYHOLE3 and POST3 each
        /// appear more than once.
        /// </summary>
        internal void AddStaticModelsToList(string levelName, ContentManager Content)
        {
            name = levelName;
            // 1.5708 is π/2 to four decimals. Rot90 is shared by many parts below, and Scale20 is
            // used by all twelve spinners.
            Vector3 Rot90 = new Vector3(0, 1.5708f, 0);
            Vector3 Scale20 = new Vector3(20, 20, 20);

            GamePartData gamePartData;

            // The spinner texture path is loaded once per spinner. The XNA ContentManager returns
            // its cached asset for a path it has already loaded, so all twelve spinners share one
            // texture.
            string pathname = "Models\\SpinTex2";
            gamePartData = new GamePartData();
            gamePartData.name = "SPINNER1";
            gamePartData.xFile = "spinner2";
            gamePartData.position1 = new Vector3(2799.0f, 40.5f, -693.01f); 
            gamePartData.rotation1 = Rot90;
            gamePartData.scale1 = Scale20;
            gamePartData.texture = Content.Load<Texture2D>(pathname);
            // The first two spinners sit at y 40.5 with position2 of zero. SPINNER3 to SPINNER12
            // sit at y 240.5 with position2 of (0, 200, 0); the 200 equals the height gap between
            // the two groups.
            gamePartData.position2  = new Vector3(0, 0, 0);
            AddAGamePart(gamePartData);

            gamePartData = new GamePartData();
            gamePartData.name = "SPINNER2";
            gamePartData.xFile = "spinner2";
            gamePartData.position1 = new Vector3(600.9f, 40.5f, -251.08f);
            gamePartData.rotation1 = Rot90;
            gamePartData.scale1 = Scale20;          
            gamePartData.texture = Content.Load<Texture2D>(pathname);
            gamePartData.position2 = new Vector3(0, 0, 0);
            AddAGamePart(gamePartData);

            gamePartData = new GamePartData();
            gamePartData.name = "SPINNER3";
            gamePartData.xFile = "spinner2";       
            gamePartData.position1 = new Vector3(901.67f, 240.5f, -434.62f); 
            gamePartData.rotation1 = Rot90;       
            gamePartData.scale1 = Scale20;        
            gamePartData.texture = Content.Load<Texture2D>(pathname);
            gamePartData.position2 = new Vector3(0, 200, 0);
            AddAGamePart(gamePartData);

            gamePartData = new GamePartData();
            gamePartData.name = "SPINNER4";
            gamePartData.xFile = "spinner2";
            gamePartData.position1 = new Vector3(557.61f, 240.5f, -749.2f);
            gamePartData.rotation1 = Rot90;     
            gamePartData.scale1 = Scale20;   
            gamePartData.texture = Content.Load<Texture2D>(pathname);
            gamePartData.position2 = new Vector3(0, 200, 0);
            AddAGamePart(gamePartData);

            gamePartData = new GamePartData();
            gamePartData.name = "SPINNER5";
            gamePartData.xFile = "spinner2";
            gamePartData.position1 = new Vector3(664.92f, 240.5f, -943.9f);  
            gamePartData.rotation1 = Rot90;    
            gamePartData.scale1 = Scale20;     
            gamePartData.texture = Content.Load<Texture2D>(pathname);
            gamePartData.position2 = new Vector3(0, 200, 0);
            AddAGamePart(gamePartData);

            gamePartData = new GamePartData();
            gamePartData.name = "SPINNER6";
            gamePartData.xFile = "spinner2";
            gamePartData.position1 = new Vector3(300.36f, 240.5f, -909.16f);  
            gamePartData.rotation1 = Rot90;    
            gamePartData.scale1 = Scale20;    
            gamePartData.texture = Content.Load<Texture2D>(pathname);
            gamePartData.position2 = new Vector3(0, 200, 0);
            AddAGamePart(gamePartData);

            gamePartData = new GamePartData();
            gamePartData.name = "SPINNER7";
            gamePartData.xFile = "spinner2";
            gamePartData.position1 = new Vector3(861.52f, 240.5f, -430.04f);  
            gamePartData.rotation1 = Rot90;     
            gamePartData.scale1 = Scale20;  
            gamePartData.texture = Content.Load<Texture2D>(pathname);
            gamePartData.position2 = new Vector3(0, 200, 0);
            AddAGamePart(gamePartData);

            gamePartData = new GamePartData();
            gamePartData.name = "SPINNER8";
            gamePartData.xFile = "spinner2";
            gamePartData.position1 = new Vector3(1553.85f, 240.5f, -452.03f); 
            gamePartData.rotation1 = Rot90;     
            gamePartData.scale1 = Scale20;   
            gamePartData.texture = Content.Load<Texture2D>(pathname);
            gamePartData.position2 = new Vector3(0, 200, 0);
            AddAGamePart(gamePartData);

            gamePartData = new GamePartData();
            gamePartData.name = "SPINNER9";
            gamePartData.xFile = "spinner2";
            gamePartData.position1 = new Vector3(1708.36f, 240.5f, -274.31f); 
            gamePartData.rotation1 = Rot90;     
            gamePartData.scale1 = Scale20;   
            gamePartData.texture = Content.Load<Texture2D>(pathname);
            gamePartData.position2 = new Vector3(0, 200, 0);
            AddAGamePart(gamePartData);

            gamePartData = new GamePartData();
            gamePartData.name = "SPINNER10";
            gamePartData.xFile = "spinner2";
            gamePartData.position1 = new Vector3(1830.46f, 240.5f, -536.4f); 
            gamePartData.rotation1 = Rot90;     
            gamePartData.scale1 = Scale20;   
            gamePartData.texture = Content.Load<Texture2D>(pathname);
            gamePartData.position2 = new Vector3(0, 200, 0);
            AddAGamePart(gamePartData);

            gamePartData = new GamePartData();
            gamePartData.name = "SPINNER11";
            gamePartData.xFile = "spinner2";      
            gamePartData.position1 = new Vector3(961.93f, 240.5f, -1461.03f); 
            gamePartData.rotation1 = Rot90;     
            gamePartData.scale1 = Scale20;   
            gamePartData.texture = Content.Load<Texture2D>(pathname);
            gamePartData.position2 = new Vector3(0, 200, 0);
            AddAGamePart(gamePartData);

            gamePartData = new GamePartData();
            gamePartData.name = "SPINNER12";
            gamePartData.xFile = "spinner2";     
            gamePartData.position1 = new Vector3(1187.52f, 240.5f, -1847.58f); 
            gamePartData.rotation1 = Rot90;    
            gamePartData.scale1 = Scale20;   
            gamePartData.texture = Content.Load<Texture2D>(pathname);
            gamePartData.position2 = new Vector3(0, 200, 0);
            AddAGamePart(gamePartData);



            // Every killflower uses the worm1 model with the same adjustBoundingBoxScale of (0.61,
            // 0.6, 1) and a zero box position. Most repeat position1 as position2. Two do not:
            // KILLFLOWER1 drops from y -0.565 to -3.69, and KILLFLOWER5 moves in x and z from
            // (2041.61, -709.19) to (2002.65, -703.82).
            gamePartData = new GamePartData();
            gamePartData.name = "KILLFLOWER1";
            gamePartData.xFile = "worm1";
            gamePartData.position1 = new Vector3(1430.0f, -0.565f, -1004.0f);
            gamePartData.rotation1 = new Vector3(0, 0, 0);
            gamePartData.scale1 = new Vector3(33, 33, 33);
            gamePartData.adjustBoundingBoxScale = new Vector3(0.61f, 0.60f, 1f);
            gamePartData.adjustBoundingBoxPosition = new Vector3(0, 0, 0);
            gamePartData.position2 = new Vector3(1430.0f, -3.69f, -1004.0f);
            gamePartData.rotation2 = new Vector3(0, 0, 0);
            gamePartData.scale2 = new Vector3(33, 33, 33);
            AddAGamePart(gamePartData);

            gamePartData = new GamePartData();
            gamePartData.name = "KILLFLOWER2";
            gamePartData.xFile = "worm1";       
            gamePartData.position1 = new Vector3(1693.51f, -0.56f, -800.09f);
            gamePartData.rotation1 = new Vector3(0, 0, 0);
            gamePartData.scale1 = new Vector3(33, 33, 33);
            gamePartData.adjustBoundingBoxScale = new Vector3(0.61f, 0.6f, 1f);
            gamePartData.adjustBoundingBoxPosition = new Vector3(0, 0, 0);
            gamePartData.position2 = new Vector3(1693.51f, -0.56f, -800.09f);
            gamePartData.rotation2 = new Vector3(0, 0, 0);
            gamePartData.scale2 = new Vector3(33, 33, 33);
            AddAGamePart(gamePartData);

            gamePartData = new GamePartData();
            gamePartData.name = "KILLFLOWER3";
            gamePartData.xFile = "worm1";  
            gamePartData.position1 = new Vector3(1526.88f, -0.56f, -816.0f);
            gamePartData.rotation1 = new Vector3(0, 0, 0);
            gamePartData.scale1 = new Vector3(33, 33, 33);
            gamePartData.adjustBoundingBoxScale = new Vector3(0.61f, 0.6f, 1f);
            gamePartData.adjustBoundingBoxPosition = new Vector3(0, 0, 0);
            gamePartData.position2 = new Vector3(1526.88f, -0.56f, -816.0f);
            gamePartData.rotation2 = new Vector3(0, 0, 0);
            gamePartData.scale2 = new Vector3(33, 33, 33);
            AddAGamePart(gamePartData);

            gamePartData = new GamePartData();
            gamePartData.name = "KILLFLOWER4";
            gamePartData.xFile = "worm1";   
            gamePartData.position1 = new Vector3(1813.13f, -0.56f, -1068.95f);
            gamePartData.rotation1 = new Vector3(0, 0, 0);
            gamePartData.scale1 = new Vector3(33, 33, 33);
            gamePartData.adjustBoundingBoxScale = new Vector3(0.61f, 0.6f, 1f);
            gamePartData.adjustBoundingBoxPosition = new Vector3(0, 0, 0);
            gamePartData.position2 = new Vector3(1813.13f, -0.56f, -1068.95f);
            gamePartData.rotation2 = new Vector3(0, 0, 0);
            gamePartData.scale2 = new Vector3(33, 33, 33);
            AddAGamePart(gamePartData);

            gamePartData = new GamePartData();
            gamePartData.name = "KILLFLOWER5";
            gamePartData.xFile = "worm1";   
            gamePartData.position1 = new Vector3(2041.61f, -0.56f, -709.19f);
            gamePartData.rotation1 = new Vector3(0, 0, 0);
            gamePartData.scale1 = new Vector3(33, 33, 33);
            gamePartData.adjustBoundingBoxScale = new Vector3(0.61f, 0.6f, 1f);
            gamePartData.adjustBoundingBoxPosition = new Vector3(0, 0, 0);
            gamePartData.position2 = new Vector3(2002.65f, -0.56f, -703.82f);
            gamePartData.rotation2 = new Vector3(0, 0, 0);
            gamePartData.scale2 = new Vector3(33, 33, 33);
            AddAGamePart(gamePartData);

            gamePartData = new GamePartData();
            gamePartData.name = "KILLFLOWER6";
            gamePartData.xFile = "worm1";   
            gamePartData.position1 = new Vector3(1814.25f, -0.56f, -899.49f);
            gamePartData.rotation1 = new Vector3(0, 0, 0);
            gamePartData.scale1 = new Vector3(33, 33, 33);
            gamePartData.adjustBoundingBoxScale = new Vector3(0.61f, 0.6f, 1f);
            gamePartData.adjustBoundingBoxPosition = new Vector3(0, 0, 0);
            gamePartData.position2 = new Vector3(1814.25f, -0.56f, -899.49f);
            gamePartData.rotation2 = new Vector3(0, 0, 0);
            gamePartData.scale2 = new Vector3(33, 33, 33);
            AddAGamePart(gamePartData);

            gamePartData = new GamePartData();
            gamePartData.name = "KILLFLOWER7";
            gamePartData.xFile = "worm1";  
            gamePartData.position1 = new Vector3(2500.19f, -0.56f, -904.14f);
            gamePartData.rotation1 = new Vector3(0, 0, 0);
            gamePartData.scale1 = new Vector3(33, 33, 33);
            gamePartData.adjustBoundingBoxScale = new Vector3(0.61f, 0.6f, 1f);
            gamePartData.adjustBoundingBoxPosition = new Vector3(0, 0, 0);
            gamePartData.position2 = new Vector3(2500.19f, -0.56f, -904.14f);
            gamePartData.rotation2 = new Vector3(0, 0, 0);
            gamePartData.scale2 = new Vector3(33, 33, 33);
            AddAGamePart(gamePartData);

            gamePartData = new GamePartData();
            // Parts are appended in the order written, so KILLFLOWER10 comes before 8 and 9, and
            // 12 before 11; list order does not follow the numbers in the names. This is also the
            // only killflower with a turn, -4 about Y, in both of its sets.
            gamePartData.name = "KILLFLOWER10";
            gamePartData.xFile = "worm1";   
            gamePartData.position1 = new Vector3(2451.45f, -0.56f, -1844.41f);
            gamePartData.rotation1 = new Vector3(0, -4f, 0);
            gamePartData.scale1 = new Vector3(33, 33, 33);
            gamePartData.adjustBoundingBoxScale = new Vector3(0.61f, 0.6f, 1f);
            gamePartData.adjustBoundingBoxPosition = new Vector3(0, 0, 0);
            gamePartData.position2 = new Vector3(2451.45f, -0.56f, -1844.41f);
            gamePartData.rotation2 = new Vector3(0, -4f, 0);
            gamePartData.scale2 = new Vector3(33, 33, 33);
            AddAGamePart(gamePartData);

            gamePartData = new GamePartData();
            gamePartData.name = "KILLFLOWER8";
            gamePartData.xFile = "worm1";   
            gamePartData.position1 = new Vector3(2450.56f, -0.56f, -1499.21f);
            gamePartData.rotation1 = new Vector3(0, 0, 0);
            gamePartData.scale1 = new Vector3(33, 33, 33);
            gamePartData.adjustBoundingBoxScale = new Vector3(0.61f, 0.6f, 1f);
            gamePartData.adjustBoundingBoxPosition = new Vector3(0, 0, 0);
            gamePartData.position2 = new Vector3(2450.56f, -0.56f, -1499.21f);
            gamePartData.rotation2 = new Vector3(0, 0, 0);
            gamePartData.scale2 = new Vector3(33, 33, 33);
            AddAGamePart(gamePartData);

            gamePartData = new GamePartData();
            gamePartData.name = "KILLFLOWER9";
            gamePartData.xFile = "worm1";  
            gamePartData.position1 = new Vector3(2450.98f, -0.56f, -1661.68f);
            gamePartData.rotation1 = new Vector3(0, 0, 0);
            gamePartData.scale1 = new Vector3(33, 33, 33);
            gamePartData.adjustBoundingBoxScale = new Vector3(0.61f, 0.6f, 1f);
            gamePartData.adjustBoundingBoxPosition = new Vector3(0, 0, 0);
            gamePartData.position2 = new Vector3(2450.98f, -0.56f, -1661.68f);
            gamePartData.rotation2 = new Vector3(0, 0, 0);
            gamePartData.scale2 = new Vector3(33, 33, 33);
            AddAGamePart(gamePartData);

            gamePartData = new GamePartData();
            gamePartData.name = "KILLFLOWER12";
            gamePartData.xFile = "worm1";   
            gamePartData.position1 = new Vector3(2300.53f, -0.56f, -1745.78f);
            gamePartData.rotation1 = new Vector3(0, 0, 0);
            gamePartData.scale1 = new Vector3(33, 33, 33);
            gamePartData.adjustBoundingBoxScale = new Vector3(0.61f, 0.6f, 1f);
            gamePartData.adjustBoundingBoxPosition = new Vector3(0, 0, 0);
            gamePartData.position2 = new Vector3(2300.53f, -0.56f, -1745.78f);
            gamePartData.rotation2 = new Vector3(0, 0, 0);
            gamePartData.scale2 = new Vector3(33, 33, 33);
            AddAGamePart(gamePartData);

            gamePartData = new GamePartData();
            gamePartData.name = "KILLFLOWER11";
            gamePartData.xFile = "worm1"; 
            gamePartData.position1 = new Vector3(2300.55f, -0.56f, -1579.29f);
            gamePartData.rotation1 = new Vector3(0, 0, 0);
            gamePartData.scale1 = new Vector3(33, 33, 33);
            gamePartData.adjustBoundingBoxScale = new Vector3(0.61f, 0.6f, 1f);
            gamePartData.adjustBoundingBoxPosition = new Vector3(0, 0, 0);
            gamePartData.position2 = new Vector3(2300.55f, -0.56f, -1579.29f);
            gamePartData.rotation2 = new Vector3(0, 0, 0);
            gamePartData.scale2 = new Vector3(33, 33, 33);
            AddAGamePart(gamePartData);

            gamePartData = new GamePartData();
            gamePartData.name = "KILLFLOWER13";
            gamePartData.xFile = "worm1";
            gamePartData.position1 = new Vector3(2196.02f, -0.56f, -1659.49f);
            gamePartData.rotation1 = new Vector3(0, 0, 0);
            gamePartData.scale1 = new Vector3(33, 33, 33);
            gamePartData.adjustBoundingBoxScale = new Vector3(0.61f, 0.6f, 1f);
            gamePartData.adjustBoundingBoxPosition = new Vector3(0, 0, 0);
            gamePartData.position2 = new Vector3(2196.02f, -0.56f, -1659.49f);
            gamePartData.rotation2 = new Vector3(0, 0, 0);
            gamePartData.scale2 = new Vector3(33, 33, 33);
            AddAGamePart(gamePartData);

            gamePartData = new GamePartData();
            gamePartData.name = "KILLFLOWER14";
            gamePartData.xFile = "worm1";
            // KILLFLOWER14 differs from the other killflowers: it stands at y 199.44 rather than
            // near -0.56, and it is scaled 40 in every axis rather than 33.
            gamePartData.position1 = new Vector3(152.79f, 199.44f, -149.63f);
            gamePartData.rotation1 = new Vector3(0, 0, 0);
            gamePartData.scale1 = new Vector3(40, 40, 40);
            gamePartData.adjustBoundingBoxScale = new Vector3(0.61f, 0.6f, 1f);
            gamePartData.adjustBoundingBoxPosition = new Vector3(0, 0, 0);
            gamePartData.position2 = new Vector3(152.79f, 199.44f, -149.63f);
            gamePartData.rotation2 = new Vector3(0, 0, 0);
            gamePartData.scale2 = new Vector3(40, 40, 40);
            AddAGamePart(gamePartData);



            // Keyholes, keys, walls, posts and bridges share the number in their names, as in
            // KEYHOLE1, POST1, BRIDGE1 and KEY1. Group 0 has four parts named KEYHOLE0, four named
            // POST0 and two named WALL0.
            gamePartData = new GamePartData();
            gamePartData.name = "KEYHOLE0";
            gamePartData.xFile = "keyupright";
            gamePartData.position1 = new Vector3(1693.77f, 18.31f, -1609.56f);
            gamePartData.rotation1 = new Vector3(0, 0.0001f, 0);

            gamePartData.scale1 = new Vector3(0.33f, 0.45f, 0.33f);
            AddAGamePart(gamePartData);

            gamePartData = new GamePartData();
            gamePartData.name = "KEY0";
            gamePartData.xFile = "keyupright";
            gamePartData.position1 = new Vector3(2055.55f, 18.44f, -2045.63f);
            // Each KEYn is placed a few units from APPLETREEn and 18 to 25 units above that tree's
            // base. For example, KEY0 at (2055.55, 18.44, -2045.63) sits beside APPLETREE0 at
            // (2058.72, 0, -2040.69). Each key's position2 is only a small offset from position1:
            // for KEY0, 0.88 in x and 2.12 in z, about 2.3 units.
            gamePartData.position2 = new Vector3(2056.43f, 18.44f, -2043.51f);
            gamePartData.rotation1 = new Vector3(0, 3.6f, 0);
            gamePartData.scale1 = new Vector3(0.48f, 0.6f, 0.48f);
            AddAGamePart(gamePartData);

            gamePartData = new GamePartData();
            gamePartData.name = "KEYHOLE0";
            gamePartData.xFile = "keyupright";
            gamePartData.position1 = new Vector3(1693.58f, 18.88f, -1491.32f);
            gamePartData.rotation1 = new Vector3(0, 0.0001f, 0);

            gamePartData.scale1 = new Vector3(0.33f, 0.45f, 0.33f);
            AddAGamePart(gamePartData);

            gamePartData = new GamePartData();
            gamePartData.name = "WALL0";
            gamePartData.xFile = "barrier";
            gamePartData.textureName = "redStone";
            // This wall's position2 moves it 139 units along x, from 1808.75 to 1947.75. Its
            // rotation and scale are the same in both sets.
            gamePartData.position1 = new Vector3(1808.75f, -10, -1538.84f);
            gamePartData.rotation1 = new Vector3(0, (3.1395f), 0);
            gamePartData.scale1 = new Vector3(2.6f, 11.3f, -0.2f);
            gamePartData.adjustBoundingBoxScale = new Vector3(1.11f, 1.01f, 50);
            gamePartData.adjustBoundingBoxPosition = new Vector3(0, 0, 0);
            gamePartData.position2 = new Vector3(1947.75f, -10, -1538.84f);
            gamePartData.rotation2 = new Vector3(0, (3.1395f), 0);
            gamePartData.scale2 = new Vector3(2.6f, 11.3f, -0.2f);
            AddAGamePart(gamePartData);

            gamePartData = new GamePartData();
            gamePartData.name = "POST0";
            gamePartData.xFile = "post";     
            // Each KEYHOLE0 stands within about 5 units of a POST0. For example, the keyhole at
            // (1693.58, -1491.32) is next to this post at (1693.13, -1495.79) in x and z.
            gamePartData.position1 = new Vector3(1693.13f, 0.0f, -1495.79f);
            gamePartData.rotation1 = Rot90;
            gamePartData.scale1 = new Vector3(1.0f, 1.0f, 1.0f);
            gamePartData.adjustBoundingBoxScale = new Vector3(1, 1, 1);
            gamePartData.adjustBoundingBoxPosition = new Vector3(0, 0, 0);
            gamePartData.position2 = new Vector3(1693.13f, 0.0f, -1495.79f);
            gamePartData.rotation2 = Rot90;
            gamePartData.scale2 = new Vector3(1.0f, 1.0f, 1.0f);
            AddAGamePart(gamePartData);

            gamePartData = new GamePartData();
            gamePartData.name = "POST0";
            gamePartData.xFile = "post";     
            gamePartData.position1 = new Vector3(1693.92f, 0.0f, -1604.96f);
            gamePartData.rotation1 = Rot90;
            gamePartData.scale1 = new Vector3(1.0f, 1.0f, 1.0f);
            gamePartData.adjustBoundingBoxScale = new Vector3(1, 1, 1);
            gamePartData.adjustBoundingBoxPosition = new Vector3(0, 0, 0);
            gamePartData.position2 = new Vector3(1693.92f, 0.0f, -1604.96f);
            gamePartData.rotation2 = Rot90;
            gamePartData.scale2 = new Vector3(1.0f, 1.0f, 1.0f);
            AddAGamePart(gamePartData);

            gamePartData = new GamePartData();
            gamePartData.name = "KEYHOLE0";
            gamePartData.xFile = "keyupright";
            gamePartData.position1 = new Vector3(1891.27f, 18.0f, -1604.48f);
            gamePartData.rotation1 = new Vector3(0.0688f, -1.5687f, 0);
            gamePartData.scale1 = new Vector3(0.33f, 0.45f, 0.33f);
            AddAGamePart(gamePartData);

            gamePartData = new GamePartData();
            gamePartData.name = "KEY999";
            gamePartData.xFile = "keyupright";
            // KEY999 has the same x, z, rotation and scale as KEY0 but sits 136.88 units lower, at
            // y -118.44. It is the only part in this method whose visible flag is set to false.
            gamePartData.position1 = new Vector3(2055.55f, -118.44f, -2045.63f);
            gamePartData.rotation1 = new Vector3(0, 3.6f, 0);
            gamePartData.scale1 = new Vector3(0.48f, 0.6f, 0.48f);
            gamePartData.visible = false;
            AddAGamePart(gamePartData);

            gamePartData = new GamePartData();
            gamePartData.name = "KEYHOLE0";
            gamePartData.xFile = "keyupright";
            gamePartData.position1 = new Vector3(2008.86f, 18.0f, -1706.75f);
            gamePartData.rotation1 = new Vector3(0.0688f, 1.5688f, 0);
            gamePartData.scale1 = new Vector3(0.33f, 0.45f, 0.33f);
            AddAGamePart(gamePartData);

            gamePartData = new GamePartData();
            gamePartData.name = "WALL0";
            gamePartData.xFile = "barrier";
            gamePartData.textureName = "redStone";
            // The second WALL0 is turned about a quarter turn relative to the first. Its position2
            // moves it 119 units along -z, from -1586.19 to -1705.19.
            gamePartData.position1 = new Vector3(1945.78f, -10, -1586.19f);
            gamePartData.rotation1 = new Vector3(0, (1.5395f), 0);
            gamePartData.scale1 = new Vector3(2.6f, 11.3f, -0.2f);
            gamePartData.adjustBoundingBoxScale = new Vector3(1.11f, 1.01f, 50);
            gamePartData.adjustBoundingBoxPosition = new Vector3(0, 0, 0);
            gamePartData.position2 = new Vector3(1945.78f, -10, -1705.19f);
            gamePartData.rotation2 = new Vector3(0, (1.5395f), 0);
            gamePartData.scale2 = new Vector3(2.6f, 11.3f, -0.2f);
            AddAGamePart(gamePartData);

            gamePartData = new GamePartData();
            gamePartData.name = "POST0";
            gamePartData.xFile = "post";     
            // These two posts set only the first transform set, unlike the two POST0 parts above,
            // which copy it into the second set explicitly.
            gamePartData.position1 = new Vector3(2005.3f, 0.0f, -1706.42f);
            gamePartData.rotation1 = Rot90;
            gamePartData.scale1 = new Vector3(1.0f, 1.0f, 1.0f);
            AddAGamePart(gamePartData);

            gamePartData = new GamePartData();
            gamePartData.name = "POST0";
            gamePartData.xFile = "post";     
            gamePartData.position1 = new Vector3(1895.4f, 0.0f, -1604.3f);
            gamePartData.rotation1 = Rot90;
            gamePartData.scale1 = new Vector3(1.0f, 1.0f, 1.0f);
            AddAGamePart(gamePartData);

            gamePartData = new GamePartData();
            gamePartData.name = "KEYHOLE1";
            gamePartData.xFile = "keyupright";
            // Group 1's keyhole and post stand at y 317.5 and 300. Besides a Y turn of 3.8626, the
            // keyhole has small tilts about X and Z.
            gamePartData.position1 = new Vector3(1387.53f, 317.5f, -1417.55f);
            gamePartData.rotation1 = new Vector3(-0.0156f, 3.8626f, -0.0422f);

            gamePartData.scale1 = new Vector3(0.33f, 0.45f, 0.33f);
            gamePartData.adjustBoundingBoxScale = new Vector3(1, 1, 1);
            gamePartData.adjustBoundingBoxPosition = new Vector3(0, 0, 0);
            gamePartData.position2 = new Vector3(1387.53f, 317.5f, -1417.55f);
            gamePartData.rotation2 = new Vector3(-0.0156f, 3.8626f, -0.0422f);
            gamePartData.scale2 = new Vector3(0.33f, 0.45f, 0.33f);
            AddAGamePart(gamePartData);

            gamePartData = new GamePartData();
            gamePartData.name = "BRIDGE1";
            gamePartData.xFile = "bridge";
            // Each BRIDGE1 differs between its two sets only in y, rising from -13 to 301, a
            // change of 314. BRIDGE4 further down rises from -13 to 201, a change of 214. The
            // three BRIDGE1 parts differ in x scale: 3.31, 4.46 and 3.37.
            gamePartData.position1 = new Vector3(1945.36f, -13, -1053.92f);
            gamePartData.rotation1 = new Vector3(-0, 0, 0);
            gamePartData.scale1 = new Vector3(3.31f, 1.01f, 2.31f);
            gamePartData.adjustBoundingBoxScale = new Vector3(1.05f, 6.1f, 0.41f);
            gamePartData.adjustBoundingBoxPosition = new Vector3(0, -4.88f, 0);
            gamePartData.position2 = new Vector3(1945.36f, 301, -1053.92f);

            gamePartData.rotation2 = new Vector3(-0, 0, 0);
            gamePartData.scale2 = new Vector3(3.31f, 1.01f, 2.31f);
            AddAGamePart(gamePartData);

            gamePartData = new GamePartData();
            gamePartData.name = "BRIDGE1";
            gamePartData.xFile = "bridge";
            gamePartData.position1 = new Vector3(1285.97f, -13, -1050.81f);
            gamePartData.rotation1 = new Vector3(-0, 0, 0);
            gamePartData.scale1 = new Vector3(4.46f, 1.01f, 2.31f);
            gamePartData.adjustBoundingBoxScale = new Vector3(1.05f, 6.1f, 0.41f);
            gamePartData.adjustBoundingBoxPosition = new Vector3(0, -4.88f, 0);
            gamePartData.position2 = new Vector3(1285.97f, 301, -1050.81f);

            gamePartData.rotation2 = new Vector3(-0, 0, 0);
            gamePartData.scale2 = new Vector3(4.46f, 1.01f, 2.31f);
            AddAGamePart(gamePartData);

            gamePartData = new GamePartData();
            gamePartData.name = "BRIDGE1";
            gamePartData.xFile = "bridge";
            gamePartData.position1 = new Vector3(1649.07f, -13, -1340.96f);
            gamePartData.rotation1 = Rot90;
            gamePartData.scale1 = new Vector3(3.37f, 1.01f, 2.31f);
            gamePartData.adjustBoundingBoxScale = new Vector3(1.05f, 6.1f, 0.41f);
            gamePartData.adjustBoundingBoxPosition = new Vector3(0, -4.88f, 0);
            gamePartData.position2 = new Vector3(1649.07f, 301, -1340.96f);
            gamePartData.rotation2 = Rot90;
            gamePartData.scale2 = new Vector3(3.37f, 1.01f, 2.31f);
            AddAGamePart(gamePartData);

            gamePartData = new GamePartData();
            gamePartData.name = "POST1";
            gamePartData.xFile = "post";     
            gamePartData.position1 = new Vector3(1391.78f, 300.0f, -1414.91f);
            gamePartData.rotation1 = new Vector3(0,0.9677f, 0);
            gamePartData.scale1 = new Vector3(1.0f, 1.0f, 1.0f);
            gamePartData.adjustBoundingBoxScale = new Vector3(1, 1, 1);
            gamePartData.adjustBoundingBoxPosition = new Vector3(0, 0, 0);
            gamePartData.position2 = new Vector3(1391.78f, 300.0f, -1414.91f);
            gamePartData.rotation2 = new Vector3(0, 0.9677f, 0);
            gamePartData.scale2 = new Vector3(1.0f, 1.0f, 1.0f);
            AddAGamePart(gamePartData);

            gamePartData = new GamePartData();
            gamePartData.name = "KEY1";
            gamePartData.xFile = "keyupright";
            gamePartData.position1 = new Vector3(1842.12f, 20.38f, -2048.39f);
            gamePartData.position2 = new Vector3(1843.68f, 20.38f, -2048.39f);
            gamePartData.rotation1 = new Vector3(-0.0524f, -1.5928f, -0.0349f);
            gamePartData.scale1 = new Vector3(0.48f, 0.6f, 0.48f);
            AddAGamePart(gamePartData);

            gamePartData = new GamePartData();
            gamePartData.name = "KEYHOLE2";
            gamePartData.xFile = "keyupright";
            // The two KEYHOLE2 parts stand about 9.8 units apart at the same height, 317.06: 0.57
            // apart in x and 9.75 in z. BAR2 and POST2 are placed between and beside them.
            gamePartData.position1 = new Vector3(2106.12f, 317.06f, -446.0f);
            gamePartData.rotation1 = new Vector3(0, 0.0001f, 0);
            gamePartData.scale1 = new Vector3(0.33f, 0.45f, 0.33f);
            gamePartData.adjustBoundingBoxScale = new Vector3(1, 1, 1);
            gamePartData.adjustBoundingBoxPosition = new Vector3(0, 0, 0);
            gamePartData.position2 = new Vector3(2106.12f, 317.06f, -446.0f);
            gamePartData.rotation2 = new Vector3(0, 0.0001f, 0);
            gamePartData.scale2 = new Vector3(0.33f, 0.45f, 0.33f);
            AddAGamePart(gamePartData);

            gamePartData = new GamePartData();
            gamePartData.name = "KEY2";
            gamePartData.xFile = "keyupright";
            gamePartData.position1 = new Vector3(1250.62f, 325.0f, -467.79f);
            gamePartData.position2 = new Vector3(1251.9f, 325.0f, -464.32f);
            gamePartData.rotation1 = new Vector3(-0.0524f, -2.7053f, -0.0349f);
            gamePartData.scale1 = new Vector3(0.48f, 0.6f, 0.48f);
            AddAGamePart(gamePartData);
            
            gamePartData = new GamePartData();
            gamePartData.name = "KEYHOLE2";
            gamePartData.xFile = "keyupright";
            gamePartData.position1 = new Vector3(2106.69f, 317.06f, -455.75f);
            gamePartData.rotation1 = new Vector3(0, 0.0001f, 0);
            gamePartData.scale1 = new Vector3(0.33f, 0.45f, 0.33f);
            gamePartData.adjustBoundingBoxScale = new Vector3(1, 1, 1);
            gamePartData.adjustBoundingBoxPosition = new Vector3(0, 0, 0);
            gamePartData.position2 = new Vector3(2106.69f, 317.06f, -455.75f);
            gamePartData.rotation2 = new Vector3(0, 0.0001f, 0);
            gamePartData.scale2 = new Vector3(0.33f, 0.45f, 0.33f);
            AddAGamePart(gamePartData);

            gamePartData = new GamePartData();
            gamePartData.name = "BAR2";
            gamePartData.xFile = "rod";   
            gamePartData.position1 = new Vector3(2095.38f, 326.25f, -447.87f);
            // BAR2 changes only its x scale between the two sets, from 1.61 to 0.23. It is one of
            // the few parts here with a non-zero adjustBoundingBoxPosition, (-21.75, 21.55,
            // 18.52).
            gamePartData.rotation1 = new Vector3(1.6164f, 3.1061f, 3.1438f);
            gamePartData.scale1 = new Vector3(1.61f, 0.5f, 0.5f);
            gamePartData.adjustBoundingBoxScale = new Vector3(1.2f, 6.19f, 15.5f);
            gamePartData.adjustBoundingBoxPosition = new Vector3(-21.75f, 21.55f, 18.52f);
            gamePartData.position2 = new Vector3(2095.38f, 326.25f, -447.87f);
            gamePartData.rotation2 = new Vector3(1.6164f, 3.1061f, 3.1438f);
            gamePartData.scale2 = new Vector3(0.23f, 0.5f, 0.5f);
            AddAGamePart(gamePartData);

            gamePartData = new GamePartData();
            gamePartData.name = "POST2";
            gamePartData.xFile = "post";     
            gamePartData.position1 = new Vector3(2106.51f, 300.0f, -450.66f);
            gamePartData.rotation1 = Rot90;
            gamePartData.scale1 = new Vector3(1.0f, 1.0f, 1.0f);
            gamePartData.adjustBoundingBoxScale = new Vector3(1, 1, 1);
            gamePartData.adjustBoundingBoxPosition = new Vector3(0, 0, 0);
            gamePartData.position2 = new Vector3(2106.51f, 300.0f, -450.66f);
            gamePartData.rotation2 = Rot90;
            gamePartData.scale2 = new Vector3(1.0f, 1.0f, 1.0f);
            AddAGamePart(gamePartData);


            gamePartData = new GamePartData();
            gamePartData.name = "KEYHOLE3";
            gamePartData.xFile = "keyupright";
            // The two KEYHOLE3 parts stand at x 1091.45 and 1209.29, and WALL3 lies between them
            // at x 1156.6. Each POST3 is within about 5 units of one of these keyholes.
            gamePartData.position1 = new Vector3(1091.45f, 18.25f, -593.22f);
            gamePartData.rotation1 = new Vector3(0, -1.5874f, 0);

            gamePartData.scale1 = new Vector3(0.33f, 0.45f, 0.33f);
            AddAGamePart(gamePartData);

            gamePartData = new GamePartData();
            gamePartData.name = "KEY3";
            gamePartData.xFile = "keyupright";
            gamePartData.position1 = new Vector3(246.88f, 225f, -2036.93f);
            gamePartData.position2 = new Vector3(246.07f, 225f, -2038.34f);
            gamePartData.rotation1 = new Vector3(-0.1063f, 3.5687f, 0.0375f);
            gamePartData.scale1 = new Vector3(0.48f, 0.6f, 0.48f);
            AddAGamePart(gamePartData);

            gamePartData = new GamePartData();
            gamePartData.name = "KEYHOLE3";
            gamePartData.xFile = "keyupright";
            gamePartData.position1 = new Vector3(1209.29f, 19.5f, -704.81f);
            gamePartData.rotation1 = new Vector3(0, 1.5126f, 0);

            gamePartData.scale1 = new Vector3(0.33f, 0.45f, 0.33f);
            AddAGamePart(gamePartData);

            gamePartData = new GamePartData();
            gamePartData.name = "WALL3";
            gamePartData.xFile = "barrier";
            gamePartData.textureName = "redStone";
            // WALL3 is taller than the group 0 walls, with a y scale of 20.97 against 11.3. Its
            // position2 moves it 129 units along -z, from -581.58 to -710.58.
            gamePartData.position1 = new Vector3(1156.6f, -9, -581.58f);
            gamePartData.rotation1 = new Vector3(0, (1.5926f), 0);
            gamePartData.scale1 = new Vector3(2.6f, 20.97f, -0.25f);
            gamePartData.adjustBoundingBoxScale = new Vector3(1.11f, 1.01f, 50);
            gamePartData.adjustBoundingBoxPosition = new Vector3(0, 0, 0);
            gamePartData.position2 = new Vector3(1156.6f, -9, -710.58f);
           
            gamePartData.rotation2 = new Vector3(0, (1.5926f), 0);
            gamePartData.scale2 = new Vector3(2.6f, 20.97f, -0.25f);
            AddAGamePart(gamePartData);
            
            gamePartData = new GamePartData();
            gamePartData.name = "POST3";
            gamePartData.xFile = "post";     
            gamePartData.position1 = new Vector3(1205.54f, 0.0f, -704.77f);
            gamePartData.rotation1 = Rot90;
            gamePartData.scale1 = new Vector3(1.0f, 1.0f, 1.0f);
            AddAGamePart(gamePartData);

            gamePartData = new GamePartData();
            gamePartData.name = "POST3";
            gamePartData.xFile = "post";     
            gamePartData.position1 = new Vector3(1095.92f, 0.0f, -593.55f);
            gamePartData.rotation1 = Rot90;
            gamePartData.scale1 = new Vector3(1.0f, 1.0f, 1.0f);
            AddAGamePart(gamePartData);

            gamePartData = new GamePartData();
            gamePartData.name = "KEYHOLE4";
            gamePartData.xFile = "keyupright";
            // KEYHOLE4 and POST4 stand about 5 units apart near y 300. BRIDGE4, though it shares
            // the group number, is placed far away at (410.56, -429.17) in x and z.
            gamePartData.position1 = new Vector3(349.19f, 318.75f, -1111.4f);
            gamePartData.rotation1 = new Vector3(0, 2.9938f, 0);

            gamePartData.scale1 = new Vector3(0.33f, 0.45f, 0.33f);
            gamePartData.adjustBoundingBoxScale = new Vector3(1, 1, 1);
            gamePartData.adjustBoundingBoxPosition = new Vector3(0, 0, 0);
            gamePartData.position2 = new Vector3(349.19f, 318.75f, -1111.4f);
            gamePartData.rotation2 = new Vector3(0, 2.9938f, 0);
            gamePartData.scale2 = new Vector3(0.33f, 0.45f, 0.33f);
            AddAGamePart(gamePartData);

            gamePartData = new GamePartData();
            gamePartData.name = "BRIDGE4";
            gamePartData.xFile = "bridge";
            gamePartData.position1 = new Vector3(410.56f, -13, -429.17f);
            gamePartData.rotation1 = new Vector3(-0, 0.7375f, 0);
            gamePartData.scale1 = new Vector3(5.42f, 1.01f, 2.31f);
            gamePartData.adjustBoundingBoxScale = new Vector3(1.05f, 6.1f, 0.41f);
            gamePartData.adjustBoundingBoxPosition = new Vector3(0, -4.88f, 0);
            gamePartData.position2 = new Vector3(410.56f, 201, -429.17f);

            gamePartData.rotation2 = new Vector3(-0, 0.7375f, 0);
            gamePartData.scale2 = new Vector3(5.42f, 1.01f, 2.31f);
            AddAGamePart(gamePartData);

            gamePartData = new GamePartData();
            gamePartData.name = "POST4";
            gamePartData.xFile = "post";   
            gamePartData.position1 = new Vector3(350.13f, 300.0f, -1106.32f);
            // new Vector3(0, 1.5708f, 0) has the same value as Rot90, so either form gives this
            // post the same rotation.
            gamePartData.rotation1 = new Vector3(0, 1.5708f, 0);
            gamePartData.scale1 = new Vector3(1.0f, 1.0f, 1.0f);
            gamePartData.adjustBoundingBoxScale = new Vector3(1, 1, 1);
            gamePartData.adjustBoundingBoxPosition = new Vector3(0, 0, 0);
            gamePartData.position2 = new Vector3(350.13f, 300.0f, -1106.32f);
            gamePartData.rotation2 = new Vector3(0, 1.5708f, 0);
            gamePartData.scale2 = new Vector3(1.0f, 1.0f, 1.0f);
            AddAGamePart(gamePartData);

            gamePartData = new GamePartData();
            gamePartData.name = "KEY4";
            gamePartData.xFile = "keyupright";
            gamePartData.position1 = new Vector3(2183.5f, 321.0f, -322.35f);
            gamePartData.position2 = new Vector3(2184.16f, 321.0f, -321.01f);
            gamePartData.rotation1 = new Vector3(-0.0524f, -2.7053f, -0.0349f);
            gamePartData.scale1 = new Vector3(0.48f, 0.6f, 0.48f);
            AddAGamePart(gamePartData);

            gamePartData = new GamePartData();
            // All five apple trees share a scale of 4.6 and a bounding box adjustment of (0.12,
            // 0.5, 0.12), and each repeats position1 as position2. Trees 0 and 1 stand at y 0,
            // tree 3 at 200, and trees 2 and 4 at 300.
            gamePartData.name = "APPLETREE0";
            gamePartData.xFile = "appletree";
            gamePartData.position1 = new Vector3(2058.72f, 0, -2040.69f);
            gamePartData.rotation1 = new Vector3(0, 1.5708f, 0);

            gamePartData.scale1 = new Vector3(4.6f, 4.6f, 4.6f);
            gamePartData.adjustBoundingBoxScale = new Vector3(0.12f, 0.5f, 0.12f);
            gamePartData.adjustBoundingBoxPosition = new Vector3(0, 0, 0);
            gamePartData.position2 = new Vector3(2058.72f, 0, -2040.69f);
            gamePartData.rotation2 = new Vector3(0, 1.5708f, 0);
            gamePartData.scale2 = new Vector3(4.6f, 4.6f, 4.6f);
            AddAGamePart(gamePartData);

            gamePartData = new GamePartData();
            gamePartData.name = "APPLETREE1";
            gamePartData.xFile = "appletree";
            gamePartData.position1 = new Vector3(1848.03f, 0, -2048.68f);
            gamePartData.rotation1 = new Vector3(0, 1.5708f, 0);

            gamePartData.scale1 = new Vector3(4.6f, 4.6f, 4.6f);
            gamePartData.adjustBoundingBoxScale = new Vector3(0.12f, 0.5f, 0.12f);
            gamePartData.adjustBoundingBoxPosition = new Vector3(0, 0, 0);
            gamePartData.position2 = new Vector3(1848.03f, 0, -2048.68f);
            gamePartData.rotation2 = new Vector3(0, 1.5708f, 0);
            gamePartData.scale2 = new Vector3(4.6f, 4.6f, 4.6f);
            AddAGamePart(gamePartData);

            gamePartData = new GamePartData();
            gamePartData.name = "APPLETREE2";
            gamePartData.xFile = "appletree";
            gamePartData.position1 = new Vector3(1254.17f, 300.0f, -460.92f);
            gamePartData.rotation1 = new Vector3(0, 1.5708f, 0);
            gamePartData.scale1 = new Vector3(4.6f, 4.6f, 4.6f);
            gamePartData.adjustBoundingBoxScale = new Vector3(0.12f, 0.5f, 0.12f);
            gamePartData.adjustBoundingBoxPosition = new Vector3(0, 0, 0);
            gamePartData.position2 = new Vector3(1254.17f, 300.0f, -460.92f);
            gamePartData.rotation2 = new Vector3(0, 1.5708f, 0);
            gamePartData.scale2 = new Vector3(4.6f, 4.6f, 4.6f);
            AddAGamePart(gamePartData);

            gamePartData = new GamePartData();
            gamePartData.name = "APPLETREE3";
            gamePartData.xFile = "appletree";
            gamePartData.position1 = new Vector3(244.37f, 200.0f, -2041.84f);
            gamePartData.rotation1 = new Vector3(0, 1.5708f, 0);

            gamePartData.scale1 = new Vector3(4.6f, 4.6f, 4.6f);
            gamePartData.adjustBoundingBoxScale = new Vector3(0.12f, 0.5f, 0.12f);
            gamePartData.adjustBoundingBoxPosition = new Vector3(0, 0, 0);
            gamePartData.position2 = new Vector3(244.37f, 200.0f, -2041.84f);
            gamePartData.rotation2 = new Vector3(0, 1.5708f, 0);
            gamePartData.scale2 = new Vector3(4.6f, 4.6f, 4.6f);
            AddAGamePart(gamePartData);

            gamePartData = new GamePartData();
            gamePartData.name = "APPLETREE4";
            gamePartData.xFile = "appletree";
            gamePartData.position1 = new Vector3(2186.82f, 300, -317.35f);
            gamePartData.rotation1 = new Vector3(0, 1.5708f, 0);

            gamePartData.scale1 = new Vector3(4.6f, 4.6f, 4.6f);
            gamePartData.adjustBoundingBoxScale = new Vector3(0.12f, 0.5f, 0.12f);
            gamePartData.adjustBoundingBoxPosition = new Vector3(0, 0, 0);
            gamePartData.position2 = new Vector3(2186.82f, 300, -317.35f);
            gamePartData.rotation2 = new Vector3(0, 1.5708f, 0);
            gamePartData.scale2 = new Vector3(4.6f, 4.6f, 4.6f);
            AddAGamePart(gamePartData);

            gamePartData = new GamePartData();
            gamePartData.name = "HOMEPLATE6";
            gamePartData.xFile = "plate";
            gamePartData.position1 = new Vector3(2902.85f, 0, -97.28f);
            gamePartData.rotation1 = new Vector3(0, 1.5708f, 0);

            gamePartData.scale1 = new Vector3(4.42f, 0.35f, 4.45f);
            // This bounding box y adjustment, 244.34, is far larger than any other in this method;
            // the next largest is FLYINGCARPET1's 22.91.
            gamePartData.adjustBoundingBoxScale = new Vector3(1.07f, 244.34f, 1.05f);
            gamePartData.adjustBoundingBoxPosition = new Vector3(0, -9.16f, 0);
            gamePartData.position2 = new Vector3(2902.85f, 0, -97.28f);
            gamePartData.rotation2 = new Vector3(0, 1.5708f, 0);
            gamePartData.scale2 = new Vector3(4.42f, 0.35f, 4.45f);
            AddAGamePart(gamePartData);

            gamePartData = new GamePartData();
            gamePartData.name = "FLYINGCARPET1";
            gamePartData.xFile = "plate";
            gamePartData.position1 = new Vector3(198.1f, 198, -200.9f);
            // FLYINGCARPET1 also uses the plate model. Its rotation components of -6.2832 and
            // -3.1416 equal -2π and -π to four decimals.
            gamePartData.rotation1 = new Vector3(-6.2832f, -3.1416f, 0);
            gamePartData.scale1 = new Vector3(4.45f, 4.86f, 4.56f);
            gamePartData.adjustBoundingBoxScale = new Vector3(0.76f, 22.91f, 0.88f);
            gamePartData.adjustBoundingBoxPosition = new Vector3(-4.27f, -4.72f, 6.48f);
            gamePartData.position2 = new Vector3(198.1f, 198, -200.9f);
            gamePartData.rotation2 = new Vector3(-6.2832f, -3.1416f, 0);
            gamePartData.scale2 = new Vector3(4.45f, 4.86f, 4.56f);
            AddAGamePart(gamePartData);


            gamePartData = new GamePartData();
            gamePartData.name = "FANCYSLIDE2";
            gamePartData.xFile = "slide";
            // FANCYSLIDE2 stands at y 0, FANCYSLIDE3 at y 100 and PAD0 at y 200, each 100 higher
            // than the last.
            gamePartData.position1 = new Vector3(2499.34f, 0, -2551.69f);
            gamePartData.rotation1 = new Vector3(-0, -0.014f, 0);
            gamePartData.scale1 = new Vector3(2.43f, 2.41f, 2.41f);
            gamePartData.adjustBoundingBoxScale = new Vector3(1.24f, 1.8f, 0.48f);
            gamePartData.adjustBoundingBoxPosition = new Vector3(0, 0, 0);
            gamePartData.position2 = new Vector3(2499.34f, 0, -2551.69f);
            gamePartData.rotation2 = new Vector3(-0, -0.014f, 0);
            gamePartData.scale2 = new Vector3(2.43f, 2.41f, 2.41f);
            AddAGamePart(gamePartData);

            gamePartData = new GamePartData();
            gamePartData.name = "FANCYSLIDE3";
            gamePartData.xFile = "slide";
            gamePartData.position1 = new Vector3(2766.73f, 100, -2532.59f);
            gamePartData.rotation1 = new Vector3(0, 0.7875f, 0);
            gamePartData.scale1 = new Vector3(1.72f, 2.41f, 2.41f);
            gamePartData.adjustBoundingBoxScale = new Vector3(1.24f, 1.8f, 0.48f);
            gamePartData.adjustBoundingBoxPosition = new Vector3(0, 0, 0);
            gamePartData.position2 = new Vector3(2766.73f, 100, -2532.59f);
            gamePartData.rotation2 = new Vector3(0, 0.7875f, 0);
            gamePartData.scale2 = new Vector3(1.72f, 2.41f, 2.41f);
            AddAGamePart(gamePartData);

            gamePartData = new GamePartData();
            // PAD0 is the only part here whose second set changes position, rotation and scale at
            // once. It moves about 27 units (12.19 in x and 23.79 in z), turns from 0.2949 to
            // -0.0684 about Y, and shrinks from about 2.3 to 1.5 in x and z.
            gamePartData.name = "PAD0";
            gamePartData.xFile = "pad";
            gamePartData.position1 = new Vector3(2814.28f, 200, -2776.75f);
            gamePartData.rotation1 = new Vector3(0, 0.2949f, 0);
            gamePartData.scale1 = new Vector3(2.3f, 0.1f, 2.31f);
            gamePartData.adjustBoundingBoxScale = new Vector3(1, 1, 1);
            gamePartData.adjustBoundingBoxPosition = new Vector3(0, 0, 0);
            gamePartData.position2 = new Vector3(2802.09f, 200, -2800.54f);
            gamePartData.rotation2 = new Vector3(0, -0.0684f, 0);
            gamePartData.scale2 = new Vector3(1.5f, 0.1f, 1.5f);
            AddAGamePart(gamePartData);


            // Both values are set on the PolyChasePart type itself, so the maximum of 45 and the
            // step of 5 apply to the type as a whole rather than to one chase poly's data.
            PolyChasePart.polyWobbleMaxMaxScale = 45;

            string s;
            BoxData box;

            // lastlevelScale supplies one polyWobbleScale per chase poly, taken by index:
            // CHASEPOLY1 gets 16, CHASEPOLY2 gets 12, CHASEPOLY3 and CHASEPOLY4 get 15, and
            // CHASEPOLY5 gets 16.
            float[] lastlevelScale = { 16, 12, 15, 15, 16 };
            PolyChasePart.polyWobbleEnlargeIncrement = 5;
            // Each five-element array feeds one poly's polyScales1 to polyScales5 in order;
            // MazeScale, for example, gives CHASEPOLY1 the values 30, 36, 38, 36, 30. MazeScale
            // goes to CHASEPOLY1, LightMazeScale to CHASEPOLY2, TowerScale to CHASEPOLY3,
            // GroundScale to CHASEPOLY4 and CliffScale to CHASEPOLY5. CliffScale and GroundScale
            // hold equal values but are separate arrays, so either can be changed alone.
            float[] MazeScale = { 30, 36, 38, 36, 30 };
            float[] LightMazeScale = { 24, 28, 30, 28, 24 };
            float[] TowerScale = { 30, 35, 38, 35, 29 };
            float[] CliffScale = { 32, 38, 40, 38, 32 };
            float[] GroundScale = { 32, 38, 40, 38, 32 };


            // Each chase poly gets its own GamePartData and BoxData, and both go to the
            // two-argument AddAGamePart, unlike the parts above, which pass only the data. A chase
            // poly names four places. polyQuestionsPos is also copied into position1, and
            // polyBasePos into position2. polySecondPos and polyThirdPos reach AddAGamePart only
            // through the data.
            gamePartData = new GamePartData();
            box = new BoxData();
            gamePartData.name = "CHASEPOLY1";
            gamePartData.xFile = "TruncTetra";
            gamePartData.polySoundBankName = "36";
            gamePartData.polyWobbleScale = lastlevelScale[0];
            gamePartData.texturePatterns = "*RGYBOP";
            // The five polyQuestionsPos values lie close together, at x 2694 to 2808, y 200 to 202
            // and z -2686 to -2806, beside PAD0's first position at (2814.28, 200, -2776.75).
            gamePartData.polyQuestionsPos = new Vector3(2807.9f,202,-2686.8f);
            
            // The space in "- 906.44f" is only layout; the value is negative, like every z value
            // among these chase positions.
            gamePartData.polyBasePos = new Vector3 (1653.41f, -6.75f,- 906.44f);
            gamePartData.polySecondPos = new Vector3 (2551.22f, -6.7f,- 735.74f);
            gamePartData.polyThirdPos = new Vector3 (2195.17f, -6.7f,- 1791.38f);
            // Float heights are set per poly, and not at all for some. CHASEPOLY1 sets heights 2,
            // 3 and 4, CHASEPOLY2 only height 2, CHASEPOLY3 only height 4, CHASEPOLY4 none, and
            // CHASEPOLY5 all three. Heights left unset keep the GamePartData default.
            gamePartData.polyFloatHeight2 = 600;
            gamePartData.polyFloatHeight3 = 700;
            gamePartData.polyFloatHeight4 = 700;
            // position1 is copied from polyQuestionsPos after that field is assigned. Vector3 is a
            // struct, so a later change to either field would not reach the other.
            gamePartData.position1 = gamePartData.polyQuestionsPos;
            gamePartData.rotation1 = new Vector3(0, 0, 0);
            // CHASEPOLY1 starts at MazeScale[0], 30, in all three axes, the same value as its
            // polyScales1.
            gamePartData.scale1 = new Vector3(MazeScale[0], MazeScale[0], MazeScale[0]);
            gamePartData.polyScales1 = MazeScale[0];
            gamePartData.polyScales2 = MazeScale[1];
            gamePartData.polyScales3 = MazeScale[2];
            gamePartData.polyScales4 = MazeScale[3];
            gamePartData.polyScales5 = MazeScale[4];
            gamePartData.floorHeight = cPolyHeight;
            gamePartData.position2 = gamePartData.polyBasePos;
            box.title = "Truncated Tetrahedron";
            s = "";
            s += "Truncated Tetrahedron text";
            box.text = s;
            AddAGamePart(gamePartData, box);
            
            gamePartData = new GamePartData();
            box = new BoxData();
            gamePartData.name = "CHASEPOLY2";
            gamePartData.xFile = "TruncCube";
            gamePartData.polySoundBankName = "34";
            gamePartData.polyWobbleScale = lastlevelScale[1];
           
            gamePartData.texturePatterns = "*RGYBOP";
            gamePartData.polyQuestionsPos = new Vector3(2762.71f, 200, -2688.3f);
            gamePartData.polyBasePos = new Vector3 (845.16f, -2.625f,- 2549.25f);
            gamePartData.polySecondPos = new Vector3 (1945.98f, 97.375f,- 2337.33f);
            gamePartData.polyThirdPos = new Vector3 (2447.65f, -2.625f,- 2667.22f);
            gamePartData.polyFloatHeight2 = 600;
            gamePartData.position1 = gamePartData.polyQuestionsPos;
            gamePartData.rotation1 = new Vector3(0, 0, 0);
            gamePartData.scale1 = new Vector3(LightMazeScale[1], LightMazeScale[1], LightMazeScale[1]);
            gamePartData.polyScales1 = LightMazeScale[0];
            gamePartData.polyScales2 = LightMazeScale[1];
            gamePartData.polyScales3 = LightMazeScale[2];
            gamePartData.polyScales4 = LightMazeScale[3];
            gamePartData.polyScales5 = LightMazeScale[4];
            gamePartData.floorHeight = cPolyHeight;
            gamePartData.position2 = gamePartData.polyBasePos;
            box.title = "Truncated Cube";
            s = "";
            s += "Truncated Cube text";
            box.text = s;
            AddAGamePart(gamePartData, box);
            
            gamePartData = new GamePartData();
            box = new BoxData();
            gamePartData.name = "CHASEPOLY3";
            gamePartData.xFile = "TruncOcta";
            gamePartData.polySoundBankName = "33";
            gamePartData.polyWobbleScale = lastlevelScale[2];
            gamePartData.texturePatterns = "*RGYBOP";
            gamePartData.polyQuestionsPos = new Vector3(2716.94f, 200, -2709.88f);
            gamePartData.polyBasePos = new Vector3 (1648.86f, 296.625f,- 1518.37f);
            gamePartData.polySecondPos = new Vector3 (1186.42f, 296.625f,- 783.17f);
            gamePartData.polyThirdPos = new Vector3 (1042.66f, 96.625f,- 2643.7f);
            gamePartData.polyFloatHeight4 = 500;
            gamePartData.position1 = gamePartData.polyQuestionsPos;
            gamePartData.rotation1 = new Vector3(0, 0, 0);
            gamePartData.scale1 = new Vector3(TowerScale[2], TowerScale[2], TowerScale[2]);
            gamePartData.polyScales1 = TowerScale[0];
            gamePartData.polyScales2 = TowerScale[1];
            gamePartData.polyScales3 = TowerScale[2];
            gamePartData.polyScales4 = TowerScale[3];
            gamePartData.polyScales5 = TowerScale[4];
            gamePartData.floorHeight = cPolyHeight;
            // CHASEPOLY1 and CHASEPOLY2 set no bounding box adjustment. CHASEPOLY3, CHASEPOLY4 and
            // CHASEPOLY5 each set their own scale with a zero position.
            gamePartData.adjustBoundingBoxScale = new Vector3(0.44f, 0.7f, 0.64f);
            gamePartData.adjustBoundingBoxPosition = new Vector3(0, 0, 0);
            gamePartData.position2 = gamePartData.polyBasePos;
            box.title = "Truncated Octahedron";
            s = "";
            s += "Truncated Octahedron text";
            box.text = s;
            AddAGamePart(gamePartData, box);
            
            gamePartData = new GamePartData();
            box = new BoxData();
            gamePartData.name = "CHASEPOLY4";
            gamePartData.xFile = "TruncDodeca";
            gamePartData.polySoundBankName = "32";
            gamePartData.polyWobbleScale = lastlevelScale[3];
            gamePartData.texturePatterns = "*RGYBOP";
            gamePartData.polyQuestionsPos = new Vector3(2694.35f, 200, -2752.83f);
            gamePartData.polyBasePos = new Vector3 (410.07f, 194.25f,- 1993.17f);
            gamePartData.polySecondPos = new Vector3 (229.44f, 194.25f,- 2181.69f);
            gamePartData.polyThirdPos = new Vector3 (158.18f, -4.75f,- 2844.28f);
            gamePartData.position1 = gamePartData.polyQuestionsPos;
            gamePartData.rotation1 = new Vector3(0, 0, 0);
            gamePartData.scale1 = new Vector3(GroundScale[3], GroundScale[3], GroundScale[3]);
            gamePartData.polyScales1 = GroundScale[0];
            gamePartData.polyScales2 = GroundScale[1];
            gamePartData.polyScales3 = GroundScale[2];
            gamePartData.polyScales4 = GroundScale[3];
            gamePartData.polyScales5 = GroundScale[4];
            gamePartData.floorHeight = cPolyHeight;
            gamePartData.adjustBoundingBoxScale = new Vector3(0.72f, 1.33f, 0.7f);
            gamePartData.adjustBoundingBoxPosition = new Vector3(0, 0, 0);
            gamePartData.position2 = gamePartData.polyBasePos;
            box.title = "Truncated Dodecahedron";
            s = "";
            s += "Truncated Dodecahedron text";
            box.text = s;
            AddAGamePart(gamePartData, box);

            gamePartData = new GamePartData();
            box = new BoxData();
            gamePartData.name = "CHASEPOLY5";
            gamePartData.xFile = "TruncIcosa";
            gamePartData.polySoundBankName = "31";
            gamePartData.polyWobbleScale = lastlevelScale[4];
            gamePartData.texturePatterns = "*RGYBOP";
            gamePartData.polyQuestionsPos = new Vector3(2696.04f, 202, -2805.71f);
            gamePartData.polyBasePos = new Vector3 (887.15f, 190.625f,- 1002.67f);
            gamePartData.polySecondPos = new Vector3 (2113.06f, 290.625f,- 789.05f);
            gamePartData.polyThirdPos = new Vector3 (277.61f, -9.375f,- 376.59f);
            gamePartData.polyFloatHeight2 = 800;
            gamePartData.polyFloatHeight3 = 500;
            gamePartData.polyFloatHeight4 = 1200;
            gamePartData.position1 = gamePartData.polyQuestionsPos;
            gamePartData.rotation1 = new Vector3(0, 0, 0);
            gamePartData.scale1 = new Vector3(TowerScale[4], TowerScale[4], TowerScale[4]);
            gamePartData.polyScales1 = CliffScale[0];
            gamePartData.polyScales2 = CliffScale[1];
            gamePartData.polyScales3 = CliffScale[2];
            gamePartData.polyScales4 = CliffScale[3];
            gamePartData.polyScales5 = CliffScale[4];
            gamePartData.floorHeight = cPolyHeight;
            gamePartData.adjustBoundingBoxScale = new Vector3(0.88f, 0.9f, 0.87f);
            gamePartData.adjustBoundingBoxPosition = new Vector3(0, 0, 0);
            gamePartData.position2 = gamePartData.polyBasePos;
            box.title = "Truncated Icosahedron";
            s = "";
            s += "Truncated Icosahedron text";
            box.text = s;
            AddAGamePart(gamePartData, box);

            //==========================================================================
            //Ghost polys
            //==========================================================================
            gamePartData = new GamePartData();
            // The six ghost polys pass a BoxData as the chase polys do, but set only position1,
            // rotation1 and scale1 among the transforms, and none of the chase fields such as
            // polyBasePos or floorHeight. All six share the same texturePatterns, and each sets
            // its own texturePatterns2.
            box = new BoxData();
            gamePartData.name = "GHOSTPOLY1";
            gamePartData.xFile = "SDTID";
            gamePartData.polySoundBankName = "24";
            gamePartData.texturePatterns = "*y";
            gamePartData.texturePatterns2 = "*RGBYOP";
            box.title = "Small Ditrigonal Icosidodecahedron";
            s = "";
            s += "Small Ditrigonal Icosidodecahedron text";
            box.text = s;
            gamePartData.position1 = new Vector3(1162.85f, 50.75f, -944.14f);
            gamePartData.rotation1 = new Vector3(-0.0563f, -0.1063f, 0.0688f);
            gamePartData.scale1 = new Vector3(20, 20, 20);
            AddAGamePart(gamePartData, box);

            gamePartData = new GamePartData();
            box = new BoxData();
            gamePartData.name = "GHOSTPOLY2";
            gamePartData.xFile = "SSIID";
            gamePartData.polySoundBankName = "15";
            gamePartData.texturePatterns = "*y";
            gamePartData.texturePatterns2 = "*RGBYOP";
            box.title = "Small Snub Icosicosidodecahedron";
            box.text = box.title;
            gamePartData.position1 = new Vector3(2550f, 350.25f, -1250f);
            gamePartData.rotation1 = new Vector3(0.4875f, 0.4000f, 0.0875f);
            gamePartData.scale1 = new Vector3(16.63f, 16.63f, 16.63f);
            AddAGamePart(gamePartData, box);

            gamePartData = new GamePartData();
            box = new BoxData();
            gamePartData.name = "GHOSTPOLY3";
            gamePartData.xFile = "GRH";
            gamePartData.polySoundBankName = "10";
            gamePartData.texturePatterns = "*y";
            gamePartData.texturePatterns2 = "*YR";
            box.title = "Great Rhombihexahedron";
            box.text = box.title;
            gamePartData.position1 = new Vector3(2394.29f, 250.78f, -2104.71f);
            gamePartData.rotation1 = new Vector3(-0.1265f, 0.8109f, -0.6008f);
            gamePartData.scale1 = new Vector3(23.48f, 23.48f, 23.48f);
            // noCull is set on GHOSTPOLY3 through GHOSTPOLY6 only; GHOSTPOLY1 and GHOSTPOLY2 leave
            // it at the GamePartData default.
            gamePartData.noCull = true;
            AddAGamePart(gamePartData, box);

            gamePartData = new GamePartData();
            box = new BoxData();
            gamePartData.name = "GHOSTPOLY4";
            gamePartData.xFile = "SIHD";
            gamePartData.polySoundBankName = "5";
            gamePartData.texturePatterns = "*y";
            gamePartData.texturePatterns2 = "*RGBYOP";
            box.title = "Small Icosihemidodecahedron";
            box.text = box.title;
            gamePartData.position1 = new Vector3(2481.13f, 247.75f, -217.80f);
            gamePartData.rotation1 = new Vector3(20.1504f, 20.1504f, 20.0379f);
            gamePartData.scale1 = new Vector3(16.2f, 16.2f, 16.2f);
            gamePartData.noCull = true;
            AddAGamePart(gamePartData, box);

            gamePartData = new GamePartData();
            box = new BoxData();
            gamePartData.name = "GHOSTPOLY5";
            gamePartData.xFile = "GIID";
            gamePartData.polySoundBankName = "2";
            gamePartData.texturePatterns = "*y";
            gamePartData.texturePatterns2 = "*YYRGOB";
            box.title = "Great Icosicosidodecahedron";
            box.text = box.title;
            gamePartData.noCull = true;
            // 056.26f is the same value as 56.26f; a leading zero on a C# float literal has no
            // effect.
            gamePartData.position1 = new Vector3(495.88f, 056.26f, -2299.67f);
            gamePartData.rotation1 = new Vector3(-0.1937f, -0.0437f, 0.2312f);
            gamePartData.scale1 = new Vector3(20, 20, 20);
            AddAGamePart(gamePartData, box);

            gamePartData = new GamePartData();
            box = new BoxData();
            gamePartData.name = "GHOSTPOLY6";
            gamePartData.xFile = "SDHI";
            gamePartData.polySoundBankName = "29";
            gamePartData.texturePatterns = "*y";
            gamePartData.texturePatterns2 = "*RGBYOP";
            box.title = "Small Dodecahemicosahedron";
            box.text = box.title;
            gamePartData.noCull = true;
            gamePartData.position1 = new Vector3(732.08f, 251.25f, -232.07f);
            gamePartData.rotation1 = new Vector3(35.8125f, 35.9250f, 35.7125f);
            gamePartData.scale1 = new Vector3(18.48f, 18.48f, 18.48f);
            AddAGamePart(gamePartData, box);
        }

        #endregion

    }
}
