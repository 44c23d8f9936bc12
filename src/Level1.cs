/*
 * Builds the first level of the game by filling the inherited part and text-box lists, then
 * loading this level's textures, skybox, landscape and instanced trees. The constructor sets
 * shared lighting and level values in Global first. It then calls AddModelsToList, which
 * hard-codes every placed object as a GamePartData record and hands each one to AddAGamePart. The
 * five chase polyhedra and six ghost polyhedra also get a BoxData with a title and text.
 * AddTextBoxesToList then builds the dialog boxes, choosing wording from the window width, the
 * input device and whether a gamepad is connected. Both list builders write static values in other
 * classes as side effects, so building a level replaces whatever another level left there.
 */
using System.Linq;


using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using System.Security.Cryptography;

namespace PolyWobble {
    /// <summary>
    /// Level1 holds only one constant of its own and uses polysTexture, name, TextBoxList,
    /// AddAGamePart and SetupTipButtons from Level without qualification. Everything else it
    /// touches is static state in other classes (Global, Sounds, Skybox, Landscape, PolyChasePart,
    /// GamePlay, ScreenPrinter, AppleTreePart), so an instance's effect reaches well beyond its own
    /// fields.
    /// </summary>
    class Level1 : Level {
        /// <summary>
        /// Used in two unrelated places: as the Y coordinate of both BAR1 positions and as
        /// floorHeight on every CHASEPOLY. Changing this value therefore moves the BAR1 rod as well
        /// as changing the polyhedra floor height. No other part reads it.
        /// </summary>
        private const float cPolyHeight = 23.0f;

        /// <summary>
        /// The base constructor runs first with the same five arguments. The body then sets
        /// globals, builds both lists and loads assets in a fixed order. pContent is passed on to
        /// AddModelsToList, which needs it to load the spinner texture while parts are being built.
        /// </summary>
        public Level1(GraphicsDeviceManager pGraphics, GraphicsDevice pDevice, Effect effect, ContentManager pContent, Matrix pMatrix)
            : base(pGraphics, pDevice, effect, pContent, pMatrix) {
                // Sets the last-played music value to 0 (the literal 00 is plain zero) before any
                // other level setup. This is a static field, so it also affects whatever reads it
                // after this level is built.
                Sounds.lastMusicPlayed = 00;

                // Ambient light and light direction are static Global values, so they stay in
                // force until another level writes them. The direction (-1, -1, -0.5) is passed as
                // written, without normalising.
                Global.LandAmbientLight = 0.66f;
                Global.LandLightDirection = new Vector3(-1f, -1f, -0.5f);

                // The level index is set before either list builder runs, so any code reading
                // Global.LevelInx during those calls sees 1.
                Global.LevelInx = 1;

                // The string "Level1" is stored into the inherited name field by AddModelsToList.
                // That method also overwrites Global.BadEndJumpLandingPoint before adding any
                // parts.
                AddModelsToList("Level1", pContent);

                // Besides filling TextBoxList, this call sets Global.LastTip to 9 and
                // GamePlay.TipCount to 1, partway through the box list.
                AddTextBoxesToList();
  
                // Content names use escaped backslashes, so the string becomes the content path
                // Level1\polyKey under the content manager's root. The same pattern holds for
                // every asset name in this file.
                polysTexture = pContent.Load<Texture2D>("Level1\\polyKey");

                // LoadSkyboxModel returns the model, which is stored in the static
                // Skybox.skyboxModel. It also fills the static Skybox.skyboxTextures through its
                // out parameter, so both statics are replaced by this single call.
                Skybox.skyboxModel = Skybox.LoadSkyboxModel("Skies\\blueSky", pDevice, pContent, "Skies\\skybox2", out Skybox.skyboxTextures, effect);

                // The landscape is built from two Level1 content assets and the graphics device.
                // It is created after both list builders have run.
                Landscape.CreateLandscape(pContent, "Level1\\Plat0", "Level1\\WorldTex", pDevice);

                // Turns on the bold font of the static screen printer. Nothing here turns it off,
                // so the setting lasts beyond this level unless other code resets it.
                ScreenPrinter.UseBoldFont(true);

                // Instanced apple-tree setup is the constructor's final step. By then
                // AddModelsToList has already submitted the five parts that use the appletree
                // model.
                AppleTreePart.SetupInstancedAppleTrees("Models\\AppleTreeInst", pDevice, pContent);

        }  // Level1 constructor

