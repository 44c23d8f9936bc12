/*
 * Builds the third level: the constructor sets level-wide globals for music, lighting and level
 * index, loads the terrain, sky and a texture for polysTexture, then fills the inherited part and
 * text-box lists in a fixed order. AddStaticModelsToList adds the hand-placed spinners, locks,
 * trees, dolmen stones, plates, chase polyhedra and ghost polyhedra, each described by a
 * GamePartData handed to AddAGamePart. AddSunflowersToList then appends a grid of sunflower parts
 * and records the index range they take in GameParts, a range that depends on how many parts were
 * added before it. AddTextBoxesToList queues the dialog boxes, tips and end messages and sets the
 * tip counters.
 */
namespace PolyWobble
{
    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Content;
    using Microsoft.Xna.Framework.GamerServices;
    using Microsoft.Xna.Framework.Graphics;

    /// <summary>
    /// Level subclass whose constructor does all of its setup; besides the inherited members it
    /// fills, it holds only a constant and two static sunflower settings.
    /// </summary>
    internal class Level3 : Level
    {
        /// <summary>
        /// Hands the graphics manager, device, effect, content manager and matrix straight to the
        /// base Level constructor, then configures this level. Later steps rely on earlier ones.
        /// CopyToBuffers is called only after CreateLandscape. The part lists are filled in the
        /// order static models, then sunflowers, then text boxes, so the sunflower index range is
        /// measured after every part added earlier, including anything AddAutomaticTreesAndPosts
        /// adds.
        /// </summary>
        public Level3(GraphicsDeviceManager pGraphics, GraphicsDevice pDevice, Effect effect, 
                      ContentManager pContent, Matrix pMatrix)
            : base(pGraphics, pDevice, effect, pContent, pMatrix)
        {
            // The music tracker gets level number 3, and Global.LevelInx gets the same number a
            // few steps later; both are static fields, so the values stay set after this
            // constructor returns.
            Sounds.lastMusicPlayed = 3;
            // Terrain lighting: 0.65 ambient, and a direction whose Y part is -1 so it points
            // downward, tilted by the smaller positive X and Z parts.
            Global.LandAmbientLight = 0.65f;
            Global.LandLightDirection = new Vector3(0.45f, -1.00f, 0.56f);

            // Keep this index equal to the music number above if the level is renumbered.
            Global.LevelInx = 3;
            // Content names use a backslash, written as \\ in a normal string literal;
            // ContentManager.Load throws if no asset has that name.
            polysTexture = pContent.Load<Texture2D>("Level3\\polyKey3");
            // setup skybox model
            Skybox.skyboxModel = Skybox.LoadSkyboxModel("Skies\\blueSky",
                pDevice, pContent, "Skies\\skybox2", out Skybox.skyboxTextures, effect);
            // Terrain is built from this level's platform and world-texture assets; CopyToBuffers
            // is the next call on the same static class, so it runs on the landscape just created.
            Landscape.CreateLandscape(pContent, "Level3\\Plat3",
                "Level3\\WorldTex3", pDevice);
            Landscape.CopyToBuffers();
            // A static call, so the bold font stays selected until some other code changes it.
            ScreenPrinter.UseBoldFont(true);
            // Tree and post placements come from the TreeData content asset rather than from code;
            // this level is passed in, so anything added through it lands in the lists before the
            // hand-placed parts below.
            TreesAndPosts.AddAutomaticTreesAndPosts("Level3\\TreeData", pContent, this);

            // Must run before AddSunflowersToList, which reads GameParts.Count at its start to
            // find the first sunflower index; every part added here sits below that range.
            AddStaticModelsToList("Level3", pContent);
            // Thirty is the limit AddASunflower checks each index against; the grid makes 29
            // calls, so all of them pass.
            AddSunflowersToList(30);
            // Text boxes go into TextBoxList, not GameParts, so calling this after the sunflowers
            // leaves their recorded indices unchanged.
            AddTextBoxesToList();
            // The four instanced tree and fir setups come last, after every part list is built,
            // and each takes its own model asset name.
            TreeTrunkPart.SetupInstancedTreeTrunks("Models\\TreeTrunkInst", pDevice, pContent);
            TreeTopPart.SetupInstancedTreeTops("Models\\treeTopInst", pDevice, pContent);
            FirTrunkPart.SetupInstancedFirTrunks("Models\\FirTrunkInst", pDevice, pContent);
            FirTopPart.SetupInstancedFirTops("Models\\FirTop2Inst", pDevice, pContent);
        }

        /// <summary>
        /// Floor height given to all five CHASEPOLY parts in AddStaticModelsToList; changing it
        /// moves all five together.
        /// </summary>
        const float cPolyHeight = 23;

        #region Textboxes and Gameparts

        /// <summary>
        /// Appends every dialog box for this level to TextBoxList in a fixed order: two intros,
        /// help, three tips, a not-all-collected message, the final text, two spoken prompts and
        /// level complete. Each box is built in a fresh BoxData before its fields are set, so no
        /// entry carries over values from the one before. The text depends on trial mode, window
        /// width and input device, which are read when this runs, not when the box is shown.
        /// </summary>
        internal void AddTextBoxesToList()
        {
            BoxData box = new BoxData();
            box.name = "INTRO2";
            // boxType 2 boxes carry body text and button labels; the boxType 3 boxes further down
            // set only a title and a spoken name.
            box.boxType = 2;
            box.title = "";
            string str = "";
            // Three texts are possible. Trial mode takes priority over screen width. Outside trial
            // mode, a window wider than 640 gets the long text and one of 640 or less gets the
            // short one. For example, windowWidth 1280 picks the sentence about vegetation, keys
            // and spinners, while exactly 640 picks the "full of danger" line.
            if (Guide.IsTrialMode)
            {
                str += "Trial. Press A to briefly view the widerness.";
                str += " Press Start to return to the menu.";
            }
            else
            {
                if (Global.windowWidth > 640)
                {
                    str += "Here is a vast and complicated wilderness full of strange vegetation, hidden";
                    str += " keys and aggressive spinners. Good luck out there.";
                }
                else
                {
                    str += "Here is a vast and complicated wilderness full of danger.";
                    str += " Good luck out there.";
                }
            }
            box.text = str;
            // Each box sets all four button labels; an empty string fills every slot that is left
            // unlabeled.
            box.AButtonText = "Play";
            box.BButtonText = "";
            box.XButtonText = "";
            box.YButtonText = "Settings";
            // Add is called after all fields are set, so the box is stored complete.
            TextBoxList.Add(box);

            //
            box = new BoxData();
            // INTRO3 has the same buttons as INTRO2 and a fixed text that does not depend on trial
            // mode or width.
            box.name = "INTRO3";
            box.boxType = 2;
            box.spoken = "";
            box.title = "Have a Look";
            str = "";
            str += "Again, you are trapped, but there";
            str += " are many interesting things to see in the distance.";
            str += " If you buy Polywobble you will have to complete the preceeding levels";
            str += " before you can play this one.";
            box.text = str;
            box.AButtonText = "Play";
            box.BButtonText = "";
            box.XButtonText = "";
            box.YButtonText = "Settings";
            TextBoxList.Add(box);

            // helpinfo
            box = new BoxData();
            // The help box labels X as Tips, matching the help text it shows.
            box.name = "HELPINFO";
            box.boxType = 2;
            box.spoken = "";
            box.title = "If You Need Help...";
            str = "";
            str += "You can always press X to see tips,";
            // The exit key named in the text follows the input device: Esc when
            // Global.KeyboardInput is true, Back otherwise. Both branches keep the same opening
            // about X and Y.
            if (Global.KeyboardInput)
            {
                str += " Y to change game settings or Esc to exit.";
            }
            else
            {
                str += " Y to change game settings or Back to exit.";
            }
            box.text = str;
            box.AButtonText = "Play";
            box.BButtonText = "";
            box.XButtonText = "Tips";
            box.YButtonText = "Settings";
            TextBoxList.Add(box);

            //
            Global.LastTip = 3;
            // LastTip is set to 3, matching the three TIP boxes built below, and TipCount starts
            // at 1; keep LastTip in step with the number of tip boxes.
            GamePlay.TipCount = 1;

            // Tip1
            box = new BoxData();
            // Tip boxes are named TIP plus a number from 1 to 3, the same range as LastTip.
            box.name = "TIP1";
            box.boxType = 2;
            box.spoken = "";
            box.title = "Key Locations 1";
            str = "";
            str += "The first key is on a huge oak tree across the field of stompflowers. The second is on a cliff face just below";
            str += " the first, but you'll have to go through the woods to get to it.";
            box.text = str;
            // SetupTipButtons returns the box and the result is assigned back to box, so the
            // labels it sets are kept whether BoxData is copied or shared.
            box = SetupTipButtons(box);
            TextBoxList.Add(box);

            // Tip2
            box = new BoxData();
            box.name = "TIP2";
            box.boxType = 2;
            box.spoken = "";
            box.title = "Key Locations 2";
            str = "";
            str += "The third key is on the stone dolmen. The fourth is on a pine";
            str += " as you come back across the mountain path. The last is on a pine on the highest peak of the wilderness.";
            box.text = str;
            box = SetupTipButtons(box);
            TextBoxList.Add(box);

            // Tip3
            box = new BoxData();
            box.name = "TIP3";
            box.boxType = 2;
            box.spoken = "";
            box.title = "Beating the Stompflowers";
            str = "";
            // The three string pieces are joined with no separator, so each later piece starts
            // with its own space.
            str += "The stomping pattern of the flowers varies depending";
            str += " on which you approach first. All patterns are doable,";
            str += "  but the one for the rightmost stompflower is the easiest.";
            box.text = str;
            box = SetupTipButtons(box);
            TextBoxList.Add(box);

            // NOTGOTALL
            box = new BoxData();
            // Unlike the tips, this box sets its buttons directly: Play on A, Tips on X, Settings
            // on Y.
            box.name = "NOTGOTALL";
            box.boxType = 2;
            box.spoken = "";
            box.title = "Good, but Not Good Enough";
            str = "";
            str += "To proceed you must";
            str += " bump into each of the polyhedra 3 times.";
            str += " You missed some, so go down the slide";
            str += " and find them, then return here to continue with the level.";
            box.text = str;
            box.AButtonText = "Play";
            box.BButtonText = "";
            box.XButtonText = "Tips";
            box.YButtonText = "Settings";
            TextBoxList.Add(box);

            // FINALTEXT
            box = new BoxData();
            // FINALTEXT leaves every button except A empty.
            box.name = "FINALTEXT";
            box.boxType = 2;
            box.spoken = "";
            box.title = "Questions Complete!";
            str = "";
            str += "Collect the fancy polyhedra and run into the polywobble to complete the level";
            box.text = str;
            box.AButtonText = "Play";
            box.BButtonText = "";
            box.XButtonText = "";
            box.YButtonText = "";
            TextBoxList.Add(box);

            // POLYWOBBLE text
            box = new BoxData();
            // The two boxType 3 boxes set only name, type, spoken and title. Here spoken holds a
            // name (EnterPoly, steerToPoly) instead of the empty string the other boxes use.
            box.name = "Polywobble";
            box.boxType = 3;
            box.spoken = "EnterPoly";
            box.title = "Enter the PolyWobble";
            TextBoxList.Add(box);

            // Goto poly text
            box = new BoxData();
            box.name = "SteerForPoly";
            box.boxType = 3;
            box.spoken = "steerToPoly";
            box.title = "Steer to the Polyhedra";
            TextBoxList.Add(box);

            //
            // Complete
            box = new BoxData();
            // LEVELCOMPLETE is the only boxType 4 box; its text ends with a Best Times heading,
            // and its A button is labeled Menu.
            box.name = "LEVELCOMPLETE";
            box.boxType = 4;
            box.spoken = "";
            box.title = "Level Complete";
            str = "";
            str += "Press A to return to the menu. ~ "
                + " ~ ----- Best Times -----";
            box.text = str;
            box.AButtonText = "Menu";
            box.BButtonText = "";
            box.XButtonText = "";
            box.YButtonText = "";
            TextBoxList.Add(box);

        }

