/*
 * Builds the fourth level. The constructor first writes level-wide static settings (music index,
 * land lighting, level index), then loads the key texture, sky and terrain. It then fills the
 * level through three helpers, in this order. AddAutomaticModelsToList feeds bitmap and data
 * assets to Landscape, StairsAndSlides and TreesAndPosts. AddStaticModelsToList places the
 * remaining parts by filling one GamePartData at a time and passing it to AddAGamePart, and
 * AddTextBoxesToList queues the dialog boxes into TextBoxList. Parts are appended in call order,
 * and the robot loop reads back the part added just before it, so the order of AddAGamePart calls
 * matters there.
 */
using System;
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
	/// Level subclass that declares no fields besides the cPolyHeight constant. Everything it sets
	/// up goes into members it does not declare (name, polysTexture, TextBoxList, GameParts) or
	/// into static classes such as Global, Landscape, Skybox and PolyChasePart.
	/// </summary>
	class Level4 : Level
	{
		// constants
		private const float cPolyHeight = 23f;

		// instance methods

		public Level4(
			GraphicsDeviceManager pGraphics,
			GraphicsDevice pDevice,
			Effect effect,
			ContentManager pContent,
			Matrix pMatrix)
			: base(pGraphics, pDevice, effect, pContent, pMatrix)
		{
			// These static settings are written before any asset is loaded, so they are already in
			// place for everything the rest of the constructor does. Because they are statics,
			// they also stay in effect after the constructor returns, until other code overwrites
			// them.
			Sounds.lastMusicPlayed = 2;
			Global.LandAmbientLight = 0.650f;
			// The light direction points mostly downward: its Y component of -1 is about three
			// times the size of the X (-0.315) and Z (0.370) components.
			Global.LandLightDirection = new Vector3(-0.315f, -1, 0.370f);
			Global.LevelInx = 4;
			// Loaded through the ContentManager passed in. XNA's ContentManager caches each asset
			// name, so a later Load of the same path on the same manager returns this same texture
			// object.
			polysTexture = pContent.Load<Texture2D>(@"Level4\polyKey4");

			// One call sets both static Skybox fields: the model comes back as the return value,
			// and the texture set is written straight into Skybox.skyboxTextures through the out
			// parameter.
			Skybox.skyboxModel = Skybox.LoadSkyboxModel(@"Skies\graySky", pDevice, pContent,
				@"Skies\skybox2", out Skybox.skyboxTextures, effect);
			// The terrain is created before AddAutomaticModelsToList runs, and that method then
			// writes block data into the same static Landscape.
			Landscape.CreateLandscape(pContent, @"Level4\Plat4", @"Level4\WorldTex4", pDevice);

			// The font choice is a static setting, so non-bold text remains in use after this
			// constructor until something calls UseBoldFont again.
			ScreenPrinter.UseBoldFont(false);

			// Automatic models go in before the hand-placed static parts, so the landscape blocks,
			// stairs, slides, trees and posts exist before any GamePartData is appended.
			// AddTextBoxesToList reads no part data itself, so it could run at either point.
			AddAutomaticModelsToList("Level4", pContent);
			AddStaticModelsToList("Level4", pContent);
			AddTextBoxesToList();

			// instanced model setup
			AppleTreePart.SetupInstancedAppleTrees(@"Models\AppleTreeInst", pDevice, pContent);
			// Each instanced set is prepared by a static call on its part type, given a model
			// asset under Models plus the device and content manager. These calls run only after
			// both part lists have been filled.
			TreeTrunkPart.SetupInstancedTreeTrunks(@"Models\TreeTrunkInst", pDevice, pContent);
			TreeTopPart.SetupInstancedTreeTops(@"Models\treeTopInst", pDevice, pContent);
			ParkPostPart.SetupInstancedParkPosts(@"Models\parkPostInst", pDevice, pContent);
			RobotPart.SetupInstancedRobots(@"Models\robotInst", pDevice, pContent);
		}

		/// <summary>
		/// Loads the level's layout from content assets. The block bitmap goes to Landscape first,
		/// then the stairs/slides asset and the tree data asset are handed to their builders
		/// together with this Level. levelName is only stored in name; every asset path here is
		/// fixed to the Level4 folder and does not use levelName.
		/// </summary>
		public void AddAutomaticModelsToList(string levelName, ContentManager Content)
		{
			// AddStaticModelsToList stores the same value again, since the constructor passes
			// "Level4" to both methods.
			name = levelName;

			// read level file
			Texture2D bMap = Content.Load<Texture2D>(@"Level4\Blocks4");
			// The block layout is loaded as a Texture2D, and CollectBlockDataFromBMP receives the
			// loaded texture itself rather than an asset path.
			Landscape.CollectBlockDataFromBMP(bMap);
			// CopyToBuffers runs straight after the block data is collected and before any stairs,
			// slides, trees or posts are added. Keep new layout steps after this pair rather than
			// between the two calls.
			Landscape.CopyToBuffers();
			StairsAndSlides.AddBMPStairsAndSlides(@"Level4\stairsSlides4", Content, this);
			// This is a static flag, set after the stairs and slides have been added. Its value
			// stays in effect for whatever reads Landscape later, until other code changes it.
			Landscape.IgnoreStairSlideHeights = false;
			// Trees and posts come from a separate data asset, added last, with this Level passed
			// in the same way as for the stairs and slides.
			TreesAndPosts.AddAutomaticTreesAndPosts(@"Level4\TreeData", Content, this);
		}

		/// <summary>
		/// Queues the level's dialog boxes into TextBoxList in a fixed order: intro, second intro,
		/// help, three tips, the not-all-collected message, the final text, two boxType 3 prompts,
		/// and the level-complete box. Each entry is built in the reused local data and added as
		/// soon as it is complete. Body text is built by appending short fragments to an empty
		/// string.
		/// </summary>
		internal void AddTextBoxesToList()
		{
			// One local is reused for every box. It is replaced with a new BoxData before each
			// entry, so nothing set on the previous box carries into the next one.
			BoxData data;

			// Fields that are not assigned for this entry (spoken, for instance) keep the value a
			// new BoxData starts with, whether BoxData is a class or a struct.
			data = new BoxData();
			data.name = "INTRO2";
			data.boxType = 2;
			data.title = "";
			data.text = "";
			// Trial mode is tested first. In a trial the width check never runs, and the trial
			// wording is used at any window size. Otherwise a window wider than 640 gets the
			// longer wording: windowWidth 800 gives the two-part sentence about bridges, while
			// exactly 640 falls through to the short version.
			if (Guide.IsTrialMode)
			{
				data.text += "Trial. Press A to briefly view the town.";
				data.text += " Press Start to return to the menu.";
			}
			else if (Global.windowWidth > 640)
			{
				data.text += "This last level is all red brick and gray skys...";
				data.text += "and bridges every which way, and lots and lots of robots.";
			}
			else
			{
				data.text += "Red bricks and gray skys, a bridge or two,";
				data.text += " and lots and lots of robots.";
            }
			data.AButtonText = "Play";
			data.BButtonText = "";
			data.XButtonText = "";
			// A is labelled Play and Y Settings, and B and X are given empty labels. INTRO3 below
			// uses the same layout.
			data.YButtonText = "Settings";
			TextBoxList.Add(data);

			// INTRO3 has a fixed title and text with no trial or width variants, unlike INTRO2.
			data = new BoxData();
			data.name = "INTRO3";
			data.boxType = 2;
			data.spoken = "";
			data.title = "Have a Look";
			data.text = "";
			data.text += "Trapped again, but at least you get a good view of the";
			data.text += " army of robots.";
			data.AButtonText = "Play";
			data.BButtonText = "";
			data.XButtonText = "";
			data.YButtonText = "Settings";
			TextBoxList.Add(data);

			data = new BoxData();
			// HELPINFO is the first box whose X button is labelled Tips, matching the text's
			// mention of pressing X.
			data.name = "HELPINFO";
			data.boxType = 2;
			data.spoken = "";
			data.title = "If You Need Help...";
			data.text = "";
			data.text += "You can always press X to see tips,";
			// Only the name of the exit key depends on the input type: Esc when
			// Global.KeyboardInput is true, Back otherwise. The rest of the sentence is shared.
			if (Global.KeyboardInput)
				data.text += " Y to change game settings or Esc to exit.";
			else
				data.text += " Y to change game settings or Back to exit.";
			data.AButtonText = "Play";
			data.BButtonText = "";
			data.XButtonText = "Tips";
			data.YButtonText = "Settings";
			TextBoxList.Add(data);


			// LastTip is 3, which equals the number of TIPn boxes added below (TIP1 to TIP3), and
			// TipCount starts at 1. Both are static values, written here before the tip boxes are
			// queued.
			Global.LastTip = 3;
			GamePlay.TipCount = 1;
			data = new BoxData();
			data.name = "TIP1";
			data.boxType = 2;
			data.spoken = "";
			data.title = "Key Locations 1";
			data.text = "";
			data.text += "The first key is on an apple tree along the outer walls.";
			data.text += " The second is on a wall overlooking the robot parade, soon after you make the jump across the town.";
			// The tip boxes set no button labels of their own. The BoxData returned by
			// SetupTipButtons is the one that gets added, so the result has to be assigned back to
			// data, whether that method edits its argument or builds a new value.
			data = SetupTipButtons(data);
			TextBoxList.Add(data);

			data = new BoxData();
			data.name = "TIP2";
			data.boxType = 2;
			data.spoken = "";
			data.title = "Key Locations 2";
			data.text = "";
			// TIP1 and TIP2 together describe five key locations, two in the first box and three
			// in the second.
			data.text += "The third key is on a door at the end of the street maze near the park.";
			data.text += " The fourth is attached to a tree in the park, and the last is between the yellow gates.";
			data = SetupTipButtons(data);
			TextBoxList.Add(data);

			data = new BoxData();
			data.name = "TIP3";
			data.boxType = 2;
			data.spoken = "";
			data.title = "Beating the Robots";
			data.text = "";
			// TIP3 is the last of the three tips counted by LastTip.
			data.text += "Just stay out of their way, and the robots";
			data.text += " will leave you alone.";
			data = SetupTipButtons(data);
			TextBoxList.Add(data);

			data = new BoxData();
			data.name = "NOTGOTALL";
			data.boxType = 2;
			data.spoken = "";
			data.title = "Good, but Not Good Enough";
			data.text = "";
			// The text states the rule that each polyhedron must be bumped three times; this
			// method only stores the message and does not check that rule.
			data.text += "To proceed you must";
			data.text += " bump into each of the polyhedra three times.";
			data.text += " You missed some, so go down the slide";
			data.text += " and find the ones you missed, then come here again.";
			data.AButtonText = "Play";
			data.BButtonText = "";
			// NOTGOTALL has the same button layout as HELPINFO: Play, Tips and Settings.
			data.XButtonText = "Tips";
			data.YButtonText = "Settings";
			TextBoxList.Add(data);

			data = new BoxData();
			data.name = "FINALTEXT";
			data.boxType = 2;
			data.spoken = "";
			data.title = "Questions Complete!";
			data.text = "";
			data.text += "Now collect the fancy polyhedra then run into the polywobble";
			data.text += " to complete the level";
			data.AButtonText = "Play";
			data.BButtonText = "";
			// FINALTEXT labels only the A button. The X and Y labels that the earlier boxType 2
			// boxes use for Tips and Settings are left empty here.
			data.XButtonText = "";
			data.YButtonText = "";
			TextBoxList.Add(data);

			data = new BoxData();
			// The two boxType 3 entries set only name, spoken and title. Their text and button
			// labels keep whatever a new BoxData holds.
			data.name = "Polywobble";
			data.boxType = 3;
			data.spoken = "EnterPoly";
			data.title = "Enter the PolyWobble";
			TextBoxList.Add(data);

			data = new BoxData();
			data.name = "SteerForPoly";
			data.boxType = 3;
			data.spoken = "steerToPoly";
			data.title = "Steer to the Polyhedra";
			TextBoxList.Add(data);

			data = new BoxData();
			data.name = "LEVELCOMPLETE";
			data.boxType = 4;
			data.spoken = "";
			data.title = "Level Complete";
			// The two fragments join into "Press A to return to the menu. ~  ~ ----- Best Times
			// -----". Split on '~', that gives three fields: the prompt, a field of spaces only,
			// and the best-times header.
			data.text = "";
			data.text += "Press A to return to the menu. ~ "; // field delimit
			data.text += " ~ ----- Best Times -----";
			// The level-complete box labels only A, as Menu.
			data.AButtonText = "Menu";
			data.BButtonText = "";
			data.XButtonText = "";
			data.YButtonText = "";
			TextBoxList.Add(data);
		}

		/// <summary>
		/// Places the level's remaining parts by hand. Each part gets a fresh GamePartData: xFile
		/// names the model, position1/rotation1/scale1 form the first transform and
		/// position2/rotation2/scale2 a second one, and AddAGamePart is called once per part,
		/// appending in call order. Many parts copy the first transform into the second so the two
		/// match. The polyhedra use a second AddAGamePart overload that also takes a BoxData. The
		/// locals rot, scale, texturePath and pos are working values that are reassigned before
		/// each use.
		/// </summary>
		internal void AddStaticModelsToList(string levelName, ContentManager Content)
		{
			BoxData pBoxData;
			GamePartData pPartData;

			// Sets the static landing point, a 3D position plus a two-component rotation, before
			// any part is added. Nothing else in this class reads it.
			Global.BadEndJumpLandingPoint.Position = new Vector3(1211.35f, 435, -933.68f);
			Global.BadEndJumpLandingPoint.Rotation = new Vector2(2.26510f, -0.557385f);

			name = levelName;
			// rot's Y of 3.14159 / 2 ≈ 1.5708 is shared unchanged by all thirteen spinners. scale
			// starts at 20 here and is reassigned for later parts.
			Vector3 rot = new Vector3(0, 3.14159f / 2f, 0);
			Vector3 scale = new Vector3(20, 20, 20);
			// All thirteen spinners load this path. ContentManager returns its cached copy for
			// repeated loads of one asset, so they share a single texture object.
			string texturePath = @"Models\SpinTex4";

			// rotation spinners
			pPartData = new GamePartData();
			pPartData.name = "SPINNER1";
			pPartData.xFile = "spinner2";
			pPartData.position1 = new Vector3(2423, 40.5f, -2372);
			pPartData.rotation1 = rot;
			pPartData.scale1 = scale;
			pPartData.texture = Content.Load<Texture2D>(texturePath);
			// Spinners 1 to 9 set position2 to Vector3.Zero rather than copying position1, and
			// leave rotation2 and scale2 unassigned. All nine sit at Y 40.5 with scale 20.
			pPartData.position2 = Vector3.Zero;
			AddAGamePart(pPartData);

			pPartData = new GamePartData();
			pPartData.name = "SPINNER2";
			pPartData.xFile = "spinner2";
			pPartData.position1 = new Vector3(2641.05f, 40.5f, -2161.31f);
			pPartData.rotation1 = rot;
			pPartData.scale1 = scale;
			pPartData.texture = Content.Load<Texture2D>(texturePath);
			pPartData.position2 = Vector3.Zero;
			AddAGamePart(pPartData);

			pPartData = new GamePartData();
			pPartData.name = "SPINNER3";
			pPartData.xFile = "spinner2";
			pPartData.position1 = new Vector3(2190.130f, 40.5f, -243.5f);
			pPartData.rotation1 = rot;
			pPartData.scale1 = scale;
			pPartData.texture = Content.Load<Texture2D>(texturePath);
			pPartData.position2 = Vector3.Zero;
			AddAGamePart(pPartData);

			pPartData = new GamePartData();
			pPartData.name = "SPINNER4";
			pPartData.xFile = "spinner2";
			pPartData.position1 = new Vector3(1465.93f, 40.5f, -153.38f);
			pPartData.rotation1 = rot;
			pPartData.scale1 = scale;
			pPartData.texture = Content.Load<Texture2D>(texturePath);
			pPartData.position2 = Vector3.Zero;
			AddAGamePart(pPartData);

			pPartData = new GamePartData();
			pPartData.name = "SPINNER5";
			pPartData.xFile = "spinner2";
			pPartData.position1 = new Vector3(454.25f, 40.5f, -484.27f);
			pPartData.rotation1 = rot;
			scale = new Vector3(20, 20, 20);
			pPartData.scale1 = scale;
			pPartData.texture = Content.Load<Texture2D>(texturePath);
			pPartData.position2 = Vector3.Zero;
			AddAGamePart(pPartData);

			pPartData = new GamePartData();
			pPartData.name = "SPINNER6";
			pPartData.xFile = "spinner2";
			pPartData.position1 = new Vector3(1520.47f, 40.5f, -1660.23f);
			pPartData.rotation1 = rot;
			scale = new Vector3(20, 20, 20);
			pPartData.scale1 = scale;
			pPartData.texture = Content.Load<Texture2D>(texturePath);
			pPartData.position2 = Vector3.Zero;
			AddAGamePart(pPartData);

			pPartData = new GamePartData();
			pPartData.name = "SPINNER7";
			pPartData.xFile = "spinner2";
			pPartData.position1 = new Vector3(747.47f, 40.5f, -2170.9f);
			pPartData.rotation1 = rot;
			scale = new Vector3(20, 20, 20);
			pPartData.scale1 = scale;
			pPartData.texture = Content.Load<Texture2D>(texturePath);
			pPartData.position2 = Vector3.Zero;
			AddAGamePart(pPartData);

			pPartData = new GamePartData();
			pPartData.name = "SPINNER8";
			pPartData.xFile = "spinner2";
			pPartData.position1 = new Vector3(1465.44f, 40.5f, -1953.23f);
			pPartData.rotation1 = rot;
			scale = new Vector3(20, 20, 20);
			pPartData.scale1 = scale;
			pPartData.texture = Content.Load<Texture2D>(texturePath);
			pPartData.position2 = Vector3.Zero;
			AddAGamePart(pPartData);

			pPartData = new GamePartData();
			pPartData.name = "SPINNER9";
			pPartData.xFile = "spinner2";
			pPartData.position1 = new Vector3(1443.57f, 40.5f, -2594.11f);
			pPartData.rotation1 = rot;
			scale = new Vector3(20, 20, 20);
			pPartData.scale1 = scale;
			pPartData.texture = Content.Load<Texture2D>(texturePath);
			pPartData.position2 = Vector3.Zero;
			AddAGamePart(pPartData);

			// signpost spinners
			pPartData = new GamePartData();
			pPartData.name = "SPINNER10";
			pPartData.xFile = "spinner2";
			// The signpost spinners sit at Y 180.5 with polyQuestionsPos straight above them at
			// the same X and Z. The gap depends on size: scale 10 gets +40 (180.5 to 220.5), and
			// scale 5 gets +30 (180.5 to 210.5).
			pPartData.position1 = new Vector3(280.19f, 180.5f, -134.45f);
			pPartData.polyQuestionsPos = new Vector3(280.19f, 220.5f, -134.45f);
			pPartData.rotation1 = rot;
			scale = new Vector3(10, 10, 10);
			pPartData.scale1 = scale;
			pPartData.texture = Content.Load<Texture2D>(texturePath);
			// Spinners 10 to 13 all take position2 (0, 200, 0) and start with spinnerNotActive
			// set, unlike spinners 1 to 9, which set neither polyQuestionsPos nor
			// spinnerNotActive.
			pPartData.position2 = new Vector3(0, 200f, 0);
			pPartData.spinnerNotActive = true;
			AddAGamePart(pPartData);
			
			pPartData = new GamePartData();
			pPartData.name = "SPINNER11";
			pPartData.xFile = "spinner2";
			pPartData.position1 = new Vector3(250.23f, 180.5f, -174.00f);
			pPartData.polyQuestionsPos = new Vector3(250.23f, 210.5f, -174.00f);
			pPartData.rotation1 = rot;
			scale = new Vector3(5, 5, 5);
			pPartData.scale1 = scale;
			pPartData.texture = Content.Load<Texture2D>(texturePath);
			pPartData.position2 = new Vector3(0, 200f, 0);
			pPartData.spinnerNotActive = true;
			AddAGamePart(pPartData);

			pPartData = new GamePartData();
			pPartData.name = "SPINNER12";
			pPartData.xFile = "spinner2";
			pPartData.position1 = new Vector3(108.54f, 180.5f, -265.31f);
			pPartData.polyQuestionsPos = new Vector3(108.54f, 220.5f, -265.31f);
			pPartData.rotation1 = rot;
			scale = new Vector3(10, 10, 10);
			pPartData.scale1 = scale;
			pPartData.texture = Content.Load<Texture2D>(texturePath);
			pPartData.position2 = new Vector3(0, 200f, 0);
			pPartData.spinnerNotActive = true;
			AddAGamePart(pPartData);

			pPartData = new GamePartData();
			pPartData.name = "SPINNER13";
			pPartData.xFile = "spinner2";
			pPartData.position1 = new Vector3(139.36f, 180.5f, -319.36f);
			pPartData.polyQuestionsPos = new Vector3(139.36f, 210.5f, -319.36f);
			pPartData.rotation1 = rot;
			scale = new Vector3(5, 5, 5);
			pPartData.scale1 = scale;
			pPartData.texture = Content.Load<Texture2D>(texturePath);
			pPartData.position2 = new Vector3(0, 200f, 0);
			pPartData.spinnerNotActive = true;
			AddAGamePart(pPartData);

			// robots
			Global.timeNow = 0f;
			pPartData = new GamePartData();
			pPartData.name = "ROBOT0";
			pPartData.xFile = "robot";
			pPartData.position1 = new Vector3(1750, 17.12f, -1293);
			pPartData.rotation1 = new Vector3(0, 2.35f, 0);
			scale = new Vector3(15.3f, 15.3f, 15.3f);
			pPartData.scale1 = scale;
			// ROBOT0 is added on its own with robotPathEndTime -99, outside the 2 to 58 range the
			// loop gives the rest. Because it is appended first, the loop's first pass always has
			// a robot to copy arm transforms from.
			pPartData.robotPathEndTime = -99f;
			pPartData.robotArmDirection = 1;
			AddAGamePart(pPartData);
			// rCount = 15 * 2 - 1 = 29, so the loop adds ROBOT1 to ROBOT29, giving 30 robots in
			// all with ROBOT0. rCount + 1 = 30 then divides the 60 time units into equal steps.
			int rCount = 15 * 2 - 1;
			for (int j = 1; j <= rCount; j++)
			{
				pPartData = new GamePartData();
				pPartData.name = "ROBOT" + j;
				pPartData.xFile = "robot";
				pPartData.position1 = new Vector3(1750, 17.12f, -1293);
				pPartData.rotation1 = new Vector3(0, 2.35f, 0);
				scale = new Vector3(15.3f, 15.3f, 15.3f);
				pPartData.scale1 = scale;
				// End times are spread evenly over 60 units: the step is 60f / (29 + 1) = 2, so
				// ROBOT1 gets 2, ROBOT15 gets 30 and ROBOT29 gets 58, all added to timeNow (0
				// here). Changing the 15 keeps the 60-unit spread but changes the step: 10 would
				// give rCount 19, 20 robots and a step of 3.
				pPartData.robotPathEndTime = Global.timeNow + (60f / (rCount + 1)) * j;
				pPartData.robotArmDirection = 1;
				// Each robot copies its arm transforms from the entry appended just before it:
				// ROBOT0 on the first pass, then the previous loop robot, so the chain leads back
				// to ROBOT0. The cast relies on that last GameParts entry being a RobotPart; if
				// any other part were appended in between, it would throw InvalidCastException.
				pPartData.RArmTransform = ((RobotPart)GameParts[GameParts.Count - 1]).RArmTransform;
				pPartData.LArmTransform = ((RobotPart)GameParts[GameParts.Count - 1]).LArmTransform;
				AddAGamePart(pPartData);
			}

			// houses and stuff!
			pPartData = new GamePartData();
			// HOMEPLATE6's first and second transforms are identical. Its bounding-box adjustment
			// is 244.34 in Y against about 1 in X and Z, with the box offset by -9.16 in Y.
			pPartData.name = "HOMEPLATE6";
			pPartData.xFile = "plate";
			pPartData.position1 = new Vector3(2902.85f, 0, -97.28f);
			pPartData.rotation1 = new Vector3(0, 3.14159f / 2f, 0);
			scale = new Vector3(4.42f, 0.35f, 4.45f);
			pPartData.scale1 = scale;
			pPartData.adjustBoundingBoxScale = new Vector3(1.07f, 244.34f, 1.05f);
			pPartData.adjustBoundingBoxPosition = new Vector3(0.0f, -9.16f, 0.0f);
			pPartData.position2 = pPartData.position1;
			pPartData.rotation2 = pPartData.rotation1;
			pPartData.scale2 = pPartData.scale1;
			AddAGamePart(pPartData);

			pPartData = new GamePartData();
			pPartData.name = "FLYINGCARPET1";
			pPartData.xFile = "plate";
			pPartData.position1 = new Vector3(198.1f, 198f, -200.9f);
			// Rotation here is built from Math.PI, giving -2π in X and -π in Y, with both
			// transforms identical.
			pPartData.rotation1 = new Vector3(-2 * (float)Math.PI, -(float)Math.PI, 0f);
			scale = new Vector3(4.45f, 4.86f, 4.56f);
			pPartData.scale1 = scale;
			pPartData.adjustBoundingBoxScale = 
				new Vector3(0.76f, 22.91f, 0.88f);

			pPartData.adjustBoundingBoxPosition = 
				new Vector3(-4.27f, -4.72f, 6.48f);
			pPartData.position2 = pPartData.position1;
			pPartData.rotation2 = pPartData.rotation1;
			pPartData.scale2 = pPartData.scale1;
			AddAGamePart(pPartData);

			// fancy slides
			pPartData = new GamePartData();
			// The two fancy slides share one bounding-box adjustment and both keep matching
			// transforms. FANCYSLIDE3 is narrower in X (1.72 against 2.43), sits 100 units higher
			// and is turned 0.7875 in Y.
			pPartData.name = "FANCYSLIDE2";
			pPartData.xFile = "slide";
			pPartData.position1 = new Vector3(2499.34f, 0, -2551.69f);
			pPartData.rotation1 = new Vector3(0, -0.014f, 0);
			scale = new Vector3(2.43f, 2.41f, 2.41f);
			pPartData.scale1 = scale;
			pPartData.adjustBoundingBoxScale = 
				new Vector3(1.24f, 1.8f, 0.48f);
			pPartData.adjustBoundingBoxPosition =
				new Vector3(0, 0, 0);
			pPartData.position2 = pPartData.position1;
			pPartData.rotation2 = pPartData.rotation1;
			pPartData.scale2 = pPartData.scale1;
			AddAGamePart(pPartData);

			pPartData = new GamePartData();
			pPartData.name = "FANCYSLIDE3";
			pPartData.xFile = "slide";
			pPartData.position1 = new Vector3(2766.73f, 100f, -2532.59f);
			pPartData.rotation1 = new Vector3(0, 0.7875f, 0);
			scale = new Vector3(1.72f, 2.41f, 2.41f);
			pPartData.scale1 = scale;
			pPartData.adjustBoundingBoxScale =
				new Vector3(1.24f, 1.8f, 0.48f);
			pPartData.adjustBoundingBoxPosition =
				new Vector3(0, 0, 0);
			pPartData.position2 = pPartData.position1;
			pPartData.rotation2 = pPartData.rotation1;
			pPartData.scale2 = pPartData.scale1;
			AddAGamePart(pPartData);

			pPartData = new GamePartData();
			// PAD0 is one of the parts whose two transforms differ. Between them it moves by
			// (-12.19, 0, -23.79), its Y rotation goes from 0.2949 to -0.0684, and its X and Z
			// scale shrinks from about 2.3 to 1.5, while the 0.1 Y thickness stays the same.
			pPartData.name = "PAD0";
			pPartData.xFile = "pad";
			pPartData.position1 = new Vector3(2814.28f, 200f, -2776.75f);
			pPartData.rotation1 = new Vector3(0, .2949f, 0);
			scale = new Vector3(2.3f, .1f, 2.31f);
			pPartData.scale1 = scale;
			pPartData.adjustBoundingBoxScale = new Vector3(1, 1, 1);
			pPartData.adjustBoundingBoxPosition = Vector3.Zero;
			pPartData.position2 = new Vector3(2802.09f, 200f, -2800.54f);
			pPartData.rotation2 = new Vector3(0, -.0684f, 0);
			scale = new Vector3(1.5f, .1f, 1.5f);
			pPartData.scale2 = scale;
			AddAGamePart(pPartData);

			// bridges
			pPartData = new GamePartData();
			// Every bridge in this block uses bridge4 with the same bounding-box adjustment, scale
			// (1.05, 9.50, 0.41) and offset (0, -4.88, 0), and copies its first transform into its
			// second. They differ only in position, Y rotation and scale.
			pPartData.name = "BRIDGE1";
			pPartData.xFile = "bridge4";
			pPartData.position1 = new Vector3(1154.48f, 206f, -2750.72f);
			pPartData.rotation1 = new Vector3(0, 0, 0);
			scale = new Vector3(1.25f, 1.02f, 3.22f);
			pPartData.scale1 = scale;
			pPartData.adjustBoundingBoxScale = 
				new Vector3(1.05f, 9.50f, 0.41f);
			pPartData.adjustBoundingBoxPosition = new Vector3(0, -4.88f, 0);
			pPartData.position2 = pPartData.position1;
			pPartData.rotation2 = pPartData.rotation1;
			pPartData.scale2 = pPartData.scale1;
			AddAGamePart(pPartData);

			pPartData = new GamePartData();
			pPartData.name = "BRIDGE2";
			pPartData.xFile = "bridge4";
			pPartData.position1 = new Vector3(2151f, 306f, -1549.74f);
			pPartData.rotation1 = new Vector3(0, 0, 0);
			scale = new Vector3(1.25f, 1.02f, 3.22f);
			pPartData.scale1 = scale;
			pPartData.adjustBoundingBoxScale =
				new Vector3(1.05f, 9.50f, 0.41f);
			pPartData.adjustBoundingBoxPosition = new Vector3(0, -4.88f, 0);
			pPartData.position2 = pPartData.position1;
			pPartData.rotation2 = pPartData.rotation1;
			pPartData.scale2 = pPartData.scale1;
			AddAGamePart(pPartData);

			pPartData = new GamePartData();
			pPartData.name = "BRIDGE7";
			pPartData.xFile = "bridge4";
			pPartData.position1 = new Vector3(2552.2f, 206f, -350.12f);
			pPartData.rotation1 = new Vector3(0, 0, 0);
			scale = new Vector3(1.25f, 1.02f, 3.22f);
			pPartData.scale1 = scale;
			pPartData.adjustBoundingBoxScale =
				new Vector3(1.05f, 9.50f, 0.41f);
			pPartData.adjustBoundingBoxPosition = new Vector3(0, -4.88f, 0);
			pPartData.position2 = pPartData.position1;
			pPartData.rotation2 = pPartData.rotation1;
			pPartData.scale2 = pPartData.scale1;
			AddAGamePart(pPartData);

			pPartData = new GamePartData();
			// From BRIDGE16 on, the Y scale is 0.94 instead of 1.02 and heights end in .78
			// (204.78, 304.78, 404.78), one hundred apart.
			pPartData.name = "BRIDGE16";
			pPartData.xFile = "bridge4";
			pPartData.position1 = new Vector3(1808.83f, 404.78f, -649.09f);
			pPartData.rotation1 = new Vector3(0, 0, 0);
			scale = new Vector3(2.63f, .94f, 3.22f);
			pPartData.scale1 = scale;
			pPartData.adjustBoundingBoxScale =
				new Vector3(1.05f, 9.50f, 0.41f);
			pPartData.adjustBoundingBoxPosition = new Vector3(0, -4.88f, 0);
			pPartData.position2 = pPartData.position1;
			pPartData.rotation2 = pPartData.rotation1;
			pPartData.scale2 = pPartData.scale1;
			AddAGamePart(pPartData);

			pPartData = new GamePartData();
			pPartData.name = "BRIDGE5";
			pPartData.xFile = "bridge4";
			pPartData.position1 = new Vector3(1199.34f, 304.78f, -750.32f);
			pPartData.rotation1 = new Vector3(0, 0, 0);
			scale = new Vector3(2.63f, .94f, 3.22f);
			pPartData.scale1 = scale;
			pPartData.adjustBoundingBoxScale =
				new Vector3(1.05f, 9.50f, 0.41f);
			pPartData.adjustBoundingBoxPosition = new Vector3(0, -4.88f, 0);
			pPartData.position2 = pPartData.position1;
			pPartData.rotation2 = pPartData.rotation1;
			pPartData.scale2 = pPartData.scale1;
			AddAGamePart(pPartData);

			pPartData = new GamePartData();
			pPartData.name = "BRIDGE6";
			pPartData.xFile = "bridge4";
			pPartData.position1 = new Vector3(1050.6f, 304.78f, -1250.75f);
			pPartData.rotation1 = new Vector3(0, 0, 0);
			scale = new Vector3(1.17f, .94f, 3.22f);
			pPartData.scale1 = scale;
			pPartData.adjustBoundingBoxScale =
				new Vector3(1.05f, 9.50f, 0.41f);
			pPartData.adjustBoundingBoxPosition = new Vector3(0, -4.88f, 0);
			pPartData.position2 = pPartData.position1;
			pPartData.rotation2 = pPartData.rotation1;
			pPartData.scale2 = pPartData.scale1;
			AddAGamePart(pPartData);

			pPartData = new GamePartData();
			pPartData.name = "BRIDGE8";
			pPartData.xFile = "bridge4";
			pPartData.position1 = new Vector3(1150.31f, 204.78f, -851.61f);
			// BRIDGE8 to BRIDGE13 share a Y rotation of π/2, a quarter turn from the first
			// bridges' zero rotation.
			pPartData.rotation1 = new Vector3(0, (float)Math.PI / 2f, 0);
			scale = new Vector3(1.17f, .94f, 3.22f);
			pPartData.scale1 = scale;
			pPartData.adjustBoundingBoxScale =
				new Vector3(1.05f, 9.50f, 0.41f);
			pPartData.adjustBoundingBoxPosition = new Vector3(0, -4.88f, 0);
			pPartData.position2 = pPartData.position1;
			pPartData.rotation2 = pPartData.rotation1;
			pPartData.scale2 = pPartData.scale1;
			AddAGamePart(pPartData);

			pPartData = new GamePartData();
			pPartData.name = "BRIDGE9";
			pPartData.xFile = "bridge4";
			pPartData.position1 = new Vector3(1148.35f, 204.78f, -449.63f);
			pPartData.rotation1 = new Vector3(0, (float)Math.PI / 2f, 0);
			scale = new Vector3(1.17f, .94f, 3.22f);
			pPartData.scale1 = scale;
			pPartData.adjustBoundingBoxScale =
				new Vector3(1.05f, 9.50f, 0.41f);
			pPartData.adjustBoundingBoxPosition = new Vector3(0, -4.88f, 0);
			pPartData.position2 = pPartData.position1;
			pPartData.rotation2 = pPartData.rotation1;
			pPartData.scale2 = pPartData.scale1;
			AddAGamePart(pPartData);

			pPartData = new GamePartData();
			pPartData.name = "BRIDGE10";
			pPartData.xFile = "bridge4";
			pPartData.position1 = new Vector3(1349.38f, 204.78f, -449.63f);
			pPartData.rotation1 = new Vector3(0, (float)Math.PI / 2f, 0);
			scale = new Vector3(1.17f, .94f, 3.22f);
			pPartData.scale1 = scale;
			pPartData.adjustBoundingBoxScale =
				new Vector3(1.05f, 9.50f, 0.41f);
			pPartData.adjustBoundingBoxPosition = new Vector3(0, -4.88f, 0);
			pPartData.position2 = pPartData.position1;
			pPartData.rotation2 = pPartData.rotation1;
			pPartData.scale2 = pPartData.scale1;
			AddAGamePart(pPartData);

			pPartData = new GamePartData();
			pPartData.name = "BRIDGE11";
			pPartData.xFile = "bridge4";
			pPartData.position1 = new Vector3(1551.04f, 404.78f, -848.33f);
			pPartData.rotation1 = new Vector3(0, (float)Math.PI / 2f, 0);
			scale = new Vector3(1.17f, .94f, 3.22f);
			pPartData.scale1 = scale;
			pPartData.adjustBoundingBoxScale =
				new Vector3(1.05f, 9.50f, 0.41f);
			pPartData.adjustBoundingBoxPosition = new Vector3(0, -4.88f, 0);
			pPartData.position2 = pPartData.position1;
			pPartData.rotation2 = pPartData.rotation1;
			pPartData.scale2 = pPartData.scale1;
			AddAGamePart(pPartData);

			pPartData = new GamePartData();
			pPartData.name = "BRIDGE12";
			pPartData.xFile = "bridge4";
			pPartData.position1 = new Vector3(2249.05f, 304.78f, -848.98f);
			pPartData.rotation1 = new Vector3(0, (float)Math.PI / 2f, 0);
			scale = new Vector3(1.17f, .94f, 3.22f);
			pPartData.scale1 = scale;
			pPartData.adjustBoundingBoxScale =
				new Vector3(1.05f, 9.50f, 0.41f);
			pPartData.adjustBoundingBoxPosition = new Vector3(0, -4.88f, 0);
			pPartData.position2 = pPartData.position1;
			pPartData.rotation2 = pPartData.rotation1;
			pPartData.scale2 = pPartData.scale1;
			AddAGamePart(pPartData);

			pPartData = new GamePartData();
			pPartData.name = "BRIDGE13";
			pPartData.xFile = "bridge4";
			pPartData.position1 = new Vector3(2451.2f, 304.78f, -1400.04f);
			pPartData.rotation1 = new Vector3(0, (float)Math.PI / 2f, 0);
			scale = new Vector3(2.33f, .94f, 3.22f);
			pPartData.scale1 = scale;
			pPartData.adjustBoundingBoxScale =
				new Vector3(1.05f, 9.50f, 0.41f);
			pPartData.adjustBoundingBoxPosition = new Vector3(0, -4.88f, 0);
			pPartData.position2 = pPartData.position1;
			pPartData.rotation2 = pPartData.rotation1;
			pPartData.scale2 = pPartData.scale1;
			AddAGamePart(pPartData);

			pPartData = new GamePartData();
			// BRIDGE14 and BRIDGE15 have their own Y angles (-0.5687 and 0.8937). They lie within
			// about 10 units of each other in X and Z and exactly 100 apart in Y.
			pPartData.name = "BRIDGE14";
			pPartData.xFile = "bridge4";
			pPartData.position1 = new Vector3(748.05f, 404.78f, -1104.97f);
			pPartData.rotation1 = new Vector3(0, -0.5687f, 0);
			scale = new Vector3(2.13f, .94f, 3.22f);
			pPartData.scale1 = scale;
			pPartData.adjustBoundingBoxScale =
				new Vector3(1.05f, 9.50f, 0.41f);
			pPartData.adjustBoundingBoxPosition = new Vector3(0, -4.88f, 0);
			pPartData.position2 = pPartData.position1;
			pPartData.rotation2 = pPartData.rotation1;
			pPartData.scale2 = pPartData.scale1;
			AddAGamePart(pPartData);

			pPartData = new GamePartData();
			pPartData.name = "BRIDGE15";
			pPartData.xFile = "bridge4";
			pPartData.position1 = new Vector3(751.07f, 304.78f, -1095.91f);
			pPartData.rotation1 = new Vector3(0, 0.8937f, 0);
			scale = new Vector3(2.98f, .94f, 3.22f);
			pPartData.scale1 = scale;
			pPartData.adjustBoundingBoxScale =
				new Vector3(1.05f, 9.50f, 0.41f);
			pPartData.adjustBoundingBoxPosition = new Vector3(0, -4.88f, 0);
			pPartData.position2 = pPartData.position1;
			pPartData.rotation2 = pPartData.rotation1;
			pPartData.scale2 = pPartData.scale1;
			AddAGamePart(pPartData);

			// park bars
			pPartData = new GamePartData();
			// Every part that uses the parkBar model in this method sets alwaysDraw. At X 402.08,
			// Z -1498 three rails stack at Y 29 (BAR1), 17.75 (PARKBAR3) and 6.5 (PARKBAR2), each
			// 11.25 apart.
			pPartData.name = "BAR1";
			pPartData.xFile = "parkBar";
			pPartData.position1 = new Vector3(402.08f, 29, -1498);
			pPartData.rotation1 = new Vector3(0, 0f, 0);
			scale = new Vector3(16.6f, .5f, .5f);
			pPartData.scale1 = scale;
			pPartData.adjustBoundingBoxScale = new Vector3(1, 21.56f, 5.4f);
			pPartData.adjustBoundingBoxPosition = new Vector3(0, -27.04f, 6.75f);
			pPartData.position2 = pPartData.position1;
			pPartData.rotation2 = pPartData.rotation1;
			pPartData.scale2 = pPartData.scale1;
			pPartData.alwaysDraw = true;
			AddAGamePart(pPartData);

			pPartData = new GamePartData();
			pPartData.name = "BAR2";
			pPartData.xFile = "parkBar";
			pPartData.position1 = new Vector3(1501, 29, -1498);
			pPartData.rotation1 = new Vector3(0, 0f, 0);
			scale = new Vector3(1.55f, .5f, .5f);
			pPartData.scale1 = scale;
			pPartData.adjustBoundingBoxScale = new Vector3(1, 21.56f, 5.4f);
			pPartData.adjustBoundingBoxPosition = new Vector3(0, -27.04f, 6.75f);
			pPartData.position2 = pPartData.position1;
			pPartData.rotation2 = pPartData.rotation1;
			// This BAR2 grows between its transforms: its X scale goes from 1.55 to 16.35, while
			// position and rotation stay the same.
			pPartData.scale2 = new Vector3(16.35f, .5f, .5f);
			pPartData.alwaysDraw = true;
			AddAGamePart(pPartData);

			pPartData = new GamePartData();
			pPartData.name = "PARKBAR2";
			pPartData.xFile = "parkBar";
			pPartData.position1 = new Vector3(402.08f, 6.5f, -1498);
			pPartData.rotation1 = new Vector3(0, 0f, 0);
			scale = new Vector3(17.86f, .5f, .5f);
			pPartData.scale1 = scale;
			pPartData.adjustBoundingBoxScale = 
				new Vector3(1, 21.56f, 3);
			pPartData.adjustBoundingBoxPosition = new Vector3(0, -27.04f, 0);
			pPartData.position2 = pPartData.position1;
			pPartData.rotation2 = pPartData.rotation1;
			pPartData.scale2 = pPartData.scale1;
			pPartData.alwaysDraw = true;
			AddAGamePart(pPartData);

			pPartData = new GamePartData();
			pPartData.name = "PARKBAR3";
			pPartData.xFile = "parkBar";
			pPartData.position1 = new Vector3(402.08f, 17.75f, -1498);
			pPartData.rotation1 = new Vector3(0, 0f, 0);
			scale = new Vector3(17.86f, .5f, .5f);
			pPartData.scale1 = scale;
			pPartData.adjustBoundingBoxScale =
				new Vector3(1, 21.56f, 3);
			pPartData.adjustBoundingBoxPosition = new Vector3(0, -27.04f, 0);
			// PARKBAR3's second position is 1.75 higher (Y 17.75 to 19.5); rotation and scale
			// match between its two transforms.
			pPartData.position2 = new Vector3(402.08f, 19.5f, -1498);
			pPartData.rotation2 = pPartData.rotation1;
			pPartData.scale2 = pPartData.scale1;
			pPartData.alwaysDraw = true;
			AddAGamePart(pPartData);

			pPartData = new GamePartData();
			// BAR4, BAR5, PARKBAR4 and PARKBAR5 are turned π/2 in Y. Their bounding-box offset
			// uses -6.75 in Z where BAR1 uses +6.75.
			pPartData.name = "BAR4";
			pPartData.xFile = "parkBar";
			pPartData.position1 = new Vector3(1701.78f, 29f, -1596.4f);
			pPartData.rotation1 = new Vector3(0, (float)Math.PI / 2f, 0);
			scale = new Vector3(16.65f, .5f, .5f);
			pPartData.scale1 = scale;
			pPartData.adjustBoundingBoxScale =
				new Vector3(1, 21.56f, 5.4f);
			pPartData.adjustBoundingBoxPosition = new Vector3(0, -27.04f, -6.75f);
			pPartData.position2 = pPartData.position1;
			pPartData.rotation2 = pPartData.rotation1;
			pPartData.scale2 = pPartData.scale1;
			pPartData.alwaysDraw = true;
			AddAGamePart(pPartData);

			pPartData = new GamePartData();
			pPartData.name = "BAR5";
			pPartData.xFile = "parkBar";
			pPartData.position1 = new Vector3(1701.78f, 29f, -1494.67f);
			pPartData.rotation1 = new Vector3(0, (float)Math.PI / 2f, 0);
			scale = new Vector3(1.55f, .5f, .5f);
			pPartData.scale1 = scale;
			pPartData.adjustBoundingBoxScale =
				new Vector3(1, 21.56f, 5.4f);
			pPartData.adjustBoundingBoxPosition = new Vector3(0, -27.04f, -6.75f);
			pPartData.position2 = pPartData.position1;
			pPartData.rotation2 = pPartData.rotation1;
			pPartData.scale2 = pPartData.scale1;
			pPartData.alwaysDraw = true;
			AddAGamePart(pPartData);

			pPartData = new GamePartData();
			// The six BAR2 entries from here set only the first transform. Their position2,
			// rotation2 and scale2 keep the values a new GamePartData starts with.
			pPartData.name = "BAR2";
			pPartData.xFile = "parkBar";
			pPartData.position1 = new Vector3(579.7f, 29, -850.08f);
			pPartData.rotation1 = new Vector3(0, 3.1375f, 0);
			scale = new Vector3(2.75f, .5f, .5f);
			pPartData.scale1 = scale;
			pPartData.adjustBoundingBoxScale =
				new Vector3(1, 21.56f, 5.4f);
			pPartData.adjustBoundingBoxPosition = new Vector3(0, -27.04f, -5);
			pPartData.alwaysDraw = true;
			AddAGamePart(pPartData);

			pPartData = new GamePartData();
			pPartData.name = "BAR2";
			pPartData.xFile = "parkBar";
			pPartData.position1 = new Vector3(1002.36f, 29, -906.34f);
			pPartData.rotation1 = new Vector3(0, 0, 0);
			scale = new Vector3(1.55f, .5f, .5f);
			pPartData.scale1 = scale;
			pPartData.adjustBoundingBoxScale =
				new Vector3(1, 21.56f, 5.4f);
			pPartData.adjustBoundingBoxPosition = new Vector3(0, -27.04f, 6.75f);
			pPartData.alwaysDraw = true;
			AddAGamePart(pPartData);

			pPartData = new GamePartData();
			pPartData.name = "BAR2";
			pPartData.xFile = "parkBar";
			pPartData.position1 = new Vector3(697.82f, 29, -1248.13f);
			pPartData.rotation1 = new Vector3(0, 0, 0);
			scale = new Vector3(1.55f, .5f, .5f);
			pPartData.scale1 = scale;
			pPartData.adjustBoundingBoxScale =
				new Vector3(1, 21.56f, 5.4f);
			pPartData.adjustBoundingBoxPosition = new Vector3(0, -27.04f, 6.75f);
			pPartData.alwaysDraw = true;
			AddAGamePart(pPartData);

			pPartData = new GamePartData();
			pPartData.name = "BAR2";
			pPartData.xFile = "parkBar";
			pPartData.position1 = new Vector3(797.53f, 29, -507.47f);
			pPartData.rotation1 = new Vector3(0, 0, 0);
			scale = new Vector3(1.55f, .5f, .5f);
			pPartData.scale1 = scale;
			pPartData.adjustBoundingBoxScale =
				new Vector3(1, 21.56f, 5.4f);
			pPartData.adjustBoundingBoxPosition = new Vector3(0, -27.04f, 6.75f);
			pPartData.alwaysDraw = true;
			AddAGamePart(pPartData);

			pPartData = new GamePartData();
			pPartData.name = "BAR2";
			pPartData.xFile = "parkBar";
			pPartData.position1 = new Vector3(1600.98f, 29, -798.45f);
			pPartData.rotation1 = new Vector3(0, 1.575f, 0);
			scale = new Vector3(1.55f, .5f, .5f);
			pPartData.scale1 = scale;
			pPartData.adjustBoundingBoxScale =
				new Vector3(1, 21.56f, 5.4f);
			// With a Y rotation of 1.575, the bounding-box offset is put in X (6.08) instead of in
			// Z (6.75) as on the unrotated bars above.
			pPartData.adjustBoundingBoxPosition = new Vector3(6.08f, -27.04f, -0.01f);
			pPartData.alwaysDraw = true;
			AddAGamePart(pPartData);

			pPartData = new GamePartData();
			pPartData.name = "BAR2";
			pPartData.xFile = "parkBar";
			pPartData.position1 = new Vector3(1351.83f, 29, -398.56f);
			pPartData.rotation1 = new Vector3(0, 1.575f, 0);
			scale = new Vector3(1.55f, .5f, .5f);
			pPartData.scale1 = scale;
			pPartData.adjustBoundingBoxScale =
				new Vector3(1, 21.56f, 5.4f);
			pPartData.adjustBoundingBoxPosition = new Vector3(6.08f, -27.04f, -0.01f);
			pPartData.alwaysDraw = true;
			AddAGamePart(pPartData);

			// other bars
			pPartData = new GamePartData();
			// PARKBAR4 and PARKBAR5 repeat the 6.5 / 17.75 rail heights at X 1701.78, under BAR4's
			// 29, and are longer in X (18.15) than the rails at X 402.08 (17.86).
			pPartData.name = "PARKBAR4";
			pPartData.xFile = "parkBar";
			pPartData.position1 = new Vector3(1701.78f, 6.5f, -1498.4f);
			pPartData.rotation1 = new Vector3(0, (float)Math.PI / 2f, 0);
			scale = new Vector3(18.15f, .5f, .5f);
			pPartData.scale1 = scale;
			pPartData.adjustBoundingBoxScale =
				new Vector3(1, 21.56f, 3f);
			pPartData.adjustBoundingBoxPosition = new Vector3(0, -27.04f, 0);
			pPartData.position2 = pPartData.position1;
			pPartData.rotation2 = pPartData.rotation1;
			pPartData.scale2 = pPartData.scale1;
			pPartData.alwaysDraw = true;
			AddAGamePart(pPartData);

			pPartData = new GamePartData();
			pPartData.name = "PARKBAR5";
			pPartData.xFile = "parkBar";
			pPartData.position1 = new Vector3(1701.78f, 17.75f, -1498.4f);
			pPartData.rotation1 = new Vector3(0, (float)Math.PI / 2f, 0);
			scale = new Vector3(18.15f, .5f, .5f);
			pPartData.scale1 = scale;
			pPartData.adjustBoundingBoxScale =
				new Vector3(1, 21.56f, 3f);
			pPartData.adjustBoundingBoxPosition = new Vector3(0, -27.04f, 0);
			pPartData.position2 = pPartData.position1;
			pPartData.rotation2 = pPartData.rotation1;
			pPartData.scale2 = pPartData.scale1;
			pPartData.alwaysDraw = true;
			AddAGamePart(pPartData);

			pPartData = new GamePartData();
			// Both park posts stand at Y -4 with a uniform scale of 15 and an identity
			// bounding-box adjustment. PARKPOSTMAN2 is within about 4 units in X and Z of the rail
			// stack at (402.08, -1498).
			pPartData.name = "PARKPOSTMAN1";
			pPartData.xFile = "parkPost";
			pPartData.position1 = new Vector3(1700.81f, -4, -2699);
			pPartData.rotation1 = new Vector3(0, 0, 0);
			scale = new Vector3(15f, 15f, 15f);
			pPartData.scale1 = scale;
			pPartData.adjustBoundingBoxScale = new Vector3(1, 1, 1);
			pPartData.adjustBoundingBoxPosition = new Vector3(0, 0, 0);
			pPartData.position2 = pPartData.position1;
			pPartData.rotation2 = pPartData.rotation1;
			pPartData.scale2 = pPartData.scale1;
			AddAGamePart(pPartData);

			pPartData = new GamePartData();
			pPartData.name = "PARKPOSTMAN2";
			pPartData.xFile = "parkPost";
			pPartData.position1 = new Vector3(398.49f, -4, -1499.36f);
			pPartData.rotation1 = new Vector3(0, 0, 0);
			scale = new Vector3(15f, 15f, 15f);
			pPartData.scale1 = scale;
			pPartData.adjustBoundingBoxScale = new Vector3(1, 1, 1);
			pPartData.adjustBoundingBoxPosition = new Vector3(0, 0, 0);
			pPartData.position2 = pPartData.position1;
			pPartData.rotation2 = pPartData.rotation1;
			pPartData.scale2 = pPartData.scale1;
			AddAGamePart(pPartData);

			// treetop models
			pPartData = new GamePartData();
			// TREETOP90 is a single hand-placed TreeTop part at Y -18, with matching transforms.
			pPartData.name = "TREETOP90";
			pPartData.xFile = "TreeTop";
			pPartData.position1 = new Vector3(996, -18, -2456);
			pPartData.rotation1 = new Vector3(0, 4.3255f, 0);
			scale = new Vector3(4.66f, 4.66f, 4.66f);
			pPartData.scale1 = scale;
			pPartData.adjustBoundingBoxScale = new Vector3(1, 1, 1);
			pPartData.adjustBoundingBoxPosition = new Vector3(0, 0, 0);
			pPartData.position2 = pPartData.position1;
			pPartData.rotation2 = pPartData.rotation1;
			pPartData.scale2 = pPartData.scale1;
			AddAGamePart(pPartData);

			// apple trees models
			pPartData = new GamePartData();
			// The four hand-placed apple trees share scale 4.6 and a narrow bounding-box
			// adjustment of (0.12, 0.5, 0.12). APPLETREE75 at (637.91, 0, -633.5) is the tree that
			// KEY0 is placed beside.
			pPartData.name = "APPLETREE72";
			pPartData.xFile = "appletree";
			pPartData.position1 = new Vector3(2344.57f, 0, -2030.17f);
			pPartData.rotation1 = new Vector3(0, (float)Math.PI / 2f, 0);
			scale = new Vector3(4.6f, 4.6f, 4.6f);
			pPartData.scale1 = scale;
			pPartData.adjustBoundingBoxScale =
				new Vector3(0.12f, 0.5f, 0.12f);
			pPartData.adjustBoundingBoxPosition = Vector3.Zero;
			pPartData.position2 = pPartData.position1;
			pPartData.rotation2 = pPartData.rotation1;
			pPartData.scale2 = pPartData.scale1;
			AddAGamePart(pPartData);

			pPartData = new GamePartData();
			pPartData.name = "APPLETREE73";
			pPartData.xFile = "appletree";
			pPartData.position1 = new Vector3(2344.57f, 0, -2244.17f);
			pPartData.rotation1 = new Vector3(0, -9.4292f, 0);
			scale = new Vector3(4.6f, 4.6f, 4.6f);
			pPartData.scale1 = scale;
			pPartData.adjustBoundingBoxScale =
				new Vector3(0.12f, 0.5f, 0.12f);
			pPartData.adjustBoundingBoxPosition = Vector3.Zero;
			pPartData.position2 = pPartData.position1;
			pPartData.rotation2 = pPartData.rotation1;
			pPartData.scale2 = pPartData.scale1;
			AddAGamePart(pPartData);

			pPartData = new GamePartData();
			pPartData.name = "APPLETREE74";
			pPartData.xFile = "appletree";
			pPartData.position1 = new Vector3(2552.57f, 0, -2046.17f);
			pPartData.rotation1 = new Vector3(0, -9.4292f, 0);
			scale = new Vector3(4.6f, 4.6f, 4.6f);
			pPartData.scale1 = scale;
			pPartData.adjustBoundingBoxScale =
				new Vector3(0.12f, 0.5f, 0.12f);
			pPartData.adjustBoundingBoxPosition = Vector3.Zero;
			pPartData.position2 = pPartData.position1;
			pPartData.rotation2 = pPartData.rotation1;
			pPartData.scale2 = pPartData.scale1;
			AddAGamePart(pPartData);

			pPartData = new GamePartData();
			pPartData.name = "APPLETREE75";
			pPartData.xFile = "appletree";
			pPartData.position1 = new Vector3(637.91f, 0, -633.5f);
			pPartData.rotation1 = new Vector3(0, -9.4292f, 0);
			scale = new Vector3(4.6f, 4.6f, 4.6f);
			pPartData.scale1 = scale;
			pPartData.adjustBoundingBoxScale =
				new Vector3(0.12f, 0.5f, 0.12f);
			pPartData.adjustBoundingBoxPosition = Vector3.Zero;
			pPartData.position2 = pPartData.position1;
			pPartData.rotation2 = pPartData.rotation1;
			pPartData.scale2 = pPartData.scale1;
			AddAGamePart(pPartData);

			// pos is the working position for the keyhole groups below. Seven groups follow one
			// pattern: a keyupright part, a key, a second keyupright part under the same KEYHOLEn
			// name, a rod named BARn, and a post. The KEYHOLE4 group differs.
			Vector3 pos;

			// keyholes
			pos = new Vector3(1106, 17, -2745.5f);
			pPartData = new GamePartData();
			// The two KEYHOLE0 parts are 9.38 apart in Z (-2745.5 and -2754.88) at Y 17. The rod
			// BAR0 lies between them at Z -2748, Y 26, and POST0 sits below at Y 0.
			pPartData.name = "KEYHOLE0";
			pPartData.xFile = "keyupright";
			pPartData.position1 = pos;
			pPartData.rotation1 = new Vector3(0, 1e-4f, 0);
			scale = new Vector3(0.33f, 0.45f, 0.33f);
			pPartData.scale1 = scale;
			pPartData.adjustBoundingBoxScale = new Vector3(1, 1, 1);
			pPartData.adjustBoundingBoxPosition = new Vector3(0, 0, 0);
			pPartData.position2 = pPartData.position1;
			pPartData.rotation2 = pPartData.rotation1;
			pPartData.scale2 = pPartData.scale1;
			AddAGamePart(pPartData);

			pPartData = new GamePartData();
			// Keys use the keyupright model at a larger scale (0.48, 0.6, 0.48) than the keyholes
			// (0.33, 0.45, 0.33). KEY0 sets only position2 of its second transform, about 1 unit
			// from position1 in X, and lies within about 6 units of APPLETREE75 in X and Z.
			pPartData.name = "KEY0";
			pPartData.xFile = "keyupright";
			pPartData.position1 = new Vector3(642.49f, 25, -630.24f);
			pPartData.position2 = new Vector3(641.46f, 25, -630.27f);
			pPartData.rotation1 = new Vector3(0.0382f, -2.0865f, -0.0349f);
			scale = new Vector3(0.48f, 0.6f, 0.48f);
			pPartData.scale1 = scale;
			AddAGamePart(pPartData);
			
			pos = new Vector3(1105.62f, 17, -2754.88f);
			pPartData = new GamePartData();
			pPartData.name = "KEYHOLE0";
			pPartData.xFile = "keyupright";
			pPartData.position1 = pos;
			pPartData.position2 = pos;
			pPartData.rotation1 = new Vector3(0, 1e-4f, 0);
			pPartData.rotation2 = new Vector3(0, 1e-4f, 0);
			scale = new Vector3(0.33f, 0.45f, 0.33f);
			pPartData.scale1 = scale;
			pPartData.scale2 = scale;
			pPartData.adjustBoundingBoxScale = new Vector3(1, 1, 1);
			pPartData.adjustBoundingBoxPosition = new Vector3(0, 0, 0);
			AddAGamePart(pPartData);

			pos = new Vector3(1104.75f, 26, -2748);
			pPartData = new GamePartData();
			pPartData.name = "BAR0";
			pPartData.xFile = "rod";
			pPartData.position1 = pos;
			// The rod's two rotations differ only in the third component, from 3.1438 to 4.7438 (a
			// change of 1.6). Its X scale goes from 1.40 to 1.38, and its position stays the same.
			pPartData.rotation1 = new Vector3(1.6164f, 3.1061f, 3.1438f);
			pPartData.rotation2 = new Vector3(1.6164f, 3.1061f, 4.7438f);
			scale = new Vector3(1.40f, 0.50f, .5f);
			pPartData.scale1 = scale;
			scale = new Vector3(1.38f, 0.50f, .5f);
			pPartData.scale2 = scale;
			pPartData.adjustBoundingBoxScale = 
				new Vector3(1.36f, 6.19f, 15.50f);
			pPartData.adjustBoundingBoxPosition = 
				new Vector3(-21.75f, 21.55f, 18.52f);
			pPartData.position2 = pPartData.position1;
			AddAGamePart(pPartData);

			pos = new Vector3(1106, 0, -2750);
			pPartData = new GamePartData();
			pPartData.name = "POST0";
			pPartData.xFile = "post";
			pPartData.position1 = pos;
			pPartData.rotation1 = new Vector3(0, (float)Math.PI / 2f, 0);
			scale = new Vector3(1, 1, 1);
			pPartData.scale1 = scale;
			pPartData.adjustBoundingBoxScale = new Vector3(1, 1, 1);
			pPartData.adjustBoundingBoxPosition = new Vector3(0, 0, 0);
			pPartData.position2 = pPartData.position1;
			pPartData.rotation2 = pPartData.rotation1;
			pPartData.scale2 = pPartData.scale1;
			AddAGamePart(pPartData);
		
			// keyholes
			pos = new Vector3(2304.19f, 217, -395.06f);
			pPartData = new GamePartData();
			pPartData.name = "KEYHOLE1";
			pPartData.xFile = "keyupright";
			pPartData.position1 = pos;
			pPartData.rotation1 = new Vector3(0, 1.4814f, 0);
			scale = new Vector3(0.33f, 0.45f, 0.33f);
			pPartData.scale1 = scale;
			pPartData.adjustBoundingBoxScale = new Vector3(1, 1, 1); 
			pPartData.adjustBoundingBoxPosition = Vector3.Zero;
			pPartData.position2 = pPartData.position1;
			pPartData.rotation2 = pPartData.rotation1;
			pPartData.scale2 = pPartData.scale1;
			AddAGamePart(pPartData);

			pPartData = new GamePartData();
			// KEY17 keeps both transforms at (1600.72, -225, -990.8). KEY18 below matches it
			// exactly, and KEY1 further down uses the same X and Z at Y +225.
			pPartData.name = "KEY17";
			pPartData.xFile = "keyupright";
			pPartData.position1 = new Vector3(1600.72f, -225, -990.8f);
			pPartData.rotation1 = new Vector3(-0.0056f, -1.5927f, -0.0349f);
			scale = new Vector3(0.48f, 0.6f, 0.48f);
			pPartData.scale1 = scale;
			pPartData.adjustBoundingBoxScale = new Vector3(1, 1, 1);
			pPartData.adjustBoundingBoxPosition = Vector3.Zero;
			pPartData.position2 = pPartData.position1;
			pPartData.rotation2 = pPartData.rotation1;
			pPartData.scale2 = pPartData.scale1;
			AddAGamePart(pPartData);
			
			pos = new Vector3(2296.87f, 217, -394.75f);
			pPartData = new GamePartData();
			pPartData.name = "KEYHOLE1";
			pPartData.xFile = "keyupright";
			pPartData.position1 = pos;
			pPartData.position2 = pos;
			pPartData.rotation1 = new Vector3(0.05f, -1.5374f, 0);
			pPartData.rotation2 = new Vector3(0.05f, -1.5374f, 0);
			scale = new Vector3(0.33f, 0.45f, 0.33f);
			pPartData.scale1 = scale;
			pPartData.scale2 = scale;
			pPartData.adjustBoundingBoxScale = new Vector3(1, 1, 1);
			pPartData.adjustBoundingBoxPosition = Vector3.Zero;
			AddAGamePart(pPartData);

			pos = new Vector3(2299.75f, 226, -395);
			pPartData = new GamePartData();
			pPartData.name = "BAR1";
			pPartData.xFile = "rod";
			pPartData.position1 = pos;
			pPartData.position2 = pos;
			// This rod turns in the second rotation component instead, from 4.6811 to 3.13109514
			// (about 1.55), while the third stays at 3.1438.
			pPartData.rotation1 = new Vector3(1.6164f, 4.6811f, 3.1438f);
			pPartData.rotation2 = new Vector3(1.6164f, 3.13109514f, 3.1438f);
			scale = new Vector3(1.40f, 0.50f, .5f);
			pPartData.scale1 = scale;
			scale = new Vector3(1.40f, 0.50f, 0.50f);
			pPartData.scale2 = scale;
			pPartData.adjustBoundingBoxScale = 
				new Vector3(1.36f, 6.19f, 15.50f);
			pPartData.adjustBoundingBoxPosition = 
				new Vector3(-12f, 21.55f, -15f);
			AddAGamePart(pPartData);

			pos = new Vector3(2301, 200, -394.88f);
			pPartData = new GamePartData();
			pPartData.name = "POST1";
			pPartData.xFile = "post";
			pPartData.position1 = pos;
			pPartData.position2 = pos;
			pPartData.rotation1 = new Vector3(0, (float)Math.PI / 2f, 0);
			pPartData.rotation2 = new Vector3(0, (float)Math.PI / 2f, 0);
			scale = new Vector3(1, 1, 1);
			pPartData.scale1 = scale;
			pPartData.scale2 = scale;
			pPartData.adjustBoundingBoxScale = new Vector3(1, 1, 1);
			pPartData.adjustBoundingBoxPosition = Vector3.Zero;
			AddAGamePart(pPartData);

			// keyholes
			pos = new Vector3(2104.19f, 417, -695.06f);
			pPartData = new GamePartData();
			pPartData.name = "KEYHOLE1";
			pPartData.xFile = "keyupright";
			pPartData.position1 = pos;
			pPartData.rotation1 = new Vector3(0, 1.4814f, 0);
			scale = new Vector3(0.33f, 0.45f, 0.33f);
			pPartData.scale1 = scale;
			pPartData.position2 = new Vector3(2104.19f, 417, -395.06f);
			pPartData.adjustBoundingBoxScale = new Vector3(1, 1, 1);
			pPartData.adjustBoundingBoxPosition = Vector3.Zero;
			pPartData.rotation2 = new Vector3(0, 1.4814f, 0);
			pPartData.scale2 = scale;
			AddAGamePart(pPartData);

			pPartData = new GamePartData();
			pPartData.name = "KEY18";
			pPartData.xFile = "keyupright";
			pPartData.position1 = new Vector3(1600.72f, -225, -990.8f);
			pPartData.position2 = new Vector3(1600.72f, -225, -990.8f);
			pPartData.rotation1 = new Vector3(-0.0056f, -1.5927f, -0.0349f);
			pPartData.rotation2 = new Vector3(-0.0056f, -1.5927f, -0.0349f);
			scale = new Vector3(0.48f, 0.6f, 0.48f);
			pPartData.scale1 = scale;
			pPartData.scale2 = scale;
			pPartData.adjustBoundingBoxScale = new Vector3(1, 1, 1);
			pPartData.adjustBoundingBoxPosition = Vector3.Zero;
			AddAGamePart(pPartData);

			pos = new Vector3(2096.87f, 417, -694.75f);
			pPartData = new GamePartData();
			pPartData.name = "KEYHOLE1";
			pPartData.xFile = "keyupright";
			pPartData.position1 = pos;
			pPartData.rotation1 = new Vector3(0.05f, -1.5374f, 0);
			scale = new Vector3(0.33f, 0.45f, 0.33f);
			pPartData.scale1 = scale;
			pPartData.position2 = pos;
			pPartData.adjustBoundingBoxScale = new Vector3(1, 1, 1);
			pPartData.adjustBoundingBoxPosition = Vector3.Zero;
			pPartData.rotation2 = new Vector3(0.05f, -1.5374f, 0);
			pPartData.scale2 = scale;
			AddAGamePart(pPartData);

			pos = new Vector3(2099.75f, 426, -695);
			pPartData = new GamePartData();
			pPartData.name = "BAR1";
			pPartData.xFile = "rod";
			pPartData.position1 = pos;
			pPartData.position2 = pos;
			pPartData.rotation1 = new Vector3(1.6164f, 4.6811f, 3.1438f);
			pPartData.rotation2 = new Vector3(1.6164f, 3.13109514f, 3.1438f);
			scale = new Vector3(1.40f, 0.50f, .5f);
			pPartData.scale1 = scale;
			scale = new Vector3(1.40f, 0.50f, 0.50f);
			pPartData.scale2 = scale;
			pPartData.adjustBoundingBoxScale = 
				new Vector3(1.36f, 6.19f, 15.50f);
			pPartData.adjustBoundingBoxPosition = 
				new Vector3(-12f, 21.55f, -15f);
			AddAGamePart(pPartData);

			pos = new Vector3(2101, 400, -694.88f);
			pPartData = new GamePartData();
			pPartData.name = "POST1";
			pPartData.xFile = "post";
			pPartData.position1 = pos;
			pPartData.position2 = pos;
			pPartData.rotation1 = new Vector3(0, (float)Math.PI / 2f, 0);
			pPartData.rotation2 = new Vector3(0, (float)Math.PI / 2f, 0);
			scale = new Vector3(1, 1, 1);
			pPartData.scale1 = scale;
			pPartData.scale2 = scale;
			pPartData.adjustBoundingBoxScale = new Vector3(1, 1, 1);
			pPartData.adjustBoundingBoxPosition = Vector3.Zero;
			AddAGamePart(pPartData);

			// keyholes
			pos = new Vector3(1600.31f, 25.03f, -1491.88f);
			pPartData = new GamePartData();
			pPartData.name = "KEYHOLE2";
			pPartData.xFile = "keyupright";
			pPartData.position1 = pos;
			pPartData.rotation1 = new Vector3(0, 1e-4f, 0);
			scale = new Vector3(0.33f, 0.45f, 0.33f);
			pPartData.scale1 = scale;
			pPartData.adjustBoundingBoxScale = new Vector3(1, 1, 1);
			pPartData.adjustBoundingBoxPosition = Vector3.Zero;
			pPartData.position2 = pPartData.position1;
			pPartData.rotation2 = pPartData.rotation1;
			pPartData.scale2 = pPartData.scale1;
			AddAGamePart(pPartData);

			pPartData = new GamePartData();
			pPartData.name = "KEY2";
			pPartData.xFile = "keyupright";
			pPartData.position1 = new Vector3(824.61f, 25, -401.76f);
			// KEY2's second position differs from its first by 3.81 in Z (-401.76 to -397.95).
			// rotation2 and scale2 are not assigned.
			pPartData.position2 = new Vector3(824.55f, 25, -397.95f);
			pPartData.rotation1 = new Vector3(-0.0743f, 2.526f, -0.0349f);
			scale = new Vector3(0.48f, 0.6f, 0.48f);
			pPartData.scale1 = scale;
			AddAGamePart(pPartData);
			
			pos = new Vector3(1600.18f, 25, -1509.76f);
			pPartData = new GamePartData();
			pPartData.name = "KEYHOLE2";
			pPartData.xFile = "keyupright";
			pPartData.position1 = pos;
			pPartData.rotation1 = new Vector3(0, 1e-4f, 0);
			scale = new Vector3(0.33f, 0.45f, 0.33f);
			pPartData.scale1 = scale;
			pPartData.adjustBoundingBoxScale = new Vector3(1, 1, 1);
			pPartData.adjustBoundingBoxPosition = Vector3.Zero;
			pPartData.position2 = pPartData.position1;
			pPartData.rotation2 = pPartData.rotation1;
			pPartData.scale2 = pPartData.scale1;
			AddAGamePart(pPartData);

			pos = new Vector3(1604.69f, 31.5f, -1497.88f);
			pPartData = new GamePartData();
			pPartData.name = "BAR2";
			scale = new Vector3(1.40f, 0.50f, .5f);
			pPartData.scale1 = scale;
			pPartData.xFile = "rod";
			pPartData.position1 = pos;
			pPartData.rotation1 = new Vector3(1.6164f, 3.1061f, 3.1438f);
			pPartData.rotation2 = new Vector3(1.6164f, 3.1061f, 4.7438f);
			scale = new Vector3(1.40f, 0.50f, 0.50f);
			pPartData.scale2 = scale;
			pPartData.adjustBoundingBoxScale = 
				new Vector3(1.2f, 6.19f, 15.50f);
			pPartData.adjustBoundingBoxPosition = 
				new Vector3(-21.75f, 21.55f, 18.52f);
			pPartData.position2 = pPartData.position1;
			AddAGamePart(pPartData);

			// POST2's two transforms differ only in Y, from -400 to 400, at X 2101 and Z -694.88.
			pos = new Vector3(2101, -400, -694.88f);
			pPartData = new GamePartData();
			pPartData.name = "POST2";
			pPartData.xFile = "post";
			pPartData.position1 = pos;
			pPartData.rotation1 = new Vector3(0, (float)Math.PI / 2f, 0);
			scale = new Vector3(1, 1, 1);
			pPartData.scale1 = scale;
			pPartData.adjustBoundingBoxScale = new Vector3(1, 1, 1);
			pPartData.adjustBoundingBoxPosition = Vector3.Zero;
			pPartData.position2 = new Vector3(2101, 400, -694.88f);
			pPartData.rotation2 = new Vector3(0, (float)Math.PI / 2f, 0);
			pPartData.scale2 = scale;
			AddAGamePart(pPartData);

			// keyholes
			pos = new Vector3(2506, 17, -445.5f);
			pPartData = new GamePartData();
			pPartData.name = "KEYHOLE1";
			pPartData.xFile = "keyupright";
			pPartData.position1 = pos;
			pPartData.rotation1 = new Vector3(0, 1e-4f, 0);
			scale = new Vector3(0.33f, 0.45f, 0.33f);
			pPartData.scale1 = scale;
			pPartData.adjustBoundingBoxScale = new Vector3(1, 1, 1);
			pPartData.adjustBoundingBoxPosition = Vector3.Zero;
			pPartData.position2 = pPartData.position1;
			pPartData.rotation2 = pPartData.rotation1;
			pPartData.scale2 = pPartData.scale1;
			AddAGamePart(pPartData);

			pPartData = new GamePartData();
			pPartData.name = "KEY3";
			pPartData.xFile = "keyupright";
			pPartData.position1 = new Vector3(838.07f, 25, -2029.38f);
			// KEY3's second position moves 1.78 in X and 0.5 in Z from its first; its rotation2
			// and scale2 are not assigned.
			pPartData.position2 = new Vector3(839.85f, 25, -2029.88f);
			pPartData.rotation1 = new Vector3(-0.0243f, -1.1615f, -0.0349f);
			scale = new Vector3(0.48f, 0.6f, 0.48f);
			pPartData.scale1 = scale;
			AddAGamePart(pPartData);
			
			pos = new Vector3(2505.62f, 17, -454.88f);
			pPartData = new GamePartData();
			pPartData.name = "KEYHOLE1";
			pPartData.xFile = "keyupright";
			pPartData.position1 = pos;
			pPartData.rotation1 = new Vector3(0, 1e-4f, 0);
			scale = new Vector3(0.33f, 0.45f, 0.33f);
			pPartData.scale1 = scale;
			pPartData.adjustBoundingBoxScale = new Vector3(1, 1, 1);
			pPartData.adjustBoundingBoxPosition = Vector3.Zero;
			pPartData.position2 = pPartData.position1;
			pPartData.rotation2 = pPartData.rotation1;
			pPartData.scale2 = pPartData.scale1;
			AddAGamePart(pPartData);

			pos = new Vector3(2504.75f, 26, -448);
			pPartData = new GamePartData();
			pPartData.name = "BAR1";
			pPartData.xFile = "rod";
			pPartData.position1 = pos;
			pPartData.position2 = pos;
			pPartData.rotation1 = new Vector3(1.6164f, 3.1061f, 3.1438f);
			pPartData.rotation2 = new Vector3(1.6164f, 3.1061f, 4.7438f);
			scale = new Vector3(1.40f, 0.50f, .5f);
			pPartData.scale1 = scale;
			scale = new Vector3(1.38f, 0.50f, 0.50f);
			pPartData.scale2 = scale;
			pPartData.adjustBoundingBoxScale = 
				new Vector3(1.36f, 6.19f, 15.50f);
			pPartData.adjustBoundingBoxPosition = 
				new Vector3(-12f, 21.55f, 7.23f);
			AddAGamePart(pPartData);

			pos = new Vector3(2506, 0, -450);
			pPartData = new GamePartData();
			pPartData.name = "POST1";
			pPartData.xFile = "post";
			pPartData.position1 = pos;
			pPartData.position2 = pos;
			// (float)Math.PI / 2 and (float)Math.PI / 2f produce the same float, so the two
			// rotations match.
			pPartData.rotation1 = new Vector3(0, (float)Math.PI / 2, 0);
			pPartData.rotation2 = new Vector3(0, (float)Math.PI / 2f, 0);
			scale = new Vector3(1, 1, 1);
			pPartData.scale1 = scale;
			pPartData.scale2 = scale;
			pPartData.adjustBoundingBoxScale = new Vector3(1, 1, 1);
			pPartData.adjustBoundingBoxPosition = Vector3.Zero;
			AddAGamePart(pPartData);

			// keyholes
			pos = new Vector3(2202.8f, 217, -2095.05f);
			pPartData = new GamePartData();
			pPartData.name = "KEYHOLE3";
			pPartData.xFile = "keyupright";
			pPartData.position1 = pos;
			pPartData.rotation1 = new Vector3(0, 1e-4f, 0);
			scale = new Vector3(0.33f, 0.45f, 0.33f);
			pPartData.scale1 = scale;
			pPartData.adjustBoundingBoxScale = new Vector3(1, 1, 1);
			pPartData.adjustBoundingBoxPosition = Vector3.Zero;
			pPartData.position2 = pPartData.position1;
			pPartData.rotation2 = pPartData.rotation1;
			pPartData.scale2 = pPartData.scale1;
			AddAGamePart(pPartData);

			pPartData = new GamePartData();
			// KEY68 moves only in Y, from -225 to 25 (a rise of 250), at the same X and Z as
			// KEY3's first position (838.07, -2029.38).
			pPartData.name = "KEY68";
			pPartData.xFile = "keyupright";
			pPartData.position1 = new Vector3(838.07f, -225, -2029.38f);
			pPartData.position2 = new Vector3(838.07f, 25, -2029.38f);
			pPartData.rotation1 = new Vector3(-0.0243f, -1.1615f, -0.0349f);
			pPartData.rotation2 = new Vector3(-0.0243f, -1.1615f, -0.0349f);
			scale = new Vector3(0.48f, 0.6f, 0.48f);
			pPartData.scale1 = scale;
			pPartData.scale2 = scale;
			pPartData.adjustBoundingBoxScale = new Vector3(1, 1, 1);
			pPartData.adjustBoundingBoxPosition = Vector3.Zero;
			AddAGamePart(pPartData);
			
			pos = new Vector3(2202.8f, 217, -2105);
			pPartData = new GamePartData();
			pPartData.name = "KEYHOLE3";
			pPartData.xFile = "keyupright";
			pPartData.position1 = pos;
			pPartData.position2 = pos;
			pPartData.rotation1 = new Vector3(0, 1e-4f, 0);
			pPartData.rotation2 = new Vector3(0, 1e-4f, 0);
			scale = new Vector3(0.33f, 0.45f, 0.33f);
			pPartData.scale1 = scale;
			pPartData.scale2 = scale;
			pPartData.adjustBoundingBoxScale = new Vector3(1, 1, 1);
			pPartData.adjustBoundingBoxPosition = Vector3.Zero;
			AddAGamePart(pPartData);

			pos = new Vector3(2200.43f, 226, -2097.33f);
			pPartData = new GamePartData();
			pPartData.name = "BAR3";
			pPartData.xFile = "rod";
			pPartData.position1 = pos;
			pPartData.position2 = pos;
			// This rod's angles vary slightly from the others: 1.5914 in X, and the third
			// component goes from 3.1375 to 4.7251 (about 1.59).
			pPartData.rotation1 = new Vector3(1.5914f, 3.1061f, 3.1375f);
			pPartData.rotation2 = new Vector3(1.5914f, 3.1061f, 4.7251f);
			scale = new Vector3(1.40f, 0.50f, .5f);
			pPartData.scale1 = scale;
			scale = new Vector3(1.40f, 0.50f, 0.50f);
			pPartData.scale2 = scale;
			pPartData.adjustBoundingBoxScale = 
				new Vector3(1.36f, 6.19f, 15.50f);
			pPartData.adjustBoundingBoxPosition = 
				new Vector3(-21.75f, 21.55f, 18.52f);
			AddAGamePart(pPartData);

			// pos here becomes POST3's second position, not its first. The post goes from
			// (2203.05, 200, -2099.21) to (2505.82, 0, -1793.83), dropping 200 in Y.
			pos = new Vector3(2505.82f, 0, -1793.83f);
			pPartData = new GamePartData();
			pPartData.name = "POST3";
			pPartData.xFile = "post";
			pPartData.position1 = new Vector3(2203.05f, 200, -2099.21f);
			pPartData.position2 = pos;
			pPartData.rotation1 = new Vector3(0, (float)Math.PI / 2f, 0);
			pPartData.rotation2 = new Vector3(0, (float)Math.PI / 2f, 0);
			scale = new Vector3(1, 1, 1);
			pPartData.scale1 = scale;
			pPartData.scale2 = scale;
			pPartData.adjustBoundingBoxScale = new Vector3(1, 1, 1);
			pPartData.adjustBoundingBoxPosition = Vector3.Zero;
			AddAGamePart(pPartData);

			// keyholes
			pos = new Vector3(1507.19f, 213, -2797.06f);
			pPartData = new GamePartData();
			pPartData.name = "KEYHOLE3";
			pPartData.xFile = "keyupright";
			pPartData.position1 = pos;
			pPartData.rotation1 = new Vector3(0, 1.4814f, 0);
			scale = new Vector3(0.33f, 0.45f, 0.33f);
			pPartData.scale1 = scale;
			pPartData.adjustBoundingBoxScale = new Vector3(1, 1, 1);
			pPartData.adjustBoundingBoxPosition = Vector3.Zero;
			pPartData.position2 = pPartData.position1;
			pPartData.rotation2 = pPartData.rotation1;
			pPartData.scale2 = pPartData.scale1;
			AddAGamePart(pPartData);

			pPartData = new GamePartData();
			pPartData.name = "KEY1";
			pPartData.xFile = "keyupright";
			pPartData.position1 = new Vector3(1600.72f, 225, -990.8f);
			// KEY1's second position is about 1 unit away from its first in X and Z, with Y fixed
			// at 225.
			pPartData.position2 = new Vector3(1599.75f, 225, -991.39f);
			pPartData.rotation1 = new Vector3(-0.0056f, -1.5927f, -0.0349f);
			scale = new Vector3(0.48f, 0.6f, 0.48f);
			pPartData.scale1 = scale;
			AddAGamePart(pPartData);
			
			pos = new Vector3(1498.87f, 213, -2796.75f);
			pPartData = new GamePartData();
			pPartData.name = "KEYHOLE3";
			pPartData.xFile = "keyupright";
			pPartData.position1 = pos;
			pPartData.position2 = pos;
			pPartData.rotation1 = new Vector3(0.05f, -1.5374f, 0);
			pPartData.rotation2 = new Vector3(0.05f, -1.5374f, 0);
			scale = new Vector3(0.33f, 0.45f, 0.33f);
			pPartData.scale1 = scale;
			pPartData.scale2 = scale;
			pPartData.adjustBoundingBoxScale = new Vector3(1, 1, 1);
			pPartData.adjustBoundingBoxPosition = Vector3.Zero;
			AddAGamePart(pPartData);

			pos = new Vector3(1501.75f, 226, -2797);
			pPartData = new GamePartData();
			pPartData.name = "BAR3";
			pPartData.xFile = "rod";
			pPartData.position1 = pos;
			pPartData.position2 = pos;
			pPartData.rotation1 = new Vector3(1.6164f, 4.6811f, 3.1438f);
			pPartData.rotation2 = new Vector3(1.6164f, 3.13109514f, 3.1438f);
			scale = new Vector3(1.40f, 0.50f, .5f);
			pPartData.scale1 = scale;
			scale = new Vector3(1.40f, 0.50f, 0.50f);
			pPartData.scale2 = scale;
			pPartData.adjustBoundingBoxScale = 
				new Vector3(1.2f, 6.19f, 15.50f);
			pPartData.adjustBoundingBoxPosition = 
				new Vector3(-11.59f, 21.55f, -5f);
			AddAGamePart(pPartData);

			// This second POST3 keeps Y 200 but moves 598 in X and 502 in Z, from (1503, -2796.88)
			// to (2101, -2294.88).
			pos = new Vector3(2101, 200, -2294.88f);
			pPartData = new GamePartData();
			pPartData.name = "POST3";
			pPartData.xFile = "post";
			pPartData.position1 = new Vector3(1503, 200, -2796.88f);
			pPartData.position2 = pos;
			pPartData.rotation1 = new Vector3(0, (float)Math.PI / 2f, 0);
			pPartData.rotation2 = new Vector3(0, (float)Math.PI / 2f, 0);
			scale = new Vector3(1, 1, 1);
			pPartData.scale1 = scale;
			pPartData.scale2 = scale;
			pPartData.adjustBoundingBoxScale = new Vector3(1, 1, 1);
			pPartData.adjustBoundingBoxPosition = Vector3.Zero;
			AddAGamePart(pPartData);

			// keyholes
			pos = new Vector3(512.22f, 316.88f, -909.99f);
			pPartData = new GamePartData();
			pPartData.name = "KEYHOLE4";
			pPartData.xFile = "keyupright";
			pPartData.position1 = pos;
			pPartData.rotation1 = new Vector3(0, 2.3898f, 0);
			scale = new Vector3(.37f, .49f, .37f);
			pPartData.scale1 = scale;
			pPartData.adjustBoundingBoxScale = new Vector3(1, 1, 1);
			pPartData.adjustBoundingBoxPosition = Vector3.Zero;
			pPartData.position2 = pPartData.position1;
			pPartData.rotation2 = pPartData.rotation1;
			pPartData.scale2 = pPartData.scale1;
			AddAGamePart(pPartData);

			// bridge
			pos = new Vector3(225.32f, -13, -536.91f);
			pPartData = new GamePartData();
			pPartData.name = "BRIDGE4";
			pPartData.xFile = "bridge4";
			pPartData.position1 = pos;
			pPartData.rotation1 = new Vector3(0, 1.0937f, 0);
			scale = new Vector3(4.26f, .94f, 2.22f);
			pPartData.scale1 = scale;
			pPartData.adjustBoundingBoxScale = new Vector3(1.05f, 9.50f, 0.41f);
			pPartData.adjustBoundingBoxPosition = new Vector3(0, -4.88f, 0);
			// BRIDGE4 rises 217.78 between its transforms, from Y -13 to 204.78, with the same X,
			// Z, rotation and scale. It keeps the shared bridge bounding-box adjustment.
			pPartData.position2 = new Vector3(225.32f, 204.78f, -536.91f);
			pPartData.rotation2 = pPartData.rotation1;
			pPartData.scale2 = pPartData.scale1;
			AddAGamePart(pPartData);

			pPartData = new GamePartData();
			pPartData.name = "POST4";
			pPartData.xFile = "post";
			pPartData.position1 = new Vector3(510.31f, 300, -907.37f);
			// POST4 stands about 3 units from KEYHOLE4 in X and Z and 16.88 lower, turned 2.4583
			// in Y.
			pPartData.rotation1 = new Vector3(0, 2.4583f, 0);
			scale = new Vector3(1, 1, 1);
			pPartData.scale1 = scale;
			pPartData.adjustBoundingBoxScale = new Vector3(1, 1, 1);
			pPartData.adjustBoundingBoxPosition = Vector3.Zero;
			pPartData.position2 = pPartData.position1;
			pPartData.rotation2 = pPartData.rotation1;
			pPartData.scale2 = pPartData.scale1;
			AddAGamePart(pPartData);

			pPartData = new GamePartData();
			// KEY4 sets only the first transform; its second position, rotation and scale keep a
			// new GamePartData's values.
			pPartData.name = "KEY4";
			pPartData.xFile = "keyupright";
			pPartData.position1 = new Vector3(2000.17f, 230, -1909.53f);
			pPartData.rotation1 = new Vector3(0.1011f, 4.6958f, -0.025f);
			scale = new Vector3(0.48f, 0.6f, 0.48f);
			pPartData.scale1 = scale;
			AddAGamePart(pPartData);

			pPartData = new GamePartData();
			pPartData.name = "FLOATPLATE1";
			pPartData.xFile = "plate";
			pPartData.position1 = new Vector3(865, 400, -2505);
			pPartData.rotation1 = new Vector3(0, 3.14159f / 2f, 0);
			scale = new Vector3(1f, 1, 1);
			pPartData.scale1 = scale;
			pPartData.adjustBoundingBoxScale = new Vector3(0.82f, 70.44f, 0.85f);
			pPartData.adjustBoundingBoxPosition = new Vector3(-1.59f, -4.59f, -1.46f);
			// position2 reuses position1.Y, so the plate's two positions differ only in X and Z:
			// from (865, -2505) to (911.11, -986.24), a shift of 46.11 in X and 1518.76 in Z.
			pPartData.position2 = new Vector3(911.11f, pPartData.position1.Y, -986.24f);
			pPartData.rotation2 = pPartData.rotation1;
			pPartData.scale2 = pPartData.scale1;
			AddAGamePart(pPartData);

			// *** CHASING POLYHEDRON ***

			// set params used in update method to modify some params in pPartData object
			float polyWobbleMaxMaxScale = 45;
			// These values are written to static PolyChasePart members, not to any one
			// GamePartData. All five CHASEPOLY parts therefore share the same maximum (45) and
			// enlarge increment (5), and the values remain set after this method returns.
			PolyChasePart.polyWobbleMaxMaxScale = polyWobbleMaxMaxScale;

			// One starting wobble scale per chasing polyhedron, read by index in CHASEPOLY1 to
			// CHASEPOLY5 order: 16, 16, 13, 15, 11.
			float[] polyWobbleScaleV1 = { 16, 16, 13, 15, 11 };
			PolyChasePart.polyWobbleEnlargeIncrement = 5;

			// Each array holds the five scales copied into polyScales1 to polyScales5 of one
			// chasing polyhedron, with arrays 1 to 5 going to CHASEPOLY1 to CHASEPOLY5 in turn.
			// For example, CHASEPOLY3 gets 34, 38, 42, 40 and 32.
			float[] polyScalesArr1 = { 34, 40, 44, 40, 34 };
			float[] polyScalesArr2 = { 36, 40, 44, 42, 34 };
			float[] polyScalesArr3 = { 34, 38, 42, 40, 32 };
			float[] polyScalesArr4 = { 34, 40, 42, 40, 32 };
			float[] polyScalesArr5 = { 34, 41, 42, 40, 34 };

			// dodec
			pPartData = new GamePartData();
			pBoxData = new BoxData();
			pPartData.name = "CHASEPOLY1";
			pPartData.xFile = "TruncDodeca";
			pPartData.polySoundBankName = "32";
			pPartData.polyWobbleScale = polyWobbleScaleV1[0];
			pPartData.texturePatterns = "*RGYBOP";
			// The five polyQuestionsPos points all lie near PAD0 at (2814.28, 200, -2776.75): X
			// from 2694 to 2808, Z from -2687 to -2806, Y 200 or 202.
			pPartData.polyQuestionsPos = new Vector3(2807.9f, 202, -2686.8f); 
			pPartData.polyBasePos = new Vector3(1638.4f, -6.75f, -2457.4f);
			pPartData.polySecondPos = new Vector3(991.91f, 393.25f, -2504.61f);
			pPartData.polyThirdPos  = new Vector3(822.34f, 293.25f, -1273.52f);
			// Only the float heights assigned here differ from a new GamePartData's values.
			// CHASEPOLY1 sets heights 1 and 4 (600, 700); the others set 1 and 4, only 1, or 1, 2
			// and 4.
			pPartData.polyFloatHeight1 = 600;
			pPartData.polyFloatHeight4 = 700;
			// Each chasing polyhedron's first position is its polyQuestionsPos and its second is
			// its polyBasePos. polySecondPos and polyThirdPos are stored separately and not copied
			// into a transform here.
			pPartData.position1 = pPartData.polyQuestionsPos;
			pPartData.rotation1 = Vector3.Zero;
			// scale1 is uniform and starts at polyScales1, 34.
			scale = new Vector3(polyScalesArr1[0], polyScalesArr1[0], polyScalesArr1[0]);
			pPartData.scale1 = scale;
			pPartData.polyScales1 = polyScalesArr1[0];
			pPartData.polyScales2 = polyScalesArr1[1];
			pPartData.polyScales3 = polyScalesArr1[2];
			pPartData.polyScales4 = polyScalesArr1[3];
			pPartData.polyScales5 = polyScalesArr1[4];
			pPartData.floorHeight = cPolyHeight;
			
			pPartData.position2 = pPartData.polyBasePos;
			pBoxData.title = "Truncated Dodecahedron";
			// Box text and title are the same string, and this AddAGamePart overload takes the
			// BoxData along with the part.
			pBoxData.text = pBoxData.title;
			AddAGamePart(pPartData, pBoxData);

			// icosadodec
			pPartData = new GamePartData();
			pBoxData = new BoxData();
			pPartData.name = "CHASEPOLY2";
			pPartData.xFile = "IcosaDodeca";
			pPartData.polySoundBankName = "21";
			pPartData.polyWobbleScale = polyWobbleScaleV1[1];
			pPartData.texturePatterns = "*RGYBOP";
			pPartData.polyQuestionsPos = new Vector3(2762.71f, 200, -2688.3f); 
			pPartData.polyBasePos = new Vector3(1691.82f, 195.5f, -1083.45f);
			pPartData.polySecondPos = new Vector3(1689.84f, 395.5f, -788f);
			pPartData.polyThirdPos = new Vector3(1912.79f, 395.5f, -907.63f);
			// CHASEPOLY2 sets only polyFloatHeight1 (600) and no bounding-box adjustment.
			pPartData.polyFloatHeight1 = 600;
			pPartData.position1 = pPartData.polyQuestionsPos;
			pPartData.rotation1 = Vector3.Zero;
			// scale1 takes the entry at this polyhedron's own index in its array:
			// polyScalesArr2[1] = 40 here, polyScalesArr3[2] = 42 for CHASEPOLY3 and
			// polyScalesArr4[3] = 40 for CHASEPOLY4.
			scale = new Vector3(polyScalesArr2[1], polyScalesArr2[1], polyScalesArr2[1]);
			pPartData.scale1 = scale;
			pPartData.polyScales1 = polyScalesArr2[0];
			pPartData.polyScales2 = polyScalesArr2[1];
			pPartData.polyScales3 = polyScalesArr2[2];
			pPartData.polyScales4 = polyScalesArr2[3];
			pPartData.polyScales5 = polyScalesArr2[4];
			pPartData.floorHeight = cPolyHeight;
			pPartData.position2 = pPartData.polyBasePos;
			pBoxData.title = "Icosadodechedron";
			pBoxData.text = pBoxData.title;
			AddAGamePart(pPartData, pBoxData);

			// small rhombi icosadodec
			pPartData = new GamePartData();
			pBoxData = new BoxData();
			pPartData.name = "CHASEPOLY3";
			pPartData.xFile = "SmRhombiIcosaDodeca";
			pPartData.polySoundBankName = "19";
			pPartData.polyWobbleScale = polyWobbleScaleV1[2];
			pPartData.texturePatterns = "*RGYBOP";
			pPartData.polyQuestionsPos = new Vector3(2716.94f, 200, -2709.88f); 
			pPartData.polyBasePos = new Vector3(2405.58f, 298.25f, -410.2f);
			pPartData.polySecondPos = new Vector3(1905.65f, 298.25f, -1408.45f);
			pPartData.polyThirdPos = new Vector3(401.24f, -1.75f, -1401f);
			pPartData.polyFloatHeight1 = 600;
			pPartData.polyFloatHeight4 = 900;
			pPartData.position1 = pPartData.polyQuestionsPos;
			pPartData.rotation1 = Vector3.Zero;
			scale = new Vector3(polyScalesArr3[2], polyScalesArr3[2], polyScalesArr3[2]);
			pPartData.scale1 = scale;
			pPartData.polyScales1 = polyScalesArr3[0];
			pPartData.polyScales2 = polyScalesArr3[1];
			pPartData.polyScales3 = polyScalesArr3[2];
			pPartData.polyScales4 = polyScalesArr3[3];
			pPartData.polyScales5 = polyScalesArr3[4];
			pPartData.floorHeight = cPolyHeight;
			// CHASEPOLY3 to CHASEPOLY5 set their own bounding-box adjustments with a zero offset.
			// CHASEPOLY1 and CHASEPOLY2 leave both at a new GamePartData's values.
			pPartData.adjustBoundingBoxScale = 
				new Vector3(0.44f, 0.7f, 0.64f);
			pPartData.adjustBoundingBoxPosition = new Vector3(0, 0, 0);
			pPartData.position2 = pPartData.polyBasePos;
			pBoxData.title = "Small Rhombicosadodecahedron";
			pBoxData.text = pBoxData.title;
			AddAGamePart(pPartData, pBoxData);

			// great rhombi icosadodec
			pPartData = new GamePartData();
			pBoxData = new BoxData();
			pPartData.name = "CHASEPOLY4";
			pPartData.xFile = "GtRhombiIcosaDodeca";
			pPartData.polySoundBankName = "20";
			pPartData.polyWobbleScale = polyWobbleScaleV1[3];
			pPartData.texturePatterns = "*RGYBOP";
			pPartData.polyQuestionsPos = new Vector3(2694.35f, 200, -2752.83f); 
			pPartData.polyBasePos = new Vector3(625.19f, -3, -1875.61f);
			pPartData.polySecondPos = new Vector3(1899.75f, 197, -2336.83f);
			pPartData.polyThirdPos = new Vector3(2685.71f, 197, -1809.69f);
			pPartData.polyFloatHeight1 = 600;
			// CHASEPOLY4 uses the same heights as CHASEPOLY3 (600 and 900). Its base, second and
			// third positions lie far apart across the level, from X 625 to 2686.
			pPartData.polyFloatHeight4 = 900;
			pPartData.position1 = pPartData.polyQuestionsPos;
			pPartData.rotation1 = Vector3.Zero;
			scale = new Vector3(polyScalesArr4[3], polyScalesArr4[3], polyScalesArr4[3]);
			pPartData.scale1 = scale;
			pPartData.polyScales1 = polyScalesArr4[0];
			pPartData.polyScales2 = polyScalesArr4[1];
			pPartData.polyScales3 = polyScalesArr4[2];
			pPartData.polyScales4 = polyScalesArr4[3];
			pPartData.polyScales5 = polyScalesArr4[4];
			pPartData.floorHeight = cPolyHeight;
			pPartData.adjustBoundingBoxScale = 
				new Vector3(0.72f, 1.33f, 0.7f);
			pPartData.adjustBoundingBoxPosition = new Vector3(0, 0, 0);
			pPartData.position2 = pPartData.polyBasePos;
			pBoxData.title = "Great Rhombicosadodecahedron";
			pBoxData.text = pBoxData.title;
			AddAGamePart(pPartData, pBoxData);

			// snub dodec
			pPartData = new GamePartData();
			pBoxData = new BoxData();
			pPartData.name = "CHASEPOLY5";
			pPartData.xFile = "SnubDodeca";
			pPartData.polySoundBankName = "18";
			pPartData.polyWobbleScale = polyWobbleScaleV1[4];
			pPartData.texturePatterns = "*RGYBOP";
			pPartData.polyQuestionsPos = new Vector3(2696.04f, 202, -2805.71f); 
			pPartData.polyBasePos = new Vector3(2658.09f, -6.75f, -779.26f);
			pPartData.polySecondPos = new Vector3(2491.26f, 293.25f, -746.15f);
			pPartData.polyThirdPos = new Vector3(550.47f, 293.25f, -904.7f);
			// CHASEPOLY5 is the only chasing polyhedron that sets polyFloatHeight2, with heights
			// 900, 800 and 900.
			pPartData.polyFloatHeight1 = 900;
			pPartData.polyFloatHeight2 = 800;
			pPartData.polyFloatHeight4 = 900;
			pPartData.position1 = pPartData.polyQuestionsPos;
			pPartData.rotation1 = Vector3.Zero;
			scale = new Vector3(polyScalesArr3[4], polyScalesArr3[4], polyScalesArr3[4]);
			pPartData.scale1 = scale;
			pPartData.polyScales1 = polyScalesArr5[0];
			pPartData.polyScales2 = polyScalesArr5[1];
			pPartData.polyScales3 = polyScalesArr5[2];
			pPartData.polyScales4 = polyScalesArr5[3];
			pPartData.polyScales5 = polyScalesArr5[4];
			pPartData.floorHeight = cPolyHeight;
			pPartData.adjustBoundingBoxScale = 
				new Vector3(0.88f, 0.9f, 0.87f);
			pPartData.adjustBoundingBoxPosition = new Vector3(0, 0, 0);
			pPartData.position2 = pPartData.polyBasePos;
			pBoxData.title = "Snub Dodecahedron";
			pBoxData.text = pBoxData.title;
			AddAGamePart(pPartData, pBoxData);

			// *** GHOST POLYHEDRON ***

			// five dodec compound
			pPartData = new GamePartData();
			pBoxData = new BoxData();
			// The six GHOSTPOLY parts set only the first transform, the texture pattern strings
			// and a sound bank name. None sets position2, polyQuestionsPos, floorHeight or any
			// wobble or scale fields, and each box's text equals its title.
			pPartData.name = "GHOSTPOLY1";
			pPartData.xFile = "D5";
			pPartData.polySoundBankName = "35";
			pPartData.texturePatterns = "*y";
			pPartData.texturePatterns2 = "*YRGB";
			pBoxData.title = "Five Dodecahedra";
			pBoxData.text = pBoxData.title;
			pPartData.position1 = new Vector3(1153.89f, 55.38f, -2041.91f);
			pPartData.rotation1 = new Vector3(0, 0, -0.1359f);
			pPartData.scale1 = new Vector3(17.29f, 17.29f, 17.29f);
			AddAGamePart(pPartData, pBoxData);

			// truncated dodec
			pPartData = new GamePartData();
			pBoxData = new BoxData();
			pPartData.name = "GHOSTPOLY2";
			pPartData.xFile = "GTD";
			pPartData.polySoundBankName = "22";
			pPartData.texturePatterns = "*y";
			pPartData.texturePatterns2 = "*RGBYOP";
			pBoxData.title = "Great Truncated Dodecahedron";
			pBoxData.text = pBoxData.title;
			pPartData.position1 = new Vector3(2101.09f, 58.75f, -2401.25f);
			// Rotation components above 20 are passed as given; only GHOSTPOLY1 and GHOSTPOLY5 use
			// angles below 1.
			pPartData.rotation1 = new Vector3(23.2654f, 24.3591f, 22.8029f);
			pPartData.scale1 = new Vector3(19.48f, 19.48f, 19.48f);
			AddAGamePart(pPartData, pBoxData);

			// itdd
			pPartData = new GamePartData();
			pBoxData = new BoxData();
			pPartData.name = "GHOSTPOLY3";
			pPartData.xFile = "ITDD";
			pPartData.polySoundBankName = "4";
			pPartData.texturePatterns = "*y";
			pPartData.texturePatterns2 = "*RGBYOP";
			pBoxData.title = "Icositruncated Dodecadodecahedron";
			pBoxData.text = pBoxData.title;
			pPartData.position1 = new Vector3(353.12f, 352, -2748.59f);
			pPartData.rotation1 = new Vector3(20.8104f, 20.6011f, 20.8604f);
			pPartData.scale1 = new Vector3(17, 17, 17);
			// GHOSTPOLY3 to GHOSTPOLY6 set noCull; GHOSTPOLY1 and GHOSTPOLY2 do not.
			pPartData.noCull = true;
			AddAGamePart(pPartData, pBoxData);

			// cubit cuboc
			pPartData = new GamePartData();
			pBoxData = new BoxData();
			pPartData.name = "GHOSTPOLY4";
			pPartData.xFile = "CTCO";
			pPartData.polySoundBankName = "11";
			pPartData.texturePatterns = "*y";
			pPartData.texturePatterns2 = "*RGBYOP";
			pBoxData.title = "Cubitruncated Cuboctahedron";
			pBoxData.text = pBoxData.title;
			pPartData.position1 = new Vector3(1554.14f, 48.56f, -545.81f);
			pPartData.rotation1 = new Vector3(21.8891f, 22.4392f, 21.1829f);
			pPartData.scale1 = new Vector3(16.5f, 16.5f, 16.5f);
			pPartData.noCull = true;
			AddAGamePart(pPartData, pBoxData);

			// great rhombidodec
			pPartData = new GamePartData();
			pBoxData = new BoxData();
			pPartData.name = "GHOSTPOLY5";
			pPartData.xFile = "GRD";
			pPartData.polySoundBankName = "37";
			pPartData.texturePatterns = "*y";
			pPartData.texturePatterns2 = "*RGBYOP";
			pBoxData.title = "Great Rhombidodecahedron";
			pBoxData.text = pBoxData.title;
			pPartData.noCull = true;
			pPartData.position1 = new Vector3(2551.27f, 353, -1340.51f);
			pPartData.rotation1 = new Vector3(0.325f, 0.1063f, -0.4312f);
			pPartData.scale1 = new Vector3(17.45f, 17.45f, 17.45f);
			AddAGamePart(pPartData, pBoxData);

			// great ditrigonal icos dodec
			pPartData = new GamePartData();
			pBoxData = new BoxData();
			pPartData.name = "GHOSTPOLY6";
			pPartData.xFile = "GDTID";
			pPartData.polySoundBankName = "17";
			pPartData.texturePatterns = "*y";
			pPartData.texturePatterns2 = "*RGBYOP";
			pBoxData.title = "Great Ditrigonal Icosidodecahedron";
			pBoxData.text = pBoxData.title;
			pPartData.noCull = true;
			pPartData.position1 = new Vector3(550.98f, 441.88f, -1243.33f);
			pPartData.rotation1 = new Vector3(21.8057f, 22.3292f, 22.2773f);
			pPartData.scale1 = new Vector3(16.28f, 16.28f, 16.28f);
			AddAGamePart(pPartData, pBoxData);

		}
	}
}
