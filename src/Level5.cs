/*
 * Builds the fifth level, a garden of polyhedra with information, tour and quiz stations, by
 * filling the shared lists of the base Level while the level is constructed. The constructor first
 * writes global lighting, music and level state, loads textures, the sky and the terrain, and then
 * calls four builders in a fixed order: terrain-driven automatic models, fixed static parts, the
 * garden polyhedra, and last every dialog text box. Static fields on BotLogic, GizmoPart and
 * PolywobbleAdjust receive list indices read as Count - 1 or Count - 2 right next to an append, so
 * each of those captures depends on where its Add call sits. Labels and prompts branch on
 * Global.KeyboardInput, so that flag has to hold its final value before the level is built.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace PolyWobble {
	internal class Level5 : Level {
		private const float cPolyHeight = 23.0f;
		/// <summary>
		/// All content and device handles go to the base constructor first. The steps after it
		/// write static and global state rather than instance fields, so building this level
		/// overwrites whatever the previous level left in Sounds, Global, Skybox and Landscape.
		/// </summary>
		public Level5 (Microsoft.Xna.Framework.GraphicsDeviceManager pGraphics, GraphicsDevice pDevice, Effect effect, Microsoft.Xna.Framework.Content.ContentManager pContent, Matrix pMatrix) : base(pGraphics, pDevice, effect, pContent, pMatrix) {
			// The music slot and the level index are plain integers kept in global state. Anything
			// that reads them afterwards sees this level's values once the constructor has run,
			// whatever level ran before.
			Sounds.lastMusicPlayed = 3;
			// The ambient term and the light direction are set before any model is created. The
			// direction points mostly downward, with Y at -1, and carries a small tilt of -0.315
			// on X and 0.37 on Z.
			Global.LandAmbientLight = 0.65f; Global.LandLightDirection = new Vector3 (-0.315f, -1f, 0.37f);
			Global.LevelInx = 5;

			// Both textures are kept in fields of the base level. The asset paths use backslash
			// separators and resolve against the root directory of the content manager that was
			// passed in.
			polysTexture = pContent.Load<Texture2D> ("Level5\\polyKey5");
			whiteTexture = pContent.Load<Texture2D> ("Menues\\white");
			// LoadSkyboxModel hands back its textures through an out parameter into the static
			// Skybox.skyboxTextures and returns the model into Skybox.skyboxModel. The sky
			// therefore lives in static state that every level shares, and the next level that
			// loads one replaces it.
			Skybox.skyboxModel = Skybox.LoadSkyboxModel ("Skies\\blueSky", pDevice, pContent, "Skies\\skybox2", out Skybox.skyboxTextures, effect);
			// The landscape mesh is created here, before AddAutomaticModelsToList runs. That
			// method feeds block data into the same static Landscape and then copies it to
			// buffers, so the two calls have to stay in this order.
			Landscape.CreateLandscape (pContent, "Level5\\Plat5", "Level5\\WorldTex5", pDevice);
			ScreenPrinter.UseBoldFont (false);

			// The builders run in a fixed order. Automatic models come first because they use the
			// landscape. Static parts come next, so the gizmo indices they record are lower than
			// every poly index. The polys follow and read GameParts.Count at their start. The text
			// boxes come last, so any index taken from TextBoxList inside AddPolysToList is read
			// before the boxes of AddTextBoxesToList exist.
			AddAutomaticModelsToList ("Level5", pContent);
			AddStaticModelsToList ("Level5", pContent);
			AddPolysToList ("Level5", pContent);
			AddTextBoxesToList ();

			// The instanced trunk, treetop and apple tree renderers are set up only after
			// AddAutomaticModelsToList has added the trees and posts from the tree data asset.
			// Each setup gets the device and the content manager so it can load its own instancing
			// model.
			TreeTrunkPart.SetupInstancedTreeTrunks ("Models\\TreeTrunkInst", pDevice, pContent);
			TreeTopPart.SetupInstancedTreeTops ("Models\\treeTopInst", pDevice, pContent);
			AppleTreePart.SetupInstancedAppleTrees ("Models\\AppleTreeInst", pDevice, pContent);
		}

		/// <summary>
		/// Loads the parts of the level that come from data assets rather than from coded
		/// positions: block data for the terrain, stairs and slides, and trees and posts. It also
		/// sets the level name and resets the garden status, so calling it again reloads the same
		/// assets into the static Landscape.
		/// </summary>
		public void AddAutomaticModelsToList (string levelName, Microsoft.Xna.Framework.Content.ContentManager Content) {
			name = levelName;
			// The garden status is reset to 0 every time the level loads, so a value left over
			// from an earlier visit does not carry into this one.
			GamePlay.GardenSpecialStatus = 0;

			Texture2D blocksTexture = Content.Load<Texture2D> ("Level5\\Blocks5");
			// The block bitmap is read into Landscape before CopyToBuffers runs. Reversing the two
			// calls would copy buffers that do not yet hold this level's block data.
			Landscape.CollectBlockDataFromBMP (blocksTexture);
			Landscape.CopyToBuffers ();

			// Stairs and slides come from a bitmap asset. The level passes itself as the last
			// argument so the helper can add the resulting parts to this level's lists.
			StairsAndSlides.AddBMPStairsAndSlides ("Level5\\stairsSlides5", Content, this);
			// The flag is cleared after the stairs and slides exist. Whatever reads it while the
			// level runs therefore treats stair and slide heights as active for this level.
			Landscape.IgnoreStairSlideHeights = false;

			// Trees and posts are placed from a separate data asset and added through this level.
			// The instanced setups in the constructor run after this call returns.
			TreesAndPosts.AddAutomaticTreesAndPosts ("Level5\\TreeData", Content, this);
		}

		/// <summary>
		/// Appends every dialog box for the level to TextBoxList in a fixed order. Type 3 entries
		/// are short prompts that carry only a title. Type 2 entries carry a title, a body in text
		/// and four button labels, A, B, X and Y, where an empty label leaves that slot blank. Two
		/// indices, for QuizReady and Quiz1Fail, are captured as the boxes are added, so inserting
		/// a box before either one moves the box those indices point to.
		/// </summary>
		internal void AddTextBoxesToList() {
			// A single variable is reused, but each entry starts from a fresh BoxData. Fields a
			// box leaves unset, such as text and button labels on the type 3 prompts, are
			// therefore never inherited from the box before it.
			BoxData boxData;

			boxData = new BoxData ();
			boxData.name = "PressAInfo";
			boxData.boxType = 3;
			boxData.spoken = "";
			// The wording is chosen once, at build time, from Global.KeyboardInput: mouse wording
			// when it is true, A-button wording when it is false. Changing the input mode later
			// does not relabel boxes that are already in the list.
			if (Global.KeyboardInput) {
				boxData.title = "Click Mouse for Info";
			} else {
				boxData.title = "Press A for Info";
			}
			TextBoxList.Add (boxData);

			boxData = new BoxData ();
			boxData.name = "PressATour";
			boxData.boxType = 3;
			boxData.spoken = "";
			if (Global.KeyboardInput) {
				boxData.title = "Click Mouse to Take Tour";
			} else {
				boxData.title = "Press A to Take the Tour";
			}
			TextBoxList.Add (boxData);

			boxData = new BoxData ();
			boxData.name = "PressAQuiz";
			boxData.boxType = 3;
			boxData.spoken = "";
			if (Global.KeyboardInput) {
				boxData.title = "Click Mouse to Take Quiz";
			} else {
				boxData.title = "Press A to Take the Quiz";
			}
			TextBoxList.Add (boxData);

			boxData = new BoxData ();
			boxData.name = "PressAToRead";
			boxData.boxType = 3;
			boxData.spoken = "";
			if (Global.KeyboardInput) {
				boxData.title = "Click Mouse to Read";
			} else {
				boxData.title = "Press A to Read";
			}
			TextBoxList.Add (boxData);

			// This prompt has no input branch because its wording names no control. Its spoken
			// field is an empty string, like every box in this method.
			boxData = new BoxData ();
			boxData.name = "PassQuiz1First";
			boxData.boxType = 3;
			boxData.spoken = "";
			boxData.title = "Pass Quiz 1 then try that again";
			TextBoxList.Add (boxData);


			// MODPOLY is the first type 2 box. A reads Continue and X reads Exit, while B and Y
			// get empty strings rather than staying unset.
			boxData = new BoxData ();
			boxData.name = "MODPOLY";
			boxData.boxType = 2;
			boxData.spoken = "";
			boxData.title = "Modifying the Polywobble";
			// The body is built by appending to a local string so the input-specific half can be
			// spliced in. On a keyboard the finished text reads "Click Continue to modify the
			// polywobble to create your own piece of spinning art."
			string body = "";
			if (Global.KeyboardInput) {
				body += "Click Continue to modify the polywobble to";
			} else {
				body += "Press A to modify the polywobble to";
			}
			body += " create your own piece of spinning art.";
			boxData.text = body;
			boxData.AButtonText = "Continue";
			boxData.BButtonText = "";
			boxData.XButtonText = "Exit";
			boxData.YButtonText = "";
			TextBoxList.Add (boxData);


			boxData = new BoxData ();
			boxData.name = "DOQUIZ2";
			boxData.boxType = 2;
			boxData.spoken = "";
			boxData.title = "Sorry, Not Yet";
			// The same body variable serves every box, so it is reset to an empty string before
			// each new message. Without the reset, each body would start with the whole text of
			// the box added before it.
			body = "";
			body += "You must pass Quiz 2";
			body += " before you can mess around with the";
			body += " polywobble.";
			boxData.text = body;
			boxData.AButtonText = "Exit";
			boxData.BButtonText = "";
			boxData.XButtonText = "";
			boxData.YButtonText = "";
			TextBoxList.Add (boxData);

			// QuizWait1 and QuizWaitX are the two gating messages for quizzes. The first names a
			// single level and the second asks for all levels, and both offer only an Exit button.
			boxData = new BoxData ();
			boxData.name = "QuizWait1";
			boxData.boxType = 2;
			boxData.spoken = "";
			boxData.title = "Not Yet";
			body = "";
			body += "You cannot take Quiz 1 until you have completed the";
			body += " Flatlands level of the game.";
			boxData.text = body;
			boxData.AButtonText = "Exit";
			boxData.BButtonText = "";
			boxData.XButtonText = "";
			boxData.YButtonText = "";
			TextBoxList.Add (boxData);

			boxData = new BoxData ();
			boxData.name = "QuizWaitX";
			boxData.boxType = 2;
			boxData.spoken = "";
			boxData.title = "Not Yet";
			body = "";
			body += "You cannot take this quiz until you have completed all";
			body += " levels of the game.";
			boxData.text = body;
			boxData.AButtonText = "Exit";
			boxData.BButtonText = "";
			boxData.XButtonText = "";
			boxData.YButtonText = "";
			TextBoxList.Add (boxData);

			// QuizIntro1 labels A Next, and the box added right after it, QuizIntro1b, labels A
			// Quiz Me, which makes a two-page lead-in. QuizIntro2 and QuizIntro3 label A Quiz Me
			// directly, so each is a single page.
			boxData = new BoxData ();
			boxData.name = "QuizIntro1";
			boxData.boxType = 2;
			boxData.spoken = "";
			boxData.title = "Quiz 1 - The Platonic Solids";
			body = "";
			body += "Difficulty: Easy. Get 10 of 10 questions correct to win the ability to";
			body += " change the art applied to";
			body += " any polyhedra in the garden.";
			boxData.text = body;
			boxData.AButtonText = "Next";
			boxData.BButtonText = "";
			boxData.XButtonText = "Exit";
			boxData.YButtonText = "";
			TextBoxList.Add (boxData);


			boxData = new BoxData ();
			boxData.name = "QuizIntro1b";
			boxData.boxType = 2;
			boxData.spoken = "";
			boxData.title = "Shape Not Texture";
			body = "";
			body += "Always remember, regardless of how a polyhedron is colored, it is";
			body += " its shape that determines its name.";
			boxData.text = body;
			boxData.AButtonText = "Quiz Me";
			boxData.BButtonText = "";
			boxData.XButtonText = "Exit";
			boxData.YButtonText = "";
			TextBoxList.Add (boxData);

			boxData = new BoxData ();
			boxData.name = "QuizIntro2";
			boxData.boxType = 2;
			boxData.spoken = "";
			boxData.title = "Quiz 2 - The Archimedian Solids";
			body = "";
			body += "Difficulty: Medium. Get at least 10 of 13 questions correct and you can then";
			body += " create your own version of the polywobble.";
			boxData.text = body;
			boxData.AButtonText = "Quiz Me";
			boxData.BButtonText = "";
			boxData.XButtonText = "Exit";
			boxData.YButtonText = "";
			TextBoxList.Add (boxData);

			boxData = new BoxData ();
			boxData.name = "QuizIntro3";
			boxData.boxType = 2;
			boxData.spoken = "";
			boxData.title = "Quiz 3 - The Fancy Polyhedra";
			body = "";
			body += "Difficulty: Crazy Hard. If you somehow manage to";
			body += " get 15 of 20 questions correct,";
			body += " you win a trophy -- some assembly required.";
			boxData.text = body;
			boxData.AButtonText = "Quiz Me";
			boxData.BButtonText = "";
			boxData.XButtonText = "Exit";
			boxData.YButtonText = "";
			TextBoxList.Add (boxData);

			// QuizReady has an empty title and only the body prompt. Its A label is Ready and its
			// X label is Exit, on both input modes.
			boxData = new BoxData ();
			boxData.name = "QuizReady";
			boxData.boxType = 2;
			boxData.spoken = "";
			boxData.title = "";
			body = "";
			if (Global.KeyboardInput) {
				body += "What is this? Click Mouse when ready.";
			} else {
				body += "What is this? Press A when ready.";
			}
			boxData.text = body;
			boxData.AButtonText = "Ready";
			boxData.BButtonText = "";
			boxData.XButtonText = "Exit";
			boxData.YButtonText = "";
			TextBoxList.Add (boxData);
			// The index is read right after the Add, so Count - 1 is this box. If the list held N
			// entries before the Add, QuizReady sits at N, and Count is N + 1. Reading Count
			// before the Add would point one entry too low, at QuizIntro3.
			BotLogic.quizReadyBox = TextBoxList.Count - 1;

			boxData = new BoxData ();
			boxData.name = "Quiz1Pass";
			boxData.boxType = 2;
			boxData.spoken = "";
			boxData.title = "You Passed Quiz 1 ";
			body = "";
			body += "Good work. From now on, as you tour the garden and come close to";
			body += " a polyhedron, you can change its texture by using";
			// The control named in the Quiz1Pass body depends on the input mode: the spacebar or T
			// key on a keyboard, the bumper or trigger buttons on a controller.
			if (Global.KeyboardInput) {
				body += " the spacebar or T key on your keyboard.";
			} else {
				body += " the bumper or trigger buttons on your controller.";
			}
			boxData.text = body;
			boxData.AButtonText = "Exit";
			boxData.BButtonText = "";
			boxData.XButtonText = "";
			boxData.YButtonText = "";
			TextBoxList.Add (boxData);

			boxData = new BoxData ();
			boxData.name = "Quiz2Pass";
			boxData.boxType = 2;
			boxData.spoken = "";
			boxData.title = "You Passed Quiz 2 ";
			body = "";
			body += "Good work. If you go to the polywobble, you can now press A";
			body += " and have fun making modifications.";
			boxData.text = body;
			boxData.AButtonText = "Exit";
			boxData.BButtonText = "";
			boxData.XButtonText = "";
			boxData.YButtonText = "";
			TextBoxList.Add (boxData);

			// Quiz3Pass carries only a title, a body and an Exit button. The title and body are
			// fixed strings, with no input branch.
			boxData = new BoxData ();
			boxData.name = "Quiz3Pass";
			boxData.boxType = 2;
			boxData.spoken = "";
			boxData.title = "www.shapegarden.example";
			body = "";
			body += "Visit the website and click the center";
			body += " of the first 'o' in the word PolyWobble to collect your trophy.";
			boxData.text = body;
			boxData.AButtonText = "Exit";
			boxData.BButtonText = "";
			boxData.XButtonText = "";
			boxData.YButtonText = "";
			TextBoxList.Add (boxData);

			// The three fail boxes follow one another. Their bodies state the pass thresholds, 10
			// of 10, 10 of 13 and 15 of 20, which match the figures in QuizIntro1, QuizIntro2 and
			// QuizIntro3 above.
			boxData = new BoxData ();
			boxData.name = "Quiz1Fail";
			boxData.boxType = 2;
			boxData.spoken = "";
			boxData.title = "You Got 8 of 10 Correct";
			body = "";
			body += "Sorry but you need 10 of 10 to pass Quiz 1 and claim your reward.";
			body += " Better luck next time.";
			boxData.text = body;
			boxData.AButtonText = "Exit";
			boxData.BButtonText = "";
			boxData.XButtonText = "";
			boxData.YButtonText = "";
			TextBoxList.Add (boxData);
			// quizFirstFailBox is captured as Count - 1 right after Quiz1Fail is added. Quiz2Fail
			// and Quiz3Fail are the next two entries, so they sit at quizFirstFailBox + 1 and + 2
			// as long as nothing is inserted between the three Adds.
			BotLogic.quizFirstFailBox = TextBoxList.Count - 1;

			boxData = new BoxData ();
			boxData.name = "Quiz2Fail";
			boxData.boxType = 2;
			boxData.spoken = "";
			boxData.title = "You Got 8 of 10 Correct";
			body = "";
			body += "Sorry but you need 10 of 13 to pass Quiz 2 and claim your reward.";
			body += " Better luck next time.";
			boxData.text = body;
			boxData.AButtonText = "Exit";
			boxData.BButtonText = "";
			boxData.XButtonText = "";
			boxData.YButtonText = "";
			TextBoxList.Add (boxData);

			boxData = new BoxData ();
			boxData.name = "Quiz3Fail";
			boxData.boxType = 2;
			boxData.spoken = "";
			boxData.title = "You Got 8 of 10 Correct";
			body = "";
			body += "Sorry but you need 15 of 20 to pass Quiz 3 and claim your reward.";
			body += " Better luck next time.";
			boxData.text = body;
			boxData.AButtonText = "Exit";
			boxData.BButtonText = "";
			boxData.XButtonText = "";
			boxData.YButtonText = "";
			TextBoxList.Add (boxData);



			// LastTip is set to 11, which matches the eleven boxes TIP1 through TIP11 added below.
			// TipCount starts at 1, the number in the name of the first tip.
			Global.LastTip = 11;
			GamePlay.TipCount = 1;

			boxData = new BoxData ();
			boxData.name = "TIP1";
			boxData.boxType = 2;
			boxData.spoken = "";
			boxData.title = "Poly Garden Info";
			body = "";
			body += "At the start, all the polyhedra in the garden are ghosts, but as you complete game levels the polyhedra you gather become solid in the garden.";
			boxData.text = body;
			// SetupTipButtons takes the box and returns it, and the result is assigned back before
			// the Add. Whatever button labels it sets therefore end up in the list whether BoxData
			// is a class or a struct.
			boxData = SetupTipButtons (boxData);
			TextBoxList.Add (boxData);

			boxData = new BoxData ();
			boxData.name = "TIP2";
			boxData.boxType = 2;
			boxData.spoken = "";
			boxData.title = "Viewing Garden Polys";
			body = "";
			body += "As you move about the garden and come close to solid polyhedra, these float and wobble. To review their names, click and hold the";
			// Only the last words of TIP2 depend on the input mode, so the shared part of the
			// sentence is written once and the control name is appended.
			if (Global.KeyboardInput) {
				body += " Mouse button.";
			} else {
				body += " A button.";
			}
			boxData.text = body;
			boxData = SetupTipButtons (boxData);
			TextBoxList.Add (boxData);

			boxData = new BoxData ();
			boxData.name = "TIP3";
			boxData.boxType = 2;
			boxData.spoken = "";
			boxData.title = "Names Relate to Shape";
			body = "";
			body += "Red, blue or green, a hexahedron is still a hexahedron. Polyhedra names relate to their shapes, not their coloring.";
			boxData.text = body;
			boxData = SetupTipButtons (boxData);
			TextBoxList.Add (boxData);

			boxData = new BoxData ();
			boxData.name = "TIP4";
			boxData.boxType = 2;
			boxData.spoken = "";
			boxData.title = "Signs";
			body = "";
			body += "There are signs scattered about the garden. Approach these to discover just what they have to say for themselves.";
			boxData.text = body;
			boxData = SetupTipButtons (boxData);
			TextBoxList.Add (boxData);

			boxData = new BoxData ();
			boxData.name = "TIP5";
			boxData.boxType = 2;
			boxData.spoken = "";
			boxData.title = "Leaving the Garden";
			body = "";
			// TIP5 appends the name of the tips control last: the X key on a keyboard, the X
			// button on a controller.
			body += "To exit to the menu, walk into the polywobble at the far corner of the garden, or press the Back button. Note: you can see these tips at any time by pressing the";
			if (Global.KeyboardInput) {
				body += " X key.";
			} else {
				body += " X button.";
			}
			boxData.text = body;
			boxData = SetupTipButtons (boxData);
			TextBoxList.Add (boxData);

			boxData = new BoxData ();
			boxData.name = "TIP6";
			boxData.boxType = 2;
			boxData.spoken = "";
			boxData.title = "Quizzes";
			body = "";
			body += "There are three quizzes in the garden. Pass Quiz 1 to control poly textures, Quiz 2 to play with the polywobble and Quiz 3 to win a trophy.";
			boxData.text = body;
			boxData = SetupTipButtons (boxData);
			TextBoxList.Add (boxData);

			boxData = new BoxData ();
			boxData.name = "TIP7";
			boxData.boxType = 2;
			boxData.spoken = "";
			boxData.title = "Quiz 1";
			body = "";
			body += "You must complete the Flatlands level before you can take Quiz 1. Once you pass it, pressing the triggers or bumpers while viewing a poly will change its texture.";
			boxData.text = body;
			boxData = SetupTipButtons (boxData);
			TextBoxList.Add (boxData);

			boxData = new BoxData ();
			boxData.name = "TIP8";
			boxData.boxType = 2;
			boxData.spoken = "";
			boxData.title = "Quiz 2";
			body = "";
			body += "You must complete all levels before taking Quiz 2 or 3. Passing Quiz 2 gives you the power to modify the polywobble.";
			boxData.text = body;
			boxData = SetupTipButtons (boxData);
			TextBoxList.Add (boxData);

			boxData = new BoxData ();
			boxData.name = "TIP9";
			boxData.boxType = 2;
			boxData.spoken = "";
			boxData.title = "Quiz 3";
			body = "";
			body += "This one is a killer, but if you manage to pass it you can go to a secret web page to create a trophy commemorating your achievement.";
			boxData.text = body;
			boxData = SetupTipButtons (boxData);
			TextBoxList.Add (boxData);

			boxData = new BoxData ();
			boxData.name = "TIP10";
			boxData.boxType = 2;
			boxData.spoken = "";
			boxData.title = "Garden Tours";
			body = "";
			body += "Three informative garden tours are available. Complete the Flatlands level to gain access to Tour 1. You must completed all game levels before you can take the other two.";
			boxData.text = body;
			boxData = SetupTipButtons (boxData);
			TextBoxList.Add (boxData);

			boxData = new BoxData ();
			boxData.name = "TIP11";
			boxData.boxType = 2;
			boxData.spoken = "";
			boxData.title = "Learning More";
			body = "";
			body += "The PolyWobble game contains 45 polyhedra ranging from very simple to insanely fancy. Go to shapegarden.example to see hundreds more!";
			boxData.text = body;
			boxData = SetupTipButtons (boxData);
			TextBoxList.Add (boxData);



			// Sign boxes hold the text for the sign models placed in AddStaticModelsToList. Sign1
			// and Sign2 are single pages with only Exit, Sign4A and Sign4B form a two-page pair,
			// and Sign31 through Sign37 form a seven-page chain.
			boxData = new BoxData ();
			boxData.name = "Sign1";
			boxData.boxType = 2;
			boxData.spoken = "";
			boxData.title = "Great Stella Software";
			body = "";
			body += "The complex polyhedra in PolyWobble were created using";
			body += " a program called Great Stella.";
			body += " Check it out at Software3d.com";
			boxData.text = body;
			boxData.AButtonText = "Exit";
			boxData.BButtonText = "";
			boxData.XButtonText = "";
			boxData.YButtonText = "";
			TextBoxList.Add (boxData);

			boxData = new BoxData ();
			boxData.name = "Sign2";
			boxData.boxType = 2;
			boxData.spoken = "";
			boxData.title = "shapegarden.example";
			body = "";
			body += "Visit shapegarden.example for links to software and information pages on polyhedra, as well as";
			body += " instructions for creating your own polyhedron models.";
			boxData.text = body;
			boxData.AButtonText = "Exit";
			boxData.BButtonText = "";
			boxData.XButtonText = "";
			boxData.YButtonText = "";
			TextBoxList.Add (boxData);

			boxData = new BoxData ();
			boxData.name = "Sign4A";
			boxData.boxType = 2;
			boxData.spoken = "";
			boxData.title = "Discovering the Names";
			body = "";
			body += "As you move close to a polyhedron, it floats and spins. Press";
			body += " and hold the A button to learn its name... this lets you";
			body += " practice before taking the quizzes.";
			boxData.text = body;
			boxData.AButtonText = "Next";
			boxData.BButtonText = "";
			boxData.XButtonText = "Exit";
			boxData.YButtonText = "";
			TextBoxList.Add (boxData);

			boxData = new BoxData ();
			boxData.name = "Sign4B";
			boxData.boxType = 2;
			boxData.spoken = "";
			boxData.title = "Changing the Textures";
			body = "";
			body += "Once you have successfully completed Quiz 1, you can change the";
			body += " art applied to a particular polyhedron by clicking";
			if (Global.KeyboardInput) {
				body += " the spacebar or T button on your keyboard.";
			} else {
				body += " the bumper or trigger buttons on your controller.";
			}
			boxData.text = body;
			boxData.AButtonText = "Exit";
			// Sign4B ends its pair: A is Exit and B is Back, with no Next label, while Sign4A
			// before it offers Next and Exit.
			boxData.BButtonText = "Back";
			boxData.XButtonText = "";
			boxData.YButtonText = "";
			TextBoxList.Add (boxData);

			boxData = new BoxData ();
			boxData.name = "Sign31";
			boxData.boxType = 2;
			boxData.spoken = "";
			boxData.title = "Polyhedron Names";
			body = "";
			body += "Polyhedron names come from Greek roots.";
			body += " 'hedron' means faces or seats. 'tetra'";
			body += " means 4. 'hexa' = 6. 'octa' = 8. 'dodeca'";
			body += " = 'do' + 'deca' = 2+10 = 12. And, 'icosa' = 20.";
			boxData.text = body;
			// Sign31 opens its chain with Next and Exit but no Back, since no page comes before
			// it. Sign32 through Sign36 each carry Next, Back and Exit.
			boxData.AButtonText = "Next";
			boxData.BButtonText = "";
			boxData.XButtonText = "Exit";
			boxData.YButtonText = "";
			TextBoxList.Add (boxData);

			boxData = new BoxData ();
			boxData.name = "Sign32";
			boxData.boxType = 2;
			boxData.spoken = "";
			boxData.title = "Truncation and Snubbing";
			body = "";
			body += "To 'truncate' a polyhedra is to cut off its corners. To 'snub' a polyhedra is to explode and twist its faces and fill the gaps with triangles. ('tri' = 3.)";
			boxData.text = body;
			boxData.AButtonText = "Next";
			boxData.BButtonText = "Back";
			boxData.XButtonText = "Exit";
			boxData.YButtonText = "";
			TextBoxList.Add (boxData);

			boxData = new BoxData ();
			boxData.name = "Sign33";
			boxData.boxType = 2;
			boxData.spoken = "";
			boxData.title = "Stellation";
			body = "";
			body += "To 'stellate' a polyhedra, is to extend its faces until they meet to make a star.";
			boxData.text = body;
			boxData.AButtonText = "Next";
			boxData.BButtonText = "Back";
			boxData.XButtonText = "Exit";
			boxData.YButtonText = "";
			TextBoxList.Add (boxData);

			boxData = new BoxData ();
			boxData.name = "Sign34";
			boxData.boxType = 2;
			boxData.spoken = "";
			boxData.title = "Great and Small";
			body = "";
			body += "'great' and 'small' are often used in names if two polyhedra have the same types and numbers of faces.";
			boxData.text = body;
			boxData.AButtonText = "Next";
			boxData.BButtonText = "Back";
			boxData.XButtonText = "Exit";
			boxData.YButtonText = "";
			TextBoxList.Add (boxData);

			boxData = new BoxData ();
			boxData.name = "Sign35";
			boxData.boxType = 2;
			boxData.spoken = "";
			boxData.title = "Compounds";
			body = "";
			body += "To 'compound' a polyhedra is to take multiple copies and rotate them about a common center. '5 cubes' is an nice example of such a compound polyhedra.";
			boxData.text = body;
			boxData.AButtonText = "Next";
			boxData.BButtonText = "Back";
			boxData.XButtonText = "Exit";
			boxData.YButtonText = "";
			TextBoxList.Add (boxData);

			boxData = new BoxData ();
			boxData.name = "Sign36";
			boxData.boxType = 2;
			boxData.spoken = "";
			boxData.title = "More Roots";
			body = "";
			body += "'hemi' means half or partial and 'rhombi' = 4 sided but not square. 'ditrigonal' = 'di' + 'tri' + 'gon' = 2 + 3 sides = 6 sides. But, 'cubi' also means 6.";
			boxData.text = body;
			boxData.AButtonText = "Next";
			boxData.BButtonText = "Back";
			boxData.XButtonText = "Exit";
			boxData.YButtonText = "";
			TextBoxList.Add (boxData);

			boxData = new BoxData ();
			boxData.name = "Sign37";
			boxData.boxType = 2;
			boxData.spoken = "";
			boxData.title = "Confused?";
			body = "";
			body += "Even today experts argue about some polyhedron names. However, they are what they are, and the best plan is to just memorize them.";
			boxData.text = body;
			// Sign37 ends the chain by leaving A empty, so only Back and Exit are labelled on the
			// last page.
			boxData.AButtonText = "";
			boxData.BButtonText = "Back";
			boxData.XButtonText = "Exit";
			boxData.YButtonText = "";
			TextBoxList.Add (boxData);

			// TourWait1 and TourWaitX mirror the two quiz gating boxes. One names a single level,
			// the other asks for all levels, and both offer only Exit.
			boxData = new BoxData ();
			boxData.name = "TourWait1";
			boxData.boxType = 2;
			boxData.spoken = "";
			boxData.title = "Complete the Flatlands First";
			body = "";
			body += "You cannot take this tour until you have completed the";
			body += " Flatlands level of the game.";
			boxData.text = body;
			boxData.AButtonText = "Exit";
			boxData.BButtonText = "";
			boxData.XButtonText = "";
			boxData.YButtonText = "";
			TextBoxList.Add (boxData);

			boxData = new BoxData ();
			boxData.name = "TourWaitX";
			boxData.boxType = 2;
			boxData.spoken = "";
			boxData.title = "Complete Game Levels First";
			body = "";
			body += "You cannot take this tour until you have completed all";
			body += " levels of the game.";
			boxData.text = body;
			boxData.AButtonText = "Exit";
			boxData.BButtonText = "";
			boxData.XButtonText = "";
			boxData.YButtonText = "";
			TextBoxList.Add (boxData);

			boxData = new BoxData ();
			boxData.name = "TourIntro0";
			boxData.boxType = 2;
			boxData.spoken = "";
			boxData.title = "Welcome to the Garden";
			body = "";
			body += "Watch a 3 minute movie about the Poly Garden. You can also press X while walking around to get tips.";
			boxData.text = body;
			// On a keyboard A reads Next, and the box added right after, TourIntro0B, speaks to
			// keyboard and mouse users and labels A Play. On a controller TourIntro0 already reads
			// Play.
			if (Global.KeyboardInput) {
				boxData.AButtonText = "Next";
			} else {
				boxData.AButtonText = "Play";
			}
			boxData.BButtonText = "";
			boxData.XButtonText = "Exit";
			boxData.YButtonText = "";
			TextBoxList.Add (boxData);

			boxData = new BoxData ();
			boxData.name = "TourIntro0B";
			boxData.boxType = 2;
			boxData.spoken = "";
			boxData.title = "Corrections to the Tour Audio";
			body = "";
			body += "Keyboard/Mouse users of Polywobble click and hold the";
			body += " Left Mouse Button to see a polyhedron's name, and press the Spacebar or the T Key";
			body += " to change its texture.";
			boxData.text = body;
			boxData.AButtonText = "Play";
			boxData.BButtonText = "";
			boxData.XButtonText = "Exit";
			boxData.YButtonText = "";
			TextBoxList.Add (boxData);

			boxData = new BoxData ();
			boxData.name = "TourIntro1";
			boxData.boxType = 2;
			boxData.spoken = "";
			boxData.title = "Tour 1 - The Platonic Solids";
			body = "";
			body += "A 5 minute movie about the geometry and history of the Platonic Solids.";
			boxData.text = body;
			boxData.AButtonText = "Play";
			boxData.BButtonText = "";
			boxData.XButtonText = "Exit";
			boxData.YButtonText = "";
			TextBoxList.Add (boxData);

			boxData = new BoxData ();
			boxData.name = "TourIntro2";
			boxData.boxType = 2;
			boxData.spoken = "";
			boxData.title = "Tour 2 - The Archemedian Solids";
			body = "";
			body += "A 5 minute movie about the geometry and history of the Archemedian Solids.";
			boxData.text = body;
			boxData.AButtonText = "Play";
			boxData.BButtonText = "";
			boxData.XButtonText = "Exit";
			boxData.YButtonText = "";
			TextBoxList.Add (boxData);

			boxData = new BoxData ();
			boxData.name = "TourIntro3";
			boxData.boxType = 2;
			boxData.spoken = "";
			boxData.title = "Tour 3 - Interesting Polyhedra";
			body = "";
			body += "A 3 minute movie about some of the more interesting complex polyhedra.";
			boxData.text = body;
			boxData.AButtonText = "Play";
			boxData.BButtonText = "";
			boxData.XButtonText = "Exit";
			boxData.YButtonText = "";
			TextBoxList.Add (boxData);

			// MoviePause is the last box this method adds. Its body names mouse clicks or the A
			// and X buttons depending on the input mode, while its labels, Play and Exit, are the
			// same for both.
			boxData = new BoxData ();
			boxData.name = "MoviePause";
			boxData.boxType = 2;
			boxData.spoken = "";
			boxData.title = "Movie Paused";
			body = "";
			if (Global.KeyboardInput) {
				body += "Click Play to resume or Exit to exit.";
			} else {
				body += "Press A to resume or X to exit.";
			}
			boxData.text = body;
			boxData.AButtonText = "Play";
			boxData.BButtonText = "";
			boxData.XButtonText = "Exit";
			boxData.YButtonText = "";
			TextBoxList.Add (boxData);

		}


		/// <summary>
		/// Adds the level's fixed models to GameParts with coded positions: information robots,
		/// signs, a plate and a pad. Each part gets a model file, a first set of position, rotation
		/// and scale, and bounding box adjustments. Robots, the plate and the pad also get a second
		/// set, the signs do not. Two robot indices are captured into GizmoPart here.
		/// </summary>
		internal void AddStaticModelsToList(string levelName, Microsoft.Xna.Framework.Content.ContentManager Content) {
			name = levelName;
			GamePartData gamePartData;
	

			//------------- Info Gizmo and Sign ------------

			gamePartData = new GamePartData ();
			// GIZMO0 always has BarUp true. The other robots derive it from Progress.mLevelStatus,
			// so this one is the only robot whose BarUp does not depend on progress.
			gamePartData.name = "GIZMO0"; gamePartData.xFile = "infoBot";
			gamePartData.position1 = new Vector3 (2546.38f, 327f, -2545.10f); 
			gamePartData.rotation1 = new Vector3 (0.00f, 2.35f, 0.0f); 
			gamePartData.scale1 = new Vector3 (35.35f, 35.35f, 35.35f);
			gamePartData.adjustBoundingBoxScale = new Vector3 (1.0f, 1.0f, 1.0f);
			gamePartData.adjustBoundingBoxPosition = new Vector3 (0.0f, 0.0f, 0.0f);
			// For the robots the second set of position, rotation and scale is an exact copy of
			// the first set.
			gamePartData.position2 = new Vector3 (2546.38f, 327f, -2545.10f); 
			gamePartData.rotation2 = new Vector3 (0.00f, 2.35f, 0.0f); 
			gamePartData.scale2 = new Vector3 (35.35f, 35.35f, 35.35f);
			gamePartData.textureName = "TextInfo";
			gamePartData.BarUp = true;
			AddAGamePart (gamePartData);
			// FirstGizmo is Count - 1 read right after the Add, the index of GIZMO0. The robots
			// that follow are appended one after another, and there is no GIZMO4, so GIZMO5 lands
			// at FirstGizmo + 4, not + 5.
			GizmoPart.FirstGizmo = GameParts.Count - 1;

			gamePartData = new GamePartData ();
			gamePartData.name = "GIZMO1"; gamePartData.xFile = "infoBot";
			gamePartData.position1 = new Vector3 (2150.48f, 327f, -2550.64f); 
			gamePartData.rotation1 = new Vector3 (0.00f, -4.65f, 0.0f); 
			gamePartData.scale1 = new Vector3 (35.35f, 35.35f, 35.35f);
			gamePartData.adjustBoundingBoxScale = new Vector3 (1.0f, 1.0f, 1.0f);
			gamePartData.adjustBoundingBoxPosition = new Vector3 (0.0f, 0.0f, 0.0f);
			gamePartData.position2 = new Vector3 (2150.48f, 327f, -2550.64f); 
			gamePartData.rotation2 = new Vector3 (0.00f, -4.65f, 0.0f); 
			gamePartData.scale2 = new Vector3 (35.35f, 35.35f, 35.35f);
			gamePartData.textureName = "TextTour";
			// BarUp compares the status stored at index 1 with 10 using >=, so a stored 9 gives
			// false and 10 or more gives true. GIZMO1 and GIZMO5 use index 1. GIZMO2, GIZMO3,
			// GIZMO6 and GIZMO7 use index 4 with the same threshold.
			gamePartData.BarUp = Progress.mLevelStatus [1] >= 10;
			AddAGamePart (gamePartData);

			gamePartData = new GamePartData ();
			gamePartData.name = "GIZMO2"; gamePartData.xFile = "infoBot";
			gamePartData.position1 = new Vector3 (1749.85f, 327f, -2550.33f);
			gamePartData.rotation1 = new Vector3 (0.00f, -4.65f, 0.0f); 
			gamePartData.scale1 = new Vector3 (35.35f, 35.35f, 35.35f);
			gamePartData.adjustBoundingBoxScale = new Vector3 (1.0f, 1.0f, 1.0f);
			gamePartData.adjustBoundingBoxPosition = new Vector3 (0.0f, 0.0f, 0.0f);
			gamePartData.position2 = new Vector3 (1749.85f, 327f, -2550.33f);
			gamePartData.rotation2 = new Vector3 (0.00f, -4.65f, 0.0f); 
			gamePartData.scale2 = new Vector3 (35.35f, 35.35f, 35.35f);
			gamePartData.textureName = "TextTour";
			gamePartData.BarUp = Progress.mLevelStatus [4] >= 10;
			AddAGamePart (gamePartData);

			gamePartData = new GamePartData ();
			gamePartData.name = "GIZMO3"; gamePartData.xFile = "infoBot";
			gamePartData.position1 = new Vector3 (1350.40f, 327f, -2549.84f); 
			gamePartData.rotation1 = new Vector3 (0.00f, -4.65f, 0.0f); 
			gamePartData.scale1 = new Vector3 (35.35f, 35.35f, 35.35f);
			gamePartData.adjustBoundingBoxScale = new Vector3 (1.0f, 1.0f, 1.0f);
			gamePartData.adjustBoundingBoxPosition = new Vector3 (0.0f, 0.0f, 0.0f);
			gamePartData.position2 = new Vector3 (1350.40f, 327f, -2549.84f);
			gamePartData.rotation2 = new Vector3 (0.00f, -4.65f, 0.0f); 
			gamePartData.scale2 = new Vector3 (35.35f, 35.35f, 35.35f);
			// BarUp is set before textureName here, unlike in the other robot blocks. The two are
			// separate fields, so the order makes no difference.
			gamePartData.BarUp = Progress.mLevelStatus [4] >= 10;
			gamePartData.textureName = "TextTour";
			AddAGamePart (gamePartData);

			gamePartData = new GamePartData ();
			gamePartData.name = "GIZMO5"; gamePartData.xFile = "infoBot";
			gamePartData.position1 = new Vector3 (2250.44f, 327f, -350.37f); 
			gamePartData.rotation1 = new Vector3 (0.00f, -4.65f, 0.0f); 
			gamePartData.scale1 = new Vector3 (35.35f, 35.35f, 35.35f);
			gamePartData.adjustBoundingBoxScale = new Vector3 (1.0f, 1.0f, 1.0f);
			gamePartData.adjustBoundingBoxPosition = new Vector3 (0.0f, 0.0f, 0.0f);
			gamePartData.position2 = new Vector3 (2250.44f, 327f, -350.37f);
			gamePartData.rotation2 = new Vector3 (0.00f, -4.65f, 0.0f); 
			gamePartData.scale2 = new Vector3 (35.35f, 35.35f, 35.35f);
			gamePartData.textureName = "TextQuiz";
			gamePartData.BarUp = Progress.mLevelStatus [1] >= 10;
			AddAGamePart (gamePartData);
			// Quiz1Part is the index of GIZMO5, which is FirstGizmo + 4 because of the gap in the
			// robot names.
			GizmoPart.Quiz1Part = GameParts.Count - 1;

			gamePartData = new GamePartData ();
			gamePartData.name = "GIZMO6"; gamePartData.xFile = "infoBot";
			gamePartData.position1 = new Vector3 (1849.15f, 327f, -351.96f); 
			gamePartData.rotation1 = new Vector3 (0.00f, -4.65f, 0.0f); 
			gamePartData.scale1 = new Vector3 (35.35f, 35.35f, 35.35f);
			gamePartData.adjustBoundingBoxScale = new Vector3 (1.0f, 1.0f, 1.0f);
			gamePartData.adjustBoundingBoxPosition = new Vector3 (0.0f, 0.0f, 0.0f);
			gamePartData.position2 = new Vector3 (1849.15f, 327f, -351.96f);
			gamePartData.rotation2 = new Vector3 (0.00f, -4.65f, 0.0f); 
			gamePartData.scale2 = new Vector3 (35.35f, 35.35f, 35.35f);
			gamePartData.textureName = "TextQuiz";
			gamePartData.BarUp = Progress.mLevelStatus [4] >= 10;
			AddAGamePart (gamePartData);

			gamePartData = new GamePartData ();
			gamePartData.name = "GIZMO7"; gamePartData.xFile = "infoBot";
			gamePartData.position1 = new Vector3 (1449.510f, 327f, -350.25f); 
			gamePartData.rotation1 = new Vector3 (0.00f, -4.65f, 0.0f); 
			gamePartData.scale1 = new Vector3 (35.35f, 35.35f, 35.35f);
			gamePartData.adjustBoundingBoxScale = new Vector3 (1.0f, 1.0f, 1.0f);
			gamePartData.adjustBoundingBoxPosition = new Vector3 (0.0f, 0.0f, 0.0f);
			gamePartData.position2 = new Vector3 (1449.51f, 327f, -350.25f);
			gamePartData.rotation2 = new Vector3 (0.00f, -4.65f, 0.0f); 
			gamePartData.scale2 = new Vector3 (35.35f, 35.35f, 35.35f);
			gamePartData.textureName = "TextQuiz";
			gamePartData.BarUp = Progress.mLevelStatus [4] >= 10;
			AddAGamePart (gamePartData);

			gamePartData = new GamePartData ();
			// All four signs share the sign1 model and differ in texture, position and rotation.
			// Their bounding box scale is 0.5 on every axis, and only the first set of position,
			// rotation and scale is filled in.
			gamePartData.name = "SIGN1"; gamePartData.xFile = "sign1";
			gamePartData.position1 = new Vector3 (400.89f, 32f, -2049.44f); 
			gamePartData.rotation1 = new Vector3 (0.00f, -1.5625f, 0.0f); 
			gamePartData.scale1 = new Vector3 (35f, 35f, 35f);
			gamePartData.adjustBoundingBoxScale = new Vector3 (0.5f, 0.5f, 0.5f);
			gamePartData.adjustBoundingBoxPosition = new Vector3 (0.0f, 0.0f, 0.0f);
			gamePartData.textureName = "SignStella";
			AddAGamePart (gamePartData);

			gamePartData = new GamePartData ();
			gamePartData.name = "SIGN2"; gamePartData.xFile = "sign1";
			gamePartData.position1 = new Vector3 (401.780f, 32f, -1147.91f); 
			gamePartData.rotation1 = new Vector3 (0.00f, -1.5625f, 0.0f); 
			gamePartData.scale1 = new Vector3 (35f, 35f, 35f);
			gamePartData.adjustBoundingBoxScale = new Vector3 (0.5f, 0.5f, 0.5f);
			gamePartData.adjustBoundingBoxPosition = new Vector3 (0.0f, 0.0f, 0.0f);
			gamePartData.textureName = "SignPoly";
			AddAGamePart (gamePartData);

			gamePartData = new GamePartData ();
			gamePartData.name = "SIGN3"; gamePartData.xFile = "sign1";
			gamePartData.position1 = new Vector3 (2351.10f, 32f, -1901.92f); 
			gamePartData.rotation1 = new Vector3 (0.00f, 0.00f, 0.0f); 
			gamePartData.scale1 = new Vector3 (35f, 35f, 35f);
			gamePartData.adjustBoundingBoxScale = new Vector3 (0.5f, 0.5f, 0.5f);
			gamePartData.adjustBoundingBoxPosition = new Vector3 (0.0f, 0.0f, 0.0f);
			gamePartData.textureName = "SignNames";
			AddAGamePart (gamePartData);

			gamePartData = new GamePartData ();
			gamePartData.name = "SIGN4"; gamePartData.xFile = "sign1";
			// SIGN4 is placed at a height of 232 while the other signs stand at 32. SIGN3 and
			// SIGN4 have zero rotation, while SIGN1 and SIGN2 use -1.5625 about Y.
			gamePartData.position1 = new Vector3 (2350.64f, 232f, -401.860f); 
			gamePartData.rotation1 = new Vector3 (0.00f, 0.00f, 0.0f); 
			gamePartData.scale1 = new Vector3 (35f, 35f, 35f);
			gamePartData.adjustBoundingBoxScale = new Vector3 (0.5f, 0.5f, 0.5f);
			gamePartData.adjustBoundingBoxPosition = new Vector3 (0.0f, 0.0f, 0.0f);
			gamePartData.textureName = "SignViewing";
			AddAGamePart (gamePartData);
		
		

			gamePartData = new GamePartData ();
			// The plate's X rotation of -6.2832 is about -2π, a full turn, and its Y rotation of
			// -3.1416 is about -π, a half turn, when read as radians. The bounding box scale
			// stretches Y by 22.91 and shifts the box by (-4.27, -4.72, 6.48).
			gamePartData.name = "FLYINGCARPET1"; gamePartData.xFile = "plate";
			gamePartData.position1 = new Vector3 (198.1f, 198f, -200.9f); 
			gamePartData.rotation1 = new Vector3 (-6.2832f, -3.1416f, 0f); 
			gamePartData.scale1 = new Vector3 (4.45f, 4.86f, 4.56f);
			gamePartData.adjustBoundingBoxScale = new Vector3 (0.76f, 22.91f, 0.88f);
			gamePartData.adjustBoundingBoxPosition = new Vector3 (-4.27f, -4.72f, 6.48f);
			gamePartData.position2 = new Vector3 (198.1f, 198f, -200.9f); 
			gamePartData.rotation2 = new Vector3 (-6.2832f, -3.1416f, 0f); 
			gamePartData.scale2 = new Vector3 (4.45f, 4.86f, 4.56f);
			AddAGamePart (gamePartData);

			gamePartData = new GamePartData ();
			gamePartData.name = "PAD0"; gamePartData.xFile = "pad";
			// Unlike the robots, PAD0 has two different sets. The second position is 100 lower
			// (200 against 300) and shifted slightly in X and Z, its rotation turns from 0.2949 to
			// -0.0684, and its scale shrinks from about 2.3 to 1.5 on X and Z.
			gamePartData.position1 = new Vector3 (2814.28f, 300f, -2776.75f);	
			gamePartData.rotation1 = new Vector3 (0.00f, 0.2949f, 0f); 
			gamePartData.scale1 = new Vector3 (2.3f, 0.1f, 2.31f);
			gamePartData.adjustBoundingBoxScale = new Vector3 (1.0f, 1.0f, 1.0f);
			gamePartData.adjustBoundingBoxPosition = new Vector3 (0.0f, 0.0f, 0.0f);
			gamePartData.position2 = new Vector3 (2802.090f, 200f, -2800.54f);	
			gamePartData.rotation2 = new Vector3 (0.00f, -0.0684f, 0f);
			gamePartData.scale2 = new Vector3 (1.5f, 0.1f, 1.5f);
			AddAGamePart (gamePartData);


		}

		/// <summary>
		/// Adds the garden polyhedra, then five overlapping polywobble models at one spot, then an
		/// apple tree. Each poly block builds a fresh GamePartData and BoxData, sets the model, a
		/// display title, a texture pattern string, scale, position and rotation, and passes both
		/// to AddAGamePart. Indices and the transform of one poly are copied into BotLogic and
		/// PolywobbleAdjust along the way.
		/// </summary>
		internal void AddPolysToList(string levelName, Microsoft.Xna.Framework.Content.ContentManager Content) {
			GamePartData gamePartData;
			BoxData boxData;
			// scale, polyHeight, polyThirdPos and polyQuestionPos are locals shared by every
			// block. Each poly block reassigns all four before using them. The polywobble blocks
			// after the first do not reassign polyHeight and rely on the value carried over.
			float scale = 1.0f;
			float polyHeight = 0f;
			float polyThirdPos = 0f;
			float polyQuestionPos = 1.5f;
			// Every texturePatterns value is a block-specific prefix followed by one of these four
			// strings. The variants are the same slash-separated groups and differ only in whether
			// an asterisk comes before the first, second or third group, or appears in none of
			// them.
			string faceOrder = "/abcdef/ghijkl/mnopqr";
			string faceOrL = "/*abcdef/ghijkl/mnopqr";
			string faceOrJ = "/abcdef/*ghijkl/mnopqr";
			string faceOrP = "/abcdef/ghijkl/*mnopqr";

			name = levelName;

			// polyBase and boxBase are taken before the first poly is appended and are offset by
			// two. If AddAGamePart appends one entry, GARDENPOLY2, the first part added below,
			// lands at polyBase + 2 in GameParts, matching the number in its name.
			BotLogic.polyBase = GameParts.Count - 2;
			BotLogic.boxBase = TextBoxList.Count - 2;

			//---------  Great Icosicosidodecahedron ----------
			gamePartData = new GamePartData ();
			boxData = new BoxData ();
			gamePartData.name = "GARDENPOLY2"; gamePartData.xFile = "GIID";
			boxData.title = "Great Icosicosidodecahedron";
			// noCull is set on a subset of the polys: GARDENPOLY2, 5, 10, 12, 14, 29, 37 and 44.
			// The rest leave the field as GamePartData initialises it.
			gamePartData.texturePatterns = "YYRGOB" + faceOrder; gamePartData.noCull = true;
			scale = 20.0f;
			polyHeight = 61.38f;
			polyThirdPos = 65.38f;
			polyQuestionPos = 5f;
			gamePartData.position1 = new Vector3 (450f, polyHeight, -1400f);
			gamePartData.rotation1 = new Vector3 (0.00f, 0.0f, 0.0f);
			gamePartData.scale1 = new Vector3 (scale, scale, scale);
			// polyThirdPos on the part is a vector filled from two locals: X from polyQuestionPos
			// and Z from the local polyThirdPos. For GARDENPOLY2 that gives X = 5 and Z = 65.38,
			// and Y is not assigned here. polyQuestionsPos.X is a separate value per poly, 17
			// here.
			gamePartData.polyThirdPos.X = polyQuestionPos;
			gamePartData.polyThirdPos.Z = polyThirdPos;
			gamePartData.polyQuestionsPos.X = 17f;
			AddAGamePart (gamePartData, boxData);


			//--------- Great Stellated Truncated Dodecahedron ----------
			gamePartData = new GamePartData ();
			boxData = new BoxData ();
			gamePartData.name = "GARDENPOLY3"; gamePartData.xFile = "GSTD";
			boxData.title = "Great Stellated Truncated Dodecahedron";
			gamePartData.texturePatterns = "RYOPGB" + faceOrder;
			scale = 16.95f;
			polyHeight = 47.38f;
			polyThirdPos = 56.12f;
			polyQuestionPos = 5f;
			gamePartData.position1 = new Vector3 (450f, polyHeight, -1800f);
			// Rotations differ in size. Some are small, like this one, and others run past a full
			// turn, such as 20.8104 on GARDENPOLY4, which as radians is 20.8104 - 3 × 6.2832 ≈
			// 1.9608 and so gives the same orientation as that smaller angle.
			gamePartData.rotation1 = new Vector3 (0.1813f, 0.0813f, -0.2375f);
			gamePartData.scale1 = new Vector3 (scale, scale, scale);
			gamePartData.polyThirdPos.X = polyQuestionPos;
			gamePartData.polyThirdPos.Z = polyThirdPos;
			gamePartData.polyQuestionsPos.X = 17f;
			AddAGamePart (gamePartData, boxData);

			//---------------- Icositruncated Dodecadodecahedron ------------------
			gamePartData = new GamePartData ();
			boxData = new BoxData ();
			gamePartData.name = "GARDENPOLY4"; gamePartData.xFile = "ITDD";
			boxData.title = "Icositruncated Dodecadodecahedron";
			gamePartData.texturePatterns = "RGBYOP" + faceOrder;
			scale = 17f;
			polyHeight = 52f;
			polyThirdPos = 54f;
			polyQuestionPos = 5f;
			gamePartData.position1 = new Vector3 (550f, polyHeight, -2450f);
			gamePartData.rotation1 = new Vector3 (20.8104f, 20.6011f, 20.8604f);
			gamePartData.scale1 = new Vector3 (scale, scale, scale);
			gamePartData.polyThirdPos.X = polyQuestionPos;
			gamePartData.polyThirdPos.Z = polyThirdPos;
			gamePartData.polyQuestionsPos.X = 17f;
			AddAGamePart (gamePartData, boxData);

			//------------- Small Icosihemidodecahedron ---------------
			gamePartData = new GamePartData ();
			boxData = new BoxData ();
			gamePartData.name = "GARDENPOLY5"; gamePartData.xFile = "SIHD";
			boxData.title = "Small Icosihemidodecahedron";
			// GARDENPOLY5 uses faceOrL, the variant with the asterisk before the first group. It
			// is one of the few polys not built on plain faceOrder.
			gamePartData.texturePatterns = "RGBYOP" + faceOrL; 
			scale = 16.2f;
			polyHeight = 47.75f;
			polyThirdPos = 52.5f;
			polyQuestionPos = 5f;
			gamePartData.position1 = new Vector3 (700f, polyHeight, -750f);
			gamePartData.rotation1 = new Vector3 (20.1504f, 20.1504f, 20.0379f);
			gamePartData.scale1 = new Vector3 (scale, scale, scale);
			gamePartData.polyThirdPos.X = polyQuestionPos;
			gamePartData.polyThirdPos.Z = polyThirdPos;
			gamePartData.polyQuestionsPos.X = 17f;
			gamePartData.noCull = true;
			AddAGamePart (gamePartData, boxData);

			//--------- Great Stellated Dodecahedron ----------
			gamePartData = new GamePartData ();
			boxData = new BoxData ();
			gamePartData.name = "GARDENPOLY6"; gamePartData.xFile = "GSD";
			boxData.title = "Great Stellated Dodecahedron";
			// GARDENPOLY6 appends faceOrP, the variant with the asterisk before the third group,
			// to a five-letter prefix.
			gamePartData.texturePatterns = "YRGBP" + faceOrP;
			scale = 15.57f;
			polyHeight = 56.38f;
			polyThirdPos = 68.38f;
			polyQuestionPos = 5f;
			gamePartData.position1 = new Vector3 (700f, polyHeight, -1000f);
			gamePartData.rotation1 = new Vector3 (0.00f, 0.0f, 0f);
			gamePartData.scale1 = new Vector3 (scale, scale, scale);
			gamePartData.polyThirdPos.X = polyQuestionPos;
			gamePartData.polyThirdPos.Z = polyThirdPos;
			gamePartData.polyQuestionsPos.X = 15f;
			AddAGamePart (gamePartData, boxData);

			//--------- Great Icosahedron ----------
			gamePartData = new GamePartData ();
			boxData = new BoxData ();
			gamePartData.name = "GARDENPOLY7"; gamePartData.xFile = "GI";
			boxData.title = "Great Icosahedron";
			// GARDENPOLY7 appends faceOrJ, the variant with the asterisk before the second group.
			gamePartData.texturePatterns = "BGRYPO" + faceOrJ;
			scale = 19.61f;
			polyHeight = 50.25f;
			polyThirdPos = 61.5f;
			polyQuestionPos = 5f;
			gamePartData.position1 = new Vector3 (700f, polyHeight, -1300f);
			gamePartData.rotation1 = new Vector3 (0.0063f, -0.0281f, 0.3656f);
			gamePartData.scale1 = new Vector3 (scale, scale, scale);
			gamePartData.polyThirdPos.X = polyQuestionPos;
			gamePartData.polyThirdPos.Z = polyThirdPos;
			gamePartData.polyQuestionsPos.X = 19f;
			AddAGamePart (gamePartData, boxData);

			//--------- Great dodecahedron ----------
			gamePartData = new GamePartData ();
			boxData = new BoxData ();
			gamePartData.name = "GARDENPOLY8"; gamePartData.xFile = "GD";
			boxData.title = "Great Dodecahedron";
			gamePartData.texturePatterns = "BGPRYO" + faceOrP;
			scale = 19.71f;
			polyHeight = 51.12f;
			polyThirdPos = 60.69f;
			polyQuestionPos = 5f;
			gamePartData.position1 = new Vector3 (700f, polyHeight, -1600f);
			gamePartData.rotation1 = new Vector3 (0.8813f, 0.4531f, 0.4f);
			gamePartData.scale1 = new Vector3 (scale, scale, scale);
			gamePartData.polyThirdPos.X = polyQuestionPos;
			gamePartData.polyThirdPos.Z = polyThirdPos;
			gamePartData.polyQuestionsPos.X = 18f;
			AddAGamePart (gamePartData, boxData);

			//--------- Small Stellated Dodecahedron ----------
			gamePartData = new GamePartData ();
			boxData = new BoxData ();
			gamePartData.name = "GARDENPOLY9"; gamePartData.xFile = "SSD";
			boxData.title = "Small Stellated Dodecahedron";
			gamePartData.texturePatterns = "YRGB" + faceOrder;
			scale = 15.64f;
			polyHeight = 57.50f;
			polyThirdPos = 72.75f;
			polyQuestionPos = 5f;
			gamePartData.position1 = new Vector3 (710.0f, polyHeight, -1878.5f);
			gamePartData.rotation1 = new Vector3 (0.00f, 0.0f, 0f);
			gamePartData.scale1 = new Vector3 (scale, scale, scale);
			gamePartData.polyThirdPos.X = polyQuestionPos;
			gamePartData.polyThirdPos.Z = polyThirdPos;
			gamePartData.polyQuestionsPos.X = 14f;
			AddAGamePart (gamePartData, boxData);

			//--------- Great Rhombihexahedron ----------
			gamePartData = new GamePartData ();
			boxData = new BoxData ();
			gamePartData.name = "GARDENPOLY10"; gamePartData.xFile = "GRH";
			boxData.title = "Great Rhombihexahedron";
			// GARDENPOLY10 has the shortest prefix, two letters, followed by faceOrP. At 23.48 it
			// also has the largest scale among the small polys.
			gamePartData.texturePatterns = "YR" + faceOrP;
			scale = 23.48f;
			polyHeight = 50.78f;
			polyThirdPos = 74.12f;
			polyQuestionPos = 5f;
			gamePartData.position1 = new Vector3 (700f, polyHeight, -2200f);
			gamePartData.rotation1 = new Vector3 (-.1265f, .8109f, -0.6008f);
			gamePartData.scale1 = new Vector3 (scale, scale, scale);
			gamePartData.polyThirdPos.X = polyQuestionPos;
			gamePartData.polyThirdPos.Z = polyThirdPos;
			gamePartData.polyQuestionsPos.X = 18f;
			gamePartData.noCull = true;
			AddAGamePart (gamePartData, boxData);


			//------------- Cubitruncated Cuboctahedron ---------------
			gamePartData = new GamePartData ();
			boxData = new BoxData ();
			gamePartData.name = "GARDENPOLY11"; gamePartData.xFile = "CTCO";
			boxData.title = "Cubitruncated Cuboctahedron";
			gamePartData.texturePatterns = "RGBYOP" + faceOrder;
			scale = 16.5f;
			polyHeight = 48.56f;
			polyThirdPos = 51.75f;
			polyQuestionPos = 5f;
			gamePartData.position1 = new Vector3 (750f, polyHeight, -450f);
			gamePartData.rotation1 = new Vector3 (21.8891f, 22.4392f, 21.1829f);
			gamePartData.scale1 = new Vector3 (scale, scale, scale);
			gamePartData.polyThirdPos.X = polyQuestionPos;
			gamePartData.polyThirdPos.Z = polyThirdPos;
			gamePartData.polyQuestionsPos.X = 17f;
			AddAGamePart (gamePartData, boxData);


			//------------- Great Dodecahemidodecahedron ---------------
			gamePartData = new GamePartData ();
			boxData = new BoxData ();
			gamePartData.name = "GARDENPOLY12"; gamePartData.xFile = "GDHD";
			boxData.title = "Great Dodecahemidodecahedron";
			gamePartData.noCull = true;
			gamePartData.texturePatterns = "RGBYOP" + faceOrder;
			scale = 16f;
			polyHeight = 43.69f;
			polyThirdPos = 51.19f;
			polyQuestionPos = 5f;
			gamePartData.position1 = new Vector3 (850f, polyHeight, -2450f);
			gamePartData.rotation1 = new Vector3 (-0.1f, -0.1f, 0.1562f);
			gamePartData.scale1 = new Vector3 (scale, scale, scale);
			gamePartData.polyThirdPos.X = polyQuestionPos;
			gamePartData.polyThirdPos.Z = polyThirdPos;
			gamePartData.polyQuestionsPos.X = 18f;
			AddAGamePart (gamePartData, boxData);

			//------------- Great Icosidodecahedron ---------------
			gamePartData = new GamePartData ();
			boxData = new BoxData ();
			gamePartData.name = "GARDENPOLY13"; gamePartData.xFile = "GID";
			boxData.title = "Great Icosidodecahedron";
			gamePartData.texturePatterns = "RGBYOP" + faceOrJ;
			scale = 15.8f;
			polyHeight = 47f;
			polyThirdPos = 49.38f;
			polyQuestionPos = 5f;
			gamePartData.position1 = new Vector3 (950f, polyHeight, -850f);
			gamePartData.rotation1 = new Vector3 (25.7855f, 25.523f, 25.9605f);
			gamePartData.scale1 = new Vector3 (scale, scale, scale);
			gamePartData.polyThirdPos.X = polyQuestionPos;
			gamePartData.polyThirdPos.Z = polyThirdPos;
			gamePartData.polyQuestionsPos.X = 18f;
			AddAGamePart (gamePartData, boxData);

			//------------- Great Icosihemidodecahedron ---------------
			gamePartData = new GamePartData ();
			boxData = new BoxData ();
			gamePartData.name = "GARDENPOLY14"; gamePartData.xFile = "GIHD";
			boxData.title = "Great Icosihemidodecahedron";
			gamePartData.texturePatterns = "RGBYOP" + faceOrP;
			gamePartData.noCull = true;
			scale = 15.58f;
			polyHeight = 45.38f;
			polyThirdPos = 49.88f;
			polyQuestionPos = 5f;
			gamePartData.position1 = new Vector3 (950f, polyHeight, -1450f);
			gamePartData.rotation1 = new Vector3 (18.1753f, 18.0378f, 18.0878f);
			gamePartData.scale1 = new Vector3 (scale, scale, scale);
			gamePartData.polyThirdPos.X = polyQuestionPos;
			gamePartData.polyThirdPos.Z = polyThirdPos;
			gamePartData.polyQuestionsPos.X = 18f;
			AddAGamePart (gamePartData, boxData);


			//---------Small Snub Icosicosidodecahedron ---------------
			gamePartData = new GamePartData ();
			boxData = new BoxData ();
			gamePartData.name = "GARDENPOLY15"; gamePartData.xFile = "SSIID";
			boxData.title = "Small Snub Icosicosidodecahedron";
			gamePartData.texturePatterns = "RGBYOP" + faceOrder;
			scale = 16.63f;
			polyHeight = 50.75f;
			polyThirdPos = 52.25f;
			polyQuestionPos = 5f;
			gamePartData.position1 = new Vector3 (1000f, polyHeight, -1900f);
			gamePartData.rotation1 = new Vector3 (.4875f, .400f, .0875f);
			gamePartData.scale1 = new Vector3 (scale, scale, scale);
			gamePartData.polyThirdPos.X = polyQuestionPos;
			gamePartData.polyThirdPos.Z = polyThirdPos;
			gamePartData.polyQuestionsPos.X = 17f;
			AddAGamePart (gamePartData, boxData);

			//--------- Great Truncated Icosidodecahedron ----------
			gamePartData = new GamePartData ();
			boxData = new BoxData ();
			gamePartData.name = "GARDENPOLY16"; gamePartData.xFile = "GTID";
			boxData.title = "Great Truncated Icosidodecahedron";
			gamePartData.texturePatterns = "GRB/*YRY" + faceOrder;
			scale = 18.78f;
			polyHeight = 52.12f;
			polyThirdPos = 56.88f;
			polyQuestionPos = 5f;
			gamePartData.position1 = new Vector3 (1000f, polyHeight, -2200f);
			gamePartData.rotation1 = new Vector3 (-0.025f, 0.1625f, 0.275f);
			gamePartData.scale1 = new Vector3 (scale, scale, scale);
			gamePartData.polyThirdPos.X = polyQuestionPos;
			gamePartData.polyThirdPos.Z = polyThirdPos;
			gamePartData.polyQuestionsPos.X = 17f;
			AddAGamePart (gamePartData, boxData);

			//--------- Great Ditrigonal Icosidodecahedron ----------
			gamePartData = new GamePartData ();
			boxData = new BoxData ();
			gamePartData.name = "GARDENPOLY17"; gamePartData.xFile = "GDTID";
			boxData.title = "Great Ditrigonal Icosidodecahedron";
			gamePartData.texturePatterns = "RGBYOP" + faceOrder;
			scale = 16.28f;
			polyHeight = 41.88f;
			polyThirdPos = 51.38f;
			polyQuestionPos = 5f;
			gamePartData.position1 = new Vector3 (1150f, polyHeight, -2450f);
			gamePartData.rotation1 = new Vector3 (21.8057f, 22.3292f, 22.2773f);
			gamePartData.scale1 = new Vector3 (scale, scale, scale);
			gamePartData.polyThirdPos.X = polyQuestionPos;
			gamePartData.polyThirdPos.Z = polyThirdPos;
			gamePartData.polyQuestionsPos.X = 18f;
			AddAGamePart (gamePartData, boxData);

			//---------------- Snub Dodecahedron ------------------
			gamePartData = new GamePartData ();
			boxData = new BoxData ();
			gamePartData.name = "GARDENPOLY18"; gamePartData.xFile = "SnubDodeca";
			boxData.title = "Snub Dodecahedron";
			// The large polys, from the SnubDodeca model on, use scale 90, height 147,
			// polyQuestionPos 1.5 and zero rotation. Their polyQuestionsPos.X values run near 100
			// rather than the 14 to 19 used by the small polys at scales of about 15 to 23.
			gamePartData.texturePatterns = "RYPGBO/RY" + faceOrder;
			scale = 90f;
			polyHeight = 147f;
		    polyThirdPos = 147f;
			polyQuestionPos = 1.5f;
			gamePartData.position1 = new Vector3 (1350f, polyHeight, -700f);
			gamePartData.rotation1 = new Vector3 (0f, 0f, 0f);
			gamePartData.scale1 = new Vector3 (scale, scale, scale);
			gamePartData.polyThirdPos.X = polyQuestionPos;
			gamePartData.polyThirdPos.Z = polyThirdPos;
			gamePartData.polyQuestionsPos.X = 102f;
			AddAGamePart (gamePartData, boxData);

			//-------------Small Rhombicosadodecahedron ---------------
			gamePartData = new GamePartData ();
			boxData = new BoxData ();
			gamePartData.name = "GARDENPOLY19"; gamePartData.xFile = "SmRhombiIcosaDodeca";
			boxData.title = "Small Rhombicosadodecahedron";
			gamePartData.texturePatterns = "RRGY/CDQUV" + faceOrder;
			scale = 90f;
			polyHeight = 147f;
			polyThirdPos = 147f;
			polyQuestionPos = 1.5f;
			gamePartData.position1 = new Vector3 (1350f, polyHeight, -1000f);
			gamePartData.rotation1 = new Vector3 (0f, 0f, 0f);
			gamePartData.scale1 = new Vector3 (scale, scale, scale);
			gamePartData.polyThirdPos.X = polyQuestionPos;
			gamePartData.polyThirdPos.Z = polyThirdPos;
			gamePartData.polyQuestionsPos.X = 102f;
			AddAGamePart (gamePartData, boxData);

			//--------------Great Rhombicosadodecahedron ---------------
			gamePartData = new GamePartData ();
			boxData = new BoxData ();
			gamePartData.name = "GARDENPOLY20"; gamePartData.xFile = "GtRhombiIcosaDodeca";
			boxData.title = "Great Rhombicosadodecahedron";
			gamePartData.texturePatterns = "BRY" + faceOrder;
			scale = 90f;
			polyHeight = 147f;
			polyThirdPos = 147f;
			polyQuestionPos = 1.5f;
			gamePartData.position1 = new Vector3 (1350f, polyHeight, -1300f);
			gamePartData.rotation1 = new Vector3 (0f, 0f, 0f);
			gamePartData.scale1 = new Vector3 (scale, scale, scale);
			gamePartData.polyThirdPos.X = polyQuestionPos;
			gamePartData.polyThirdPos.Z = polyThirdPos;
			gamePartData.polyQuestionsPos.X = 104f;
			AddAGamePart (gamePartData, boxData);

			//--------------Icosadodechedron ---------------
			gamePartData = new GamePartData ();
			boxData = new BoxData ();
			gamePartData.name = "GARDENPOLY21"; gamePartData.xFile = "IcosaDodeca";
			boxData.title = "Icosadodechedron";
			gamePartData.texturePatterns = "BBO/*CDUV" + faceOrder;
			scale = 90f;
			polyHeight = 147f;
			polyThirdPos = 147f;
			polyQuestionPos = 1.5f;
			gamePartData.position1 = new Vector3 (1350f, polyHeight, -1550f);
			gamePartData.rotation1 = new Vector3 (0f, 0f, 0f);
			gamePartData.scale1 = new Vector3 (scale, scale, scale);
			gamePartData.polyThirdPos.X = polyQuestionPos;
			gamePartData.polyThirdPos.Z = polyThirdPos;
			gamePartData.polyQuestionsPos.X = 107f;
			AddAGamePart (gamePartData, boxData);

			//---------------- Great Truncated Dodecahedron ------------------
			gamePartData = new GamePartData ();
			boxData = new BoxData ();
			gamePartData.name = "GARDENPOLY22"; gamePartData.xFile = "GTD";
			boxData.title = "Great Truncated Dodecahedron";
			gamePartData.texturePatterns = "RGBYOP" + faceOrder;
			scale = 19.48f;
			polyHeight = 58.75f;
			polyThirdPos = 61f;
			polyQuestionPos = 5f;
			gamePartData.position1 = new Vector3 (1350f, polyHeight, -1900f);
			gamePartData.rotation1 = new Vector3 (23.2654f, 24.3591f, 22.8029f);
			gamePartData.scale1 = new Vector3 (scale, scale, scale);
			gamePartData.polyThirdPos.X = polyQuestionPos;
			gamePartData.polyThirdPos.Z = polyThirdPos;
			gamePartData.polyQuestionsPos.X = 17f;
			AddAGamePart (gamePartData, boxData);

			//---------------- Five Tetrahedra ------------------
			gamePartData = new GamePartData ();
			boxData = new BoxData ();
			gamePartData.name = "GARDENPOLY23";  gamePartData.xFile = "T5";
			boxData.title = "Five Tetrahedra";
			gamePartData.texturePatterns = "RGBYOP" + faceOrder;
			scale = 20.35f;
			polyHeight = 55.25f;
			polyThirdPos = 67.69f;
			polyQuestionPos = 5f;
			// polyText is declared partway through the method and reused for GARDENPOLY24. These
			// two polys are the only ones whose BoxData gets a text body, while every other poly
			// box carries just a title.
			string polyText = "";
			polyText += "Five Tetrahedra text";
			boxData.text = polyText;
			gamePartData.position1 = new Vector3(1350f, polyHeight, -2200f);
			gamePartData.rotation1 = new Vector3 (0.1125f, -0.0062f, 0.0844f);
			gamePartData.scale1 = new Vector3 (scale, scale, scale);
			gamePartData.polyThirdPos.X = polyQuestionPos;
			gamePartData.polyThirdPos.Z = polyThirdPos;
			gamePartData.polyQuestionsPos.X = 18f;
			AddAGamePart (gamePartData, boxData);	

			//---------------- Small Ditrigonal Icosidodecahedron ------------------
			gamePartData = new GamePartData ();
			boxData = new BoxData ();
			gamePartData.name = "GARDENPOLY24"; gamePartData.xFile = "SDTID";
			boxData.title = "Small Ditrigonal Icosidodecahedron";
			gamePartData.texturePatterns = "RGBYOP" + faceOrder;
			scale = 20f;
			polyHeight = 50.75f;
			polyThirdPos = 65.38f;
			polyQuestionPos = 5f;
			polyText = "";
			polyText += "Small Ditrigonal Icosidodecahedron text";
			boxData.text = polyText;
			gamePartData.position1 = new Vector3(1550f, polyHeight, -2450f);
			gamePartData.rotation1 = new Vector3 (-0.0563f, 0.0187f, 0.0688f);
			gamePartData.scale1 = new Vector3 (scale, scale, scale);
			gamePartData.polyThirdPos.X = polyQuestionPos;
			gamePartData.polyThirdPos.Z = polyThirdPos;
			gamePartData.polyQuestionsPos.X = 18f;
			AddAGamePart (gamePartData, boxData);


			//---------------- Snub Cube ------------------
			gamePartData = new GamePartData ();
			boxData = new BoxData ();
			gamePartData.name = "GARDENPOLY25"; gamePartData.xFile = "SnubCube";
			boxData.title = "Snub Cube";
			// This prefix holds several slash-separated groups, one of them marked with an
			// asterisk, ahead of faceOrder. The whole string is passed through unchanged for the
			// part to interpret.
			gamePartData.texturePatterns = "GYRBO/50/*HJ/Q6/FE" + faceOrder;
			scale = 90f;
			polyHeight = 147f;
			polyThirdPos = 155f;
			polyQuestionPos = 1.5f;
			gamePartData.position1 = new Vector3(1700f, polyHeight, -700f);
			gamePartData.rotation1 = new Vector3 (0f, 0f, 0f);
			gamePartData.scale1 = new Vector3 (scale, scale, scale);
			gamePartData.polyThirdPos.X = polyQuestionPos;
			gamePartData.polyThirdPos.Z = polyThirdPos;
			gamePartData.polyQuestionsPos.X = 92f;
			AddAGamePart (gamePartData, boxData);	

			//--------------Great Rhombicuboctahedron ---------------
			gamePartData = new GamePartData ();
			boxData = new BoxData ();
			gamePartData.name = "GARDENPOLY26"; gamePartData.xFile = "GtRhombiCubOcta";
			boxData.title = "Great Rhombicuboctahedron";
			gamePartData.texturePatterns = "RGY" + faceOrder;
			scale = 90f;
			polyHeight = 147f;
			polyThirdPos = 154f;
			polyQuestionPos = 1.5f;
			gamePartData.position1 = new Vector3 (1700f, polyHeight, -1000f);
			gamePartData.rotation1 = new Vector3 (0f, 0f, 0f);
			gamePartData.scale1 = new Vector3 (scale, scale, scale);
			gamePartData.polyThirdPos.X = polyQuestionPos;
			gamePartData.polyThirdPos.Z = polyThirdPos;
			gamePartData.polyQuestionsPos.X = 88f;
			AddAGamePart (gamePartData, boxData);

			//-------------Small Rhombicuboctahedron ---------------
			gamePartData = new GamePartData ();
			boxData = new BoxData ();
			gamePartData.name = "GARDENPOLY27"; gamePartData.xFile = "SmRhombiCubOcta";
			boxData.title = "Small Rhombicuboctahedron";
			gamePartData.texturePatterns = "YR/05/6Q/JH/*EF/GB/GY/XW/WX" + faceOrder;
			scale = 90f;
			polyHeight = 147f;
			polyThirdPos = 154f;
			polyQuestionPos = 1.5f;
			gamePartData.position1 = new Vector3 (1700f, polyHeight, -1300f);
			gamePartData.rotation1 = new Vector3 (0f, 0f, 0f);
			gamePartData.scale1 = new Vector3 (scale, scale, scale);
			gamePartData.polyThirdPos.X = polyQuestionPos;
			gamePartData.polyThirdPos.Z = polyThirdPos;
			gamePartData.polyQuestionsPos.X = 93f;
			AddAGamePart (gamePartData, boxData);

			//--------------Cuboctahedron ---------------
			gamePartData = new GamePartData ();
			boxData = new BoxData ();
			gamePartData.name = "GARDENPOLY28"; gamePartData.xFile = "CubeOcta";
			boxData.title = "Cuboctahedron";
			gamePartData.texturePatterns = "RY/*05/6Q/JH/EF/GB/GY/XW/WX" + faceOrder;
			scale = 90f;
			polyHeight = 147f;
			// GARDENPOLY28 differs from GARDENPOLY27 mainly in the prefix, where the asterisk sits
			// on the first group after "RY", and in polyThirdPos, 162 against 154.
			polyThirdPos = 162f;
			polyQuestionPos = 1.5f;
			gamePartData.position1 = new Vector3 (1700f, polyHeight, -1550f);
			gamePartData.rotation1 = new Vector3 (0f, 0f, 0f);
			gamePartData.scale1 = new Vector3 (scale, scale, scale);
			gamePartData.polyThirdPos.X = polyQuestionPos;
			gamePartData.polyThirdPos.Z = polyThirdPos;
			gamePartData.polyQuestionsPos.X = 78f;
			AddAGamePart (gamePartData, boxData);


			//------------- Small Dodecahemicosahedron ---------------
			gamePartData = new GamePartData ();
			boxData = new BoxData ();
			gamePartData.name = "GARDENPOLY29";  gamePartData.xFile = "SDHI";
			boxData.title = "Small Dodecahemicosahedron";
			gamePartData.texturePatterns = "RGBYOP" + faceOrder;
			gamePartData.noCull = true;
			scale = 18.48f;
			polyHeight = 51.25f;
			polyThirdPos = 60f;
			polyQuestionPos = 5f;
			gamePartData.position1 = new Vector3(1700f, polyHeight, -1900f);
			gamePartData.rotation1 = new Vector3 (35.8125f, 35.925f, 35.7125f);
			gamePartData.scale1 = new Vector3 (scale, scale, scale);
			gamePartData.polyThirdPos.X = polyQuestionPos;
			gamePartData.polyThirdPos.Z = polyThirdPos;
			gamePartData.polyQuestionsPos.X = 17f;
			AddAGamePart (gamePartData, boxData);

			//---------------- Five Octahedra ------------------
			gamePartData = new GamePartData ();
			boxData = new BoxData ();
			gamePartData.name = "GARDENPOLY30";  gamePartData.xFile = "O5";
			boxData.title = "Five Octahedra";
			gamePartData.texturePatterns = "RGBYOP" + faceOrder;
			scale = 18.75f;
			polyHeight = 62.75f;
			polyThirdPos = 66.875f;
			polyQuestionPos = 5f;
			gamePartData.position1 = new Vector3(1700f, polyHeight, -2200f);
			gamePartData.rotation1 = new Vector3 (0.925f, 0.1f, -0.4625f);
			gamePartData.scale1 = new Vector3 (scale, scale, scale);
			gamePartData.polyThirdPos.X = polyQuestionPos;
			gamePartData.polyThirdPos.Z = polyThirdPos;
			gamePartData.polyQuestionsPos.X = 16f;
			AddAGamePart (gamePartData, boxData);

			//--------------Truncated Icosahedron ---------------
			gamePartData = new GamePartData ();
			boxData = new BoxData ();
			gamePartData.name = "GARDENPOLY31"; gamePartData.xFile = "TruncIcosa";
			boxData.title = "Truncated Icosahedron";
			gamePartData.texturePatterns = "YRGOPB/*XW" + faceOrder;
			scale = 90f;
			polyHeight = 147f;
			polyThirdPos = 147f;
			polyQuestionPos = 1.5f;
			gamePartData.position1 = new Vector3 (1900f, polyHeight, -700f);
			gamePartData.rotation1 = new Vector3 (0f, 0f, 0f);
			gamePartData.scale1 = new Vector3 (scale, scale, scale);
			gamePartData.polyThirdPos.X = polyQuestionPos;
			gamePartData.polyThirdPos.Z = polyThirdPos;
			gamePartData.polyQuestionsPos.X = 104f;
			AddAGamePart (gamePartData, boxData);

			//--------------Truncated Dodecahedron ---------------
			gamePartData = new GamePartData ();
			boxData = new BoxData ();
			gamePartData.name = "GARDENPOLY32"; gamePartData.xFile = "TruncDodeca";
			boxData.title = "Truncated Dodecahedron";
			gamePartData.texturePatterns = "ORBGPY" + faceOrder;
			scale = 90f;
			polyHeight = 147f;
			polyThirdPos = 147f;
			polyQuestionPos = 1.5f;
			gamePartData.position1 = new Vector3 (1900f, polyHeight, -1000f);
			gamePartData.rotation1 = new Vector3 (0f, 0f, 0f);
			gamePartData.scale1 = new Vector3 (scale, scale, scale);
			gamePartData.polyThirdPos.X = polyQuestionPos;
			gamePartData.polyThirdPos.Z = polyThirdPos;
			gamePartData.polyQuestionsPos.X = 105f;
			AddAGamePart (gamePartData, boxData);


			//--------------Truncated Octahedron ---------------
			gamePartData = new GamePartData ();
			boxData = new BoxData ();
			gamePartData.name = "GARDENPOLY33"; gamePartData.xFile = "TruncOcta";
			boxData.title = "Truncated Octahedron";
			gamePartData.texturePatterns = "RGY" + faceOrder;
			scale = 90f;
			polyHeight = 147f;
			polyThirdPos = 151f;
			polyQuestionPos = 1.5f;
			gamePartData.position1 = new Vector3 (1900f, polyHeight, -1300f);
			gamePartData.rotation1 = new Vector3 (0f, 0f, 0f);
			gamePartData.scale1 = new Vector3 (scale, scale, scale);
			gamePartData.polyThirdPos.X = polyQuestionPos;
			gamePartData.polyThirdPos.Z = polyThirdPos;
			gamePartData.polyQuestionsPos.X = 96f;
			AddAGamePart (gamePartData, boxData);

			//-------------Truncated Cube ---------------
			gamePartData = new GamePartData ();
			boxData = new BoxData ();
			gamePartData.name = "GARDENPOLY34"; gamePartData.xFile = "TruncCube";
			boxData.title = "Truncated Cube";
			gamePartData.texturePatterns = "YRGB" + faceOrder;
			scale = 90f;
			polyHeight = 147f;
			polyThirdPos = 167f;
			polyQuestionPos = 1.5f;
			gamePartData.position1 = new Vector3 (1900f, polyHeight, -1550f);
			gamePartData.rotation1 = new Vector3 (0f, 0f, 0f);
			gamePartData.scale1 = new Vector3 (scale, scale, scale);
			gamePartData.polyThirdPos.X = polyQuestionPos;
			gamePartData.polyThirdPos.Z = polyThirdPos;
			gamePartData.polyQuestionsPos.X = 74f;
			AddAGamePart (gamePartData, boxData);

			//---------------- Five Dodecahedra ------------------
			gamePartData = new GamePartData ();
			boxData = new BoxData ();
			gamePartData.name = "GARDENPOLY35"; gamePartData.xFile = "D5";
			boxData.title = "Five Dodecahedra";
			gamePartData.texturePatterns = "RGBYOP" + faceOrder;
			scale = 17.29f;
			polyHeight = 55.38f;
			polyThirdPos = 55.5f;
			polyQuestionPos = 5f;
			gamePartData.position1 = new Vector3(1900f, polyHeight, -2200f);
			gamePartData.rotation1 = new Vector3 (0f, 0f, -0.1359f);
			gamePartData.scale1 = new Vector3 (scale, scale, scale);
			gamePartData.polyThirdPos.X = polyQuestionPos;
			gamePartData.polyThirdPos.Z = polyThirdPos;
			gamePartData.polyQuestionsPos.X = 17f;
			AddAGamePart (gamePartData, boxData);

			//---------------- Trunctated Tetrahedron ------------------
			gamePartData = new GamePartData ();
			boxData = new BoxData ();
			gamePartData.name = "GARDENPOLY36"; gamePartData.xFile = "TruncTetra";
			boxData.title = "Trunctated Tetrahedron";
			gamePartData.texturePatterns = "RYGB" + faceOrder;
			scale = 90f;
			polyHeight = 147f;
			polyThirdPos = 147f;
			polyQuestionPos = 1.5f;
			gamePartData.position1 = new Vector3 (1950f, polyHeight, -1850f);
			gamePartData.rotation1 = new Vector3 (0f, 0f, 0f);
			gamePartData.scale1 = new Vector3 (scale, scale, scale);
			gamePartData.polyThirdPos.X = polyQuestionPos;
			gamePartData.polyThirdPos.Z = polyThirdPos;
			gamePartData.polyQuestionsPos.X = 98f;
			AddAGamePart (gamePartData, boxData);


			//------------- Great Rhombidodecahedron ---------------
			gamePartData = new GamePartData ();
			boxData = new BoxData ();
			gamePartData.name = "GARDENPOLY37"; gamePartData.xFile = "GRD";
			boxData.title = "Great Rhombidodecahedron";
			gamePartData.texturePatterns = "RGBYOP" + faceOrder;
			gamePartData.noCull = true;
			scale = 17.45f;
			polyHeight = 53f;
			polyThirdPos = 55.25f;
			polyQuestionPos = 5f;
			gamePartData.position1 = new Vector3(2050f, polyHeight, -2450f);
			gamePartData.rotation1 = new Vector3 (.325f, .1063f, -0.4312f);
			gamePartData.scale1 = new Vector3 (scale, scale, scale);
			gamePartData.polyThirdPos.X = polyQuestionPos;
			gamePartData.polyThirdPos.Z = polyThirdPos;
			gamePartData.polyQuestionsPos.X = 18f;
			AddAGamePart (gamePartData, boxData);


			//---------------- Five Cubes ------------------
			gamePartData = new GamePartData ();
			boxData = new BoxData ();
			gamePartData.name = "GARDENPOLY38"; gamePartData.xFile = "C5";
			boxData.title = "Five Cubes";
			gamePartData.texturePatterns = "BGPRY" + faceOrder;
			scale = 20.25f;
			polyHeight = 50.5f;
			polyThirdPos = 62.56f;
			polyQuestionPos = 5f;
			gamePartData.position1 = new Vector3(2200f, polyHeight, -2200f);
			gamePartData.rotation1 = new Vector3 (17.7034f, 21.4899f, 17.4941f);
			gamePartData.scale1 = new Vector3 (scale, scale, scale);
			gamePartData.polyThirdPos.X = polyQuestionPos;
			gamePartData.polyThirdPos.Z = polyThirdPos;
			gamePartData.polyQuestionsPos.X = 18f;
			AddAGamePart (gamePartData, boxData);

			//--------------Icosahedron ---------------
			gamePartData = new GamePartData ();
			boxData = new BoxData ();
			gamePartData.name = "GARDENPOLY39"; gamePartData.xFile = "icosaNew";
			boxData.title = "Icosahedron";
			gamePartData.texturePatterns = "RGBOY/s/*7/8/9/0/6/J/S" + faceOrder;
			scale = 90f;
			// The polys built from the icosaNew, dodecaNew, octaNew, cubeNew and tetraNew models
			// stand higher, at 218 to 247, all at X = 2250. The hexahedron and the tetrahedron use
			// smaller scales, 70 and 60, than the others' 90.
			polyHeight = 247f;
			polyThirdPos = 252f;
			polyQuestionPos = 1.5f;
			gamePartData.position1 = new Vector3 (2250f, polyHeight, -650f);
			gamePartData.rotation1 = new Vector3 (0f, 0f, 0f);
			gamePartData.scale1 = new Vector3 (scale, scale, scale);
			gamePartData.polyThirdPos.X = polyQuestionPos;
			gamePartData.polyThirdPos.Z = polyThirdPos;
			gamePartData.polyQuestionsPos.X = 94f;
			AddAGamePart (gamePartData, boxData);
			// Vector3 is a struct, so this copies position1 and then changes only the copy's Y.
			// BotLogic.polyQuizPosition becomes (2250, 252, -650), while the part keeps its height
			// of 247.
			BotLogic.polyQuizPosition = gamePartData.position1;
			BotLogic.polyQuizPosition.Y = polyThirdPos;
			// Scale and rotation are copied the same way, giving (90, 90, 90) and a zero rotation.
			// A later change to this poly's block has to be repeated here, or the quiz values will
			// differ from the poly.
			BotLogic.polyQuizScale = gamePartData.scale1;
			BotLogic.polyQuizRotation = gamePartData.rotation1;


			//--------------Dodecahedron ---------------
			gamePartData = new GamePartData ();
			boxData = new BoxData ();
			gamePartData.name = "GARDENPOLY40"; gamePartData.xFile = "dodecaNew";
			boxData.title = "Dodecahedron";
			gamePartData.texturePatterns = "GRYB/s/*2/1/N" + faceOrder;
			scale = 90f;
			polyHeight = 247f;
			polyThirdPos = 249f;
			polyQuestionPos = 1.5f;
			gamePartData.position1 = new Vector3 (2250f, polyHeight, -950f);
			gamePartData.rotation1 = new Vector3 (0f, 0f, 0f);
			gamePartData.scale1 = new Vector3 (scale, scale, scale);
			gamePartData.polyThirdPos.X = polyQuestionPos;
			gamePartData.polyThirdPos.Z = polyThirdPos;
			gamePartData.polyQuestionsPos.X = 102f;
			AddAGamePart (gamePartData, boxData);

			//--------------Octahedron ---------------
			gamePartData = new GamePartData ();
			boxData = new BoxData ();
			gamePartData.name = "GARDENPOLY41"; gamePartData.xFile = "octaNew";
			boxData.title = "Octahedron";
			gamePartData.texturePatterns = "YGRB/s/*S/7/8/9/0/J/6" + faceOrder;
			scale = 90f;
			polyHeight = 247f;
			polyThirdPos = 247f;
			polyQuestionPos = 1.5f;
			gamePartData.position1 = new Vector3 (2250f, polyHeight, -1250f);
			gamePartData.rotation1 = new Vector3 (0f, 0f, 0f);
			gamePartData.scale1 = new Vector3 (scale, scale, scale);
			gamePartData.polyThirdPos.X = polyQuestionPos;
			gamePartData.polyThirdPos.Z = polyThirdPos;
			gamePartData.polyQuestionsPos.X = 115f;
			AddAGamePart (gamePartData, boxData);

			//--------------Hexahedron ---------------
			gamePartData = new GamePartData ();
			boxData = new BoxData ();
			gamePartData.name = "GARDENPOLY42"; gamePartData.xFile = "cubeNew";
			boxData.title = "Hexahedron or Cube";
			gamePartData.texturePatterns = "RYB/s/*4/3/5/Q/F/H" + faceOrder;
			scale = 70f;
			polyHeight = 237f;
			polyThirdPos = 261f;
			polyQuestionPos = 1.5f;
			gamePartData.position1 = new Vector3 (2250f, polyHeight, -1550f);
			gamePartData.rotation1 = new Vector3 (0f, 0f, 0f);
			gamePartData.scale1 = new Vector3 (scale, scale, scale);
			gamePartData.polyThirdPos.X = polyQuestionPos;
			gamePartData.polyThirdPos.Z = polyThirdPos;
			gamePartData.polyQuestionsPos.X = 66f;
			AddAGamePart (gamePartData, boxData);

			//--------------Tetrahedron ---------------
			gamePartData = new GamePartData ();
			boxData = new BoxData ();
			gamePartData.name = "GARDENPOLY43"; gamePartData.xFile = "tetraNew";
			boxData.title = "Tetrahedron";
			gamePartData.texturePatterns = "RBGY/s/*9/7/8/0/6/E/J/S" + faceOrder;
			scale = 60f;
			polyHeight = 218f;
			polyThirdPos = 249f;
			polyQuestionPos = 1.5f;
			gamePartData.position1 = new Vector3 (2250f, polyHeight, -1850f);
			// The tetrahedron is the only poly of its group with a non-zero starting rotation,
			// (2.375, 2.1875, 1.6).
			gamePartData.rotation1 = new Vector3 (2.375f, 2.1875f, 1.6f);
			gamePartData.scale1 = new Vector3 (scale, scale, scale);
			gamePartData.polyThirdPos.X = polyQuestionPos;
			gamePartData.polyThirdPos.Z = polyThirdPos;
			gamePartData.polyQuestionsPos.X = 67f;
			AddAGamePart (gamePartData, boxData);

			//------------- Great Rhombicosidodecahedron ---------------
			gamePartData = new GamePartData ();
			boxData = new BoxData ();
			gamePartData.name = "GARDENPOLY44"; gamePartData.xFile = "GRID";
			boxData.title = "Great Rhombicosidodecahedron";
			gamePartData.texturePatterns = "RGBYOP" + faceOrder;
			gamePartData.noCull = true;
			scale = 16.3f;
			polyHeight = 49.38f;
			polyThirdPos = 51f;
			polyQuestionPos = 5f;
			gamePartData.position1 = new Vector3(2450f, polyHeight, -2050f);
			gamePartData.rotation1 = new Vector3 (13.779f, 13.5391f, 13.7915f);
			gamePartData.scale1 = new Vector3 (scale, scale, scale);
			gamePartData.polyThirdPos.X = polyQuestionPos;
			gamePartData.polyThirdPos.Z = polyThirdPos;
			gamePartData.polyQuestionsPos.X = 18f;
			AddAGamePart (gamePartData, boxData);

			//------------- Great dodecicosidodecahedron ---------------
			gamePartData = new GamePartData ();
			boxData = new BoxData ();
			gamePartData.name = "GARDENPOLY45"; gamePartData.xFile = "GDID";
			boxData.title = "Great Dodecicosidodecahedron";
			gamePartData.texturePatterns = "RGBYOP" + faceOrder;
			scale = 15.9f;
			polyHeight = 44.88f;
			polyThirdPos = 50f;
			polyQuestionPos = 5f;
			gamePartData.position1 = new Vector3(2450f, polyHeight, -2450f);
			gamePartData.rotation1 = new Vector3 (5.7125f, 5.875f, 5.6063f);
			gamePartData.scale1 = new Vector3 (scale, scale, scale);
			gamePartData.polyThirdPos.X = polyQuestionPos;
			gamePartData.polyThirdPos.Z = polyThirdPos;
			gamePartData.polyQuestionsPos.X = 18f;
			AddAGamePart (gamePartData, boxData);


			//{{{{{{{{{{{{{{{{{{{{{{{{{{{{{   New Polywobbles   }}}}}}}}}}}}}}}}}}}}}}}}}}}}}}}}}}}

			PolywobbleAdjust.GardenPolyWobbleRotationsRates [0] = new Vector3 (0.01f, 0.01f, 0.01f);
			// The five rate entries, indices 0 to 4, match the five polywobble parts added below.
			// Entry 0 turns positively on all axes, entries 1 to 3 each negate one axis (X, then
			// Y, then Z), and entry 4 negates both Y and Z, so (0.01, -0.01, -0.01).
			PolywobbleAdjust.GardenPolyWobbleRotationsRates [1] = new Vector3 (-0.01f, 0.01f, 0.01f);
			PolywobbleAdjust.GardenPolyWobbleRotationsRates [2] = new Vector3 (0.01f, -0.01f, 0.01f);
			PolywobbleAdjust.GardenPolyWobbleRotationsRates [3] = new Vector3 (0.01f, 0.01f, -0.01f);
			PolywobbleAdjust.GardenPolyWobbleRotationsRates [4] = new Vector3 (0.01f, -0.01f, -0.01f);

			string ClickText;
			// The prompt is chosen once and used as the box title of all five polywobble parts, so
			// each of them shows the same input-specific text.
			if (Global.KeyboardInput) {
				ClickText = "Click Mouse Button To Change";
			} else {
				ClickText = "Press A to Change the Polywobble";
			}
			//------------- New Polywobbles -------------
			gamePartData = new GamePartData ();
			boxData = new BoxData ();
			gamePartData.name = "GARDENPOLY50"; gamePartData.xFile = "GarT";
			boxData.title = ClickText;
			gamePartData.texturePatterns = "GBYR/*9/7/8/0/6/E/J/S" + faceOrder; 
			scale = 50f;		             
			// polyHeight is set to 340 only in this block. The four blocks after it reuse the
			// value, which puts all five parts at the same point, (450, 340, -450), with scales of
			// 50, 40, 69, 57 and 53.
			polyHeight = 340f;
			gamePartData.position1 = new Vector3 (450f, polyHeight, -450f);
			gamePartData.rotation1 = new Vector3 (0f, 0f, 0f);	
			gamePartData.scale1 = new Vector3 (scale, scale, scale);
			AddAGamePart (gamePartData, boxData);
			// TetraInx is Count - 1 right after GARDENPOLY50 is added. The other four polywobble
			// parts follow it consecutively, at TetraInx + 1 through TetraInx + 4.
			PolywobbleAdjust.TetraInx = GameParts.Count - 1;	

			gamePartData = new GamePartData ();
			boxData = new BoxData ();
			gamePartData.name = "GARDENPOLY51"; gamePartData.xFile = "GarC";
			boxData.title = ClickText;
			// These polywobble blocks set no polyThirdPos or polyQuestionsPos, so those fields
			// keep whatever GamePartData starts with. Their pattern prefixes match those of the
			// cube, octahedron, dodecahedron and icosahedron polys above, except for the "/s"
			// group.
			gamePartData.texturePatterns = "RYB/*4/3/5/Q/F/H" + faceOrder; 
			scale = 40f;		             
			gamePartData.position1 = new Vector3 (450f, polyHeight, -450f);
			gamePartData.rotation1 = new Vector3 (0f, 0f, 0f);
			gamePartData.scale1 = new Vector3 (scale, scale, scale);
			AddAGamePart (gamePartData, boxData);

			gamePartData = new GamePartData ();
			boxData = new BoxData ();
			gamePartData.name = "GARDENPOLY52"; gamePartData.xFile = "GarO";
			boxData.title = ClickText;
			gamePartData.texturePatterns = "YGRB/*S/7/8/9/0/J/6" + faceOrder; 
			scale = 69f;		             
			gamePartData.position1 = new Vector3 (450f, polyHeight, -450f);
			gamePartData.rotation1 = new Vector3 (0f, 0f, 0f);	
			gamePartData.scale1 = new Vector3 (scale, scale, scale);
			AddAGamePart (gamePartData, boxData);

			gamePartData = new GamePartData ();
			boxData = new BoxData ();
			gamePartData.name = "GARDENPOLY53"; gamePartData.xFile = "GarD";
			boxData.title = ClickText;
			gamePartData.texturePatterns = "GRYB/*2/1/N" + faceOrder; 
			scale = 57f;		             
			gamePartData.position1 = new Vector3 (450f, polyHeight, -450f);
			gamePartData.rotation1 = new Vector3 (0f, 0f, 0f);
			gamePartData.scale1 = new Vector3 (scale, scale, scale);
			AddAGamePart (gamePartData, boxData);

			gamePartData = new GamePartData ();
			boxData = new BoxData ();
			gamePartData.name = "GARDENPOLY54"; gamePartData.xFile = "GarI";
			boxData.title = ClickText;
			gamePartData.texturePatterns = "RGBOY/*7/8/9/0/6/J/S" + faceOrder; 
			scale = 53f;		             
			gamePartData.position1 = new Vector3 (450f, polyHeight, -450f);
			gamePartData.rotation1 = new Vector3 (0f, 0f, 0f);
			gamePartData.scale1 = new Vector3 (scale, scale, scale);
			AddAGamePart (gamePartData, boxData);

			//{{{{{{{{{{{{{{{{{{{{{{{{{{{{{   AppleTree   }}}}}}}}}}}}}}}}}}}}}}}}}}}}}}}}}}}}

			gamePartData = new GamePartData ();
			// The apple tree goes through the single-argument AddAGamePart, so it gets no dialog
			// box. Its first set is zero position, zero rotation and unit scale. Its second set
			// places it at (2326, 0, -274) with a Y rotation of 1.5708, about π/2, and a scale of
			// 4.6, and its bounding box is narrowed to 0.125 on X and Z and 0.5 on Y.
			gamePartData.name = "APPLETREE1"; gamePartData.xFile = "appletree";
			gamePartData.position1 = new Vector3 (0f, 0f, 0f);
			gamePartData.rotation1 = new Vector3 (0f, 0f, 0f);
			gamePartData.scale1 = new Vector3 (1.0f, 1.0f, 1.0f);
			gamePartData.adjustBoundingBoxScale = new Vector3 (0.125f, 0.5f, 0.125f);
			gamePartData.position2 = new Vector3 (2326f, 0f, -274f);
			gamePartData.rotation2 = new Vector3 (0f, 1.5708f, 0f);
			gamePartData.scale2 = new Vector3 (4.6f, 4.6f, 4.6f);
			AddAGamePart (gamePartData);

		}
	}
}