        /// <summary>
        /// Adds every hand-placed part through AddAGamePart, one GamePartData per part, and stores
        /// levelName in the inherited name field. Parts can have a first state (position1,
        /// rotation1, scale1) and a second state (position2, rotation2, scale2). Many copy the
        /// first into the second, some give a different second state, and some set only the first.
        /// Content is used only to load the spinner texture.
        /// </summary>
        internal void AddStaticModelsToList(string levelName, ContentManager Content)
        {
            // Stores a landing position and a two-component rotation in the shared global
            // BadEndJumpLandingPoint.
            Global.BadEndJumpLandingPoint.Position = new Vector3(179.98f, 385, -1397.8f);
            Global.BadEndJumpLandingPoint.Rotation = new Vector2(5.4361f, -0.27228546f);
            name = levelName;

            // Spinners
            GamePartData gp;
            // All nine spinners load the same texture name. ContentManager caches loaded assets by
            // name, so the repeated Load calls after the first return the texture already loaded.
            string partName = "Models\\SpinTex3";
            gp = new GamePartData();
            // Names are built as SPINNER plus the number, giving SPINNER1 to SPINNER9.
            gp.name = "SPINNER" + 1.ToString();
            gp.xFile = "spinner2";
            gp.position1 = new Vector3(1351.02f, 140.5f, -2574.94f);
            // All spinners share this rotation, the spinner2 model and a uniform scale of 20.
            gp.rotation1 = new Vector3(0, 1.5708f, 0);
            gp.scale1 = new Vector3(20, 20, 20);
            gp.texture = Content.Load<Texture2D>(partName);
            // For spinners, position2 holds only a Y value, and in every spinner it is 40.5 below
            // position1.Y: 140.5 gives 100, 40.5 gives 0, 290.5 gives 250, 240.5 gives 200 and
            // 390.5 gives 350.
            gp.position2 = new Vector3(0, 100, 0);
            AddAGamePart(gp);
            //
            gp = new GamePartData();
            gp.name = "SPINNER" + 2.ToString();
            gp.xFile = "spinner2";
            gp.position1 = new Vector3(2654.85f, 140.5f, -2544.82f);
            gp.rotation1 = new Vector3(0, 1.5708f, 0);
            gp.scale1 = new Vector3(20, 20, 20);
            gp.texture = Content.Load<Texture2D>(partName);
            gp.position2 = new Vector3(0, 100, 0);
            AddAGamePart(gp);
            //
            gp = new GamePartData();
            gp.name = "SPINNER" + 3.ToString();
            gp.xFile = "spinner2";
            gp.position1 = new Vector3(2570.15f, 140.5f, -2365.47f);
            gp.rotation1 = new Vector3(0, 1.5708f, 0);
            gp.scale1 = new Vector3(20, 20, 20);
            gp.texture = Content.Load<Texture2D>(partName);
            gp.position2 = new Vector3(0, 100, 0);
            AddAGamePart(gp);
            //
            gp = new GamePartData();
            gp.name = "SPINNER" + 4.ToString();
            gp.xFile = "spinner2";
            // SPINNER4 and SPINNER5 sit at Y 40.5, so their position2 Y comes out as 0.
            gp.position1 = new Vector3(2804.10f, 40.50f, -1590.12f);
            gp.rotation1 = new Vector3(0, 1.5708f, 0);
            gp.scale1 = new Vector3(20, 20, 20);
            gp.texture = Content.Load<Texture2D>(partName);
            gp.position2 = new Vector3(0, 0, 0);
            AddAGamePart(gp);
            //
            gp = new GamePartData();
            gp.name = "SPINNER" + 5.ToString();
            gp.xFile = "spinner2";
            gp.position1 = new Vector3(1801.44f, 40.5f, -781.49f);
            gp.rotation1 = new Vector3(0, 1.5708f, 0);
            gp.scale1 = new Vector3(20, 20, 20);
            gp.texture = Content.Load<Texture2D>(partName);
            gp.position2 = new Vector3(0, 0, 0);
            AddAGamePart(gp);

            gp = new GamePartData();
            gp.name = "SPINNER" + 6.ToString();
            gp.xFile = "spinner2";
            gp.position1 = new Vector3(432.27f, 290.50f, -213.58f);
            gp.rotation1 = new Vector3(0, 1.5708f, 0);
            gp.scale1 = new Vector3(20, 20, 20);
            gp.texture = Content.Load<Texture2D>(partName);
            gp.position2 = new Vector3(0, 250, 0);
            AddAGamePart(gp);

            gp = new GamePartData();
            gp.name = "SPINNER" + 7.ToString();
            gp.xFile = "spinner2";
            gp.position1 = new Vector3(600.2f, 290.50f, -216.77f);
            gp.rotation1 = new Vector3(0, 1.5708f, 0);
            gp.scale1 = new Vector3(20, 20, 20);
            gp.texture = Content.Load<Texture2D>(partName);
            gp.position2 = new Vector3(0, 250, 0);
            AddAGamePart(gp);

            gp = new GamePartData();
            gp.name = "SPINNER" + 8.ToString();
            gp.xFile = "spinner2";
            gp.position1 = new Vector3(416.1f, 240.50f, -645.44f);
            gp.rotation1 = new Vector3(0, 1.5708f, 0);
            gp.scale1 = new Vector3(20, 20, 20);
            gp.texture = Content.Load<Texture2D>(partName);
            gp.position2 = new Vector3(0, 200, 0);
            AddAGamePart(gp);
            gp = new GamePartData();
            gp.name = "SPINNER" + 9.ToString();
            gp.xFile = "spinner2";
            gp.position1 = new Vector3(190.18f, 390.50f, -2791.48f);
            gp.rotation1 = new Vector3(0, 1.5708f, 0);
            gp.scale1 = new Vector3(20, 20, 20);
            gp.texture = Content.Load<Texture2D>(partName);
            gp.position2 = new Vector3(0, 350, 0);
            AddAGamePart(gp);

            // Keyholes
            gp = new GamePartData();
            // KEYHOLE0 has no matching BAR, and its post is POST0 further down. The numbered
            // groups 1 to 4 each have a KEYHOLE, BAR, POST and KEY with the same number.
            gp.name = "KEYHOLE0";
            gp.xFile = "keyupright";
            gp.position1 = new Vector3(1291.06f, 167.0f, -2111.06f);
            gp.rotation1 = new Vector3(0, 4.0708f, 0);
            gp.scale1 = new Vector3(0.37f, 0.49f, 0.37f);
            // The second state repeats the first state's values in full rather than copying them,
            // so both must be edited together if the keyhole moves.
            gp.position2 = new Vector3(1291.06f, 167f, -2111.06f);
            gp.rotation2 = new Vector3(0, 4.0708f, 0);
            gp.scale2 = new Vector3(0.37f, 0.49f, 0.37f);
            AddAGamePart(gp);

            // Trees and Posts
            
            gp = new GamePartData();
            // TREETOP999 is the only tree whose second state differs from its first. position2
            // drops Y from -25.89 to -230, rotation2 sets Y to -23.9, and the scale stays 10.
            gp.name = "TREETOP999";
            gp.xFile = "TreeTop";
            gp.position1 = new Vector3(1617.01f, -25.89f, -1791.44f);
            gp.rotation1 = new Vector3(0.0f, 0.0f, 0.0f);
            gp.scale1 = new Vector3(10, 10, 10);
            gp.position2 = new Vector3(1617.01f, -230f, -1791.44f);
            gp.rotation2 = new Vector3(0.0f, -23.9f, 0.0f);
            gp.scale2 = new Vector3(10f, 10f, 10);
            AddAGamePart(gp);
            //
            gp = new GamePartData();
            gp.name = "TREETOP998";
            gp.xFile = "TreeTop";
            // The "+ 0.0f" adds nothing; Y is 37.
            gp.position1 = new Vector3(968.69f, 37f + 0.0f, -1452.12f);
            gp.rotation1 = new Vector3(0.0f, 1.5515f, 0);
            gp.scale1 = new Vector3(4, 4, 4);
            gp.adjustBoundingBoxScale = new Vector3(1.0f, 1.0f, 1.0f);
            gp.adjustBoundingBoxPosition = new Vector3(0, 0, 0);
            // Copying the first state into the second gives this tree identical states; TREETOP997
            // and TREETOP800 to 813 follow the same pattern.
            gp.position2 = gp.position1;
            gp.rotation2 = gp.rotation1;
            gp.scale2 = gp.scale1;
            AddAGamePart(gp);
            //
            gp = new GamePartData();
            gp.name = "TREETOP997";
            gp.xFile = "TreeTop";
            gp.position1 = new Vector3(1134.12f, 38.770f + 0.0f, -1586.8f);
            // The Y rotation is written as a sum: -43 + 47.6999 comes to 4.6999.
            gp.rotation1 = new Vector3(0.0f, -43f + 47.6999f, 0);
            gp.scale1 = new Vector3(4.77f, 4.97f, 4.47f);
            gp.adjustBoundingBoxScale = new Vector3(1.0f, 1.0f, 1.0f);
            gp.adjustBoundingBoxPosition = new Vector3(0, 0, 0);
            gp.position2 = gp.position1;
            gp.rotation2 = gp.rotation1;
            gp.scale2 = gp.scale1;
            AddAGamePart(gp);
            //
            gp = new GamePartData();
            gp.name = "TREETOP800";
            gp.xFile = "TreeTop";
            // TREETOP800 to 813 mostly use Y rotation 3.1063, with a few at 3.2063, 4.4188, 4.1938
            // or 3.4438, and several repeat the scale 5.67, 2.85, 3.0.
            gp.position1 = new Vector3(2264.73f, 1f, -1951.24f);
            gp.rotation1 = new Vector3(0.0f, 3.1063f, 0);
            gp.scale1 = new Vector3(5.67f, 2.85f, 3.0f);
            gp.adjustBoundingBoxScale = new Vector3(1.0f, 1.0f, 1.0f);
            gp.adjustBoundingBoxPosition = new Vector3(0, 0, 0);
            gp.position2 = gp.position1;
            gp.rotation2 = gp.rotation1;
            gp.scale2 = gp.scale1;
            AddAGamePart(gp);
            //
            gp = new GamePartData();
            gp.name = "TREETOP801";
            gp.xFile = "TreeTop";
            gp.position1 = new Vector3(1854.17f, 1f, -1658.17f);
            gp.rotation1 = new Vector3(0.0f, 3.1063f, 0);
            gp.scale1 = new Vector3(5.67f, 2.85f, 3.0f);
            gp.adjustBoundingBoxScale = new Vector3(1.0f, 1.0f, 1.0f);
            gp.adjustBoundingBoxPosition = new Vector3(0, 0, 0);
            gp.position2 = gp.position1;
            gp.rotation2 = gp.rotation1;
            gp.scale2 = gp.scale1;
            AddAGamePart(gp);
            //
            gp = new GamePartData();
            gp.name = "TREETOP802";
            gp.xFile = "TreeTop";
            gp.position1 = new Vector3(1985.40f, 6.09f, -1708.83f);
            gp.rotation1 = new Vector3(0.0f, 3.1063f, 0);
            gp.scale1 = new Vector3(2.37f, 1.85f, 3.0f);
            gp.adjustBoundingBoxScale = new Vector3(1.0f, 1.0f, 1.0f);
            gp.adjustBoundingBoxPosition = new Vector3(0, 0, 0);
            gp.position2 = gp.position1;
            gp.rotation2 = gp.rotation1;
            gp.scale2 = gp.scale1;
            AddAGamePart(gp);
            //
            gp = new GamePartData();
            gp.name = "TREETOP803";
            gp.xFile = "TreeTop";
            gp.position1 = new Vector3(1710.40f, -4.910f, -1707.83f);
            gp.rotation1 = new Vector3(0.0f, 3.1063f, 0);
            gp.scale1 = new Vector3(2.37f, 1.85f, 3.0f);
            gp.adjustBoundingBoxScale = new Vector3(1.0f, 1.0f, 1.0f);
            gp.adjustBoundingBoxPosition = new Vector3(0, 0, 0);
            gp.position2 = gp.position1;
            gp.rotation2 = gp.rotation1;
            gp.scale2 = gp.scale1;
            AddAGamePart(gp);
            //
            gp = new GamePartData();
            gp.name = "TREETOP804";
            gp.xFile = "TreeTop";
            gp.position1 = new Vector3(2378.0f, 39.09f, -1959.41f);
            gp.rotation1 = new Vector3(0.0f, 3.1063f, 0);
            gp.scale1 = new Vector3(2.37f, 1.85f, 3.0f);
            gp.adjustBoundingBoxScale = new Vector3(1.0f, 1.0f, 1.0f);
            gp.adjustBoundingBoxPosition = new Vector3(0, 0, 0);
            gp.position2 = gp.position1;
            gp.rotation2 = gp.rotation1;
            gp.scale2 = gp.scale1;
            AddAGamePart(gp);
            //
            gp = new GamePartData();
            gp.name = "TREETOP805";
            gp.xFile = "TreeTop";
            gp.position1 = new Vector3(1807.76f, 39.85f, -1312.96f);
            gp.rotation1 = new Vector3(0.0f, 3.1063f, 0);
            gp.scale1 = new Vector3(2.37f, 1.85f, 3.0f);
            gp.adjustBoundingBoxScale = new Vector3(1.0f, 1.0f, 1.0f);
            gp.adjustBoundingBoxPosition = new Vector3(0, 0, 0);
            gp.position2 = gp.position1;
            gp.rotation2 = gp.rotation1;
            gp.scale2 = gp.scale1;
            AddAGamePart(gp);
            //
            gp = new GamePartData();
            gp.name = "TREETOP806";
            gp.xFile = "TreeTop";
            gp.position1 = new Vector3(1798.84f, 44.310f, -1206.29f);
            gp.rotation1 = new Vector3(0.0f, 3.1063f, 0);
            gp.scale1 = new Vector3(2.37f, 1.85f, 3.0f);
            gp.adjustBoundingBoxScale = new Vector3(1.0f, 1.0f, 1.0f);
            gp.adjustBoundingBoxPosition = new Vector3(0, 0, 0);
            gp.position2 = gp.position1;
            gp.rotation2 = gp.rotation1;
            gp.scale2 = gp.scale1;
            AddAGamePart(gp);
            //
            gp = new GamePartData();
            gp.name = "TREETOP807";
            gp.xFile = "TreeTop";
            gp.position1 = new Vector3(1601.31f, -2.96f, -1547.69f);
            gp.rotation1 = new Vector3(0.0f, 3.2063f, 0);
            gp.scale1 = new Vector3(3.07f, 2.85f, 5.8f);
            gp.adjustBoundingBoxScale = new Vector3(1.0f, 1.0f, 1.0f);
            gp.adjustBoundingBoxPosition = new Vector3(0, 0, 0);
            gp.position2 = gp.position1;
            gp.rotation2 = gp.rotation1;
            gp.scale2 = gp.scale1;
            AddAGamePart(gp);
            //
            gp = new GamePartData();
            gp.name = "TREETOP808";
            gp.xFile = "TreeTop";
            gp.position1 = new Vector3(2105.14f, 1f, -1234f);
            gp.rotation1 = new Vector3(0.0f, 3.1063f, 0);
            gp.scale1 = new Vector3(5.67f, 2.85f, 3.0f);
            gp.adjustBoundingBoxScale = new Vector3(1.0f, 1.0f, 1.0f);
            gp.adjustBoundingBoxPosition = new Vector3(0, 0, 0);
            gp.position2 = gp.position1;
            gp.rotation2 = gp.rotation1;
            gp.scale2 = gp.scale1;
            AddAGamePart(gp);
            //
            gp = new GamePartData();
            gp.name = "TREETOP809";
            gp.xFile = "TreeTop";
            gp.position1 = new Vector3(2084.140f, 19.0f, -1321f);
            gp.rotation1 = new Vector3(0.0f, 4.4188f, 0);
            gp.scale1 = new Vector3(5.67f, 2.85f, 3.0f);
            gp.adjustBoundingBoxScale = new Vector3(1.0f, 1.0f, 1.0f);
            gp.adjustBoundingBoxPosition = new Vector3(0, 0, 0);
            gp.position2 = gp.position1;
            gp.rotation2 = gp.rotation1;
            gp.scale2 = gp.scale1;
            AddAGamePart(gp);
            //
            gp = new GamePartData();
            gp.name = "TREETOP810";
            gp.xFile = "TreeTop";
            gp.position1 = new Vector3(2084.140f, 19.0f, -1476f);
            gp.rotation1 = new Vector3(0.0f, 4.4188f, 0);
            gp.scale1 = new Vector3(5.67f, 2.85f, 3.0f);
            gp.adjustBoundingBoxScale = new Vector3(1.0f, 1.0f, 1.0f);
            gp.adjustBoundingBoxPosition = new Vector3(0, 0, 0);
            gp.position2 = gp.position1;
            gp.rotation2 = gp.rotation1;
            gp.scale2 = gp.scale1;
            AddAGamePart(gp);
            //
            gp = new GamePartData();
            gp.name = "TREETOP811";
            gp.xFile = "TreeTop";
            gp.position1 = new Vector3(2125.14f, 19.0f, -1578.0f);
            gp.rotation1 = new Vector3(0.0f, 4.1938f, 0);
            gp.scale1 = new Vector3(4.57f, 2.35f, 1.40f);
            gp.adjustBoundingBoxScale = new Vector3(1.0f, 1.0f, 1.0f);
            gp.adjustBoundingBoxPosition = new Vector3(0, 0, 0);
            gp.position2 = gp.position1;
            gp.rotation2 = gp.rotation1;
            gp.scale2 = gp.scale1;
            AddAGamePart(gp);
            //
            gp = new GamePartData();
            gp.name = "TREETOP812";
            gp.xFile = "TreeTop";
            gp.position1 = new Vector3(2250.14f, -13.0f, -1655.0f);
            gp.rotation1 = new Vector3(0.0f, 3.4438f, 0);
            gp.scale1 = new Vector3(5.67f, 3.45f, 3.10f);
            gp.adjustBoundingBoxScale = new Vector3(1.0f, 1.0f, 1.0f);
            gp.adjustBoundingBoxPosition = new Vector3(0, 0, 0);
            gp.position2 = gp.position1;
            gp.rotation2 = gp.rotation1;
            gp.scale2 = gp.scale1;
            AddAGamePart(gp);
            //
            gp = new GamePartData();
            gp.name = "TREETOP813";
            gp.xFile = "TreeTop";
            gp.position1 = new Vector3(2336.14f, 0f, -1579.00f);
            gp.rotation1 = new Vector3(0.0f, 3.4438f, 0);
            gp.scale1 = new Vector3(5.67f, 3.45f, 3.10f);
            gp.adjustBoundingBoxScale = new Vector3(1.0f, 1.0f, 1.0f);
            gp.adjustBoundingBoxPosition = new Vector3(0, 0, 0);
            gp.position2 = gp.position1;
            gp.rotation2 = gp.rotation1;
            gp.scale2 = gp.scale1;
            AddAGamePart(gp);

            // Dolmen
            gp = new GamePartData();
            // The four dolmen parts set only a first state, with no position2, rotation2 or
            // scale2, and all use the dolman2 model.
            gp.name = "DOLMEN1";
            gp.xFile = "dolman2";
            gp.position1 = new Vector3(1346.78f, 184.11f, -979.92f);
            gp.rotation1 = new Vector3(4.7875f, 5.8f, 0.0f);
            gp.scale1 = new Vector3(3.70f, 1.6f, 3.8f);
            AddAGamePart(gp);
            //
            gp = new GamePartData();
            gp.name = "DOLMEN2";
            gp.xFile = "dolman2";
            gp.position1 = new Vector3(1382.41f, 184.11f, -1045.93f);
            gp.rotation1 = new Vector3(4.675f, 0.0125f, 0.0f);
            gp.scale1 = new Vector3(3.70f, 1.6f, 3.79f);
            AddAGamePart(gp);
            //
            gp = new GamePartData();
            gp.name = "DOLMEN3";
            gp.xFile = "dolman2";
            gp.position1 = new Vector3(1270.78f, 180.11f, -1036.68f);
            gp.rotation1 = new Vector3(4.6875f, 1.675f, 0.0f);
            gp.scale1 = new Vector3(3.70f, 1.6f, 3.02f);
            AddAGamePart(gp);
            //
            gp = new GamePartData();
            gp.name = "DOLMEN4";
            gp.xFile = "dolman2";
            gp.position1 = new Vector3(1320.53f, 218.61f, -1029.05f);
            gp.rotation1 = new Vector3(6.0375f, 1.45f, -0.1125f);
            gp.scale1 = new Vector3(9.50f, 1.5f, 7.4f);
            // DOLMEN4 is the only dolmen with a floorHeight, and it also sits highest, at Y 218.61
            // against 184.11 or 180.11 for the others.
            gp.floorHeight = 18.61f;
            AddAGamePart(gp);

            // Posts
            gp = new GamePartData();
            gp.name = "POST0";
            gp.xFile = "post";
            // POST0 stands beside KEYHOLE0: its X and Z are within 4 units of the keyhole's, and
            // it is 17 units lower (150 against 167).
            gp.position1 = new Vector3(1294.87f, 150, -2109.22f);
            gp.rotation1 = new Vector3(0, 2.5708f, 0);
            gp.scale1 = new Vector3(1, 1, 1);
            gp.position2 = gp.position1;
            gp.rotation2 = gp.rotation1;
            gp.scale2 = gp.scale1;
            AddAGamePart(gp);

            // Keys
            gp = new GamePartData();
            // KEY0, KEY2, KEY3 and KEY4 give position1 and position2 the same Y and only a few
            // units' difference on X and Z. None of the keys sets rotation2 or scale2.
            gp.name = "KEY0";
            gp.xFile = "keyupright";
            gp.position1 = new Vector3(2857.18f, 122.0f, -2050.18f);
            gp.position2 = new Vector3(2856.49f, 122.0f, -2053.12f);
            gp.rotation1 = new Vector3(-6.3134f, 0.0411f, -6.2308f);
            gp.scale1 = new Vector3(0.48f, 0.6f, 0.48f);
            AddAGamePart(gp);

            // Keyholes
            gp = new GamePartData();
            gp.name = "KEYHOLE1";
            gp.xFile = "keyupright";
            gp.position1 = new Vector3(993.92f, 67.0f, -1146.42f);
            gp.rotation1 = new Vector3(0, -3.1569f, 0);
            gp.scale1 = new Vector3(0.52f, 0.52f, 0.52f);
            gp.adjustBoundingBoxScale = new Vector3(1.0f, 1.0f, 1.0f);
            gp.adjustBoundingBoxPosition = new Vector3(0, 0, 0);
            gp.position2 = gp.position1;
            gp.rotation2 = gp.rotation1;
            gp.scale2 = gp.scale1;
            AddAGamePart(gp);
            // bar and lock cover
            gp = new GamePartData();
            // Each BAR differs between its two states only in X scale: here 1.88 in the first
            // state and 0.35 in the second. BAR3 uses 0.37 and BAR4 0.45 for the second value.
            gp.name = "BAR1";
            gp.xFile = "rod";
            gp.position1 = new Vector3(1010.65f, 73.0f, -1143.52f);
            gp.rotation1 = new Vector3(0f, -3.1208f, -6.2750f);
            gp.scale1 = new Vector3(1.88f, 0.46f, 0.5f);
            // All four bars share this bounding-box adjustment: scaled 21.56 on Y and 3 on Z, and
            // shifted -27.04 on Y.
            gp.adjustBoundingBoxScale = new Vector3(1.0f, 21.56f, 3.0f);
            gp.adjustBoundingBoxPosition = new Vector3(0, -27.04f, 0);
            gp.position2 = new Vector3(1010.65f, 73.0f, -1143.52f);
            gp.rotation2 = new Vector3(0f, -3.1208f, -6.2750f);
            gp.scale2 = new Vector3(0.35f, 0.46f, 0.5f);
            AddAGamePart(gp);
            // Pole for bar
            gp = new GamePartData();
            gp.name = "POST1";
            gp.xFile = "post";
            // POST1 to POST3 share Y rotation 1.5979 and scale 1; POST4 uses 4.7104.
            gp.position1 = new Vector3(994.8f, 50.0f, -1141.77f);
            gp.rotation1 = new Vector3(0, 1.5979f, 0);
            gp.scale1 = new Vector3(1, 1, 1);
            gp.adjustBoundingBoxScale = new Vector3(1.0f, 1.0f, 1.0f);
            gp.adjustBoundingBoxPosition = new Vector3(0, 0, 0);
            gp.position2 = gp.position1;
            gp.rotation2 = gp.rotation1;
            gp.scale2 = gp.scale1;
            AddAGamePart(gp);
            // Key for lock
            gp = new GamePartData();
            // KEY1 sets only position1, with no position2, unlike the other keys.
            gp.name = "KEY1";
            gp.xFile = "keyupright";
            gp.position1 = new Vector3(2849.00f, 31.0f, -1927.00f);
            gp.rotation1 = new Vector3(-0.75f, 0.0062f, 0.0f);
            gp.scale1 = new Vector3(0.48f, 0.60f, 0.48f);
            AddAGamePart(gp);

            //  
            gp = new GamePartData();
            gp.name = "KEYHOLE2";
            gp.xFile = "keyupright";
            // The keyhole sits 17.38 above its post at Y 250, the same gap as KEYHOLE3 and
            // KEYHOLE4 above their posts.
            gp.position1 = new Vector3(2035.38f, 267.38f, -104.81f);
            gp.rotation1 = new Vector3(0, -4.7506f, 0);
            gp.scale1 = new Vector3(0.52f, 0.52f, 0.52f);
            gp.position2 = gp.position1;
            gp.rotation2 = gp.rotation1;
            gp.scale2 = gp.scale1;
            AddAGamePart(gp);
            // bar and lock cover
            gp = new GamePartData();
            gp.name = "BAR2";
            gp.xFile = "rod";
            gp.position1 = new Vector3(2031.75f, 273.5f, -87.00f);
            gp.rotation1 = new Vector3(0f, -4.6708f, -6.275f);
            gp.scale1 = new Vector3(1.88f, 0.46f, 0.5f);
            gp.adjustBoundingBoxScale = new Vector3(1.0f, 21.56f, 3.0f);
            gp.adjustBoundingBoxPosition = new Vector3(0, -27.04f, 0);
            gp.position2 = new Vector3(2031.75f, 273.5f, -87.00f);
            gp.rotation2 = new Vector3(0f, -4.6708f, -6.275f);
            gp.scale2 = new Vector3(0.35f, 0.46f, 0.5f);
            AddAGamePart(gp);
            // Pole for bar
            gp = new GamePartData();
            gp.name = "POST2";
            gp.xFile = "post";
            gp.position1 = new Vector3(2031.75f, 250.0f, -103.88f);
            gp.rotation1 = new Vector3(0, 1.5979f, 0);
            gp.scale1 = new Vector3(1, 1, 1);
            gp.adjustBoundingBoxScale = new Vector3(1.0f, 1.0f, 1.0f);
            gp.adjustBoundingBoxPosition = new Vector3(0, 0, 0);
            gp.position2 = gp.position1;
            gp.rotation2 = gp.rotation1;
            gp.scale2 = gp.scale1;
            AddAGamePart(gp);
            // Key for lock
            gp = new GamePartData();
            gp.name = "KEY2";
            gp.xFile = "keyupright";
            gp.position1 = new Vector3(1255.75f, 169.76f, -1037.7f);
            gp.position2 = new Vector3(1257.09f, 169.76f, -1037.73f);
            gp.rotation1 = new Vector3(-0.3562f, 4.8999f, -6.0f);
            gp.scale1 = new Vector3(0.48f, 0.60f, 0.48f);
            AddAGamePart(gp);

            //
            gp = new GamePartData();
            gp.name = "KEYHOLE3";
            gp.xFile = "keyupright";
            gp.position1 = new Vector3(106.31f, 267.38f, -873.25f);
            gp.rotation1 = new Vector3(-0.0125f, -6.1381f, 0);
            gp.scale1 = new Vector3(0.52f, 0.52f, 0.52f);
            gp.position2 = gp.position1;
            gp.rotation2 = gp.rotation1;
            gp.scale2 = gp.scale1;
            AddAGamePart(gp);

            gp = new GamePartData();
            gp.name = "BAR3";
            gp.xFile = "rod";
            gp.position1 = new Vector3(86.62f, 273.5f, -874.25f);
            gp.rotation1 = new Vector3(0f, -6.1958f, -6.2750f);
            gp.scale1 = new Vector3(1.88f, 0.46f, 0.5f);
            gp.adjustBoundingBoxScale = new Vector3(1.0f, 21.56f, 3.0f);
            gp.adjustBoundingBoxPosition = new Vector3(0, -27.04f, 0);
            gp.position2 = new Vector3(86.62f, 273.5f, -874.25f);
            gp.rotation2 = new Vector3(0f, -6.1958f, -6.2750f);
            gp.scale2 = new Vector3(0.37f, 0.46f, 0.5f);
            AddAGamePart(gp);
            // Pole for bar
            gp = new GamePartData();
            gp.name = "POST3";
            gp.xFile = "post";
            gp.position1 = new Vector3(106.00f, 250.0f, -877.31f);
            gp.rotation1 = new Vector3(0, 1.5979f, 0);
            gp.scale1 = new Vector3(1, 1, 1);
            gp.position2 = gp.position1;
            gp.rotation2 = gp.rotation1;
            gp.scale2 = gp.scale1;
            AddAGamePart(gp);
            // Key for lock
            gp = new GamePartData();
            gp.name = "KEY3";
            gp.xFile = "keyupright";
            gp.position1 = new Vector3(827.62f, 168.0f, -1105.62f);
            gp.position2 = new Vector3(830.31f, 168.0f, -1104.15f);
            gp.rotation1 = new Vector3(0.0375f, 1.1312f, 0.0f);
            gp.scale1 = new Vector3(0.48f, 0.60f, 0.48f);
            AddAGamePart(gp);
            
            //
            gp = new GamePartData();
            gp.name = "KEYHOLE4";
            gp.xFile = "keyupright";
            gp.position1 = new Vector3(394.62f, 367.38f, -2451.88f);
            gp.rotation1 = new Vector3(-0.0125f, -3.1444f, 0);
            gp.scale1 = new Vector3(0.52f, 0.52f, 0.52f);
            gp.position2 = gp.position1;
            gp.rotation2 = gp.rotation1;
            gp.scale2 = gp.scale1;
            AddAGamePart(gp);
            // bar and lock cover
            gp = new GamePartData();
            gp.name = "BAR4";
            gp.xFile = "rod";
            gp.position1 = new Vector3(418.25f, 373.5f, -2452.62f);
            gp.rotation1 = new Vector3(0f, -2.9958f, -6.275f);
            gp.scale1 = new Vector3(1.88f, 0.46f, 0.5f);
            gp.adjustBoundingBoxScale = new Vector3(1.0f, 21.56f, 3.0f);
            gp.adjustBoundingBoxPosition = new Vector3(0, -27.04f, 0);
            gp.position2 = new Vector3(418.25f, 373.5f, -2452.62f);
            gp.rotation2 = new Vector3(0f, -2.9958f, -6.275f);
            gp.scale2 = new Vector3(0.45f, 0.46f, 0.5f);
            AddAGamePart(gp);
            gp = new GamePartData();
            gp.name = "POST4";
            gp.xFile = "post";
            gp.position1 = new Vector3(395.00f, 350.0f, -2448f);
            gp.rotation1 = new Vector3(0, 4.7104f, 0);
            gp.scale1 = new Vector3(1, 1, 1);
            gp.position2 = gp.position1;
            gp.rotation2 = gp.rotation1;
            gp.scale2 = gp.scale1;
            AddAGamePart(gp);
            // Key for lock
            gp = new GamePartData();
            gp.name = "KEY4";
            gp.xFile = "keyupright";
            gp.position1 = new Vector3(570.25f, 485.34f, -2528.16f);
            gp.position2 = new Vector3(571.94f, 485.34f, -2526.16f);
            gp.rotation1 = new Vector3(0.0375f, 1.1312f, 0.0f);
            gp.scale1 = new Vector3(0.48f, 0.60f, 0.48f);
            AddAGamePart(gp);

            // a couple plates

            gp = new GamePartData();
            // A plate scaled to 0.35 on Y whose bounding-box adjustment is 244.34 on Y but only
            // about 1 on X and Z, with a -9.16 shift on Y.
            gp.name = "HOMEPLATE6";
            gp.xFile = "plate";
            gp.position1 = new Vector3(999.76f, 150.0f, -1600.79f);
            gp.rotation1 = new Vector3(0, 1.5708f, 0);
            gp.scale1 = new Vector3(4.42f, 0.35f, 4.45f);
            gp.adjustBoundingBoxScale = new Vector3(1.07f, 244.34f, 1.05f);
            gp.adjustBoundingBoxPosition = new Vector3(0, -9.16f, 0);
            gp.position2 = gp.position1;
            gp.rotation2 = gp.rotation1;
            gp.scale2 = gp.scale1;
            AddAGamePart(gp);

            gp = new GamePartData();
            // Same plate model, with its bounding box shrunk on X and Z (0.76, 0.88) and shifted
            // on all three axes (-4.27, -4.72, 6.48).
            gp.name = "FLYINGCARPET1";
            gp.xFile = "plate";
            gp.position1 = new Vector3(195.72f, 348.0f, -2032.56f);
            gp.rotation1 = new Vector3(-6.2832f, -3.1416f, 0);
            gp.scale1 = new Vector3(4.45f, 4.86f, 4.56f);
            gp.adjustBoundingBoxScale = new Vector3(0.76f, 22.91f, 0.88f);
            gp.adjustBoundingBoxPosition = new Vector3(-4.27f, -4.72f, 6.48f);
            gp.position2 = gp.position1;
            gp.rotation2 = gp.rotation1;
            gp.scale2 = gp.scale1;
            AddAGamePart(gp);
  
            //
            gp = new GamePartData();
            // The slide's bounding box is adjusted unevenly: widened to 1.24 on X and 1.80 on Y
            // and narrowed to 0.48 on Z, with no offset.
            gp.name = "FANCYSLIDE3";
            gp.xFile = "slide";
            gp.position1 = new Vector3(2766.73f, 100.0f , -2532.59f);
            gp.rotation1 = new Vector3(0.0f, 0.7875f, 0);
            gp.scale1 = new Vector3(1.72f, 2.41f, 2.41f);
            gp.adjustBoundingBoxScale = new Vector3(1.24f, 1.80f, 0.48f);
            gp.adjustBoundingBoxPosition = new Vector3(0, 0, 0);
            gp.position2 = gp.position1;
            gp.rotation2 = gp.rotation1;
            gp.scale2 = gp.scale1;
            AddAGamePart(gp);
   
            gp = new GamePartData();
            // PAD0 has a second state that differs on every component. It moves from (2814.28,
            // 200, -2776.75) to (2802.09, 200, -2800.54), its Y rotation goes from 0.2949 to
            // -0.0684, and its X and Z scale shrinks from about 2.3 to 1.5.
            gp.name = "PAD0";
            gp.xFile = "pad";
            gp.position1 = new Vector3(2814.28f, 200.0f, -2776.75f);
            gp.rotation1 = new Vector3(0.0f, 0.2949f, 0);
            gp.scale1 = new Vector3(2.3f, 0.1f, 2.31f);
            gp.adjustBoundingBoxScale = new Vector3(1f, 1.0f, 1);
            gp.adjustBoundingBoxPosition = new Vector3(0, 0, 0);
            gp.position2 = new Vector3(2802.09f, 200.0f, -2800.54f);
            gp.rotation2 = new Vector3(0.0f, -0.0684f, 0);
            gp.scale2 = new Vector3(1.5f, 0.1f, 1.5f);
            AddAGamePart(gp);

            // Chase polyhedra: each gets a questions, base, second and third position, one or more
            // float heights, five scale steps, and a BoxData with its title and text. The part and
            // box go together to the two-argument AddAGamePart. position1 is set to
            // polyQuestionsPos and position2 to polyBasePos.
            GamePartData pb = new GamePartData();
            BoxData polyBox = new BoxData();

            pb.name = "CHASEPOLY1";
            pb.xFile = "TruncCube";
            pb.polySoundBankName = "34";
            pb.polyWobbleScale = 10.5f;
            pb.texturePatterns = "*RBYPOP";
            pb.polyQuestionsPos = new Vector3(2807.90f, 201.00f, -2686.80f);
            pb.polyBasePos = new Vector3(845.72f, 99.0f, -2056.02f);
            pb.polySecondPos = new Vector3(2435.06f, 99.00f, -2746.46f);
            pb.polyThirdPos = new Vector3(2422.97f, 49.00f, -1868.19f);
            // Only some float heights are set for each poly. CHASEPOLY1 sets heights 1 and 3 (1000
            // and 700), CHASEPOLY5 sets heights 1 and 2 (1000 and 800), and the other three set
            // only height 1 (600 for CHASEPOLY2, 1000 for the rest).
            pb.polyFloatHeight1 = 1000;
            pb.polyFloatHeight3 = 700;
            pb.position1 = pb.polyQuestionsPos;
            pb.rotation1 = new Vector3(0, 0, 0);
            // Five scale tables, each holding the five values copied into polyScales1 to
            // polyScales5 of one poly. scale1 takes one entry as a uniform scale: CHASEPOLY1 uses
            // entry 0 (25), CHASEPOLY2 entry 1 (30), CHASEPOLY3 entry 2 (38), CHASEPOLY4 entry 3
            // (35), and CHASEPOLY5 entry 4 of sc3, which is 30, the same value as its own
            // polyScales5.
            float[] sc1 = { 25f, 30f, 31f, 30f, 26f };
            float[] sc2 = { 26f, 30f, 32f, 32f, 27f };
            float[] sc3 = { 30f, 35f, 38f, 35f, 30f };
            float[] sc4 = { 28f, 34f, 38f, 35f, 28f };
            float[] sc5 = { 30f, 36f, 38f, 35f, 30f };
            pb.scale1 = new Vector3(sc1[0]);
            // Both are static fields on PolyChasePart, set once here, so the limit of 45 and the
            // step of 5 apply to every chase poly. The largest table value is 38, below the 45
            // limit.
            PolyChasePart.polyWobbleMaxMaxScale = 45;
            PolyChasePart.polyWobbleEnlargeIncrement = 5.0f;
            pb.polyScales1 = sc1[0];
            pb.polyScales2 = sc1[1];
            pb.polyScales3 = sc1[2];
            pb.polyScales4 = sc1[3];
            pb.polyScales5 = sc1[4];
            // All five chase polys use cPolyHeight, 23.
            pb.floorHeight = cPolyHeight;
            pb.position2 = pb.polyBasePos;
            polyBox.title = "Truncated Cube";
            string str = "";
            str += "Truncated Cube text";
            polyBox.text = str;
            // The poly's BoxData goes in together with the part through the two-argument overload.
            AddAGamePart(pb, polyBox);
            //
            pb = new GamePartData();
            polyBox = new BoxData();
            pb.name = "CHASEPOLY2";
            pb.xFile = "CubeOcta";
            pb.polySoundBankName = "28";
            pb.polyWobbleScale = 11.0f;
            pb.texturePatterns = "*RYBOP";
            pb.polyQuestionsPos = new Vector3(2760, 200.0f, -2688.3f);
            pb.polyBasePos = new Vector3(1482.41f, 97.19f, -2733.98f);
            pb.polySecondPos = new Vector3(2748.87f, 97.19f, -2127.69f);
            pb.polyThirdPos = new Vector3(2851.42f, 49.8f, -1358.1f);
            pb.polyFloatHeight1 = 600;
            pb.position1 = pb.polyQuestionsPos;
            pb.rotation1 = new Vector3(0, 0, 0);
            pb.scale1 = new Vector3(sc2[1]);
            pb.polyScales1 = sc2[0];
            pb.polyScales2 = sc2[1];
            pb.polyScales3 = sc2[2];
            pb.polyScales4 = sc2[3];
            pb.polyScales5 = sc2[4];
            pb.floorHeight = cPolyHeight;
            pb.position2 = pb.polyBasePos;
            polyBox.title = "Cuboctahedron";
            str = "";
            str += "Cuboctahedron text";
            polyBox.text = str;
            AddAGamePart(pb, polyBox);
            //
            pb = new GamePartData();
            polyBox = new BoxData();
            pb.name = "CHASEPOLY3";
            pb.xFile = "SmRhombiCubOcta";
            pb.polySoundBankName = "27";
            pb.polyWobbleScale = 12.0f;
            pb.texturePatterns = "*YR";
            pb.polyQuestionsPos = new Vector3(2716.94f, 200.0f, -2709.88f);
            pb.polyBasePos = new Vector3(2023.67f, -1.45f, -750.46f);
            pb.polySecondPos = new Vector3(1467.35f, -1.10f, -1962.38f);
            pb.polyThirdPos = new Vector3(893.2f, 46.80f, -1402.92f);
            pb.polyFloatHeight1 = 1000;
            pb.position1 = pb.polyQuestionsPos;
            pb.rotation1 = new Vector3(0, 0, 0);
            pb.scale1 = new Vector3(sc3[2]);
            pb.polyScales1 = sc3[0];
            pb.polyScales2 = sc3[1];
            pb.polyScales3 = sc3[2];
            pb.polyScales4 = sc3[3];
            pb.polyScales5 = sc3[4];
            pb.floorHeight = cPolyHeight;
            // CHASEPOLY3 to 5 also set bounding-box scale adjustments with no offset; CHASEPOLY1
            // and 2 set none.
            pb.adjustBoundingBoxScale = new Vector3(0.44f, 0.70f, 0.64f);
            pb.adjustBoundingBoxPosition = new Vector3(0, 0, 0);
            pb.position2 = pb.polyBasePos;
            polyBox.title = "Small Rhombicuboctahedron";
            str = "";
            str += "Small Rhombicuboctahedron text";
            polyBox.text = str;
            AddAGamePart(pb, polyBox);
            //
            pb = new GamePartData();
            polyBox = new BoxData();
            pb.name = "CHASEPOLY4";
            pb.xFile = "GtRhombiCubOcta";
            pb.polySoundBankName = "26";
            pb.polyWobbleScale = 11.5f;
            pb.texturePatterns = "*RGYBOP";
            pb.polyQuestionsPos = new Vector3(2694.35f, 200.0f, -2752.83f);
            pb.polyBasePos = new Vector3(1948.35f, -1.62f, -353.06f);
            pb.polySecondPos = new Vector3(2359.7f, 247.75f, -389.84f);
            pb.polyThirdPos = new Vector3(642.14f, 148.38f, -1259.68f);
            pb.polyFloatHeight1 = 1000.0f;
            pb.position1 = pb.polyQuestionsPos;
            pb.rotation1 = new Vector3(0, 0, 0);
            pb.scale1 = new Vector3(sc4[3]);
            pb.polyScales1 = sc4[0];
            pb.polyScales2 = sc4[1];
            pb.polyScales3 = sc4[2];
            pb.polyScales4 = sc4[3];
            pb.polyScales5 = sc4[4];
            pb.floorHeight = cPolyHeight;
            pb.adjustBoundingBoxScale = new Vector3(0.72f, 1.33f, 0.7f);
            pb.adjustBoundingBoxPosition = new Vector3(0, 0, 0);
            pb.position2 = pb.polyBasePos;
            polyBox.title = "Great Rhombicuboctahedron";
            str = "";
            str += "Great Rhombicuboctahedron text";
            polyBox.text = str;
            AddAGamePart(pb, polyBox);
            //
            pb = new GamePartData();
            polyBox = new BoxData();
            pb.name = "CHASEPOLY5";
            pb.xFile = "SnubCube";
            pb.polySoundBankName = "25";
            pb.polyWobbleScale = 12f;
            pb.texturePatterns = "*RGYBOP";
            pb.polyQuestionsPos = new Vector3(2696.04f, 202.00f, -2805.71f);
            pb.polyBasePos = new Vector3(929.91f, 244.25f, -146.07f);
            pb.polySecondPos = new Vector3(479.72f, 244.25f, -2007.97f);
            pb.polyThirdPos = new Vector3(138.84f, 344.25f, -2865.23f);
            pb.polyFloatHeight1 = 1000;
            pb.polyFloatHeight2 = 800;
            pb.position1 = pb.polyQuestionsPos;
            pb.rotation1 = new Vector3(0, 0, 0);
            pb.scale1 = new Vector3(sc3[4]);
            pb.polyScales1 = sc5[0];
            pb.polyScales2 = sc5[1];
            pb.polyScales3 = sc5[2];
            pb.polyScales4 = sc5[3];
            pb.polyScales5 = sc5[4];
            pb.floorHeight = cPolyHeight;
            pb.adjustBoundingBoxScale = new Vector3(0.88f, 0.90f, 0.87f);
            pb.adjustBoundingBoxPosition = new Vector3(0, 0, 0);
            pb.position2 = pb.polyBasePos;
            polyBox.title = "Snub Cube";
            str = "";
            str += "Snub Cube text";
            polyBox.text = str;
            AddAGamePart(pb, polyBox);

            // Ghost
            pb = new GamePartData();
            polyBox = new BoxData();
            // Ghost polyhedra set only a first state, noCull true, a primary pattern string and a
            // second one, and a box whose text is the same as its title.
            pb.name = "GHOSTPOLY1";
            pb.xFile = "GTID";
            pb.polySoundBankName = "16";
            pb.texturePatterns = "*y";
            pb.texturePatterns2 = "*YRY";
            polyBox.title = "Great Truncated Icosidodecahedron";
            polyBox.text = polyBox.title;
            pb.noCull = true;
            pb.position1 = new Vector3(2448.24f, 152.12f, -2561.74f);
            pb.rotation1 = new Vector3(-0.025f, 0.1625f, 0.275f);
            pb.scale1 = new Vector3(18.78f, 18.78f, 18.78f);
            AddAGamePart(pb, polyBox);

            pb = new GamePartData();
            polyBox = new BoxData();
            pb.name = "GHOSTPOLY2";
            pb.xFile = "GDHD";
            pb.polySoundBankName = "12";
            pb.texturePatterns = "*y";
            pb.texturePatterns2 = "*RGBYOP";
            polyBox.title = "Great Dodecahemidodecahedron";
            polyBox.text = polyBox.title;
            pb.noCull = true;
            pb.position1 = new Vector3(2750.64f, 205.94f, -1150.13f);
            pb.rotation1 = new Vector3(-0.1f, -0.1f, 0.1562f);
            pb.scale1 = new Vector3(20.50f, 20.5f, 20.5f);
            AddAGamePart(pb, polyBox);

            pb = new GamePartData();
            polyBox = new BoxData();
            pb.name = "GHOSTPOLY3";
            pb.xFile = "GSTD";
            pb.polySoundBankName = "3";
            pb.texturePatterns = "*y";
            pb.texturePatterns2 = "*RYOPGB";
            polyBox.title = "Great Stellated Truncated Dodecahedron";
            polyBox.text = polyBox.title;
            pb.noCull = true;
            pb.position1 = new Vector3(2699.63f, 484.63f, -297.36f);
            pb.rotation1 = new Vector3(0.1813f, 0.0813f, -0.2375f);
            pb.scale1 = new Vector3(20.15f, 20.15f, 20.15f);
            pb.noCull = true;
            AddAGamePart(pb, polyBox);

            pb = new GamePartData();
            polyBox = new BoxData();
            pb.name = "GHOSTPOLY4";
            pb.xFile = "GID";
            pb.polySoundBankName = "13";
            pb.texturePatterns = "*y";
            pb.texturePatterns2 = "*RGBYOP";
            polyBox.title = "Great Icosidodecahedron";
            polyBox.text = polyBox.title;
            pb.noCull = true;
            pb.position1 = new Vector3(704.75f, 195.62f, -402.68f);
            // GHOSTPOLY4 and GHOSTPOLY5 use rotation components between about 18 and 26, much
            // larger than the other ghosts' values, which are all under 1.
            pb.rotation1 = new Vector3(25.7855f, 25.523f, 25.9605f);
            pb.scale1 = new Vector3(20.7f, 20.7f, 20.7f);
            pb.noCull = true;
            AddAGamePart(pb, polyBox);

            pb = new GamePartData();
            polyBox = new BoxData();
            pb.name = "GHOSTPOLY5";
            pb.xFile = "GIHD";
            pb.polySoundBankName = "14";
            pb.texturePatterns = "*y";
            pb.texturePatterns2 = "*RGBYOP";
            polyBox.title = "Great Icosihemidodecahedron";
            polyBox.text = polyBox.title;
            pb.noCull = true;
            pb.position1 = new Vector3(341.47f, 212.13f, -1325.54f);
            pb.rotation1 = new Vector3(18.1753f, 18.0378f, 18.0878f);
            pb.scale1 = new Vector3(21.06f, 21.06f, 21.06f);
            AddAGamePart(pb, polyBox);

            pb = new GamePartData();
            polyBox = new BoxData();
            pb.name = "GHOSTPOLY6";
            pb.xFile = "O5";
            pb.polySoundBankName = "30";
            pb.texturePatterns = "*y";
            pb.texturePatterns2 = "*RGBYOP";
            polyBox.title = "Five Octahedra";
            polyBox.text = polyBox.title;
            pb.noCull = true;
            pb.position1 = new Vector3(975.37f, 362.50f, -2732.92f);
            pb.rotation1 = new Vector3(0.9250f, 0.1000f, -0.4625f);
            pb.scale1 = new Vector3(18.75f, 18.75f, 18.75f);
            AddAGamePart(pb, polyBox);

        }