        /// <summary>
        /// Every block below follows one pattern. It makes a fresh GamePartData and sets name and
        /// model file name (xFile). It then sets a first transform (position1, rotation1, scale1),
        /// an optional bounding-box adjustment and usually a second transform, then submits the
        /// part. Parts are submitted in the order written. Fields a block leaves out keep whatever
        /// a new GamePartData starts with.
        /// </summary>
        public void AddModelsToList(string levelName, ContentManager Content) {
            // The landing point is overwritten each time this method runs, before any part is
            // added. Position is a world-space point. Rotation is a Vector2, so it carries only
            // two values.
            Global.BadEndJumpLandingPoint.Position = new Vector3(522.17f, 135.0f, -419.350f);
            Global.BadEndJumpLandingPoint.Rotation = new Vector2(5.898f, -0.317785263f);
 
            // Stores the level name in the inherited name field. The constructor always passes
            // "Level1".
            name = levelName;

            // A new GamePartData is created before each part below, so no two AddAGamePart calls
            // receive the same instance. Reusing one object would share whatever the callee keeps.
            GamePartData thisPart = new GamePartData();




            // Names repeat: five parts here are called STOPPER and the next four STOPPER2. Later,
            // HOMEPLATE7 occurs three times, so a name in this level labels a kind of part, not
            // one object. The stopper blocks set only the first transform. Their second position,
            // rotation and scale keep the GamePartData defaults.
            thisPart.name = "STOPPER";
            thisPart.xFile = "plate";
            thisPart.position1 = new Vector3(1175.98f, 96.81F, -789.66f);
            thisPart.rotation1 = new Vector3(0.0078f, 1.5708f, 0);
            thisPart.scale1 = new Vector3(0.99f, 40.64f, 1.7f);
            AddAGamePart(thisPart);
            
            thisPart = new GamePartData();
            thisPart.name = "STOPPER";
            thisPart.xFile = "plate";
            thisPart.position1 = new Vector3(619.1f, 96.81F, -267.14f);
            thisPart.rotation1 = new Vector3(0.0078f, 1.5708f, 0);
            thisPart.scale1 = new Vector3(0.99f, 40.64f, 1.7f);
            AddAGamePart(thisPart);
            
            thisPart = new GamePartData();
            thisPart.name = "STOPPER";
            thisPart.xFile = "plate";
            // This STOPPER sits at Y 196.81, exactly 100 above the 96.81 used by the other four.
            // Its rotation and scale match theirs.
            thisPart.position1 = new Vector3(124.84f, 196.81F, -810.26f);
            thisPart.rotation1 = new Vector3(0.0078f, 1.5708f, 0);
            thisPart.scale1 = new Vector3(0.99f, 40.64f, 1.7f); 
            AddAGamePart(thisPart);
            
            thisPart = new GamePartData();
            thisPart.name = "STOPPER";
            thisPart.xFile = "plate";
            thisPart.position1 = new Vector3(819.26f, 96.81F, -1713.57f);
            thisPart.rotation1 = new Vector3(0.0078f, 1.5708f, 0);
            thisPart.scale1 = new Vector3(0.99f, 40.64f, 1.7f);
            AddAGamePart(thisPart);

            thisPart = new GamePartData();
            thisPart.name = "STOPPER";
            thisPart.xFile = "plate";
            thisPart.position1 = new Vector3(1087.17f, 96.81F, -1887.86f);
            thisPart.rotation1 = new Vector3(0.0078f, 1.5708f, 0);
            thisPart.scale1 = new Vector3(0.99f, 40.64f, 1.7f);
            AddAGamePart(thisPart);

            thisPart = new GamePartData();
            // STOPPER2 plates are much thinner and taller than STOPPER: scale (0.32, 63.74, 0.23)
            // against (0.99, 40.64, 1.7). They sit at Y -3.19, which is 100 below the STOPPER
            // height of 96.81.
            thisPart.name = "STOPPER2";
            thisPart.xFile = "plate";
            thisPart.position1 = new Vector3(2338.58f, -3.19f, -161.64F);
            thisPart.rotation1 = new Vector3(0.0078f, 1.5708f, 0);
            thisPart.scale1 = new Vector3(0.32f, 63.74f, 0.23f);
            AddAGamePart(thisPart);

            thisPart = new GamePartData();
            thisPart.name = "STOPPER2";
            thisPart.xFile = "plate";
            thisPart.position1 = new Vector3(2281.71f, -3.19f, -213.76F);
            thisPart.rotation1 = new Vector3(0.0078f, 1.5708f, 0);
            thisPart.scale1 = new Vector3(0.32f, 63.74f, 0.23f);
            AddAGamePart(thisPart);

            thisPart = new GamePartData();
            thisPart.name = "STOPPER2";
            thisPart.xFile = "plate";
            thisPart.position1 = new Vector3(498.79f, -3.19f, -2885.84F);
            thisPart.rotation1 = new Vector3(0.0078f, 1.5708f, 0);
            // This is the only STOPPER2 with a Z scale of 0.60 instead of 0.23. It sits at
            // (498.79, -3.19, -2885.84), close to the group-0 parts further down.
            thisPart.scale1 = new Vector3(0.320f, 63.74f, 0.60f);
            AddAGamePart(thisPart);

            thisPart = new GamePartData();
            thisPart.name = "STOPPER2";
            thisPart.xFile = "plate";
            thisPart.position1 = new Vector3(500.91f, -3.19f, -2810.22f);
            thisPart.rotation1 = new Vector3(0.0078f, 1.5708f, 0);
            thisPart.scale1 = new Vector3(0.32f, 63.74f, 0.23f);
            AddAGamePart(thisPart);


            // --------------rows of trees that lead to south end ------------------
            // first tree of this special row ("APPLETREE3")  before the slide
            thisPart = new GamePartData();
            // All five apple trees share the appletree model, scale 4.6 on every axis and the same
            // bounding-box adjustment of (0.125, 0.5, 0.125) with zero offset. Apart from their
            // positions, they differ only in APPLETREE5's second Y scale.
            thisPart.name = "APPLETREE3";
            thisPart.xFile = "appletree";
            thisPart.position1 = new Vector3(2702f, 0f, -393.0f);
            thisPart.rotation1 = new Vector3(0.0f, 1.5708f, 0);
            thisPart.scale1 = new Vector3(4.6f, 4.6f, 4.6f);
            thisPart.adjustBoundingBoxScale = new Vector3(0.125f, 0.50f, 0.125f);
            thisPart.adjustBoundingBoxPosition = new Vector3(0, 0f, 0);
            // For APPLETREE3 the second transform repeats the first exactly.
            thisPart.position2 = new Vector3(2702f, 0f, -393.0f);
            thisPart.rotation2 = new Vector3(0, 1.5708f, 0f);
            thisPart.scale2 = new Vector3(4.6f, 4.6f, 4.6f);
            AddAGamePart(thisPart);

            thisPart = new GamePartData();
            thisPart.name = "APPLETREE2";
            thisPart.xFile = "appletree";
            thisPart.position1 = new Vector3(2101.97f, 0f, -797.57f);  // row 2 near slide to south end
            thisPart.rotation1 = new Vector3(0.0f, 1.5708f, 0);
            thisPart.scale1 = new Vector3(4.6f, 4.6f, 4.6f);
            thisPart.adjustBoundingBoxScale = new Vector3(0.125f, 0.50f, 0.125f);
            thisPart.adjustBoundingBoxPosition = new Vector3(0, 0f, 0);
            // APPLETREE2's second position differs from its first by (-76.97, 0, -88.43), that is
            // (2025 − 2101.97, 0, −886 − (−797.57)). This is the largest move of the five trees.
            thisPart.position2 = new Vector3(2025.00f, 0f, -886.0f);
            thisPart.rotation2 = new Vector3(0, 1.5708f, 0f);
            thisPart.scale2 = new Vector3(4.6f, 4.6f, 4.6f);
            AddAGamePart(thisPart);

            thisPart = new GamePartData();
            thisPart.name = "APPLETREE1";
            thisPart.xFile = "appletree";
            thisPart.position1 = new Vector3(2326.00f, 0f, -292.75f); // row 1 near slide to south end
            thisPart.rotation1 = new Vector3(0, 1.5708f, 0);
            thisPart.scale1 = new Vector3(4.6f, 4.6f, 4.6f);
            thisPart.adjustBoundingBoxScale = new Vector3(0.125f, 0.50f, 0.125f);
            thisPart.adjustBoundingBoxPosition = new Vector3(0, 0f, 0);
            // APPLETREE1's second position moves only along Z, from -292.75 to -274.00, a shift of
            // 18.75. Its scale and rotation are assigned in the opposite order to the other trees,
            // which has no effect.
            thisPart.position2 = new Vector3(2326f, 0f, -274.00f);
            thisPart.scale2 = new Vector3(4.6f, 4.6f, 4.6f);
            thisPart.rotation2 = new Vector3(0, 1.5708f, 0);
            AddAGamePart(thisPart);

            // first tree of this special row ("APPLETREE5") after ant, before bridge
            thisPart = new GamePartData();
            thisPart.name = "APPLETREE5";
            thisPart.xFile = "appletree";
            thisPart.position1 = new Vector3(1716.0f, 100.00f, -632.00f); // center fromlift to polys
            thisPart.rotation1 = new Vector3(0.0f, 1.5708f, 0);
            thisPart.scale1 = new Vector3(4.6f, 4.6f, 4.6f);
            thisPart.adjustBoundingBoxScale = new Vector3(0.125f, 0.50f, 0.125f);
            thisPart.adjustBoundingBoxPosition = new Vector3(0, 0f, 0);
            thisPart.position2 = new Vector3(1716f, 100.00f, -632.00f);
            thisPart.rotation2 = new Vector3(0, 1.5708f, 0f);
            // APPLETREE5's scale2 has a Y of 3.5 against 4.6 in scale1, so its second transform is
            // shorter along Y only. It is also the only tree placed at Y 100; the others stand at
            // 0.
            thisPart.scale2 = new Vector3(4.6f, 3.5f, 4.6f);
            AddAGamePart(thisPart);

            thisPart = new GamePartData();
            thisPart.name = "APPLETREE4";
            thisPart.xFile = "appletree";
            thisPart.position1 = new Vector3(845.0f, 0f, -119.0f);
            thisPart.rotation1 = new Vector3(0.0f, 1.5708f, 0);
            thisPart.scale1 = new Vector3(4.6f, 4.6f, 4.6f);
            thisPart.adjustBoundingBoxScale = new Vector3(0.125f, 0.50f, 0.125f);
            thisPart.adjustBoundingBoxPosition = new Vector3(0, 0f, 0);
            // APPLETREE4's two transforms are equal. KEY0 is placed at (843, 22, -125), about 6
            // units from this tree's base at (845, 0, -119) in X and Z.
            thisPart.position2 = new Vector3(845f, 0f, -119f);
            thisPart.rotation2 = new Vector3(0, 1.5708f, 0);
            thisPart.scale2 = new Vector3(4.6f, 4.6f, 4.6f);
            AddAGamePart(thisPart);

            /// fancy paths to bridge and bar

            thisPart = new GamePartData();
            // From here, parts are grouped by a trailing digit: KEYHOLEn, BARn, FANCYSTAIRSn and
            // POSTn sit within a few units of each other. KEYn with the same digit is placed
            // elsewhere. For example, KEYHOLE1 is at (2335.25, 17, -177.62) and POST1 at (2332.93,
            // 0, -174.04), while KEY1 is at (1942, 101, -2245).
            thisPart.name = "KEYHOLE1";
            thisPart.xFile = "keyupright";
            thisPart.position1 = new Vector3(2335.25f, 17.00f, -177.62f);
            thisPart.rotation1 = new Vector3(0f, -3.9444f, 0f);
            thisPart.scale1 = new Vector3(0.52f, 0.52f, 0.52f);
            // The second position is the first rounded to whole numbers: (2335, 17, -178) against
            // (2335.25, 17, -177.62). Rotation and scale are repeated unchanged.
            thisPart.position2 = new Vector3(2335f, 17f, -178f);
            thisPart.rotation2 = new Vector3(0.0f, -3.9444f, 0f);
            thisPart.scale2 = new Vector3(0.52f, 0.52f, 0.52f);
            AddAGamePart(thisPart);

            thisPart = new GamePartData();
            thisPart.name = "BAR1";
            thisPart.xFile = "rod";
            // BAR1 takes its Y from cPolyHeight (23) in both positions. Every other part in this
            // method uses literal coordinates.
            thisPart.position1 = new Vector3(2329.270f, cPolyHeight, -176.6900f);
            thisPart.rotation1 = new Vector3(0.0f, -3.91450000f, -6.275f);
            thisPart.scale1 = new Vector3(0.850f, 0.5f, 0.5f);
            // The rod's box adjustment stretches Y by 21.56 and offsets Y by -27.04. The other
            // rods use their own pairs, for example 13.95 with -23.74 for BAR0 and 17.37 with
            // -25.42 for both BAR4 parts.
            thisPart.adjustBoundingBoxScale = new Vector3(1f, 21.560f, 3.0f);
            thisPart.adjustBoundingBoxPosition = new Vector3(0.0f, -27.04f, 0);
            thisPart.position2 = new Vector3(2329.27f, cPolyHeight, -176.69f);
            thisPart.rotation2 = new Vector3(0.000f, -3.9145f, -6.2750f);
            // BAR1's two transforms differ only in X scale, 0.85 first and 0.06 second. Position
            // and rotation are identical in both.
            thisPart.scale2 = new Vector3(0.06f, 0.5f, 0.5f);
            AddAGamePart(thisPart);

            thisPart = new GamePartData();
            thisPart.name = "FANCYSTAIRS1";
            thisPart.xFile = "stairs";
            // FANCYSTAIRS1 keeps the same transform in both sets. Unlike most adjustments, its box
            // offset is not zero but (0, -2, -1).
            thisPart.position1 = new Vector3(2302.31f, 0.0f, -198f);
            thisPart.rotation1 = new Vector3(0.0f, -2.3562f, 0);
            thisPart.scale1 = new Vector3(1.67f, 2.40f, 2.41f);
            thisPart.adjustBoundingBoxScale = new Vector3(1.12f, 1.25f, 0.52f);
            thisPart.adjustBoundingBoxPosition = new Vector3(0f, -2.00f, -1f);
            thisPart.position2 = new Vector3(2302.31f, 0.000f, -198.00f);
            thisPart.rotation2 = new Vector3(0.0000f, -2.35620f, 0f);
            thisPart.scale2 = new Vector3(1.670f, 2.400f, 2.410f);
            AddAGamePart(thisPart);

            thisPart = new GamePartData();
            thisPart.name = "POST1";
            thisPart.xFile = "post";
            // POST1 sets its box adjustment explicitly to scale 1 and offset 0. POST0 and POST2
            // further down do not set these fields at all.
            thisPart.position1 = new Vector3(2332.930f, 0.000f, -174.0400f);
            thisPart.rotation1 = new Vector3(0f, 0.7854f, 0f);
            thisPart.scale1 = new Vector3(1.0f, 1.0f, 1.0f);
            thisPart.adjustBoundingBoxScale = new Vector3(1f, 1f, 1f);
            thisPart.adjustBoundingBoxPosition = new Vector3(0f, 0f, 0f);
            thisPart.position2 = new Vector3(2332.930f, 0.000f, -174.0400f);
            thisPart.rotation2 = new Vector3(0.0f, 0.7854f, 0.0f);
            thisPart.scale2 = new Vector3(1.000f, 1.000f, 1.000f);
            AddAGamePart(thisPart);

            thisPart = new GamePartData();
            thisPart.name = "KEY1";
            thisPart.xFile = "keyupright";
            thisPart.position1 = new Vector3(1942f, 101f, -2245);
            // The X rotation is written as a sum: -0.6523 - 4.1299 = -4.7822. rotation2 repeats
            // the same expression with extra zeros, so both X values are -4.7822.
            thisPart.rotation1 = new Vector3(-0.6523f - 4.1299f, 1.5708f, 0);
            thisPart.scale1 = new Vector3(0.48f, 0.6f, 0.48f);
            thisPart.position2 = new Vector3(1942f, 101f, -2245f);
            thisPart.rotation2 = new Vector3(-0.65230f - 4.129900f, 1.5708f, 0f);
            thisPart.scale2 = new Vector3(0.48f, 0.6f, 0.48f);
            AddAGamePart(thisPart);

            /// fancy paths to bridge and bar

            thisPart = new GamePartData();
            thisPart.name = "KEYHOLE0";
            thisPart.xFile = "keyupright";
            // Group 0 (KEYHOLE0, BAR0, FANCYSTAIRS0, POST0) sits around X 484–500 and Z -2845 to
            // -2880. That is beside the STOPPER2 plates at Z -2885.84 and -2810.22 and the second
            // HOMEPLATE7 at (500, 0, -2800).
            thisPart.position1 = new Vector3(484f, 17f, -2880f);
            thisPart.rotation1 = new Vector3(0.0f, -1.5708f, 0);
            thisPart.scale1 = new Vector3(0.37f, 0.49f, 0.37f);
            thisPart.position2 = new Vector3(484f, 17f, -2880f);
            thisPart.rotation2 = new Vector3(0.0f, -1.5708f, 0f);
            thisPart.scale2 = new Vector3(0.37f, 0.49f, 0.37f);
            AddAGamePart(thisPart);

            thisPart = new GamePartData();
            thisPart.name = "BAR0";
            thisPart.xFile = "rod";
            thisPart.position1 = new Vector3(487.00f, 22.00f, -2879.0f);
            thisPart.rotation1 = new Vector3(0.00f, -1.41370f, 0f);
            thisPart.scale1 = new Vector3(0.88f, 0.50f, 0.50f);
            thisPart.adjustBoundingBoxScale = new Vector3(1f, 13.95f, 3.0f);
            thisPart.adjustBoundingBoxPosition = new Vector3(0.0f, -23.740f, 0);
            // BAR0 moves between transforms by (3.96, 0, -0.40). All three rotation values change,
            // from (0, -1.4137, 0) to (0.1445, 0.0062, 1.582), while its scale stays the same.
            thisPart.position2 = new Vector3(490.96f, 22.00f, -2879.40f);
            thisPart.rotation2 = new Vector3(0.1445f, 0.0062f, 1.5820f);
            thisPart.scale2 = new Vector3(0.88f, 0.5f, 0.5f);
            AddAGamePart(thisPart);

            thisPart = new GamePartData();
            thisPart.name = "FANCYSTAIRS0";
            thisPart.xFile = "stairs";
            // FANCYSTAIRS0 is the only stairs part with zero rotation. Its box offset (4.67, 0,
            // 2.07) is positive on X and Z, unlike the other stairs.
            thisPart.position1 = new Vector3(500.00f, 0.00f, -2845.00f);
            thisPart.rotation1 = new Vector3(0f, 0f, 0);
            thisPart.scale1 = new Vector3(2.41f, 2.40f, 2.41f);
            thisPart.adjustBoundingBoxScale = new Vector3(1.36f, 1.55f, 0.55f);
            thisPart.adjustBoundingBoxPosition = new Vector3(4.67f, 0f, 2.07f);
            thisPart.position2 = new Vector3(500.0f, 0.000f, -2845.000f);
            thisPart.rotation2 = new Vector3(0f, 0.0f, 0f);
            thisPart.scale2 = new Vector3(2.410f, 2.400f, 2.410f);
            AddAGamePart(thisPart);

            thisPart = new GamePartData();
            thisPart.name = "POST0";
            thisPart.xFile = "post";
            // POST0 sets no bounding-box adjustment, unlike POST1 and both POST4 parts, so those
            // fields keep the GamePartData defaults.
            thisPart.position1 = new Vector3(488.00f, 0.00f, -2880.0f);
            thisPart.rotation1 = new Vector3(0f, 1.5708f, 0f);
            thisPart.scale1 = new Vector3(1.0f, 1.0f, 1.0f);
            thisPart.position2 = new Vector3(488.0f, 0.000f, -2880.000f);
            thisPart.rotation2 = new Vector3(0f, 1.5708f, 0.0f);
            thisPart.scale2 = new Vector3(1.000f, 1.000f, 1.000f);
            AddAGamePart(thisPart);

            thisPart = new GamePartData();
            thisPart.name = "KEY0";
            thisPart.xFile = "keyupright";
            thisPart.position1 = new Vector3(843f, 22.00f, -125f);
            thisPart.rotation1 = new Vector3(-6.2134f, 0.5411f, -6.2308f);
            thisPart.scale1 = new Vector3(0.48f, 0.6f, 0.48f);
            // KEY0's second position is shifted by (0.67, 0, 2.38) from the first. Its rotation
            // and scale are repeated with extra digits but the same values.
            thisPart.position2 = new Vector3(843.67f, 22f, -122.62f);
            thisPart.rotation2 = new Vector3(-6.2134f, 0.54110f, -6.230800f);
            thisPart.scale2 = new Vector3(0.48f, 0.6f, 0.48f);
            AddAGamePart(thisPart);
            
            // climb ladder near slide to south end

            thisPart = new GamePartData();
            // Two groups carry the digit 4 and reuse the same four names. This one lies around
            // (1862–1890, 99–122, -417 to -439); the second lies around (1801–1813, 199–223, -116
            // to -145). Only one KEY4 is added.
            thisPart.name = "KEYHOLE4";
            thisPart.xFile = "keyupright";
            thisPart.position1 = new Vector3(1890.06f, 115.0f, -420.47f);
            thisPart.rotation1 = new Vector3(0, -3.9270f, 0);
            thisPart.scale1 = new Vector3(0.37f, 0.49f, 0.37f);
            thisPart.adjustBoundingBoxScale = new Vector3(1f, 1f, 1f);
            thisPart.adjustBoundingBoxPosition = new Vector3(0, 0f, 0);
            // KEYHOLE4's second position is (37, 0, 34.56) from its first. BAR4 below moves by
            // (36.25, 0, 37.25), so the two shift by similar amounts. FANCYSTAIRS4 and POST4 in
            // this group keep the same position in both sets.
            thisPart.position2 = new Vector3(1927.06f, 115f, -385.91f);
            thisPart.rotation2 = new Vector3(0f, -3.92700f, 0f);
            thisPart.scale2 = new Vector3(0.37f, 0.49f, 0.37f);
            AddAGamePart(thisPart);

            thisPart = new GamePartData();
            thisPart.name = "BAR4";
            thisPart.xFile = "rod";
            thisPart.position1 = new Vector3(1887.94f, 122.00f, -420.75f);
            thisPart.rotation1 = new Vector3(0.00f, -3.90950f, 0.00f);
            thisPart.scale1 = new Vector3(0.83f, 0.50f, 0.50f);
            thisPart.adjustBoundingBoxScale = new Vector3(1f, 17.37f, 6.46f);
            thisPart.adjustBoundingBoxPosition = new Vector3(0.0f, -25.42f, 0);
            thisPart.position2 = new Vector3(1924.19f, 122f, -383.50f);
            thisPart.rotation2 = new Vector3(0f, -3.9095f, 0f);
            thisPart.scale2 = new Vector3(0.83f, 0.5f, 0.5f);
            AddAGamePart(thisPart);

            thisPart = new GamePartData();
            thisPart.name = "FANCYSTAIRS4";
            thisPart.xFile = "stairs";
            // FANCYSTAIRS4 uses the same rotation value, -2.3562, as FANCYSTAIRS1 and FANCYSLIDE2.
            // Its X scale of 1.75 is narrower than the 2.41 used by most stairs; only FANCYSTAIRS1
            // at 1.67 is narrower.
            thisPart.position1 = new Vector3(1862.12f, 100.00f, -439.09f);
            thisPart.rotation1 = new Vector3(0, -2.3562f, 0);
            thisPart.scale1 = new Vector3(1.75f, 2.40f, 2.41f);
            thisPart.adjustBoundingBoxScale = new Vector3(1.34f, 2.09f, 0.55f);
            thisPart.adjustBoundingBoxPosition = new Vector3(-2.00f, 0f, 0f);
            thisPart.position2 = new Vector3(1862.12f, 100.0f, -439.09f);
            thisPart.rotation2 = new Vector3(0, -2.35620f, 0f);
            thisPart.scale2 = new Vector3(1.750f, 2.400f, 2.410f);
            AddAGamePart(thisPart);

            thisPart = new GamePartData();
            thisPart.name = "POST4";
            thisPart.xFile = "post";
            // POST4 sits at Y 99, one unit below the stairs' base at 100, with the same rotation
            // value (-3.9270) as KEYHOLE4 in this group.
            thisPart.position1 = new Vector3(1888.150f, 99.000f, -417.92f);
            thisPart.rotation1 = new Vector3(0f, -3.9270f, 0f);
            thisPart.scale1 = new Vector3(1f, 1f, 1f);
            thisPart.adjustBoundingBoxScale = new Vector3(1f, 1f, 1f);
            thisPart.adjustBoundingBoxPosition = new Vector3(0f, 0f, 0f);
            thisPart.position2 = new Vector3(1888.15f, 99.00f, -417.920f);
            thisPart.rotation2 = new Vector3(0.0f, -3.9270f, 0.0f);
            thisPart.scale2 = new Vector3(1.00f, 1.000f, 1.000f);
            AddAGamePart(thisPart);

            thisPart = new GamePartData();
            thisPart.name = "KEYHOLE4";
            thisPart.xFile = "keyupright";
            // This second KEYHOLE4 has the same rounded-coordinates pattern as KEYHOLE1: (1813,
            // 215, -116) against (1812.75, 215, -116.25).
            thisPart.position1 = new Vector3(1812.75f, 215f, -116.25f);
            thisPart.rotation1 = new Vector3(0f, 1.5708f, 0);
            thisPart.scale1 = new Vector3(0.36f, 0.48f, 0.36f);
            thisPart.position2 = new Vector3(1813f, 215f, -116f);
            thisPart.rotation2 = new Vector3(0.0f, 1.5708f, 0f);
            thisPart.scale2 = new Vector3(0.36f, 0.48f, 0.36f);
            AddAGamePart(thisPart);

            thisPart = new GamePartData();
            thisPart.name = "BAR4";
            thisPart.xFile = "rod";
            thisPart.position1 = new Vector3(1810.00f, 223f, -118.00f);
            thisPart.rotation1 = new Vector3(0.00f, -4.5728f, 0.00f);
            thisPart.scale1 = new Vector3(0.83f, 0.50f, 0.50f);
            thisPart.adjustBoundingBoxScale = new Vector3(1f, 17.37f, 6.46f);
            thisPart.adjustBoundingBoxPosition = new Vector3(0.0f, -25.42f, 0);
            // This BAR4's second position drops Y from 223 to 190, 33 lower, with X, Z, rotation
            // and scale unchanged. It is the only rod whose transforms differ only in height.
            thisPart.position2 = new Vector3(1810f, 190f, -118f);
            thisPart.rotation2 = new Vector3(0.0f, -4.5728f, 0f);
            thisPart.scale2 = new Vector3(0.83f, 0.5f, 0.5f);
            AddAGamePart(thisPart);

            thisPart = new GamePartData();
            thisPart.name = "FANCYSTAIRS4";
            thisPart.xFile = "stairs";
            thisPart.position1 = new Vector3(1801.00f, 199.00f, -145f);
            // -3.1416 is the rotation value also used by FANCYSTAIRS6 and by FLYINGCARPET1's Y
            // rotation.
            thisPart.rotation1 = new Vector3(0.0f, -3.1416f, 0.0f);
            thisPart.scale1 = new Vector3(2.410f, 2.400f, 2.410f);
            thisPart.adjustBoundingBoxScale = new Vector3(1.27f, 1.47f, 0.55f);
            thisPart.adjustBoundingBoxPosition = new Vector3(-3.320f, 0f, -0.92f);
            thisPart.position2 = new Vector3(1801.00f, 199.00f, -145f);
            thisPart.rotation2 = new Vector3(0f, -3.1416f, 0f);
            thisPart.scale2 = new Vector3(2.41f, 2.40f, 2.410f);
            AddAGamePart(thisPart);

            thisPart = new GamePartData();
            thisPart.name = "POST4";
            thisPart.xFile = "post";
            thisPart.position1 = new Vector3(1809f, 200f, -116f);
            thisPart.rotation1 = new Vector3(0f, 1.5708f, 0f);
            thisPart.scale1 = new Vector3(1f, 1f, 1f);
            thisPart.position2 = new Vector3(1809.00f, 200.00f, -116.00f);
            thisPart.rotation2 = new Vector3(0f, 1.5708f, 0.0f);
            thisPart.scale2 = new Vector3(1.000f, 1.000f, 1.000f);
            AddAGamePart(thisPart);

            thisPart = new GamePartData();
            thisPart.name = "KEY4";
            thisPart.xFile = "keyupright";
            // KEY4 has identical transforms at (595, 106, -288). That is about 32 units in X and Z
            // from the STOPPER at (619.1, 96.81, -267.14): dx 24.1, dz 20.86.
            thisPart.position1 = new Vector3(595f, 106f, -288f);
            thisPart.rotation1 = new Vector3(-1.6406f, 1.4486f, -0.8552f);
            thisPart.scale1 = new Vector3(0.48f, 0.6f, 0.48f);
            thisPart.position2 = new Vector3(595f, 106f, -288f);
            thisPart.rotation2 = new Vector3(-1.6406f, 1.4486f, -0.8552f);
            thisPart.scale2 = new Vector3(0.48f, 0.6f, 0.48f);
            AddAGamePart(thisPart);

            /// fancy paths to bridge and bar

            thisPart = new GamePartData();
            thisPart.name = "KEYHOLE3";
            thisPart.xFile = "keyupright";
            // Group 3 has KEYHOLE3 and POST3 near (1631, 100–117, -2620) but no BAR3. Its moving
            // part is BRIDGE3, several hundred units away at Z -2254.
            thisPart.position1 = new Vector3(1630.34f, 117.00f, -2620.97f);
            thisPart.rotation1 = new Vector3(0f, -3.22890f, 0f);
            thisPart.scale1 = new Vector3(0.37f, 0.49f, 0.37f);
            thisPart.position2 = new Vector3(1631, 117f, -2621f);
            thisPart.rotation2 = new Vector3(0f, -3.2289f, 0f);
            thisPart.scale2 = new Vector3(0.37f, 0.49f, 0.37f);
            AddAGamePart(thisPart);

            thisPart = new GamePartData();
            thisPart.name = "BRIDGE3";
            thisPart.xFile = "bridge";
            // BRIDGE3 is the only bridge whose two transforms differ. Its first Y is -13 and its
            // second 102, a rise of 115, with X, Z, rotation and scale equal.
            thisPart.position1 = new Vector3(1541.00f, -13.00f, -2254.00f);
            thisPart.rotation1 = new Vector3(0.00f, 0f, 0f);
            thisPart.scale1 = new Vector3(5.37f, 1.010f, 2.31f);
            thisPart.adjustBoundingBoxScale = new Vector3(1.05f, 6.10f, 0.41f); 
            thisPart.adjustBoundingBoxPosition = new Vector3(0.0f, -4.88f, 0);
            thisPart.position2 = new Vector3(1541.00f, 102.00f, -2254.00f);
            thisPart.rotation2 = new Vector3(0f, 0.000f, 0f);
            thisPart.scale2 = new Vector3(5.37f, 1.01f, 2.31f);
            AddAGamePart(thisPart);

            thisPart = new GamePartData();
            thisPart.name = "POST3";
            thisPart.xFile = "post";
            thisPart.position1 = new Vector3(1631.000f, 100.000f, -2617f);
            thisPart.rotation1 = new Vector3(0f, 1.5708f, 0f);
            thisPart.scale1 = new Vector3(1f, 1f, 1f);
            thisPart.position2 = new Vector3(1631.00f, 100.000f, -2617.000f);
            thisPart.rotation2 = new Vector3(0f, 1.5708f, 0.0f);
            thisPart.scale2 = new Vector3(1.000f, 1.000f, 1.000f);
            AddAGamePart(thisPart);

            thisPart = new GamePartData();
            thisPart.name = "KEY3";
            thisPart.xFile = "keyupright";
            // KEY3 sits at (1066, 201, -1653). Its rotation sets X and Y to -1.5708 and 1.5708,
            // with both transforms identical.
            thisPart.position1 = new Vector3(1066.00f, 201.0f, -1653f);
            thisPart.rotation1 = new Vector3(-1.5708f, 1.5708f, 0);
            thisPart.scale1 = new Vector3(0.48f, 0.6f, 0.48f);
            thisPart.position2 = new Vector3(1066f, 201f, -1653f);
            thisPart.rotation2 = new Vector3(-1.5708f, 1.5708f, 0f);
            thisPart.scale2 = new Vector3(0.48f, 0.6f, 0.48f);
            AddAGamePart(thisPart);

            thisPart = new GamePartData();
            thisPart.name = "KEYHOLE2";
            thisPart.xFile = "keyupright";
            // Group 2 clusters near (2195–2202, 200–223, -1353 to -1355): KEYHOLE2, BAR2 and POST2
            // here, plus HALFWALL1 further down at (2195, 200, -1353).
            thisPart.position1 = new Vector3(2200.75f, 217.06f, -1353.88f);
            thisPart.rotation1 = new Vector3(0f, 1.5708f, 0);
            thisPart.scale1 = new Vector3(0.33f, 0.45f, 0.33f);
            thisPart.position2 = new Vector3(2202f, 217f, -1353f);
            thisPart.rotation2 = new Vector3(0.0f, 1.5708f, 0f);
            thisPart.scale2 = new Vector3(0.33f, 0.45f, 0.33f);
            AddAGamePart(thisPart);

            thisPart = new GamePartData();
            thisPart.name = "BAR2";
            thisPart.xFile = "rod";
            thisPart.position1 = new Vector3(2195.75f, 223.00f, -1355.04f);
            // BAR2's two rotations differ only in Y, from 1.5749 to 3.1218, a change of 1.5469.
            // Its box adjustment offsets X by -9.40, whereas the other rods offset Y.
            thisPart.rotation1 = new Vector3(0.3164f, 1.5749f, 4.75f);
            thisPart.scale1 = new Vector3(1.2f, 0.50f, 0.50f);
            thisPart.adjustBoundingBoxScale = new Vector3(1f, 4.170f, 9.23f);
            thisPart.adjustBoundingBoxPosition = new Vector3(-9.40f, 0f, 0); 
            thisPart.position2 = new Vector3(2195.75f, 223.00f, -1355.04f);
            thisPart.rotation2 = new Vector3(0.3164f, 3.1218f, 4.75f);
            thisPart.scale2 = new Vector3(1.2f, 0.5f, 0.5f);
            AddAGamePart(thisPart);

            thisPart = new GamePartData();
            thisPart.name = "POST2";
            thisPart.xFile = "post";
            thisPart.position1 = new Vector3(2197f, 200f, -1354f);
            thisPart.rotation1 = new Vector3(0f, 1.5708f, 0f);
            thisPart.scale1 = new Vector3(1f, 1f, 1f);
            thisPart.position2 = new Vector3(2197.00f, 200.00f, -1354.00f);
            thisPart.rotation2 = new Vector3(0f, 1.5708f, 0.0f);
            thisPart.scale2 = new Vector3(1.000f, 1.000f, 1.000f);
            AddAGamePart(thisPart);

            thisPart = new GamePartData();
            thisPart.name = "KEY2";
            thisPart.xFile = "keyupright";
            thisPart.position1 = new Vector3(1713f, 118f, -637f);
            thisPart.rotation1 = new Vector3(-0.0524f, -2.7053f, -0.0349f);
            thisPart.scale1 = new Vector3(0.48f, 0.6f, 0.48f);
            // KEY2 shifts by (0.63, 0, 1.58) between transforms. It sits at (1713, 118, -637),
            // about 6 units in X and Z from APPLETREE5 at (1716, 100, -632).
            thisPart.position2 = new Vector3(1713.63f, 118f, -635.42f);
            thisPart.rotation2 = new Vector3(-0.0524f, -2.7053f, -0.0349f);
            thisPart.scale2 = new Vector3(0.48f, 0.6f, 0.48f);
            AddAGamePart(thisPart);

            thisPart = new GamePartData();
            thisPart.name = "FANCYSLIDE1";                                  // slide to south end
            thisPart.xFile = "slide";
            // The three slides share Y and Z scale 2.41 and a box adjustment with zero offset.
            // FANCYSLIDE1 and 2 have X scale 2.43, while FANCYSLIDE3 is narrower at 1.72. Each
            // slide's two transforms are equal.
            thisPart.position1 = new Vector3(2121f, 0f, -900f);
            thisPart.rotation1 = new Vector3(0f, 1.5708f, 0);
            thisPart.scale1 = new Vector3(2.430f, 2.410f, 2.410f);
            thisPart.adjustBoundingBoxScale = new Vector3(1.31f, 1.94f, 0.46f);  // w,h,d
            thisPart.adjustBoundingBoxPosition = new Vector3(0f, 0f, 0);
            thisPart.position2 = new Vector3(2121f, 0f, -900f);
            thisPart.rotation2 = new Vector3(0.00f, 1.57080f, 0.00f);
            thisPart.scale2 = new Vector3(2.43f, 2.410f, 2.410f);
            AddAGamePart(thisPart);

            thisPart = new GamePartData();
            thisPart.name = "DINOSAUR1";
            thisPart.xFile = "dino";
            // DINOSAUR1 uses the dino model at Y 28, with nonzero rotation on all three axes and
            // an explicit identity box adjustment. Both transforms are the same.
            thisPart.position1 = new Vector3(1003.06f, 28.0f, -1128.19f);
            thisPart.rotation1 = new Vector3(-0.6246f, 0.3665f, -5.8818f);
            thisPart.scale1 = new Vector3(2.280f, 2.3f, 2.28f);
            thisPart.adjustBoundingBoxScale = new Vector3(1f, 1f, 1f);
            thisPart.adjustBoundingBoxPosition = new Vector3(0.0f, 0f, 0);
            thisPart.position2 = new Vector3(1003.06f, 28f, -1128.19f);
            thisPart.rotation2 = new Vector3(-0.6246f, 0.3665f, -5.8818f);
            thisPart.scale2 = new Vector3(2.280f, 2.300f, 2.280f);
            AddAGamePart(thisPart);

            thisPart = new GamePartData();
            thisPart.name = "FANCYSTAIRS6";
            thisPart.xFile = "stairs";
            // FANCYSTAIRS6 and FANCYSTAIRS3 are the last two stairs. Both use Y 100 and scale
            // (2.41, 2.40, 2.41), but their box offsets differ: (0.38, 0, -1.80) against (1.49, 0,
            // 1.31).
            thisPart.position1 = new Vector3(300.00f, 100.00f, -655f);
            thisPart.rotation1 = new Vector3(0.00f, -3.1416f, 0.0f);
            thisPart.scale1 = new Vector3(2.410f, 2.400f, 2.410f);
            thisPart.adjustBoundingBoxScale = new Vector3(1.25f, 1.500f, 0.56f);
            thisPart.adjustBoundingBoxPosition = new Vector3(0.38f, 0, -1.80f);
            thisPart.position2 = new Vector3(300.00f, 100.00f, -655f);
            thisPart.rotation2 = new Vector3(0f, -3.1416f, 0f);
            thisPart.scale2 = new Vector3(2.41f, 2.40f, 2.410f);
            AddAGamePart(thisPart);

            thisPart = new GamePartData();
            thisPart.name = "FANCYSTAIRS3";
            thisPart.xFile = "stairs";
            thisPart.position1 = new Vector3(2742.00f, 100.00f, -1400.00f);
            thisPart.rotation1 = new Vector3(0f, 1.5708f, 0f);
            thisPart.scale1 = new Vector3(2.410f, 2.400f, 2.410f);
            thisPart.adjustBoundingBoxScale = new Vector3(1.3f, 1.53f, 0.52f);
            thisPart.adjustBoundingBoxPosition = new Vector3(1.490f, 0f, 1.31f);
            thisPart.position2 = new Vector3(2742.00f, 100.00f, -1400.00f);
            thisPart.rotation2 = new Vector3(0.00f, 1.57080f, 0f);
            thisPart.scale2 = new Vector3(2.41f, 2.400f, 2.410f);
            AddAGamePart(thisPart);

            thisPart = new GamePartData();
            thisPart.name = "BRIDGE1";
            thisPart.xFile = "bridge";                            // long short length
            // Bridges differ mainly in X scale: BRIDGE1 5.01, BRIDGE2 3.84, BRIDGE3 5.37 and
            // BRIDGE4 5.65. Y and Z scale are 1.01 and 2.31 except on BRIDGE4 (1.23, 2.53).
            thisPart.position1 = new Vector3(2211.00f, 102.00f, -2444.00f);
            thisPart.rotation1 = new Vector3(0f, 0.7854f, 0f);
            thisPart.scale1 = new Vector3(5.01f, 1.010f, 2.31f);
            thisPart.adjustBoundingBoxScale = new Vector3(1.06f, 5.120f, 0.62f);
            thisPart.adjustBoundingBoxPosition = new Vector3(0.0f, -1.51f, 0);
            thisPart.position2 = new Vector3(2211.00f, 102.00f, -2444.00f);
            thisPart.rotation2 = new Vector3(0f, 0.7854f, 0f);
            thisPart.scale2 = new Vector3(5.01f, 1.010f, 2.31f);
            AddAGamePart(thisPart);

            thisPart = new GamePartData();
            thisPart.name = "FANCYSLIDE2";
            thisPart.xFile = "slide";
            thisPart.position1 = new Vector3(1221.000f, 100.000f, -1821.000f);
            thisPart.rotation1 = new Vector3(0f, -2.3562f, 0);
            thisPart.scale1 = new Vector3(2.430f, 2.410f, 2.410f);
            thisPart.adjustBoundingBoxScale = new Vector3(1.24f, 1.8f, 0.48f);  // w,h,d
            thisPart.adjustBoundingBoxPosition = new Vector3(0f, 0f, 0);
            thisPart.position2 = new Vector3(1221.00f, 100.00f, -1821.00f);
            thisPart.rotation2 = new Vector3(0, -2.35620f, 0.00f);
            thisPart.scale2 = new Vector3(2.4300f, 2.410f, 2.410f);
            AddAGamePart(thisPart);

            thisPart = new GamePartData();
            thisPart.name = "FANCYSLIDE3";
            thisPart.xFile = "slide";
            thisPart.position1 = new Vector3(2781.480f, 100.000f, -2517.720f);
            // FANCYSLIDE3's rotation 0.7875 is close to, but not equal to, the 0.7854 used by
            // BRIDGE1 and POST1.
            thisPart.rotation1 = new Vector3(0f, 0.7875f, 0);
            thisPart.scale1 = new Vector3(1.720f, 2.410f, 2.410f);
            thisPart.adjustBoundingBoxScale = new Vector3(1.24f, 1.8f, 0.48f);  // w,h,d
            thisPart.adjustBoundingBoxPosition = new Vector3(0f, 0f, 0);
            thisPart.position2 = new Vector3(2781.48f, 100.00f, -2517.720f);
            thisPart.rotation2 = new Vector3(0.00f, 0.78750f, 0.00f);
            thisPart.scale2 = new Vector3(1.72f, 2.410f, 2.410f);
            AddAGamePart(thisPart);
            
            thisPart = new GamePartData();
            thisPart.name = "BRIDGE2";
            thisPart.xFile = "bridge";
            // BRIDGE2's box offset is on X (-1.97), not Y, and its Y stretch of 7.24 is the second
            // largest of the bridges after BRIDGE4's 7.43.
            thisPart.position1 = new Vector3(1150f, 101f, -1060f);
            thisPart.rotation1 = new Vector3(0, -1.0996f, 0);
            thisPart.scale1 = new Vector3(3.84f, 1.01f, 2.31f);
            thisPart.adjustBoundingBoxScale = new Vector3(1.08f, 7.24f, 0.56f);
            thisPart.adjustBoundingBoxPosition = new Vector3(-1.97f, 0f, 0);
            thisPart.position2 = new Vector3(1150f, 101f, -1060f);
            thisPart.rotation2 = new Vector3(0.00f, -1.0996f, 0.0f);
            thisPart.scale2 = new Vector3(3.84f, 1.01f, 2.31f);
            AddAGamePart(thisPart);

            thisPart = new GamePartData();
            thisPart.name = "PLATE1";
            thisPart.xFile = "plate";
            // Each PLATEn is added just before WALLn. The walls are the only repeated pattern
            // whose second position is lower: Y 100 in the first set and 70 in the second, 30
            // lower, with all else repeated.
            thisPart.position1 = new Vector3(959f, 104f, -1214f);
            thisPart.rotation1 = new Vector3(0, 1.5708f, 0);
            thisPart.scale1 = new Vector3(1f, 1f, 1f);
            thisPart.adjustBoundingBoxScale = new Vector3(0.86f, 63.78f, 0.87f);  // 1, depth, height
            thisPart.adjustBoundingBoxPosition = new Vector3(-1.79f, -4.11f, -1.73f);
            thisPart.position2 = new Vector3(959f, 104f, -1214f);
            thisPart.rotation2 = new Vector3(0.00f, 1.57080f, 0.00f); 
            thisPart.scale2 = new Vector3(1f, 1f, 1f);
            AddAGamePart(thisPart);

            thisPart = new GamePartData();
            thisPart.name = "WALL1";
            thisPart.xFile = "barrier";
            // textureName "RedStripe" is set only on the barrier parts WALL1 to WALL3 and
            // HALFWALL1. The spinners instead set a loaded Texture2D into texture, and every other
            // part sets neither.
            thisPart.textureName = "RedStripe";
            thisPart.position1 = new Vector3(797f, 100f, -1299f);
            thisPart.rotation1 = new Vector3(0f, 0f, 0);
            thisPart.scale1 = new Vector3(8.47f, 2.77f, 2.77f);
            thisPart.position2 = new Vector3(797f, 70f, -1299f);
            thisPart.rotation2 = new Vector3(0, 0, 0);
            thisPart.scale2 = new Vector3(8.470f, 2.770f, 2.770f);
            AddAGamePart(thisPart);

            thisPart = new GamePartData();
            thisPart.name = "PLATE2";
            thisPart.xFile = "plate";
            thisPart.position1 = new Vector3(728f, 100f, -2710f);
            thisPart.rotation1 = new Vector3(0, 1.5708f, 0);
            // PLATE2 is the only PLATE with Y scale 3.4 rather than 1. Its box Y stretch of 29.6
            // is well below PLATE1's 63.78 and PLATE3's 69.72.
            thisPart.scale1 = new Vector3(1f, 3.4f, 1f);
            thisPart.adjustBoundingBoxScale = new Vector3(0.88f, 29.6f, 0.88f);  // 1, depth, height
            thisPart.adjustBoundingBoxPosition = new Vector3(-1.29f, -5.17f, -1.52f);
            thisPart.position2 = new Vector3(728f, 100f, -2710f);
            thisPart.rotation2 = new Vector3(0.00f, 1.57080f, 0.00f);
            thisPart.scale2 = new Vector3(1f, 3.4f, 1f);
            AddAGamePart(thisPart);

            thisPart = new GamePartData();
            thisPart.name = "WALL2";
            thisPart.xFile = "barrier";
            thisPart.textureName = "RedStripe";
            thisPart.position1 = new Vector3(865f, 100f, -2927f);
            thisPart.rotation1 = new Vector3(0.00f, -1.5708f, 0.00f);
            thisPart.scale1 = new Vector3(5.120f, 2.770f, 2.770f);
            thisPart.position2 = new Vector3(865f, 70f, -2927f);
            thisPart.rotation2 = new Vector3(0.00f, -1.5708f, 0.00f);
            thisPart.scale2 = new Vector3(5.120f, 2.770f, 2.770f);
            AddAGamePart(thisPart);

            thisPart = new GamePartData();
            thisPart.name = "PLATE3";
            thisPart.xFile = "plate";
            thisPart.position1 = new Vector3(2081f, 100f, -416f);
            thisPart.rotation1 = new Vector3(0f, -3.8921f, 0);
            thisPart.scale1 = new Vector3(0.99f, 1f, 1f);
            thisPart.adjustBoundingBoxScale = new Vector3(0.8f, 69.72f, 0.94f);  // 1, depth, height
            thisPart.adjustBoundingBoxPosition = new Vector3(-2.03f, -4.48f, -0.51f);
            thisPart.position2 = new Vector3(2081f, 100f, -416f);
            thisPart.rotation2 = new Vector3(0.00f, -3.8921f, 0.00f);
            thisPart.scale2 = new Vector3(0.99f, 1f, 1f);
            AddAGamePart(thisPart);

            thisPart = new GamePartData();
            // WALL3's rotation of 1.5359 differs slightly from the 1.5708 used elsewhere. Its X
            // scale of 3.81 is the shortest of the three walls, against 8.47 and 5.12.
            thisPart.name = "WALL3";   //WALL behind plate3 leading to slide
            thisPart.xFile = "barrier";
            thisPart.textureName = "RedStripe";
            thisPart.position1 = new Vector3(1949f, 100f, -372f);
            thisPart.rotation1 = new Vector3(0.00f, 1.5359f, 0.00f);
            thisPart.scale1 = new Vector3(3.81f, 2.770f, 2.770f);
            thisPart.position2 = new Vector3(1949f, 70f, -372f);
            thisPart.rotation2 = new Vector3(0.00f, 1.5359f, 0.00f);
            thisPart.scale2 = new Vector3(3.81f, 2.770f, 2.770f);
            AddAGamePart(thisPart);
            
            thisPart = new GamePartData();
            thisPart.name = "BRIDGE4";
            thisPart.xFile = "bridge";
            // BRIDGE4 sits at Y 201, 100 above the other raised bridges at 101–102. Its box
            // adjustment leaves the offset at zero.
            thisPart.position1 = new Vector3(648f, 201f, -357f);
            thisPart.rotation1 = new Vector3(0, 0.2094f, 0);
            thisPart.scale1 = new Vector3(5.65f, 1.23f, 2.53f);
            thisPart.adjustBoundingBoxScale = new Vector3(1.04f, 7.43f, 0.48f);
            thisPart.adjustBoundingBoxPosition = new Vector3(0.0f, 0, 0);
            thisPart.position2 = new Vector3(648f, 201f, -357f);
            thisPart.rotation2 = new Vector3(0.00f, 0.2094f, 0.0f);
            thisPart.scale2 = new Vector3(5.65f, 1.23f, 2.53f);
            AddAGamePart(thisPart);

            thisPart = new GamePartData();
            thisPart.name = "FLYINGCARPET1";
            thisPart.xFile = "plate";
            // FLYINGCARPET1 uses the plate model at Y 298, the highest of the plate parts. Its
            // rotation (-6.2832, -3.1416, 0) and every other value are the same in both sets.
            thisPart.position1 = new Vector3(1201f, 298f, -472f);
            thisPart.rotation1 = new Vector3(-6.2832f, -3.1416f, 0);
            thisPart.scale1 = new Vector3(1.75f, 4.66f, 4.66f);
            thisPart.adjustBoundingBoxScale = new Vector3(0.76f, 22.91f, 0.88f);
            thisPart.adjustBoundingBoxPosition = new Vector3(-4.270f, -4.72f, 6.48f);
            thisPart.position2 = new Vector3(1201f, 298f, -472f);
            thisPart.rotation2 = new Vector3(-6.2832f, -3.1416f, 0.00f);
            thisPart.scale2 = new Vector3(1.75f, 4.66f, 4.66f);
            AddAGamePart(thisPart);

            thisPart = new GamePartData();
            thisPart.name = "HALFWALL1";
            thisPart.xFile = "barrier";
            thisPart.textureName = "RedStripe";
            // HALFWALL1 is the only barrier with a bounding-box adjustment (Y 1.8) and the only
            // one whose second transform does not move down.
            thisPart.position1 = new Vector3(2195f, 200f, -1353f);
            thisPart.rotation1 = new Vector3(0f, -1.5708f, 0);
            thisPart.scale1 = new Vector3(1.21f, 2.54f, 4.82f);
            thisPart.adjustBoundingBoxScale = new Vector3(1f, 1.800f, 1f);
            thisPart.adjustBoundingBoxPosition = new Vector3(0.0f, 0f, 0);
            thisPart.position2 = new Vector3(2195f, 200f, -1353f);
            thisPart.rotation2 = new Vector3(0.00f, -1.5708f, 0.00f);
            thisPart.scale2 = new Vector3(1.21f, 2.54f, 4.82f);
            AddAGamePart(thisPart);

            thisPart = new GamePartData();
            thisPart.name = "FLOATPLATE1";
            thisPart.xFile = "plate";
            thisPart.position1 = new Vector3(2125f, 200f, -1336f);
            thisPart.rotation1 = new Vector3(0.0f, 1.5708f, 0f);
            thisPart.scale1 = new Vector3(1f, 1f, 1f);
            thisPart.adjustBoundingBoxScale = new Vector3(0.82f, 70.44f, 0.85f);
            thisPart.adjustBoundingBoxPosition = new Vector3(-1.59f, -4.59f, -1.46f);
            // Unlike the other plates, FLOATPLATE1's second position lies far from its first. It
            // moves by (-964.11, 0, -306.08), from (2125, 200, -1336) to (1160.89, 200, -1642.08),
            // at the same height.
            thisPart.position2 = new Vector3(1160.89f, 200f, -1642.08f);
            thisPart.rotation2 = new Vector3(0.00f, 1.5708f, 0.00f);
            thisPart.scale2 = new Vector3(1f, 1f, 1f);
            AddAGamePart(thisPart);

            // The spinner settings are held in locals and shared by all ten SPINNER parts. Vector3
            // is a struct, so each assignment copies the value, and changing one part's rotation1
            // or scale1 later cannot affect another spinner.
            string spinnersName = "spinner2";  
            Vector3 spinnersRotation = new Vector3(0.00f, 1.5708f, 0f);
            Vector3 spinnerScale = new Vector3(20.0f, 20.0f, 20.0f);
            float spinnerHeight = 40.5f;
            string pedestalTextureName = "Models\\SpinTex1";
            thisPart = new GamePartData();
            thisPart.name = "SPINNER1";
            thisPart.xFile = spinnersName;
            // Spinners have two very different transforms. The first is at Y 40.5 with scale 20;
            // the second is at Y 0 with scale 1.86 and a different X and Z. For example, SPINNER1
            // goes from (2697.30, 40.5, -288.78) to (2428.77, 0, -969.65).
            thisPart.position1 = new Vector3(2697.30f, spinnerHeight, -288.78f);
            thisPart.rotation1 = spinnersRotation;
            thisPart.scale1 = spinnerScale;
            // Content.Load is called once per spinner with the same asset name. XNA's
            // ContentManager keeps loaded assets by name, so every call after the first returns
            // the same Texture2D instance.
            thisPart.texture = Content.Load<Texture2D>(pedestalTextureName);
            thisPart.position2 = new Vector3(2428.77f, 0.0f, -969.65f);  
            thisPart.rotation2 = new Vector3(0.00f, 1.5708f, 0f);
            thisPart.scale2 = new Vector3(1.86f, 1.86f, 1.86f);
            AddAGamePart(thisPart);

            thisPart = new GamePartData();
            thisPart.name = "SPINNER2";
            thisPart.xFile = spinnersName;
            thisPart.position1 = new Vector3(2343.37f, spinnerHeight, -331.20f);
            thisPart.rotation1 = spinnersRotation;
            thisPart.scale1 = spinnerScale;
            thisPart.texture = Content.Load<Texture2D>(pedestalTextureName);
            thisPart.position2 = new Vector3(2763.5f, 0.0f, -1068.4f);
            thisPart.rotation2 = new Vector3(0.00f, 1.57080f, 0f);
            thisPart.scale2 = new Vector3(1.86f, 1.860f, 1.86f);
            AddAGamePart(thisPart);

            thisPart = new GamePartData();
            // Spinners are added in the order 1, 2, 6, 4, 7, 3, 5, 8, 9, 10, not in numeric order,
            // so list position does not follow the number in the name.
            thisPart.name = "SPINNER6";
            thisPart.xFile = spinnersName;
            thisPart.position1 = new Vector3(2025.19f, spinnerHeight, -732.40f);
            thisPart.rotation1 = spinnersRotation;
            thisPart.scale1 = spinnerScale;
            thisPart.texture = Content.Load<Texture2D>(pedestalTextureName);
            thisPart.position2 = new Vector3(2769.49f, 0.0f, -326.56f);
            thisPart.rotation2 = new Vector3(0.00f, 1.57080f, 0f);
            thisPart.scale2 = new Vector3(1.86f, 1.86f, 1.86f);
            AddAGamePart(thisPart);

            thisPart = new GamePartData();
            thisPart.name = "SPINNER4";
            thisPart.xFile = spinnersName;
            thisPart.position1 = new Vector3(2267.00f, spinnerHeight, -353.00f);
            thisPart.rotation1 = spinnersRotation;
            thisPart.scale1 = spinnerScale;
            thisPart.texture = Content.Load<Texture2D>(pedestalTextureName);
            thisPart.position2 = new Vector3(2471.34f, 0.0f, -872.65f);
            thisPart.rotation2 = new Vector3(0f, 1.5708f, 0);
            thisPart.scale2 = new Vector3(1.86f, 1.86f, 1.86f);
            AddAGamePart(thisPart);

            thisPart = new GamePartData();
            thisPart.name = "SPINNER7";
            thisPart.xFile = spinnersName;
            thisPart.position1 = new Vector3(1994.84f, spinnerHeight, -791.06f);
            thisPart.rotation1 = spinnersRotation;
            thisPart.scale1 = spinnerScale;
            thisPart.texture = Content.Load<Texture2D>(pedestalTextureName);
            thisPart.position2 = new Vector3(2754.66f, 0.0f, -961.91f);
            thisPart.rotation2 = new Vector3(0.00f, 1.5708f, 0f);
            thisPart.scale2 = new Vector3(1.86f, 1.86f, 1.86f);
            AddAGamePart(thisPart);

            thisPart = new GamePartData();
            thisPart.name = "SPINNER3";
            thisPart.xFile = spinnersName;
            thisPart.position1 = new Vector3(1507.00f, spinnerHeight, -1121.00f );
            thisPart.rotation1 = spinnersRotation;
            thisPart.scale1 = spinnerScale;
            thisPart.texture = Content.Load<Texture2D>(pedestalTextureName);
            thisPart.position2 = new Vector3(1135.34f, 0.0f, -1025.58f);
            thisPart.rotation2 = new Vector3(0.00f, 1.5708f, 0f);
            thisPart.scale2 = new Vector3(1.860f, 1.860f, 1.860f);
            AddAGamePart(thisPart);

            thisPart = new GamePartData();
            thisPart.name = "SPINNER5";
            thisPart.xFile = spinnersName;
            // SPINNER3 and SPINNER5 swap regions: each one's second position lies near the other's
            // first, for example SPINNER5 goes from (1170, 40.5, -1029) to (1496.29, 0, -1170.65).
            thisPart.position1 = new Vector3(1170.00f, spinnerHeight, -1029.00f);
            thisPart.rotation1 = spinnersRotation;
            thisPart.scale1 = spinnerScale;
            thisPart.texture = Content.Load<Texture2D>(pedestalTextureName);
            thisPart.position2 = new Vector3(1496.29f, 0.0f, -1170.65f);
            thisPart.rotation2 = new Vector3(0.00f, 1.5708f, 0f);
            thisPart.scale2 = new Vector3(1.860f, 1.860f, 1.860f);
            AddAGamePart(thisPart);

            thisPart = new GamePartData();
            thisPart.name = "SPINNER8";
            thisPart.xFile = spinnersName;
            thisPart.position1 = new Vector3(812.55f, spinnerHeight, -2022.99f);
            thisPart.rotation1 = spinnersRotation;
            thisPart.scale1 = spinnerScale;
            thisPart.texture = Content.Load<Texture2D>(pedestalTextureName);
            thisPart.position2 = new Vector3(1566.15f, 0.0f, -2070.36f); 
            thisPart.rotation2 = new Vector3(0.00f, 1.5708f, 0f);
            thisPart.scale2 = new Vector3(1.86f, 1.86f, 1.86f);
            AddAGamePart(thisPart);

            thisPart = new GamePartData();
            thisPart.name = "SPINNER9";
            thisPart.xFile = spinnersName;
            thisPart.position1 = new Vector3(381.00f, spinnerHeight, -2777.50f);
            thisPart.rotation1 = spinnersRotation;
            thisPart.scale1 = spinnerScale;
            thisPart.texture = Content.Load<Texture2D>(pedestalTextureName);
            thisPart.position2 = new Vector3(181.41f, 0.0f, -2581.08f);
            thisPart.rotation2 = new Vector3(0.00f, 1.5708f, 0f);
            thisPart.scale2 = new Vector3(1.86f, 1.86f, 1.86f);
            AddAGamePart(thisPart);

            thisPart = new GamePartData();
            thisPart.name = "SPINNER10";
            thisPart.xFile = spinnersName;
            thisPart.position1 = new Vector3(473.29f, spinnerHeight, -2777.66f);
            thisPart.rotation1 = spinnersRotation;
            thisPart.scale1 = spinnerScale;
            thisPart.texture = Content.Load<Texture2D>(pedestalTextureName);
            thisPart.position2 = new Vector3(677.77f, 0.0f, -2519.9f);
            thisPart.rotation2 = new Vector3(0.00f, 1.5708f, 0f);
            thisPart.scale2 = new Vector3(1.86f, 1.86f, 1.86f);
            AddAGamePart(thisPart);

            // --------------actual ants ----------------

            thisPart = new GamePartData();
            thisPart.name = "ANT1";
            thisPart.xFile = "ant";
            // ANT1 moves in X and Z between transforms, by (-203.62, -3, 208.5). Every ant keeps
            // its rotation and scale unchanged between the two sets.
            thisPart.position1 = new Vector3(2752.28f, 15F, -928.52f);
            thisPart.rotation1 = new Vector3(0, 0.1222f, 0);
            thisPart.scale1 = new Vector3(1f, 1f, 1f);
            thisPart.position2 = new Vector3(2548.66f, 12.0f, -720.02f);
            thisPart.rotation2 = new Vector3(0, 0.1222f, 0);
            thisPart.scale2 = new Vector3(1f, 1f, 1f);
            AddAGamePart(thisPart);

            thisPart = new GamePartData();
            thisPart.name = "ANT2";
            thisPart.xFile = "ant";
            thisPart.position1 = new Vector3(686.42f, 115F, -2290.02f);
            thisPart.rotation1 = new Vector3(0, 0.1222f, 0);
            thisPart.scale1 = new Vector3(1f, 1f, 1f);
            // "- 773.79" with a space is still unary minus, so ANT2's second Z is -773.79. ANT2's
            // Z changes by 1516.23 from its first value of -2290.02.
            thisPart.position2 = new Vector3(366.05f, 115f, - 773.79f);
            thisPart.rotation2 = new Vector3(0, 0.1222f, 0);
            thisPart.scale2 = new Vector3(1f, 1f, 1f);
            AddAGamePart(thisPart);

            thisPart = new GamePartData();
            thisPart.name = "ANT3";
            thisPart.xFile = "ant";
            thisPart.position1 = new Vector3(1516.57f, 342f, -104.23f);
            thisPart.rotation1 = new Vector3(0, 0.1222f, 0);
            // ANT3 is scaled 3.27 on every axis and sits at Y 342, the highest position in this
            // method. Its second position is (59.08, 0, -160.44) away.
            thisPart.scale1 = new Vector3(3.27f, 3.27f, 3.27f);
            thisPart.position2 = new Vector3(1575.65f, 342f, -264.67f);
            thisPart.rotation2 = new Vector3(0, 0.1222f, 0);
            thisPart.scale2 = new Vector3(3.27f, 3.27f, 3.27f);
            AddAGamePart(thisPart);

            thisPart = new GamePartData();
            thisPart.name = "ANT4";
            thisPart.xFile = "ant";
            thisPart.position1 = new Vector3(2297.91f, 15F, -2210.61f);
            thisPart.rotation1 = new Vector3(0, -0.1674f, 0);
            thisPart.scale1 = new Vector3(1f, 1f, 1f);
            // ANT4 and ANT5 differ between transforms only in Y, from 15 to 6, a drop of 9. ANT5's
            // rotation is 4.6375 where the others use values below 0.2.
            thisPart.position2 = new Vector3(2297.91f, 6f, -2210.61f);
            thisPart.rotation2 = new Vector3(0, -0.1674f, 0);
            thisPart.scale2 = new Vector3(1f, 1f, 1f);
            AddAGamePart(thisPart);

            thisPart = new GamePartData();
            thisPart.name = "ANT5";
            thisPart.xFile = "ant";
            thisPart.position1 = new Vector3(1537.89f, 15F, -2331.65f);
            thisPart.rotation1 = new Vector3(0, 4.6375f, 0);
            thisPart.scale1 = new Vector3(1f, 1f, 1f);
            thisPart.position2 = new Vector3(1537.89f, 6f, -2331.65f);
            thisPart.rotation2 = new Vector3(0, 4.6375f, 0);
            thisPart.scale2 = new Vector3(1f, 1f, 1f);
            AddAGamePart(thisPart);

            //-------------------- three colors of home plate --------------

            thisPart = new GamePartData();
            thisPart.name = "HOMEPLATE7";
            thisPart.xFile = "plate";
            // All four home plates share the scale (4.42, 0.35, 4.45) and a box adjustment of
            // (1.07, 244.34, 1.05) with offset Y -9.16. The three called HOMEPLATE7 differ only in
            // placement.
            thisPart.position1 = new Vector3(2413.820f, 0.0f, -228.69f);
            thisPart.rotation1 = new Vector3(0f, 2.4208f, 0f);
            thisPart.scale1 = new Vector3(4.420f, 0.350f, 4.450f);
            thisPart.adjustBoundingBoxScale = new Vector3(1.07f, 244.34f, 1.05f);
            thisPart.adjustBoundingBoxPosition = new Vector3(0, -9.16f, 0);
            thisPart.position2 = new Vector3(2413.820f, 0.000f, -228.6900f);
            thisPart.rotation2 = new Vector3(0.000f, 2.42080f, 0.000f);
            thisPart.scale2 = new Vector3(4.4200f, 0.3500f, 4.4500f);
            AddAGamePart(thisPart);

            thisPart = new GamePartData();
            thisPart.name = "HOMEPLATE7";
            thisPart.xFile = "plate";
            thisPart.position1 = new Vector3(500.00f, 0.00f, -2800.00f);
            thisPart.rotation1 = new Vector3(0f, 1.5708f, 0f);
            thisPart.scale1 = new Vector3(4.420f, 0.35f, 4.450f);
            thisPart.adjustBoundingBoxScale = new Vector3(1.07f, 244.34f, 1.05f);
            thisPart.adjustBoundingBoxPosition = new Vector3(0, -9.16f, 0);
            // Only this second HOMEPLATE7 shifts between transforms, by (-2.38, 0, -3.87); the
            // other three repeat their first position.
            thisPart.position2 = new Vector3(497.620f, 0.00f, -2803.8700f);
            thisPart.rotation2 = new Vector3(0.00f, 1.5708f, 0.000f);
            thisPart.scale2 = new Vector3(4.42f, 0.35f, 4.450f);
            AddAGamePart(thisPart);

            thisPart = new GamePartData();
            thisPart.name = "HOMEPLATE7";
            thisPart.xFile = "plate";
            thisPart.position1 = new Vector3(301.99f, 100.00f, -899.51f);
            thisPart.rotation1 = new Vector3(0f, 1.5708f, 0);
            thisPart.scale1 = new Vector3(4.42f, 0.350f, 4.450f);
            thisPart.adjustBoundingBoxScale = new Vector3(1.07f, 244.34f, 1.05f);
            thisPart.adjustBoundingBoxPosition = new Vector3(0, -9.16f, 0);
            thisPart.position2 = new Vector3(301.99f, 100.000f, -899.510f);
            thisPart.rotation2 = new Vector3(0.0f, 1.570800f, 0.00f);
            thisPart.scale2 = new Vector3(4.42f, 0.35f, 4.45f);
            AddAGamePart(thisPart);

            thisPart = new GamePartData();
            thisPart.name = "HOMEPLATE6";
            thisPart.xFile = "plate";
            thisPart.position1 = new Vector3(2902.85f, 0.0f, -97.28f);
            thisPart.rotation1 = new Vector3(0f, 1.5708f, 0f);
            thisPart.scale1 = new Vector3(4.420f, 0.350f, 4.450f);
            thisPart.adjustBoundingBoxScale = new Vector3(1.07f, 244.34f, 1.05f);
            thisPart.adjustBoundingBoxPosition = new Vector3(0, -9.16f, 0);
            thisPart.position2 = new Vector3(2902.8500f, 0.0000f, -97.2800f);
            thisPart.rotation2 = new Vector3(0.00f, 1.570800f, 0.0f);
            thisPart.scale2 = new Vector3(4.4200f, 0.3500f, 4.4500f);
            AddAGamePart(thisPart);

            // These PolyChasePart values are static, so they are shared by every chase polyhedron
            // and are set before the first CHASEPOLY is built. polyWobbleMaxMaxScale is 20, above
            // every per-poly maximum in the array below.
            PolyChasePart.polyWobbleMaxMaxScale = 20f;
            // Element i feeds polyWobbleScale of CHASEPOLY(i+1): 12, 10, 10, 8 and 9 for polys 1
            // to 5. Element 0 is used again for GHOSTPOLY1's scale.
            float[] polyWobbleMaxScales = { 12, 10, 10, 8, 9 };
            PolyChasePart.polyWobbleEnlargeIncrement = 1.5f;
            // Each five-value array is copied into polyScales1..5 of one chase poly: highlight
            // goes to CHASEPOLY1, dim to 2, dim9 to 3, dim3 to 4 and dimHidden to 5. Each
            // CHASEPOLYn's scale1 also takes element n−1 of an array: highlight[0]=8, dim[1]=9.5,
            // dim9[2]=10.5, dim3[3]=9 and dim9[4]=7.5.
            float[] highlight = { 8, 9.5f, 10, 9.5f, 8 };
            float[] dim = { 8, 9.5f, 10, 9.0f, 7.5f };
            float[] dim9 = { 7.7f, 9.5f, 10.5f, 9.5f, 7.5f };
            float[] dim3 = { 7.7f, 9.0f, 9.5f, 9, 7.2f };
            // dimHidden holds the same five numbers as dim3 but is a separate array, so editing
            // one leaves the other unchanged.
            float[] dimHidden = { 7.7f, 9.0f, 9.5f, 9, 7.2f };

            thisPart = new GamePartData();
            BoxData thisBox = new BoxData();

            // levelInfoText starts unassigned. Each block sets it to "" before appending, which
            // satisfies C#'s definite-assignment rule and stops text from one polyhedron carrying
            // into the next.
            string levelInfoText;
            thisPart.name = "CHASEPOLY1";
            thisPart.xFile = "T";
            thisPart.polySoundBankName = "43";
            thisPart.polyWobbleScale = polyWobbleMaxScales[0];
            thisPart.texturePatterns = "*RGYB";
            // Each chase poly carries four positions. The questions positions of all five lie
            // close together, spanning X 2694.35 to 2807.9, Y 200 to 202 and Z -2686.8 to
            // -2805.71, about 114 by 119 units. PAD0 also sits in that area.
            thisPart.polyQuestionsPos = new Vector3(2807.9f, 200.0f, -2686.8f);
            thisPart.polyBasePos = new Vector3(2600.00f, 0.0f, -800.00f);
            thisPart.polySecondPos = new Vector3(977.39f, 0f, -1067.40f);
            thisPart.polyThirdPos = new Vector3(326.96f, 0f, -1649.7700f);

            // position1 and position2 are copied from polyQuestionsPos and polyBasePos only after
            // those have been set. Vector3 is a struct, so this copies the value. Moving these
            // lines above the assignments would copy whatever the fields held before.
            thisPart.position1 = thisPart.polyQuestionsPos;
            thisPart.rotation1 = new Vector3(0f, 0f, 0f);
            // The single-argument Vector3 constructor fills all three components, so new
            // Vector3(highlight[0]) gives (8, 8, 8).
            thisPart.scale1 = new Vector3(highlight[0]);
            thisPart.polyScales1 = highlight[0];
            thisPart.polyScales2 = highlight[1];
            thisPart.polyScales3 = highlight[2];
            thisPart.polyScales4 = highlight[3];
            thisPart.polyScales5 = highlight[4];

            thisPart.floorHeight = cPolyHeight;

            thisPart.position2 = thisPart.polyBasePos;

            thisBox.title = "Tetrahedron";
                levelInfoText = "";
                levelInfoText += "Tetrahedron text";
            thisBox.text = levelInfoText;

            // Chase polyhedra use the two-argument AddAGamePart, passing their BoxData with the
            // part. The plain parts above use the one-argument form.
            AddAGamePart(thisPart, thisBox);

            thisPart = new GamePartData();
            thisBox = new BoxData();
            thisPart.name = "CHASEPOLY2";
            thisPart.xFile = "C";
            thisPart.polySoundBankName = "42";
            thisPart.polyWobbleScale = polyWobbleMaxScales[1];
            thisPart.texturePatterns = "*BRY";
            thisPart.polyQuestionsPos = new Vector3(2762.71f, 200.00f, -2688.3f);
            thisPart.polyBasePos = new Vector3(2216.5f, 0, -2198.79f);
            thisPart.polySecondPos = new Vector3(2000.05f, 100.0f, -2880.49f);
            thisPart.polyThirdPos = new Vector3(2807.150000f, 200.0f, -2093.65f);

            thisPart.position1 = thisPart.polyQuestionsPos;
            thisPart.rotation1 = new Vector3(0f, 0f, 0f);
            // CHASEPOLY2's scale1 comes from dim[1], giving (9.5, 9.5, 9.5). Its polyScales come
            // from dim, which differs from highlight only in the last two values: 9.0 and 7.5
            // instead of 9.5 and 8.
            thisPart.scale1 = new Vector3(dim[1]);
            thisPart.polyScales1 = dim[0];
            thisPart.polyScales2 = dim[1];
            thisPart.polyScales3 = dim[2];
            thisPart.polyScales4 = dim[3];
            thisPart.polyScales5 = dim[4];

            thisPart.floorHeight = cPolyHeight;

            thisPart.position2 = thisPart.polyBasePos;

            thisBox.title = "Hexahedron or Cube";
                levelInfoText = "";
                levelInfoText += "Hexahedron text";
            
            thisBox.text = levelInfoText;
            AddAGamePart(thisPart, thisBox);


            thisPart = new GamePartData();
            thisBox = new BoxData();
            thisPart.name = "CHASEPOLY3";
            thisPart.xFile = "O";
            thisPart.polySoundBankName = "41";
            thisPart.polyWobbleScale = polyWobbleMaxScales[2];
            thisPart.texturePatterns = "*BYR";
            thisPart.polyQuestionsPos = new Vector3(2716.94f, 202.0f, -2709.88f);
            thisPart.polyBasePos = new Vector3(750.37f, 102f, -1649.93f);
            thisPart.polySecondPos = new Vector3(1619.21f, 102f, -1218.2f);
            thisPart.polyThirdPos = new Vector3(1903.09f, 102.0f, -2007.1f);
            thisPart.position1 = thisPart.polyQuestionsPos;
            thisPart.rotation1 = new Vector3(0f, 0f, 0f);
            thisPart.scale1 = new Vector3(dim9[2]);
            thisPart.polyScales1 = dim9[0];
            thisPart.polyScales2 = dim9[1];
            thisPart.polyScales3 = dim9[2];
            thisPart.polyScales4 = dim9[3];
            thisPart.polyScales5 = dim9[4];
            thisPart.floorHeight = cPolyHeight;
            // CHASEPOLY3, 4 and 5 set a bounding-box adjustment with zero offset. CHASEPOLY1 and 2
            // leave both adjustment fields at the GamePartData defaults.
            thisPart.adjustBoundingBoxScale = new Vector3(0.44f, 0.70f, 0.64f);
            thisPart.adjustBoundingBoxPosition = new Vector3(0, 0, 0);

            thisPart.position2 = thisPart.polyBasePos;

            thisBox.title = "Octahedron";
                levelInfoText = "";
                levelInfoText += "Octahedron text";
            thisBox.text = levelInfoText;
            AddAGamePart(thisPart, thisBox);

            thisPart = new GamePartData();
            thisBox = new BoxData();
            thisPart.name = "CHASEPOLY4";
            thisPart.xFile = "D";
            thisPart.polySoundBankName = "40";
            thisPart.polyWobbleScale = polyWobbleMaxScales[3];
            // CHASEPOLY4 is the only chase poly whose base position is at Y 200; its third
            // position is also at 200.
            thisPart.texturePatterns = "*RYBGPO";
            thisPart.polyQuestionsPos = new Vector3(2694.35f, 200.0f, -2752.83f);
            thisPart.polyBasePos = new Vector3(900.55f, 200, -1500.31f);
            thisPart.polySecondPos = new Vector3(228.29f, 100, -2286.68f);
            thisPart.polyThirdPos = new Vector3(129.84f, 200.0f, -727.22f);
            thisPart.position1 = thisPart.polyQuestionsPos;
            thisPart.rotation1 = new Vector3(0f, 0f, 0f);
            thisPart.scale1 = new Vector3(dim3[3]);
            thisPart.polyScales1 = dim3[0];
            thisPart.polyScales2 = dim3[1];
            thisPart.polyScales3 = dim3[2];
            thisPart.polyScales4 = dim3[3];
            thisPart.polyScales5 = dim3[4];
            thisPart.floorHeight = cPolyHeight;
            thisPart.adjustBoundingBoxScale = new Vector3(0.72f, 1.33f, 0.70f);
            thisPart.adjustBoundingBoxPosition = new Vector3(0, 0, 0);

            thisPart.position2 = thisPart.polyBasePos;

            thisBox.title = "Dodecahedron";
                levelInfoText = "";
                levelInfoText += "Dodecahedron text";
            thisBox.text = levelInfoText;
            AddAGamePart(thisPart, thisBox);


            thisPart = new GamePartData();
            thisBox = new BoxData();
            thisPart.name = "CHASEPOLY5";
            thisPart.xFile = "I";
            thisPart.polySoundBankName = "39";
            thisPart.polyWobbleScale = polyWobbleMaxScales[4];
            thisPart.texturePatterns = "*YRB";
            thisPart.polyQuestionsPos = new Vector3(2696.04f, 200.0f, -2805.71f);
            thisPart.polyBasePos = new Vector3(584.24f, 100, -345.46f);  
            thisPart.polySecondPos = new Vector3(1205.05f, 200, -155.56f);
            thisPart.polyThirdPos = new Vector3(2002.86f, 200.0f, -154.34f);
            thisPart.position1 = thisPart.polyQuestionsPos;
            thisPart.rotation1 = new Vector3(0f, 0f, 0f);
            // CHASEPOLY5's scale1 reads dim9[4], which is 7.5, while its polyScales come from
            // dimHidden, whose last element is 7.2. So scale1 here matches none of its five
            // polyScales values.
            thisPart.scale1 = new Vector3(dim9[4]);
            thisPart.polyScales1 = dimHidden[0];
            thisPart.polyScales2 = dimHidden[1];
            thisPart.polyScales3 = dimHidden[2];
            thisPart.polyScales4 = dimHidden[3];
            thisPart.polyScales5 = dimHidden[4];
            thisPart.floorHeight = cPolyHeight;
            thisPart.adjustBoundingBoxScale = new Vector3(0.88f, 0.90f, 0.87f);
            thisPart.adjustBoundingBoxPosition = new Vector3(0, 0, 0);

            thisPart.position2 = thisPart.polyBasePos;

            thisBox.title = "Icosahedron";
                levelInfoText = "";
                levelInfoText += "Icosahedron text";
            thisBox.text = levelInfoText;
            AddAGamePart(thisPart, thisBox);


            thisPart = new GamePartData();
            thisPart.name = "PAD0";
            thisPart.xFile = "pad";
            // PAD0 sits at (2814.28, 200, -2776.75), among the chase polyhedra questions
            // positions. Its second transform moves it by (-12.19, 0, -23.79), changes the Y
            // rotation from 0.2949 to -0.0684, and shrinks X and Z scale from about 2.3 to 1.5.
            thisPart.position1 = new Vector3(2814.28f, 200.0f, -2776.75f);
            thisPart.rotation1 = new Vector3(0.00f, 0.2949f, 0.000f);
            thisPart.scale1 = new Vector3(2.30f, 0.10f, 2.310f);
            thisPart.adjustBoundingBoxScale = new Vector3(1.0f, 1.0f, 1.0f);
            thisPart.adjustBoundingBoxPosition = new Vector3(0, 0, 0);
            thisPart.position2 = new Vector3(2802.09f, 200.0f, -2800.54f);
            thisPart.rotation2 = new Vector3(0f, -0.0684f, 0f);
            thisPart.scale2 = new Vector3(1.50f, 0.10f, 1.5f);
            AddAGamePart(thisPart);


            thisPart = new GamePartData();
            thisPart.name = "GHOSTPOLY1";
            // Ghost polyhedra set only a first transform, a box adjustment, a sound bank name and
            // two pattern strings. They set no second transform, polyWobbleScale or floorHeight.
            // Each title matches the title of the FancyN box with the same number in
            // AddTextBoxesToList.
            thisPart.xFile = "T5";
            thisPart.polySoundBankName = "23";
            thisPart.texturePatterns = "*y";
            thisPart.texturePatterns2 = "*BGPRY";
            thisBox.title = "Five Tetrahedra";
                levelInfoText = "";
                levelInfoText += "Five Tetrahedra";
            thisBox.text = levelInfoText;

           thisPart.position1 = new Vector3(448.53f, 40.25f, -1851.52f);
            thisPart.rotation1 = new Vector3(0.0375f, 2.0844f, 1f);
            // polyWobbleMaxScales[0] + 3 = 12 + 3 = 15, giving (15, 15, 15), the same scale
            // written directly for GHOSTPOLY2, 4 and 5. GHOSTPOLY3 and 6 use 10 instead.
            thisPart.scale1 = new Vector3(polyWobbleMaxScales[0] + 3);
            thisPart.adjustBoundingBoxScale = new Vector3(0.57f, 0.78f, 0.72f);
            thisPart.adjustBoundingBoxPosition = new Vector3(0, 0, 0);
           AddAGamePart(thisPart, thisBox);

            thisPart = new GamePartData();
            thisPart.name = "GHOSTPOLY2";
            thisPart.xFile = "C5";
            thisPart.polySoundBankName = "38";
            thisPart.texturePatterns = "*y";
            thisPart.texturePatterns2 = "*BGPRY";
            thisBox.title = "Five Cubes";
            levelInfoText = "";
            levelInfoText += "Five Cubes";
            thisBox.text = levelInfoText;
            thisPart.position1 = new Vector3(1952.1f, 136.88f, -2624.61f);
            thisPart.rotation1 = new Vector3(0.5531f, 4.3395f, 0f);
            thisPart.scale1 = new Vector3(15f, 15f, 15f);
            // GHOSTPOLY2 sets only the box scale. Its box offset, like those of GHOSTPOLY4 and 5,
            // keeps the GamePartData default.
            thisPart.adjustBoundingBoxScale = new Vector3(0.88f, 0.76f, 0.74f);
            AddAGamePart(thisPart, thisBox);

            thisPart = new GamePartData();
            thisPart.name = "GHOSTPOLY3";
            thisPart.xFile = "SSD";
            thisPart.polySoundBankName = "9";
            thisPart.texturePatterns = "*y";
            thisPart.texturePatterns2 = "*BGPRY";
            thisBox.title = "Small Stellated Dodecahedron";
            levelInfoText = "";
            levelInfoText += "Small Stellated Dodecahedron";
            thisBox.text = levelInfoText;
            thisPart.position1 = new Vector3(1794.09f, 136.49f, -1051.68f);
            thisPart.rotation1 = new Vector3(0f, 0f, 0f);
            thisPart.scale1 = new Vector3(10f, 10f, 10f);
            thisPart.adjustBoundingBoxScale = new Vector3(0.61f, 0.78f, 0.76f);
            // GHOSTPOLY3's box is offset 1.76 along X; GHOSTPOLY6 further down is the only other
            // ghost with a nonzero offset, (1.28, -0.48, 8.48).
            thisPart.adjustBoundingBoxPosition = new Vector3(1.76f, 0, 0);
            AddAGamePart(thisPart, thisBox);

            thisPart = new GamePartData();
            thisPart.name = "GHOSTPOLY4";
            thisPart.xFile = "GD";
            thisPart.polySoundBankName = "8";
            thisPart.texturePatterns = "*y";
            thisPart.texturePatterns2 = "*BGPRY";
            thisBox.title = "Great Dodecahedron";
                levelInfoText = "";
                levelInfoText += "Great Dodecahedron";

            thisBox.text = levelInfoText;
            thisPart.position1 = new Vector3(368.23f, 238.75f, -454.36f);
            // GHOSTPOLY4 sits at (368.23, 238.75, -454.36) and GHOSTPOLY5 at Y 238, the two
            // highest ghosts. The others sit between Y 36 and 137.
            thisPart.rotation1 = new Vector3(0.8813f, 0.4531f, 0.4f);
            thisPart.scale1 = new Vector3(15f, 15f, 15f);
            thisPart.adjustBoundingBoxScale = new Vector3(0.77f, 0.82f, 1);
            AddAGamePart(thisPart, thisBox);

            thisPart = new GamePartData();
            thisPart.name = "GHOSTPOLY5";
            thisPart.xFile = "GI";
            thisPart.polySoundBankName = "7";
            thisPart.texturePatterns = "*y";
            thisPart.texturePatterns2 = "*BGPRY";
            thisBox.title = "Great Icosahedron";
                levelInfoText = "";
                levelInfoText += "Great Icosahedron";
            thisBox.text = levelInfoText;
            thisPart.position1 = new Vector3(1946.86f, 238.0f, -254.35f);
            thisPart.rotation1 = new Vector3(0.0063f, -0.0281f, 0.3656f);
            thisPart.scale1 = new Vector3(15f, 15f, 15f);
            thisPart.adjustBoundingBoxScale = new Vector3(0.63f, 0.82f, 0.87f);
            AddAGamePart(thisPart, thisBox);

            thisPart = new GamePartData();
            thisPart.name = "GHOSTPOLY6";
            thisPart.xFile = "GSD";
            thisPart.polySoundBankName = "6";
            thisPart.texturePatterns = "*y";
            thisPart.texturePatterns2 = "*BGPRY";
            thisBox.title = "Great Stellated Dodecahedron";
                levelInfoText = "";
                levelInfoText += "Great Stellated Dodecahedron";
            thisBox.text = levelInfoText;
            thisPart.position1 = new Vector3(144.24f, 36.11f, -2768.93f);
            thisPart.rotation1 = new Vector3(0f, 0f, 0f);
            thisPart.scale1 = new Vector3(10, 10, 10);
            thisPart.adjustBoundingBoxScale = new Vector3(0.58f, 0.85f, 0.61f);
            thisPart.adjustBoundingBoxPosition = new Vector3(1.28f, -0.48f, 8.48f);
           AddAGamePart(thisPart, thisBox);
        }

