/*
 * Holds one playable level: its game parts, the cache of loaded models, the camera start points,
 * and the per-frame update and draw steps. The constructor sets up the projection, sprite batch
 * and stamp scale, and makes this instance Global.currentLevel. AddAGamePart turns each part
 * record into a typed part object. It splits the name into a kind and a number, builds the world
 * matrix, shares loaded models through ModelList, and loads textures. The new part goes into
 * GameParts and into the per-kind int list that the draw code reads. SetupToStartLevel resets the
 * level clock, the key and chase-polyhedron flags, the camera position and the music, and Update
 * and Draw then run every frame. Much of the state is shared through static members of other
 * classes such as Global, Camera, LevelIntro and GamePlay.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Storage;
using System.Xml.Serialization;

namespace PolyWobble
{
    class Level
    {
        /// <summary>
        /// Level clock in the units of the timeDifference passed to Update. SetupToStartLevel sets
        /// it back to zero, and Update advances it except while trial-mode text boxes hold it.
        /// </summary>
        public float elapsedTime;
        public float temp = 0; //for drawing coordinate locations
        public List<GamePart> GameParts = new List<GamePart>(); /* list of all parts in the game. This includes the home plate, keyholes and hit-able polyhedra */
        public List<BoxData> TextBoxList = new List<BoxData>(); /* list of all boxes presented as readable text, both polyhedra tips and level conversations/teasers */
        /// <summary>
        /// These Polys lists, like the per-kind lists below, hold int part numbers rather than part
        /// objects; only PolysChase holds the PolyChasePart objects themselves.
        /// </summary>
        public List<int> PolysNoCulling = new List<int>();
        public List<int> PolysNormal = new List<int>();
        public List<int> PolysVisible = new List<int>();
        public List<int> PolysGardenGhost = new List<int>();
        public List<PolyChasePart> PolysChase = new List<PolyChasePart>();

        /// <summary>
        /// AddAGamePart adds the partNum of every part of the matching kind to these lists.
        /// PARKPOSTMAN parts go into GameParts only and join neither parkPostList nor
        /// OtherPartsList.
        /// </summary>
        public List<int> appleTreeList = new List<int>();
        public List<int> treeTrunkList = new List<int>();
        public List<int> treeTopList = new List<int>();
        public List<int> firTrunkList = new List<int>();
        public List<int> firTopList = new List<int>();
        public List<int> SpinnerList = new List<int>();
        public List<int> AntList = new List<int>();
        public List<int> KillFlowers = new List<int>();
        public List<int> Sunflowers = new List<int>();
        public List<int> Robots = new List<int>();
        public List<int> parkPostList = new List<int>();
        public List<int> Gizmos = new List<int>();

        /// <summary>
        /// Catch-all list of part numbers for kinds without a list of their own, such as keys,
        /// keyholes, walls, plates, stairs, slides, signs and the home plate.
        /// </summary>
        public List<int> OtherPartsList = new List<int>();
        /// <summary>
        /// Cache of loaded models; each entry's name is the xFile path it was loaded from. Parts
        /// refer to their model by modelInx, an index into this list, so removing or reordering
        /// entries would leave those indices pointing at the wrong model.
        /// </summary>
        public List<ModelData> ModelList = new List<ModelData>();
        /// <summary>
        /// Entries take the form soundBankName|polyName. SetTextureForPart adds one only for chase
        /// polyhedra whose textureName is null.
        /// </summary>
        public List<string> PolyList = new List<string>(); /* list of polyhedra in the level; this is used when recording for the Adjust Polywobbles function */

        public bool mShowLandscape = true;
        public bool mShowSkybox = true;
        public string name;
        /// <summary>
        /// Scale for the key and polyhedron stamps drawn on the HUD; the constructor replaces this
        /// default of 2 with a value worked out from the display height.
        /// </summary>
        public float StampSizeFactor = 2f;

        SpriteBatch spriteBatch;
        private Texture2D keysTexture;
        internal Texture2D polysTexture;
        internal Texture2D whiteTexture;
        int ScreenWidth;
        int ScreenHeight;
        ContentManager Content;
        GraphicsDeviceManager Graphics;
        GraphicsDevice device;
        Matrix projectionMatrix;

        /// <summary>
        /// Both points are rebuilt on every SetupToStartLevel call. The camera is placed at one of
        /// them unless a saved camera location is restored instead.
        /// </summary>
        public CameraLocAndRot IntroPoint;
        public CameraLocAndRot GameStartPoint;
        /// <summary>
        /// Rebuilt each frame in DrawParts from the camera view and projection, then passed to the
        /// part draw calls there.
        /// </summary>
        public BoundingFrustum ViewFrustrum;
        public bool hideStaticModels;

        Random random = new Random((int)DateTime.Now.Ticks);

        /// <summary>
        /// Order matters here: Global.currentLevel is set to this instance before
        /// GamePart.SetupLevelReferencesInGameParts is called. The level start time is taken from
        /// Global.timeNow, and any playing music is stopped first.
        /// </summary>
        public Level(GraphicsDeviceManager pGraphics, GraphicsDevice pDevice, Effect effect, ContentManager pContent, Matrix pMatrix)
        {
            MediaPlayer.Stop(); // no music at the start of the level
            Global.levelStartTime = Global.timeNow;

            Content = pContent;
            Graphics = pGraphics;
            device = pDevice;

            // 60 degree vertical field of view, near plane 1 and far plane 15000. The same matrix
            // is later given to every BasicEffect in AddModelForPart and to the test-logic setup,
            // so anything farther than 15000 units away is clipped.
            projectionMatrix = Matrix.CreatePerspectiveFieldOfView(
                              MathHelper.ToRadians(60.0f),
                              device.Viewport.AspectRatio,
                              1f, 15000f);

            // Scales a 31-pixel stamp to one fifteenth of the display height. For a 720-pixel
            // display: 720 / 15 / 31 ≈ 1.548, so a stamp is drawn (int)(36 × 1.548) = 55 pixels
            // wide and (int)(31 × 1.548) = 48 tall.
            StampSizeFactor = pDevice.DisplayMode.Height / 15f / 31f;

            spriteBatch = new SpriteBatch(device);
            // The screen size is read from the viewport once, at construction.
            ScreenWidth = Graphics.GraphicsDevice.Viewport.Width;
            ScreenHeight = Graphics.GraphicsDevice.Viewport.Height;
            keysTexture = pContent.Load<Texture2D>("Models\\Keys");

            Global.currentLevel = this;
            GamePart.SetupLevelReferencesInGameParts(this);
            // Clears the static skybox model left over from any previous level before the garden
            // textures are loaded for this one.
            Skybox.skyboxModel = null;
            TextureMgmt.PopulateGardenTextures(Content, device);

        }

        /// <summary>
        /// initializes and sets level settings to start the level
        /// </summary>
        public void SetupToStartLevel()
        {
            // Quick-level testing sets testGameLogic to 13, which makes the
            // GamePlay.SetupToTestGameLogic call near the end of this method run. In trial mode
            // this happens only on level 1. In the full game it happens on every level except 5.
            // For example, full game with LevelInx 3 gives 13, so the test setup runs.
            if (Global.quickLevels)
            {
                if (Guide.IsTrialMode)
                {
                    if (Global.LevelInx == 1) // skip first polyhedron
                        Global.testGameLogic = 13;
                }
                else if (Global.LevelInx != 5) // skip first polyhedron
                    Global.testGameLogic = 13;
            }
            // Static state that would otherwise carry over from a previous level is reset here:
            // queued screen text, the spinner start index and the chase-polyhedron flags.
            ScreenPrinter.ClearListForSure();
            SpinnerPart.SpinnersStartAt = 0;
            // A pending skip request is kept; any other intro state restarts at 1.
            if (LevelIntro.IntroStatus != LevelIntro.IntroSkip)
                LevelIntro.IntroStatus = 1;
            PolyChasePart.HaveChasePoly.Clear();
            // HaveChasePoly was cleared above, so after this loop it holds exactly five false
            // entries, one for each of the five stamp slots that DrawKeysAndPolyStamps reads.
            // Every key slot takes the Global.getAllKeys setting.
            for (int i = 0; i < 5; i++)
            {
                KeyPart.HaveKey[i] = Global.getAllKeys;
                PolyChasePart.HaveChasePoly.Add(false);
            }

            IntroPoint = new CameraLocAndRot(); /* position and direction for the level introduction (fly by) */
            IntroPoint.Position = new Vector3(2891.79f, 235, -2898.53f);
            IntroPoint.Rotation = new Vector2(2.3762f, -0.13278532f);
            // Trial mode on levels 2, 3 and 4 uses its own start point for each level. Trial
            // levels 1 and 5 fall through to the else branch like the full game.
            if (Guide.IsTrialMode && (Global.LevelInx > 1 && Global.LevelInx < 5))
            {
                if (Global.LevelInx == 2)
                {
                    GameStartPoint = new CameraLocAndRot();
                    GameStartPoint.Position = new Vector3(1180, 335, -596);
                    GameStartPoint.Rotation = new Vector2(5.3367f, -0.3803854f);
                }
                else if (Global.LevelInx == 3)
                {
                    GameStartPoint = new CameraLocAndRot();
                    GameStartPoint.Position = new Vector3(581.75f, 485f, -2567.3f);
                    GameStartPoint.Rotation = new Vector2(4.7084f, -0.39398527f);
                }
                else if (Global.LevelInx == 4)
                {
                    GameStartPoint = new CameraLocAndRot();
                    GameStartPoint.Position = new Vector3(1569.25f, 235, -2721.79f);
                    GameStartPoint.Rotation = new Vector2(2.0853f, -0.2018857f);
                }
            }
            else
            {
                // Outside those trial levels, level 3 has a fixed start point. Every other level
                // starts at x 2850, z -150 at eye height, turned 45 degrees with no pitch.
                if (Global.LevelInx == 3)
                {
                    GameStartPoint = new CameraLocAndRot();
                    GameStartPoint.Position = new Vector3(946f, 185, -1637f);
                    GameStartPoint.Rotation = new Vector2(5.3818f, -0.14648533f);
                }
                else
                {
                    GameStartPoint = new CameraLocAndRot(); // new game start position
                    GameStartPoint.Position = new Vector3(2850, Global.eyeHeight, -150);
                    GameStartPoint.Rotation = new Vector2(MathHelper.ToRadians(45f), MathHelper.ToRadians(0));
                }
            }
            elapsedTime = 0; // reset level clock
            // Game-play defaults are applied first; the check below can then still force IntroSkip
            // when resuming from the last position.
            GamePlay.SetGamePlayDefaults();
            if (Global.StartAtLastPosition) // reset level to state when user terminated level
                LevelIntro.IntroStatus = LevelIntro.IntroSkip;

            // A fresh start happens when no camera locations are saved, or when neither the part
            // editor nor StartAtLastPosition is on. Otherwise the else branch restores the saved
            // location at LocListInx, which must then be a valid index.
            if (Camera.LocList.Count == 0 || ((!LevelEdit.ShowPartEditor) && (!Global.StartAtLastPosition)))
            {
                // The camera goes to the intro fly-by point unless the intro is already complete,
                // in which case it goes straight to the game start point.
                if (LevelIntro.IntroStatus != LevelIntro.IntroComplete)
                {
                    CameraLocAndRot tempPoint = IntroPoint;
                    // Level 5 starts the intro view 300 units above eye height.
                    if (Global.LevelInx == 5)
                        tempPoint.Position.Y = 300 + Global.eyeHeight;

                    Camera.SetUpCameraNoTranslate(tempPoint);
                    // oldCameraPosition is matched to the new position, so movement tracking
                    // starts from the point just placed.
                    Camera.oldCameraPosition = Camera.cameraPosition;
                }
                else
                {
                    Camera.SetUpCameraNoTranslate(GameStartPoint);
                }
                // Music starts only on this fresh-start branch, and not at all when sound is off
                // or AutoPress is set. Levels 0 and 4 share track 2, levels 3 and 5 share track 3,
                // and any other LevelInx plays nothing.
                if ((!Sounds.noMusic) && (!Global.AutoPress))
                {
                    switch (Global.LevelInx)
                    {
                        default: break;
                        case 0: Sounds.PlayMusic(2); break;
                        case 1: Sounds.PlayMusic(0); break;
                        case 2: Sounds.PlayMusic(1); break;
                        case 3: Sounds.PlayMusic(3); break;
                        case 4: Sounds.PlayMusic(2); break;
                        case 5: Sounds.PlayMusic(3); break;
                    }
                }
            }
            else
            {
                Camera.SetUpCamera(Camera.LocList[Camera.LocListInx]); // start at last camera position
                Camera.oldCameraPosition = Camera.cameraPosition;
            }
            // Runs for any non-negative testGameLogic except on level 0, including the value 13
            // set by quick-level mode above.
            if (Global.testGameLogic >= 0 && Global.LevelInx > 0)
                GamePlay.SetupToTestGameLogic(this, projectionMatrix);

            /* used for testing only */
            if (Global.GetAllChasePolys == true)
            {
                // HaveChasePoly is indexed by typeInx - 1, so chase polyhedra must be numbered 1
                // to 5 in their part names. For example, CHASEPOLY3 fills slot 2. Each polyhedron
                // is moved to its question position, and its position index is set to 4.
                foreach (PolyChasePart polyPart in PolysChase)
                {
                    polyPart.position1 = polyPart.polyQuestionsPos;
                    PolyChasePart.HaveChasePoly[polyPart.typeInx - 1] = true;
                    polyPart.currentPositionInx = 4;
                }
                Global.GetAllChasePolys = false; // once is enough!
            }
            Sounds.SetSpeechVolume();
            // Level 5 is marked intro-complete only after the camera has been placed, so the
            // placement above still used the raised intro point.
            if (Global.LevelInx == 5)
                LevelIntro.IntroStatus = LevelIntro.IntroComplete;
        }
        #region GamePart creation
        //=========================================================================================  Adding GameParts
        /// <summary>
        /// Adds a GamePartData part and its accompanying BoxData text data to the game.
        /// Called only when a level is loaded.
        /// </summary>
        /// <param name="part">the GamePartData part in the form: name, position, rotation, scale, texturename, texturePatterns, triggerTime, visible flag, texturePatterns</param>
        /// <param name="box">BoxData: boxType, title, text, spoken, AButtonText, BButtonText, texturePatterns</param>
        /// <returns></returns>
        internal void AddAGamePart(GamePartData part, BoxData box)
        {
            // The title becomes polyName before the part is created, so init receives it. The
            // result is then cast to Polyhedra, so this overload only works for polyhedron part
            // names; any other kind throws InvalidCastException. The box is filled after creation
            // because its name and spoken text come from the polySoundBankName held by the new
            // part.
            part.polyName = box.title;
            GamePart newPart = AddAGamePart(part);
            box.name = ((Polyhedra)newPart).polySoundBankName;
            box.boxType = (int)boxTypes.polyTips;
            box.spoken = box.name;
            box.AButtonText = "Play";
            box.BButtonText = "";
            box.XButtonText = "Tips";
            box.YButtonText = "Settings";
            TextBoxList.Add(box);
        }
        public GamePart AddAGamePart(GamePartData part)
        {
            // Each kind follows the same steps: model, then texture, then (for polyhedra) radius,
            // then init. Every helper returns the updated data, and that result is stored back
            // into part before the next step uses it. The method returns the last entry of
            // GameParts. If the name matches no case, nothing is created and the part added before
            // it is returned.
            string typeName;

            /* sets defaults */
            SplitName(part.name, out typeName, out part.typeInx);
            part.visible = true;
            part.startTime = -9999;
            part.endTime = -9999;
            part.polyFloating = false;
            part.hitCount = 0;
            part.currentPositionInx = 0;
            part.doNotFlatten = false;

            // In trial mode, keys on every level except 1, and MARBLESTAIRS5 on level 2, are moved
            // down to Y = -600 before their world matrix is built.
            if (Guide.IsTrialMode)
            {
                if (typeName == "KEY" && Global.LevelInx != 1)
                    part.position1.Y = -600;
                else if (Global.LevelInx == 2 && typeName == "MARBLESTAIRS" && part.typeInx == 5)
                    part.position1.Y = -600;
            }
            // An unset (all-zero) bounding-box adjustment is treated as a scale of 1 on every
            // axis.
            if (part.adjustBoundingBoxScale == new Vector3(0))
                part.adjustBoundingBoxScale = new Vector3(1);

            /* establish the position and scale of the part object */
            Matrix scaleMatrix = Matrix.CreateScale(part.scale1);
            Matrix moveMatrix = Matrix.CreateTranslation(part.position1);
            Matrix rotationMatrix = Matrix.CreateRotationX(part.rotation1.X) * Matrix.CreateRotationY(part.rotation1.Y) * Matrix.CreateRotationZ(part.rotation1.Z);
            part.worldMatrix = scaleMatrix * rotationMatrix * moveMatrix;

            // Every part first gets a Models\ path. Polyhedron kinds swap it for PolyNew\ below,
            // and that prefix later decides which texture folder SetTextureForPart loads from.
            string tempStr = part.xFile;

            part.xFile = "Models\\" + tempStr;
            // shorten GardenPolys to just typeInx! E.g. JO17 -> 17
            switch (typeName)
            {
                default: break;
                // Polyhedron kinds set doNotFlatten, get a pick-up radius, and are handed to
                // Polyhedra.AddPolyToADrawList besides being added to GameParts. Chase polyhedra
                // also go into PolysChase, which the test code in SetupToStartLevel walks.
                case "CHASEPOLY":
                    PolyChasePart polyPart;
                    polyPart = new PolyChasePart();
                    part.type = pt.chasePoly;
                    part.xFile = "PolyNew\\" + tempStr;
                    part.doNotFlatten = true;
                    part = AddModelForPart(part);
                    part = SetTextureForPart(part);
                    part = SetPolyRadiusForPart(part);
                    polyPart.init(part, this);
                    GameParts.Add(polyPart);
                    Polyhedra.AddPolyToADrawList(polyPart, this);
                    PolysChase.Add(polyPart);
                    break;
                case "GHOSTPOLY":
                    PolyGhostPart polyGhostPart;
                    polyGhostPart = new PolyGhostPart();
                    part.type = pt.ghostPoly;
                    part.doNotFlatten = true;
                    part.xFile = "PolyNew\\" + tempStr;
                    part = AddModelForPart(part);
                    part = SetTextureForPart(part);
                    part = SetPolyRadiusForPart(part);
                    polyGhostPart.init(part, this);
                    GameParts.Add(polyGhostPart);
                    Polyhedra.AddPolyToADrawList(polyGhostPart, this);
                    break;
                case "GARDENPOLY":
                    PolyGardenPart polyGPart;
                    polyGPart = new PolyGardenPart();
                    part.type = pt.gardenPoly;
                    part.xFile = "PolyNew\\" + tempStr;
                    // Each rotation angle passes through Geometric.FixRadianAngle. The result,
                    // with the position, is then copied into the second rotation and position
                    // fields.
                    part.rotation1.X = Geometric.FixRadianAngle(part.rotation1.X);
                    part.rotation1.Y = Geometric.FixRadianAngle(part.rotation1.Y);
                    part.rotation1.Z = Geometric.FixRadianAngle(part.rotation1.Z);
                    part.rotation2 = part.rotation1;
                    part.position2 = part.position1;
                    // Type numbers 50 to 54 share the sound bank name "BAdjust"; any other number
                    // uses its own digits, so typeInx 17 gives "17".
                    if (part.typeInx >= 50 && part.typeInx < 55)
                        part.polySoundBankName = "B" + "Adjust";
                    else
                        part.polySoundBankName = part.typeInx.ToString();
                    // Level number 5 is folded into 4 before it indexes Progress.mLevelStatus.
                    int LvNo = TextureMgmt.FigurePolyLevel(part.typeInx);
                    if (LvNo == 5)
                        LvNo = 4;
                    // The loaded patterns are kept in texturePatternsC before level 5 may
                    // overwrite texturePatterns. That overwrite happens when the polyhedron's own
                    // level has status 0 in Progress, unless that level is 0.
                    part.texturePatternsC = part.texturePatterns;
                    if (Global.LevelInx == 5 && Progress.mLevelStatus[LvNo] == 0 && LvNo != 0)
                        part.texturePatterns = "z";
                    part = AddModelForPart(part);
                    part = SetTextureForPart(part);
                    part = SetPolyRadiusForPart(part);
                    polyGPart.init(part, this);
                    GameParts.Add(polyGPart);
                    Polyhedra.AddPolyToADrawList(polyGPart, this);
                    break;
                case "KEY":
                    KeyPart keyPart;
                    keyPart = new KeyPart();
                    part.type = pt.key;
                    part = AddModelForPart(part);
                    part = SetTextureForPart(part);
                    keyPart.init(part, this);
                    GameParts.Add(keyPart);
                    OtherPartsList.Add(keyPart.partNum);
                    break;
                case "KEYHOLE":
                    LockPart keyholePart;
                    keyholePart = new LockPart();
                    part.type = pt.keyhole;
                    part = AddModelForPart(part);
                    part = SetTextureForPart(part);
                    keyholePart.init(part, this);
                    GameParts.Add(keyholePart);
                    OtherPartsList.Add(keyholePart.partNum);
                    break;
                case "BAR":
                    BarPart barPart;
                    barPart = new BarPart();
                    part.type = pt.bar;
                    part = AddModelForPart(part);
                    part = SetTextureForPart(part);
                    barPart.init(part, this);
                    GameParts.Add(barPart);
                    OtherPartsList.Add(barPart.partNum);
                    break;
                case "POST":
                    PostPart postPart;
                    postPart = new PostPart();
                    part.type = pt.post;
                    part = AddModelForPart(part);
                    part = SetTextureForPart(part);
                    postPart.init(part, this);
                    GameParts.Add(postPart);
                    OtherPartsList.Add(postPart.partNum);
                    break;
                case "BRIDGE":
                    BridgePart bridgePart;
                    bridgePart = new BridgePart();
                    part.type = pt.bridge;
                    part = AddModelForPart(part);
                    part = SetTextureForPart(part);
                    bridgePart.init(part, this);
                    GameParts.Add(bridgePart);
                    OtherPartsList.Add(bridgePart.partNum);
                    break;
                case "WALL":
                    WallPart wallPart;
                    wallPart = new WallPart();
                    part.type = pt.wall;
                    part = AddModelForPart(part);
                    part = SetTextureForPart(part);
                    wallPart.init(part, this);
                    GameParts.Add(wallPart);
                    OtherPartsList.Add(wallPart.partNum);
                    break;
                case "PLATE":
                    StepPlatePart platePart;
                    platePart = new StepPlatePart();
                    part.type = pt.stepPlate;
                    part = AddModelForPart(part);
                    part = SetTextureForPart(part);
                    platePart.init(part, this);
                    GameParts.Add(platePart);
                    OtherPartsList.Add(platePart.partNum);
                    break;
                case "FLOATPLATE":
                    FloatPlatePart floatPart;
                    floatPart = new FloatPlatePart();
                    part.type = pt.floatPlate;
                    part = AddModelForPart(part);
                    part = SetTextureForPart(part);
                    floatPart.init(part, this);
                    GameParts.Add(floatPart);
                    OtherPartsList.Add(floatPart.partNum);
                    break;
                case "HALFWALL":
                    HalfWallPart halfWallPart;
                    halfWallPart = new HalfWallPart();
                    part.type = pt.halfwall;
                    part = AddModelForPart(part);
                    part = SetTextureForPart(part);
                    halfWallPart.init(part, this);
                    GameParts.Add(halfWallPart);
                    OtherPartsList.Add(halfWallPart.partNum);
                    break;
                case "FLYINGCARPET":
                    FlyingCarpetPart flyingCarpetPart;
                    flyingCarpetPart = new FlyingCarpetPart();
                    part.type = pt.flyingCarpet;
                    part = AddModelForPart(part);
                    part = SetTextureForPart(part);
                    flyingCarpetPart.init(part, this);
                    GameParts.Add(flyingCarpetPart);
                    OtherPartsList.Add(flyingCarpetPart.partNum);
                    break;
                case "SPINNER":
                    SpinnerPart spinnerPart;
                    spinnerPart = new SpinnerPart();
                    part.type = pt.spinner;
                    part.doNotFlatten = true;
                    part = AddModelForPart(part);
                    part = SetTextureForPart(part);
                    spinnerPart.init(part, this);
                    GameParts.Add(spinnerPart);
                    SpinnerList.Add(spinnerPart.partNum);
                    break;
                // Ants and robots both start with cycleStart at -9999; the ant sets it before the
                // model is loaded, and the robot after the texture.
                case "ANT":
                    AntPart antPart;
                    antPart = new AntPart();
                    part.type = pt.ant;
                    part.doNotFlatten = true;
                    part.cycleStart = -9999;
                    part = AddModelForPart(part);
                    part = SetTextureForPart(part);
                    antPart.init(part, this);
                    GameParts.Add(antPart);
                    AntList.Add(antPart.partNum);
                    break;
                case "KILLFLOWER":
                    KillFlowerPart killPart;
                    killPart = new KillFlowerPart();
                    part.type = pt.killFlower;
                    part = AddModelForPart(part);
                    part = SetTextureForPart(part);
                    killPart.init(part, this);
                    GameParts.Add(killPart);
                    KillFlowers.Add(killPart.partNum);
                    break;
                case "SUNFLOWER":
                    SunflowerPart sunflowerPart;
                    sunflowerPart = new SunflowerPart();
                    part.type = pt.sunflower;
                    part = AddModelForPart(part);
                    part = SetTextureForPart(part);
                    sunflowerPart.init(part, this);
                    GameParts.Add(sunflowerPart);
                    Sunflowers.Add(sunflowerPart.partNum);
                    break;
                case "ROBOT":
                    RobotPart robotPart;
                    robotPart = new RobotPart();
                    part.type = pt.robot;
                    part = AddModelForPart(part);
                    part = SetTextureForPart(part);
                    part.cycleStart = -9999;
                    robotPart.init(part, this);
                    GameParts.Add(robotPart);
                    Robots.Add(robotPart.partNum);
                    break;
                case "GIZMO":
                    GizmoPart gizmoPart;
                    gizmoPart = new GizmoPart();
                    part.type = pt.gizmo;
                    part = AddModelForPart(part);
                    part = SetTextureForPart(part);
                    gizmoPart.init(part, this);
                    GameParts.Add(gizmoPart);
                    Gizmos.Add(gizmoPart.partNum);
                    break;
                case "SIGN":
                    SignPart signPart;
                    signPart = new SignPart();
                    part.type = pt.sign;
                    part = AddModelForPart(part);
                    part = SetTextureForPart(part);
                    signPart.init(part, this);
                    GameParts.Add(signPart);
                    OtherPartsList.Add(signPart.partNum);
                    break;
                case "HOMEPLATE":
                    HomeplatePart homePart;
                    homePart = new HomeplatePart();
                    part.type = pt.homePlate;
                    part = AddModelForPart(part);
                    part = SetTextureForPart(part);
                    homePart.init(part, this);
                    GameParts.Add(homePart);
                    OtherPartsList.Add(homePart.partNum);
                    break;
                case "PAD":
                    PadPart padPart;
                    padPart = new PadPart();
                    part.type = pt.questionPad;
                    part = AddModelForPart(part);
                    part = SetTextureForPart(part);
                    padPart.init(part, this);
                    GameParts.Add(padPart);
                    OtherPartsList.Add(padPart.partNum);
                    break;
                case "STOPPER":
                    StopperPart stopperPart;
                    stopperPart = new StopperPart();
                    part.type = pt.stopper;
                    part = AddModelForPart(part);
                    part = SetTextureForPart(part);
                    stopperPart.init(part, this);
                    GameParts.Add(stopperPart);
                    OtherPartsList.Add(stopperPart.partNum);
                    break;
                case "FANCYSTAIRS":
                    FancyStairsPart fanStairsPart;
                    fanStairsPart = new FancyStairsPart();
                    part.type = pt.fancyStairs;
                    part = AddModelForPart(part);
                    part = SetTextureForPart(part);
                    fanStairsPart.init(part, this);
                    GameParts.Add(fanStairsPart);
                    OtherPartsList.Add(fanStairsPart.partNum);
                    break;
                case "FANCYSLIDE":
                    FancySlidePart slidePart;
                    slidePart = new FancySlidePart();
                    part.type = pt.fancySlide;
                    part = AddModelForPart(part);
                    part = SetTextureForPart(part);
                    slidePart.init(part, this);
                    GameParts.Add(slidePart);
                    OtherPartsList.Add(slidePart.partNum);
                    break;
                case "MARBLESLIDE":
                    MarbleSlidePart msPart;
                    msPart = new MarbleSlidePart();
                    part.type = pt.marbleSlide;
                    part = AddModelForPart(part);
                    part = SetTextureForPart(part);
                    msPart.init(part, this);
                    GameParts.Add(msPart);
                    OtherPartsList.Add(msPart.partNum);
                    break;
                case "MARBLESTAIRS":
                    MarbleStairsPart msStairsPart;
                    msStairsPart = new MarbleStairsPart();
                    part.type = pt.marbleStairs;
                    part = AddModelForPart(part);
                    part = SetTextureForPart(part);
                    msStairsPart.init(part, this);
                    GameParts.Add(msStairsPart);
                    OtherPartsList.Add(msStairsPart.partNum);
                    break;
                case "DINOSAUR":
                    DinosaurPart dinoPart;
                    dinoPart = new DinosaurPart();
                    part.type = pt.dinosaur;
                    part = AddModelForPart(part);
                    part = SetTextureForPart(part);
                    dinoPart.init(part, this);
                    GameParts.Add(dinoPart);
                    OtherPartsList.Add(dinoPart.partNum);
                    break;
                case "DOLMEN":
                    DolmenPart dolmenPart;
                    dolmenPart = new DolmenPart();
                    part.type = pt.dolmen;
                    part = AddModelForPart(part);
                    part = SetTextureForPart(part);
                    dolmenPart.init(part, this);
                    GameParts.Add(dolmenPart);
                    OtherPartsList.Add(dolmenPart.partNum);
                    break;
                case "APPLETREE":
                    AppleTreePart appPart;
                    appPart = new AppleTreePart();
                    part.type = pt.appleTree;
                    // Apple trees keep their shape unflattened only on levels 0 to 2. Unlike the
                    // other kinds, their init takes no level argument.
                    if (Global.LevelInx < 3)
                        part.doNotFlatten = true;
                    part = AddModelForPart(part);
                    part = SetTextureForPart(part);
                    appPart.init(part);
                    GameParts.Add(appPart);
                    appleTreeList.Add(appPart.partNum);
                    break;
                case "TREETRUNK":
                    TreeTrunkPart trunkPart;
                    trunkPart = new TreeTrunkPart();
                    part.type = pt.treeTrunk;
                    part = AddModelForPart(part);
                    part = SetTextureForPart(part);
                    trunkPart.init(part, this);
                    GameParts.Add(trunkPart);
                    treeTrunkList.Add(trunkPart.partNum);
                    break;
                case "TREETOP":
                    TreeTopPart topPart;
                    topPart = new TreeTopPart();
                    part.type = pt.treeTop;
                    part = AddModelForPart(part);
                    part = SetTextureForPart(part);
                    topPart.init(part, this);
                    GameParts.Add(topPart);
                    treeTopList.Add(topPart.partNum);
                    break;
                case "FIRTRUNK":
                    FirTrunkPart ftPart;
                    ftPart = new FirTrunkPart();
                    part.type = pt.firTrunk;
                    part = AddModelForPart(part);
                    part = SetTextureForPart(part);
                    ftPart.init(part, this);
                    GameParts.Add(ftPart);
                    firTrunkList.Add(ftPart.partNum);
                    break;
                case "FIRTOP":
                    FirTopPart ftopPart;
                    ftopPart = new FirTopPart();
                    part.type = pt.firTop;
                    part = AddModelForPart(part);
                    part = SetTextureForPart(part);
                    ftopPart.init(part, this);
                    GameParts.Add(ftopPart);
                    firTopList.Add(ftopPart.partNum);
                    break;
                case "PARKPOST":
                    ParkPostPart ppPart;
                    ppPart = new ParkPostPart();
                    part.type = pt.parkPost;
                    part = AddModelForPart(part);
                    part = SetTextureForPart(part);
                    ppPart.init(part, this);
                    GameParts.Add(ppPart);
                    parkPostList.Add(ppPart.partNum);
                    break;
                // PARKPOSTMAN builds the same class and type as PARKPOST, but is kept only in
                // GameParts and added to no per-kind list.
                case "PARKPOSTMAN":
                    ParkPostPart ppPartMan;
                    ppPartMan = new ParkPostPart();
                    part.type = pt.parkPost;
                    part = AddModelForPart(part);
                    part = SetTextureForPart(part);
                    ppPartMan.init(part, this);
                    GameParts.Add(ppPartMan);
                    break;
                case "PARKBAR":
                    ParkBarPart pbPart;
                    pbPart = new ParkBarPart();
                    part.type = pt.parkBar;
                    part = AddModelForPart(part);
                    part = SetTextureForPart(part);
                    pbPart.init(part, this);
                    GameParts.Add(pbPart);
                    OtherPartsList.Add(pbPart.partNum);
                    break;
            }
            // The check looks at the newest entry of GameParts. When the switch matched nothing,
            // that is the previously added part.
            if ((GameParts[GameParts.Count - 1] is Polyhedra) && ((Polyhedra)GameParts[GameParts.Count - 1]).texturePatterns != null) // increments the polyhedra texture number by zero to get the level of training
                TextureMgmt.IncrementTexture(0, GameParts.Count - 1, this);
            return GameParts[GameParts.Count - 1];
        }
        private static GamePartData SetPolyRadiusForPart(GamePartData part)
        {
            // Chase and garden polyhedra get radius 62 on level 5. Garden polyhedra get 62 on
            // every level, chase polyhedra elsewhere get 22, and ghost polyhedra get 70. Any other
            // kind keeps the radius it came with.
            if (part.type == pt.chasePoly || part.type == pt.gardenPoly)
            {
                if (Global.LevelInx == 5 || part.type == pt.gardenPoly)
                    part.polyRadius = 62; // slightly larger, objects that fall are now easier to pick up
                else
                    part.polyRadius = 22;
            }
            else if (part.type == pt.ghostPoly)
                part.polyRadius = 70;
            return part;
        }

        /// <summary>
        /// sets the texture for the GamePart.
        /// This is only used at level creation.
        /// </summary>
        GamePartData SetTextureForPart(GamePartData part)
        {
            // With an explicit textureName, the folder follows xFile: a Models\ path loads from
            // Models, and the PolyNew\ path set for polyhedra loads from Polyhedra. Without one,
            // the fallback below depends on the part type.
            if (part.textureName != null)
            {
                if (part.xFile.Contains("Models\\")) //default models using their own textures
                    part.texture = Content.Load<Texture2D>("Models\\" + part.textureName);
                else
                    part.texture = Content.Load<Texture2D>("Polyhedra\\" + part.textureName);
            }
            else
            {
                // Keys, home plates and keyholes are coloured by typeInx 0 to 7. Any other number
                // leaves the texture unset. Slots 4 and 5 share purple, 6 and 7 share the green
                // tile, and slot 2 loads postGreen while posts load keyGreen.
                if (part.type == pt.key || part.type == pt.homePlate || part.type == pt.keyhole)
                {
                    switch (part.typeInx)
                    {
                        case 0: part.texture = Content.Load<Texture2D>("Models\\keyRed"); break;
                        case 1: part.texture = Content.Load<Texture2D>("Models\\keyBlue"); break;
                        case 2: part.texture = Content.Load<Texture2D>("Models\\postGreen"); break;
                        case 3: part.texture = Content.Load<Texture2D>("Models\\keyYellow"); break;
                        case 4: part.texture = Content.Load<Texture2D>("Models\\keyPurple"); break;
                        case 5: part.texture = Content.Load<Texture2D>("Models\\keyPurple"); break;
                        case 6: part.texture = Content.Load<Texture2D>("Models\\greenTile"); break;
                        case 7: part.texture = Content.Load<Texture2D>("Models\\greenTile"); break;
                    }
                }
                else if (part.type == pt.post)
                {
                    switch (part.typeInx)
                    {
                        case 0: part.texture = Content.Load<Texture2D>("Models\\postRed"); break;
                        case 1: part.texture = Content.Load<Texture2D>("Models\\postBlue"); break;
                        case 2: part.texture = Content.Load<Texture2D>("Models\\keyGreen"); break;
                        case 3: part.texture = Content.Load<Texture2D>("Models\\postYellow"); break;
                        case 4: part.texture = Content.Load<Texture2D>("Models\\postPurple"); break;
                        case 5: part.texture = Content.Load<Texture2D>("Models\\postPurple"); break;
                    }
                }
                else if (part.type == pt.keyhole || part.type == pt.stepPlate)
                    part.texture = Content.Load<Texture2D>("Models\\RedStripe");
                else if ((part.type == pt.flyingCarpet) || (part.type == pt.floatPlate))
                    part.texture = Content.Load<Texture2D>("Models\\BlueStripe");
                else if (part.type == pt.ghostPoly)
                {
                    // Ghost polyhedra get the gray transparent texture only when they have no
                    // texture patterns.
                    if (part.texturePatterns == null)
                        part.texture = Content.Load<Texture2D>("Polyhedra\\grayTrans");
                }
                else if (part.type == pt.fancyPoly)
                    part.visible = false;
                else if (part.type == pt.chasePoly)
                    PolyList.Add(part.polySoundBankName + "|" + part.polyName);
                else if (part.type == pt.stopper)
                {
                    // Stoppers are hidden during play; with the part editor on, they stay visible
                    // and get the yellow texture.
                    if (!LevelEdit.ShowPartEditor)
                        part.visible = false;
                    else
                        part.texture = Content.Load<Texture2D>("Models\\keyYellow");
                }
            }
            return part;
        }
        GamePartData AddModelForPart(GamePartData part)
        {
            Boolean foundInList = false;
            // Linear search by path; the first matching entry is used, and the cost grows with the
            // number of distinct models loaded.
            for (int i = 0; i < ModelList.Count; i++)
            {
                if (part.xFile == ModelList[i].name)
                {
                    foundInList = true;
                    part.modelInx = i;
                    break;
                }
            }
            // Signs always add a new ModelList entry, even when their path is already cached.
            if (!foundInList || part.type == pt.sign) // signs always get their own model entry
            {
                ModelData newModel = new ModelData();

                newModel.name = part.xFile;
                newModel.model = Content.Load<Model>(part.xFile);
                // One matrix per bone, sized from the model's bone count.
                newModel.modelTransforms = new Matrix[newModel.model.Bones.Count];

                foreach (ModelMesh mesh in newModel.model.Meshes)
                {
                    // Meshes named LArm and RArm store the transform of the bone one level above
                    // the mesh's own bone in the part data.
                    if (mesh.Name == "LArm")
                        part.LArmTransform = mesh.ParentBone.Parent.Transform;
                    if (mesh.Name == "RArm")
                        part.RArmTransform = mesh.ParentBone.Parent.Transform;

                    // The foreach casts every mesh effect to BasicEffect, so any other effect type
                    // throws here. The texture, default lighting (skipped for blocks) and
                    // projection are applied only when a model is first loaded. A later part that
                    // reuses a cached path does not change these effects.
                    foreach (BasicEffect effect in mesh.Effects)
                    {
                        if (part.texture != null)
                            effect.Texture = part.texture;
                        if (part.type != pt.block)
                            effect.EnableDefaultLighting();
                        effect.Projection = projectionMatrix;
                    }
                }
                ModelList.Add(newModel);
                part.modelInx = ModelList.Count - 1;
                // Loading Models\robot also loads Models\robotXX as its own entry and stores that
                // model and its transform array in static RobotPart fields. The robot part's own
                // modelInx was set before this extra entry was added.
                if (part.xFile == "Models\\robot")
                {
                    newModel = new ModelData();
                    newModel.name = part.xFile + "XX";
                    newModel.model = Content.Load<Model>(newModel.name);
                    newModel.modelTransforms = new Matrix[newModel.model.Bones.Count];
                    foreach (ModelMesh mesh in newModel.model.Meshes)
                    {
                        foreach (BasicEffect effect in mesh.Effects)
                        {
                            effect.EnableDefaultLighting();
                            effect.Projection = projectionMatrix;
                        }
                    }
                    ModelList.Add(newModel);
                    RobotPart.simpleModel = ModelList[ModelList.Count - 1].model;
                    RobotPart.simpleModelTransforms = ModelList[ModelList.Count - 1].modelTransforms;
                }
            }
            // The oriented bounding box is built for every part, whether its model was just loaded
            // or found in the cache.
            part = Geometric.CreateOrientedBoundingBox(ModelList[part.modelInx].model, part);
            return part;
        }
        private void SetupStaticModel(GamePartData part, ref Model firTrunkModel, ref Matrix[] firTrunkModelTransforms)
        {
            // Returns, through the ref arguments, the cached model and transform array for the
            // part's modelInx. It then fills that array with the model's absolute bone transforms,
            // so the array is shared with the ModelList entry.
            firTrunkModel = ModelList[part.modelInx].model;
            firTrunkModelTransforms = ModelList[part.modelInx].modelTransforms;
            firTrunkModel.CopyAbsoluteBoneTransformsTo(firTrunkModelTransforms);
        }
        #endregion

        /* separates a string into the base part name (i.e. CHASE) and the integer at the end of the string (i.e. 1) */
        void SplitName(string a, out string typeName, out int index)
        {
            index = 0;
            typeName = "BADBAD";
            // Scans from the end for the last letter; everything after it is parsed as the number.
            // Example: "JO17" stops at 'O', giving "JO" and 17. Position 0 is never examined, so a
            // name like "K12" leaves typeName "BADBAD" and index 0. A trailing part that is not a
            // valid integer makes int.Parse throw.
            for (int i = a.Length - 1; i > 0; i--)
            {
                if (Char.IsLetter(a[i]))
                {
                    typeName = a.Substring(0, i + 1);
                    if (i != a.Length - 1)
                        index = int.Parse(a.Substring(i + 1));
                    return;
                }
            }
        }

        /// <summary>
        /// Draw the level skybox and surroundings
        /// Draw the text box (when in use), the questionaires and credit screens
        /// Draw the vertical crosshairs
        /// Draw the list of all polyhedra tips (if any)
        /// </summary>
        /// <param name="projectionMatrix"></param>
        /// <param name="device"></param>
        /// <param name="effect"></param>
        public void Draw(Matrix projectionMatrix, GraphicsDevice device, Effect effect)
        {
            /* Draws the landscape, partly due to changed RenderStates */
            foreach (EffectPass pass in effect.CurrentTechnique.Passes) //must set shader rendering passes if running "Shader 3.0"
            {
                // The skybox passes run before the lighting parameters below are set, so the
                // skybox uses whatever lighting values the effect held beforehand.
                pass.Apply();
                if (mShowSkybox)
                    Skybox.DrawSkybox(device, effect, projectionMatrix);
            }

            /* turns on effect lighting */
            effect.Parameters["xEnableLighting"].SetValue(true);
            // Lighting is switched on with the land light direction and ambient level; the
            // landscape passes and later drawing in this frame use these values.
            effect.Parameters["xLightDirection"].SetValue(Global.LandLightDirection);
            effect.Parameters["xAmbient"].SetValue(Global.LandAmbientLight);

            foreach (EffectPass pass in effect.CurrentTechnique.Passes) //must set shader rendering passes if running "Shader 3.0"
            {
                pass.Apply();
                if (mShowLandscape)
                    Landscape.DrawLandscape(effect, this);
            }

            //Draws the terrain heights using cubes
            if (Global.ShowLandscapeHeights == true)
                DrawHeightBlocks(projectionMatrix, device);

            DrawParts(projectionMatrix, device); // to minimize RenderState changes, draw parts after landscape before drawing the polyhedra
            DrawKeysAndPolyStamps();

            if (LevelEdit.ShowPartEditor == true)
                LevelEdit.ShowEditInfo(projectionMatrix, device, this);
            // draw the text: but first reset the renderstate, which was changed for the polyhedra and the wireframe above
            device.DepthStencilState = DepthStencilState.None;
            // Text queued during the frame is drawn with depth testing off. ClearList then empties
            // the queue, so text must be queued again each frame to stay on screen.
            ScreenPrinter.DrawText();
            device.DepthStencilState = DepthStencilState.Default;
            ScreenPrinter.ClearList();

            // The red hit tint is drawn last, over everything else, while its transparency is
            // above zero.
            if (Global.HitScreenRedTransparency > 0)
                ScreenPrinter.TintScreenFadingRed();
        }

        /// <summary>
        /// draws all GameParts in the list of parts
        /// </summary>
        /// <param name="projectionMatrix"></param>
        /// <param name="device"></param>
        public void DrawParts(Matrix projectionMatrix, GraphicsDevice device)
        {
            // On the credits screen nothing is drawn here, and ViewFrustrum keeps the value from
            // the last frame that built it.
            if (LevelQuestions.QuestionStatus == QuestionStates.fileData) // Credits screen
                return;
            Matrix preProjection = projectionMatrix;
            preProjection.M11 = preProjection.M11 * 1;
            preProjection.M22 = preProjection.M22 * 1;
            // The frustum is built from the current camera view and projection each frame and
            // passed to every part draw call below.
            ViewFrustrum = new BoundingFrustum(Camera.viewMatrix * preProjection);

            // Each level draws only the part kinds it uses, and polyhedra always come last. Any
            // LevelInx outside 1 to 5, including 0, draws no parts here.
            switch (Global.LevelInx)
            {
                default:
                    break;
                case 1:
                    AppleTreePart.DrawInstancedAppleTrees(projectionMatrix);
                    SpinnerPart.DrawAllSpinners(ViewFrustrum, ModelList);
                    OtherParts.DrawAllOtherParts(this, ViewFrustrum);
                    AntPart.DrawAllAnts(ViewFrustrum, ModelList);
                    Polyhedra.DrawPolyParts(ViewFrustrum, ModelList, device);
                    break;
                case 2:
                    AppleTreePart.DrawInstancedAppleTrees(projectionMatrix);
                    SpinnerPart.DrawAllSpinners(ViewFrustrum, ModelList);
                    OtherParts.DrawAllOtherParts(this, ViewFrustrum);
                    KillFlowerPart.DrawAllKillFlowers(ViewFrustrum, ModelList);
                    Polyhedra.DrawPolyParts(ViewFrustrum, ModelList, device);
                    break;
                case 3:
                    TreeTrunkPart.DrawInstancedTreeTrunks(projectionMatrix);
                    TreeTopPart.DrawInstancedTreeTops(projectionMatrix);
                    FirTrunkPart.DrawInstancedFirTrees(projectionMatrix);
                    SpinnerPart.DrawAllSpinners(ViewFrustrum, ModelList);
                    OtherParts.DrawAllOtherParts(this, ViewFrustrum);
                    SunflowerPart.DrawAllSunflowers(ViewFrustrum, ModelList);
                    Polyhedra.DrawPolyParts(ViewFrustrum, ModelList, device);
                    break;
                case 4:
                    TreeTrunkPart.DrawInstancedTreeTrunks(projectionMatrix);
                    TreeTopPart.DrawInstancedTreeTops(projectionMatrix);
                    AppleTreePart.DrawInstancedAppleTrees(projectionMatrix);
                    if (LevelQuestions.QuestionStatus < QuestionStates.intro) // not the questions/chase poly!  Because then other parts might appear in Polyhedra.DrawPolyParts()
                    {
                        ParkPostPart.DrawInstancedParkPosts(projectionMatrix);
                        SpinnerPart.DrawAllSpinners(ViewFrustrum, ModelList);
                        RobotPart.DrawAllRobots(ViewFrustrum, ModelList, projectionMatrix);
                        OtherParts.DrawAllOtherParts(this, ViewFrustrum);
                    }
                    Polyhedra.DrawPolyParts(ViewFrustrum, ModelList, device);
                    break;
                case 5:
                    // While polyhedron adjustment is active on level 5, the only scenery drawn is
                    // instanced apple trees, before the polyhedra.
                    if (PolywobbleAdjust.AdjustingPolyWobble == false)
                    {
                        TreeTrunkPart.DrawInstancedTreeTrunks(projectionMatrix);
                        TreeTopPart.DrawInstancedTreeTops(projectionMatrix);
                        OtherParts.DrawAllOtherParts(this, ViewFrustrum);
                        GizmoPart.DrawGizmos(ViewFrustrum, ModelList);
                    }
                    else
                    {
                        AppleTreePart.DrawInstancedAppleTrees(projectionMatrix);
                    }
                    Polyhedra.DrawPolyParts(ViewFrustrum, ModelList, device);
                    break;
            }
        }
        /// <summary>
        /// Draws cubes of the active height field using the landscape height of the surrounding centers
        /// </summary>
        /// <param name="projectionMatrix"></param>
        /// <param name="device"></param>
        public void DrawHeightBlocks(Matrix projectionMatrix, GraphicsDevice device)
        {
            // Walks the terrain grid in 100-unit cells, skipping index 0, and samples the
            // landscape at each cell centre. For example, i = 3, j = 2 samples x 250, z -150.
            for (int i = 1; i < Landscape.terrainWidth; i++)
            {
                for (int j = 1; j < Landscape.terrainHeight; j++)
                {
                    Vector3 position = new Vector3(i * 100 - 50, Camera.cameraPosition.Y, -(j * 100 - 50));
                    position.Y = Landscape.LandscapeHeight(position);
                    // The height in hundreds picks which GameParts entry supplies the block's
                    // model, scale, rotation and texture. A height of 250 gives d = 2, and the
                    // block is drawn at Y = 150 after the 100 drop below.
                    int d = (int)(position.Y / 100);
                    if (i == 5 && j == 19)
                    {
                        d = 4;
                        position.Y = Camera.cameraPosition.Y;
                        position.Y = Landscape.LandscapeHeight(position);
                    }
                    position.Y -= 100;
                    GamePart part = GameParts[d];
                    Vector3 rotation1 = part.rotation1;
                    // The rasterizer state and the absolute bone transforms are set again for
                    // every cell.
                    device.RasterizerState = RasterizerState.CullCounterClockwise;
                    Model model = ModelList[GameParts[d].modelInx].model;
                    Matrix[] modelTransforms = ModelList[GameParts[d].modelInx].modelTransforms;
                    Matrix scaleMatrix = Matrix.CreateScale(part.scale1);
                    Matrix moveMatrix = Matrix.CreateTranslation(position);
                    Matrix rotationMatrix = Matrix.CreateRotationX(rotation1.X) * Matrix.CreateRotationY(rotation1.Y) * Matrix.CreateRotationZ(rotation1.Z);
                    Matrix worldMatrix = scaleMatrix * rotationMatrix * moveMatrix;
                    model.CopyAbsoluteBoneTransformsTo(modelTransforms);
                    foreach (ModelMesh mesh in model.Meshes)
                    {
                        foreach (BasicEffect effect in mesh.Effects)
                        {
                            if (part.texture != null)
                                effect.Texture = part.texture;
                            // Each mesh is placed by its own bone transform and then by the
                            // block's world matrix, with the current camera view.
                            effect.World = modelTransforms[mesh.ParentBone.Index] * worldMatrix;
                            effect.View = Camera.viewMatrix;
                        }
                        mesh.Draw();
                    }
                }
            }
        }

        /// <summary>
        /// draws stamps with which parts the player has received and are next to use
        /// </summary>
        public void DrawKeysAndPolyStamps()
        {
            // Stamps for owned keys are drawn left to right from the bottom-left of the title-safe
            // area, and owned chase polyhedra right to left from the bottom-right, all inside one
            // sprite batch.
            spriteBatch.Begin();

            for (int i = 0; i < 5; i++)
            {
                if (KeyPart.HaveKey[i])
                {
                    // Key slot i reads a 35 × 31 cell at x = 36i in the key atlas. With
                    // StampSizeFactor 1.548, slot 2 lands 18 + 55 × 2 = 128 pixels from the
                    // safe-area left and 59 pixels above its bottom.
                    Rectangle source = new Rectangle(36 * i, 0, 35, 31);
                    Rectangle destination = new Rectangle(ScreenPrinter.titleSafeArea.Left + 18 + ((int)(36 * StampSizeFactor)) * i,
                                                          ScreenPrinter.titleSafeArea.Bottom - ((int)(36 * StampSizeFactor + 4)),
                                                          (int)(36 * StampSizeFactor),
                                                          (int)(31 * StampSizeFactor));
                    spriteBatch.Draw(keysTexture, destination, source, Color.White);
                }
                if (PolyChasePart.HaveChasePoly[i])
                {
                    // The polyhedron atlas is read in reverse: slot 0 uses x = 144 and slot 4 uses
                    // x = 0. With factor 1.548, slot 0 ends 18 + 59 = 77 pixels left of the
                    // safe-area right edge, and each later slot moves another 55 pixels left.
                    Rectangle source = new Rectangle(144 - 36 * i, 0, 36, 31);
                    Rectangle destination = new Rectangle(ScreenPrinter.titleSafeArea.Right - 18 - ((int)(36 * StampSizeFactor + 4) + (int)(36 * StampSizeFactor) * i),
                                                          ScreenPrinter.titleSafeArea.Bottom - ((int)(36f * StampSizeFactor + 4)),
                                                          (int)(36 * StampSizeFactor),
                                                          (int)(31 * StampSizeFactor));
                    
                    // During polyhedron adjustment, every owned stamp is redrawn at half size near
                    // the top-left corner, so all owned slots land on the same spot. When
                    // changeWhat is 0, a 0.6-size white copy is drawn behind it first. Both sizes
                    // are 1.5 times larger at a 640-pixel window width.
                    if (PolywobbleAdjust.Status > 0)
                    {
                        float twiddle = 1f;
                        if (Global.windowWidth == 640) { twiddle = 1.5f; }
                        if (PolywobbleAdjust.changeWhat == 0)
                        {
                            destination = new Rectangle(ScreenPrinter.titleSafeArea.Left + 8,
                                              ScreenPrinter.titleSafeArea.Top + 35,
                                              (int)(36 * StampSizeFactor * 0.6f * twiddle),
                                              (int)(31 * StampSizeFactor * 0.6f * twiddle));
                            spriteBatch.Draw(whiteTexture, destination, source, Color.White);
                        }
                        destination = new Rectangle(ScreenPrinter.titleSafeArea.Left + 11,
                                          ScreenPrinter.titleSafeArea.Top + 38,
                                          (int)(36 * StampSizeFactor * 0.5f * twiddle),
                                          (int)(31 * StampSizeFactor * 0.5f * twiddle));
                    }
                    spriteBatch.Draw(polysTexture, destination, source, Color.White);
                }
            }
            spriteBatch.End();
        }

        /// <summary>
        /// update all the input controllers, and the main gamepad that provided the message to start 
        /// </summary>
        /// <param name="projectionMatrix"></param>
        /// <param name="device"></param>
        /// <param name="mHillClimbing"></param>
        /// <param name="timeDifference"></param>
        public void Update(Matrix projectionMatrix, GraphicsDevice device, Boolean mHillClimbing, float timeDifference)
        {
            // The level clock always runs in the full game and on trial level 1. On other trial
            // levels it pauses while a text box is open after the intro has completed.
            if (!Guide.IsTrialMode || Global.LevelInx == 1)
                elapsedTime += timeDifference;
            else
            {
                if (!ScreenPrinter.TextBox || LevelIntro.IntroStatus != LevelIntro.IntroComplete)
                    elapsedTime += timeDifference;
            }
            // mHillClimbing is a by-value parameter, so AdjustCamera can change only this local
            // copy. That changed value is what GamePlay.UpdateGame receives, and the caller's
            // variable stays as it was.
            Inputs.AdjustCamera(timeDifference, device, ref mHillClimbing, GameParts);
            // The part editor takes its keys every frame while it is switched on.
            if (LevelEdit.ShowPartEditor)
                LevelEdit.PartManipulation(this, Content);
            // Game logic runs after camera input and editor changes, using the gamepad state read
            // by Inputs.
            GamePlay.UpdateGame(projectionMatrix, this, mHillClimbing, Inputs.gamePadState);
        }
        /// <summary>
        /// used only for the text screens read out and shown
        /// </summary>
        /// <param name="box"></param>
        internal static BoxData SetupTipButtons(BoxData box)
        {
            // Windows 640 pixels wide or narrower get shorter button labels; the Settings label is
            // the same in both cases.
            if (Global.windowWidth <= 640)
            {
                box.AButtonText = "Next";
                box.BButtonText = "Previous";
                box.XButtonText = "Exit";
                box.YButtonText = "Settings";
            }
            else
            {
                box.AButtonText = "Next Tip";
                box.BButtonText = "Previous Tip";
                box.XButtonText = "Exit Tips";
                box.YButtonText = "Settings";
            }
            return box;
        }
    }
}