        /// <summary>
        /// Adds the sunflower grid and records where it lands in GameParts. The first index is
        /// GameParts.Count before any sunflower is added, and the last is Count - 1 afterwards, so
        /// the range covers every part added in between. numSunflowers overwrites the static
        /// NumberOfSunflowers, which AddASunflower checks each index against.
        /// </summary>
        public void AddSunflowersToList(int numSunflowers)
        {
            SunflowerPart.inxOfFirstSunflowerInGameParts = GameParts.Count;
            NumberOfSunflowers = numSunflowers;
            // The grid has five columns 100 units apart in X, from 1750 to 2150, all at Y 3. The
            // first two columns have seven flowers each, from Z -2850 to -2250; the last three
            // have five each, from -2850 to -2450. That gives 7 + 7 + 5 + 5 + 5 = 29 calls, with
            // indices 0 to 28.
            AddASunflower(0, 1750f, 3f, -2850f);
            AddASunflower(1, 1750, 3, -2750);
            AddASunflower(2, 1750, 3, -2650);
            AddASunflower(3, 1750, 3, -2550);
            AddASunflower(4, 1750, 3, -2450);
            AddASunflower(5, 1750, 3, -2350);
            AddASunflower(6, 1750, 3, -2250);
            //
            AddASunflower(7, 1850, 3, -2850);
            AddASunflower(8, 1850, 3, -2750);
            AddASunflower(9, 1850, 3, -2650);
            AddASunflower(10, 1850, 3, -2550);
            AddASunflower(11, 1850, 3, -2450);
            AddASunflower(12, 1850, 3, -2350);
            AddASunflower(13, 1850, 3, -2250);
            //
            AddASunflower(14, 1950, 3, -2850);
            AddASunflower(15, 1950, 3, -2750);
            AddASunflower(16, 1950, 3, -2650);
            AddASunflower(17, 1950, 3, -2550);
            AddASunflower(18, 1950, 3, -2450);
            //
            AddASunflower(19, 2050, 3, -2850);
            AddASunflower(20, 2050, 3, -2750);
            AddASunflower(21, 2050, 3, -2650);
            AddASunflower(22, 2050, 3, -2550);
            AddASunflower(23, 2050, 3, -2450);
            //
            AddASunflower(24, 2150, 3, -2850);
            AddASunflower(25, 2150, 3, -2750);
            AddASunflower(26, 2150, 3, -2650);
            AddASunflower(27, 2150, 3, -2550);
            AddASunflower(28, 2150, 3, -2450);

            // If no sunflower was added, for example when numSunflowers is negative so that index
            // 0 already fails the check, last comes out one below first.
            SunflowerPart.inxOfLastSunflowerInGameParts = GameParts.Count - 1;
            //
            // (demo) sunflowers
            if (showPosts)
            {
                // a cludge to fix sunflower ids for collision detection
                SunflowerPart.inxOfLastSunflowerInGameParts = 0;
            }
        }