        /// <summary>
        /// Appends every dialog box for this level to the inherited TextBoxList in a fixed order.
        /// boxType 2 is used for boxes with buttons, 3 for the three spoken-only boxes and 4 for
        /// LEVELCOMPLETE alone. Each text is built by concatenating literals, with some wording
        /// chosen from Global.windowWidth, Global.WindowsGame, Global.KeyboardInput and
        /// Inputs.gamePadConnected at the moment this runs.
        /// </summary>
        internal void AddTextBoxesToList() {
            BoxData thisBox = new BoxData();
            thisBox.name = "INTRO2";
            thisBox.boxType = 2;
            thisBox.title = "";
            string levelText = "";
            // The test is strict, so a width of exactly 640 gets the short text. For example, 800
            // gives the four-sentence version and 640 the two-sentence one.
            if (Global.windowWidth > 640) {

                // Each continuation literal begins with a space, so the joined text reads as one
                // paragraph. Dropping that space would run words together, as in "findand".
                levelText += "Watch as the polyhedra fly away. You must find";
                levelText += " and bump into each of them 3 times.";
                levelText += " Try to learn their names,";
                levelText += " as this will help you later.";

                // The click hint is added only when both conditions hold. With a gamepad
                // connected, the text ends after "as this will help you later."
                if (Global.WindowsGame && !Inputs.gamePadConnected) {
                    levelText += " Click a selection below to continue.";
                }
            } else {
                levelText += "Bump into each polyhedra 3 times.";
                levelText += " Try to learn their names.";
                if (Global.WindowsGame && !Inputs.gamePadConnected) {
                    levelText += " Click below to continue.";
                }
            }
            thisBox.text = levelText;
            // Empty button labels mark buttons this box does not show. INTRO2 offers Play and
            // Settings only.
            thisBox.AButtonText = "Play";
            thisBox.BButtonText = "";
            thisBox.XButtonText = "";
            thisBox.YButtonText = "Settings";
            TextBoxList.Add(thisBox);

            thisBox = new BoxData();
            thisBox.name = "HELPINFO";
            thisBox.boxType = 2;
            // Most boxes set spoken to an empty string. INTRO2 above never assigns spoken, so it
            // keeps the BoxData default.
            thisBox.spoken = "";
            thisBox.title = "If You Need Help...";
                levelText = "";
                levelText += "You can always press X to see tips,";
                // The exit key named in the text follows Global.KeyboardInput: Esc when it is true
                // and Back otherwise. The rest of the sentence is the same in both branches.
                if (Global.KeyboardInput){
                    levelText += " Y to change game settings or Esc to exit.";
                } else {
                        levelText += " Y to change game settings or Back to exit.";
                }
            thisBox.text = levelText;
            thisBox.AButtonText = "Play";
            thisBox.BButtonText = "";
            thisBox.XButtonText = "Tips";
            thisBox.YButtonText = "Settings";
            TextBoxList.Add(thisBox);

            thisBox = new BoxData();
            thisBox.name = "INTRO3";
            thisBox.boxType = 2;
            thisBox.spoken = "";
            thisBox.title = "Beware the Ants and Spinners!";
                levelText = "";
                levelText += "You are safe where you are standing. ";
                // INTRO3 combines two independent choices, input style ("Click Play" or "Press A")
                // and window width (closing sentence). That gives four possible texts.
                if (Global.WindowsGame && !Inputs.gamePadConnected) {
                    levelText += "Click Play";
                } else {
                    levelText += "Press A";
                }
                levelText += " then run over and bump the";
                levelText += " slowly wobbling tetrahedron to your right.";
                if (Global.windowWidth > 640) {
                    levelText += " After that you are";
                    levelText += " on your own, but you can always press X to see tips or Y to change game settings.";
                } else {
                    levelText += " While playing, you can press X for tips or Y to change game settings.";
                }
            thisBox.text = levelText;
            thisBox.AButtonText = "Play";
            thisBox.BButtonText = "";
            thisBox.XButtonText = "Tips";
            thisBox.YButtonText = "Settings";
            TextBoxList.Add(thisBox);
            // These two globals are set right after INTRO3 is added. LastTip = 9 equals the number
            // of boxes named TIP1 to TIP9 added below, and TipCount starts at 1.
            Global.LastTip = 9;
            GamePlay.TipCount = 1;

            thisBox = new BoxData();
            thisBox.name = "TIP1";  
            thisBox.boxType = 2;
            thisBox.spoken = "";
            thisBox.title = "Ants and Spinners";
                levelText = "";
                levelText += "You cannot die in Polywobble, but if you bump into a spinner or";
                levelText += " if an ant catches you, you will thrown back to the starting";
                levelText += " square.";
            thisBox.text = levelText;
            // Tip boxes get their button labels from SetupTipButtons rather than setting them
            // here. Its return value replaces thisBox, so the returned object is what gets added
            // to the list.
            thisBox = SetupTipButtons(thisBox);
            TextBoxList.Add(thisBox);

            thisBox = new BoxData();
            thisBox.name = "TIP2";
            thisBox.boxType = 2;
            thisBox.spoken = "";
            thisBox.title = "Collecting the Polyhedra";
                levelText = "";
                levelText += "You must bump each of the 5 wobbling polyhedra 3 times. Icons";
                levelText += " at the bottom right of the screen show those you have collected.";
            thisBox.text = levelText;
            thisBox = SetupTipButtons(thisBox);
            TextBoxList.Add(thisBox);

            thisBox = new BoxData();
            thisBox.name = "TIP3";
            thisBox.boxType = 2;
            thisBox.spoken = "";
            thisBox.title = "Gates and Keys";
                levelText = "";
                levelText += "Each gate you come to has a color coded gatepost. Find the matching";
                levelText += " colored key to unlock a gate.";
                levelText += " To pick up a key or work the lock of a gate, just";
                levelText += " center it on your screen.";
            thisBox.text = levelText;
            thisBox = SetupTipButtons(thisBox);
            TextBoxList.Add(thisBox);

            thisBox = new BoxData();
            thisBox.name = "TIP4";
            thisBox.boxType = 2;
            thisBox.spoken = "";
            thisBox.title = "The Striped Plates";
                levelText = "";
                levelText += "Stepping on a striped plate may lower a wall, raise a bridge";
                levelText += " or send you flying to a different location.";
                levelText += " Only when jumping from the final plate can";
                levelText += " you can steer to land anywhere you like.";
            thisBox.text = levelText;
            thisBox = SetupTipButtons(thisBox);
            TextBoxList.Add(thisBox);

            thisBox = new BoxData();
            thisBox.name = "TIP5";
            thisBox.boxType = 2;
            thisBox.spoken = "";
            thisBox.title = "Finishing the Level";
                levelText = "";
                levelText += "Once you have collected all 5 polyhedra, you must";
                levelText += " fly to them to complete the level. Keep reading";
                levelText += " tips if you can't figure how to do this.";
            thisBox.text = levelText;
            thisBox = SetupTipButtons(thisBox);
            TextBoxList.Add(thisBox);

            thisBox = new BoxData();
            thisBox.name = "TIP6";
            thisBox.boxType = 2;
            thisBox.spoken = "";
            thisBox.title = "Ghost Polyhedra";
                levelText = "";
                levelText += "As you move about, you will encounter five fancy ghost polyhedra.";
                levelText += " When you complete the level, these will turn solid";
                levelText += " and are very interesting to examine.";
            thisBox.text = levelText;
            thisBox = SetupTipButtons(thisBox);
            TextBoxList.Add(thisBox);

            thisBox = new BoxData();
            thisBox.name = "TIP7";
            thisBox.boxType = 2;
            thisBox.spoken = "";
            thisBox.title = "The Secret of the Ants";
                levelText = "";
                levelText += "If you stay behind the ants, they can't see you. Or";
                levelText += " you can lure them to you and quickly dodge around.";
                levelText += " To disable the ants,";
                levelText += " press Y and turn Threats Off.";
            thisBox.text = levelText;
            thisBox = SetupTipButtons(thisBox);
            TextBoxList.Add(thisBox);

            thisBox = new BoxData();
            thisBox.name = "TIP8";
            thisBox.boxType = 2;
            thisBox.spoken = "";
            thisBox.title = "Key Locations";
                levelText = "";
                levelText += "Two keys are attached to trees. Two are lying on";
                levelText += " the ground near a bridge and a slide. The purple key is attached to a cliff";
                levelText += " above the red key tree.";
            thisBox.text = levelText;
            thisBox = SetupTipButtons(thisBox);
            TextBoxList.Add(thisBox);

            thisBox = new BoxData();
            thisBox.name = "TIP9";
            thisBox.boxType = 2;
            thisBox.spoken = "";
            thisBox.title = "Completing the Level";
                levelText = "";
                levelText += "Once you have collected all 5 polyhedra,";
                levelText += " get past the giant ant on the highest hill,";
                levelText += " run onto the striped plate, and then steer to land where";
                levelText += " the polyhedra are lined up in the far corner.";
            thisBox.text = levelText;
            thisBox = SetupTipButtons(thisBox);
            TextBoxList.Add(thisBox);

            thisBox = new BoxData();
            // NOTGOTALL sets its buttons directly, like the intro boxes, rather than calling
            // SetupTipButtons.
            thisBox.name = "NOTGOTALL";
            thisBox.boxType = 2;
            thisBox.spoken = "";
            thisBox.title = "Good, but Not Good Enough";
                levelText = "";
                levelText += "To proceed you must";
                levelText += " bump into each of the 5 polyhedra 3 times each.";
                levelText += " You missed some, so go down the slide";
                levelText += " and find them, then return here to continue with the level.";
            thisBox.text = levelText;
            thisBox.AButtonText = "Play";
            thisBox.BButtonText = "";
            thisBox.XButtonText = "Tips";
            thisBox.YButtonText = "Settings";
            TextBoxList.Add(thisBox);

            thisBox = new BoxData();
            // FINALTEXT offers only the Play button; X and Y are left empty, unlike the boxes
            // around it.
            thisBox.name = "FINALTEXT";
            thisBox.boxType = 2;
            thisBox.spoken = "";
            thisBox.title = "Questions Complete!";
            levelText = "";
            levelText += "Now collect the fancy polyhedra and watch as";
            levelText += " the tiny polywobble high in the air grows and swells,";
            levelText += " until finally you can run into it to complete the level.";
            thisBox.text = levelText;
            thisBox.AButtonText = "Play";
            thisBox.BButtonText = "";
            thisBox.XButtonText = "";
            thisBox.YButtonText = "";
            TextBoxList.Add(thisBox);

            thisBox = new BoxData();
            thisBox.name = "Fancy1";
            thisBox.boxType = 2;
            // The Fancy boxes are the only boxType 2 boxes with a non-empty spoken key. Fancy1 to
            // Fancy6 line up by number and title with GHOSTPOLY1 to GHOSTPOLY6.
            thisBox.spoken = "FiveTets";
            thisBox.title = "Five Tetrahedra";
                levelText = "";
                levelText += "Five tetrahedra are arranged within a dodecahedron to create this beautiful";
                levelText += " composite solid.";
            thisBox.text = levelText;
            thisBox.AButtonText = "Play";
            thisBox.BButtonText = "";
            thisBox.XButtonText = "Tips";
            thisBox.YButtonText = "Settings";
            TextBoxList.Add(thisBox);

            thisBox = new BoxData();
            thisBox.name = "Fancy2";
            thisBox.boxType = 2;
            thisBox.spoken = "FiveCubes";
            thisBox.title = "Five Cubes";
                levelText = "";
                levelText += "Five hexahedra are arranged within a dodecahedron to create this complicated";
                levelText += " composite solid.";
            thisBox.text = levelText;
            thisBox.AButtonText = "Play";
            thisBox.BButtonText = "";
            thisBox.XButtonText = "Tips";
            thisBox.YButtonText = "Settings";
            TextBoxList.Add(thisBox);

            thisBox = new BoxData();
            thisBox.name = "Fancy3";
            thisBox.boxType = 2;
            thisBox.spoken = "SmStelDod";
            thisBox.title = "Small Stellated Dodecahedron";
                // Fancy3, 4, 5 and 6 start their text with plain assignment instead of "" followed
                // by +=. The resulting string is the same either way.
                levelText = "In the early 1600s, Johannes Kepler recognized";
                levelText += " this polyhedra as being nearly as perfect as the Platonic Solids.";
                levelText += " It is made of 12 overlapping five-point stars.";
            thisBox.text = levelText;
            thisBox.AButtonText = "Play";
            thisBox.BButtonText = "";
            thisBox.XButtonText = "Tips";
            thisBox.YButtonText = "Settings";
            TextBoxList.Add(thisBox);

            thisBox = new BoxData();
            thisBox.name = "Fancy4";
            thisBox.boxType = 2;
            thisBox.spoken = "GtDod";
            thisBox.title = "Great Dodecahedron";
                levelText = "This beauty was discovered by the French mathematician Louis Poinsot in 1809.";
                levelText += " Look at it hard. If you enlarge the sides of a dodecahedron, this is";
                levelText += " what you get.";
            thisBox.text = levelText;
            thisBox.AButtonText = "Play";
            thisBox.BButtonText = "";
            thisBox.XButtonText = "Tips";
            thisBox.YButtonText = "Settings";
            TextBoxList.Add(thisBox);

            thisBox = new BoxData();
            thisBox.name = "Fancy5";
            thisBox.boxType = 2;
            thisBox.spoken = "GtIcosa";
            thisBox.title = "Great Icosahedron";
                levelText = "This is wonderful polyhedron discovered by Louis Poinsot in 1809.";
                levelText += " If you take an icosahedron and enlarge its sides until they overlap";
                levelText += " and meet again, this is what you get.";
            thisBox.text = levelText;
            thisBox.AButtonText = "Play";
            thisBox.BButtonText = "";
            thisBox.XButtonText = "Tips";
            thisBox.YButtonText = "Settings";
            TextBoxList.Add(thisBox);

            thisBox = new BoxData();
            thisBox.name = "Fancy6";
            thisBox.boxType = 2;
            thisBox.spoken = "GtStellDod";
            thisBox.title = "Great Stellated Dodecahedron";
                levelText = "In the early 1600s, Johannes Kepler recognized";
                levelText += " this polyhedra as being nearly as perfect as the Platonic Solids.";
                levelText += " It is composed of 20 overlapping five-point stars.";
            thisBox.text = levelText;
            thisBox.AButtonText = "Play";
            thisBox.BButtonText = "";
            thisBox.XButtonText = "Tips";
            thisBox.YButtonText = "Settings";
            TextBoxList.Add(thisBox);

            // No buttons on these "talking boxes"
            thisBox = new BoxData();
            // The three boxType 3 boxes set only name, type, spoken key and title. They have no
            // text and no button labels, so those fields keep the BoxData defaults.
            thisBox.name = "Polywobble";
            thisBox.boxType = 3;
            thisBox.spoken = "EnterPoly";
            thisBox.title = "Enter the PolyWobble";
            TextBoxList.Add(thisBox);

            thisBox = new BoxData();
            thisBox.name = "SteerForPoly";
            thisBox.boxType = 3;
            thisBox.spoken = "steerToPoly";
            thisBox.title = "Steer to the Polyhedra";
            TextBoxList.Add(thisBox);

            thisBox = new BoxData();
            thisBox.name = "GoBack";
            thisBox.boxType = 3;
            thisBox.spoken = "goBack";
            thisBox.title = "Get the Tetrahedron";
            TextBoxList.Add(thisBox); 

            thisBox = new BoxData();
            // LEVELCOMPLETE is the only boxType 4 box and the last one added. Only its A button is
            // labelled, with "Menu".
            thisBox.name = "LEVELCOMPLETE";
            thisBox.boxType = 4;
            thisBox.spoken = "";
            thisBox.title = "Level Complete";
                levelText = "";
                levelText += "Press A to return to the menu. ~  ~ ----- Best Times -----";
            thisBox.text = levelText;
            thisBox.AButtonText = "Menu";
            thisBox.BButtonText = "";
            thisBox.XButtonText = "";
            thisBox.YButtonText = "";
            TextBoxList.Add(thisBox);
        }

    }
}