        /// <summary>
        /// Chooses between sunflower parts (false) and post parts in AddASunflower; when true,
        /// AddSunflowersToList also sets the last sunflower index to 0.
        /// </summary>
        private static bool showPosts = false;
        /// <summary>
        /// The default of 60 is overwritten by the argument to AddSunflowersToList before any
        /// sunflower is added. Because it is static, the value carries over to later Level3
        /// instances.
        /// </summary>
        static int NumberOfSunflowers = 60;

        /// <summary>
        /// Adds one part for grid slot inx at (x, y, z), or nothing. The test is inx &gt;
        /// NumberOfSunflowers, so an index equal to the limit still passes: with a limit of 30, inx
        /// 30 would be added and inx 31 skipped.
        /// </summary>
        private void AddASunflower(int inx, float x, float y, float z)
        {
            if (inx > NumberOfSunflowers)
            {
                return;
            }

            if (showPosts == false)
            {
                string partName = "sunflower3";
                if (partName == "sunflower") // turnip shaped thing
                {
                    GamePartData sunFlower = new GamePartData();
                    sunFlower.name = "SUNFLOWER" + inx.ToString();
                    sunFlower.xFile = "sunflower";
                    sunFlower.position1 = new Vector3(x, y, z);
                    sunFlower.rotation1 = new Vector3(0, 0, 0);
                    sunFlower.scale1 = new Vector3(13.1f, 13.1f, 13.1f);
                    sunFlower.adjustBoundingBoxScale = new Vector3(1.0f, 0.47f, 1.0f);
                    sunFlower.adjustBoundingBoxPosition = new Vector3(0, 49.16f, 0);
                    AddAGamePart(sunFlower);
                }
                else // carrot with leaves shaped thing
                {
                    GamePartData sunFlower = new GamePartData();
                    // Names follow SUNFLOWER plus the index, for example SUNFLOWER12 for inx 12.
                    sunFlower.name = "SUNFLOWER" + inx.ToString();
                    sunFlower.xFile = "sunflower";
                    // The model is placed 112 units below the requested Y; the grid passes Y 3, so
                    // each flower sits at -109.
                    sunFlower.position1 = new Vector3(x, y - 112.0f, z);
                    sunFlower.rotation1 = new Vector3(0, 0, 0);
                    float scale = 1.0f;
                    sunFlower.scale1 = new Vector3(scale, scale, scale);
                    // Scale is 1 on every axis; the bounding box is scaled to 0.47 on Y and raised
                    // 49.16, with X and Z left at 1.
                    sunFlower.adjustBoundingBoxScale = new Vector3(1.0f, 0.47f, 1.0f);
                    sunFlower.adjustBoundingBoxPosition = new Vector3(0, 49.16f, 0);
                    AddAGamePart(sunFlower);
                } // end else a carrot or turnip
            }
            else // posts
            {
                // In post mode only indices 0 to 15 are placed, so at most 16 posts are made;
                // higher indices return without adding anything.
                if (inx > 15)
                {
                    return;
                }
                GamePartData part = new GamePartData();
                part.name = "POST" + inx.ToString();
                part.xFile = "post";
                part.position1 = new Vector3(x, y, z);
                part.rotation1 = new Vector3(0, 0, 0);
                part.scale1 = new Vector3(1, 1, 1);
                AddAGamePart(part);
            }
        }
        #endregion Textboxes and Gameparts
    } // End class Level3
} // end namespace PolyWobble
