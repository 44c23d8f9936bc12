/*
 * Runs an in-game part editor for laying out levels. Each frame ShowEditInfo collects the game
 * parts whose oriented bounding boxes touch the camera frustum within 300 units, draws their boxes
 * and prints them, or prints the selected part's transform. PartManipulation reads the keyboard to
 * pick a mode and a part, nudges that part's values, rebuilds its world matrix and bounding box,
 * and refreshes the per-type transform copies. F7 snapshots the part's starting transform and
 * opens an append file. F8 then writes C# statements that recreate the part. All state lives in
 * static fields shared by these methods.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
namespace PolyWobble
{
    // This thing manipulates parts and prints out the manipulations.  Used to help set up the levels.

    static class LevelEdit
    {

        public static bool ShowPartEditor = false;          // turns on and off the editor
        public static bool HideBoundingBox = false;         // hides (or not hides) the bounding box of parts in frustum as printed to the user
        /// <summary>
        /// Joy mode captures its anchor only once, on the first frame after J or P is pressed,
        /// because both keys reset this flag.
        /// </summary>
        static bool GotStartingPostition = false;
        /// <summary>
        /// Camera and part positions at the anchor; joy mode keeps the part at their fixed offset
        /// from the moving camera.
        /// </summary>
        static Vector3 CameraPosAtStart;
        static Vector3 PartAtStart;

        /// <summary>
        /// One entry per nearby part; distance is truncated to whole units and partInx holds the
        /// part's partNum.
        /// </summary>
        public struct InFrustumStruct                       // Info about in the Frustum  (for printing to user)
        {
            public string name;
            public bool allIn;
            public int distance;
            public int partInx;
        };
        /// <summary>
        /// Cleared and rebuilt on every ShowEditInfo call, so its order and contents are only valid
        /// for the current frame.
        /// </summary>
        public static List<InFrustumStruct> InFrustrumList = new List<InFrustumStruct>();

        /// <summary>
        /// Mode codes kept in ManipulationType; each letter key sets one mode and its default step
        /// size.
        /// </summary>
        const int cPosition = 1;
        const int cRotate = 2;
        const int cScale = 3;
        const int cJoyPosition = 4;
        const int cOBBScale = 5;
        const int cOBBPosition = 6;

        /// <summary>
        /// Zero matches the default of ManipulationType, so the editor starts with no mode active.
        /// </summary>
        const int cNoManipulation = 0;


        const int cTree = 1;
        /// <summary>
        /// Sentinel meaning no part is selected; any index actually used must be a real part index.
        /// </summary>
        const int cNoneSelected = -99;
        static int ManipulationType = 0;                    // Manipulation types
        /// <summary>
        /// The code uses this value as an index into level.GameParts, and fills it from partInx.
        /// </summary>
        static int PartOfInterest = cNoneSelected;          // Index into In FrustumList (not number in part list)

        /// <summary>
        /// Null unless an F7 session is open; F8 writes to it, then closes it and sets it back to
        /// null.
        /// </summary>
        static StreamWriter output;

        /// <summary>
        /// Edge detection, so one F or D press changes the speed once instead of once per frame.
        /// </summary>
        static bool KeyForDwasDown = false;                 // for toggle speed key   F & D
        /// <summary>
        /// Step added per frame while a move key is held; each mode key resets it: 0.1 for rotate
        /// and scale, 1 for position, 0.01 for the bounding box modes.
        /// </summary>
        static float AmountFactor = 1f;                     // for toggle speed key   F & D
        /// <summary>
        /// Values captured on F7 and written out on F8 as the part's first transform.
        /// </summary>
        static Vector3 startPos;                              // for save beginning position
        static Vector3 startRot;                              // for save beginning position
        static Vector3 startScale;                           // for save beginning position

        /// <summary>
        /// Edge detection, so holding F7 or F8 acts only once per press.
        /// </summary>
        static bool KeySaveWasDown = false;                 // for save key (F7 & F8) 

        /// <summary>
        /// While a mode is active, only the selected part's details are shown. Otherwise the
        /// nearest entry is moved to the front, so that digit 1 and the default selection in
        /// PartManipulation both refer to the closest part.
        /// </summary>
        public static void PrintInFrustumList(Level level)       // prints info about parts in the Frustum that are close enough to manipulate 
        {
            if (ManipulationType != cNoManipulation) {          // we are in the process of manipulating the PartOfInterest
                ShowInfoForPart(level);
                return;
            }
            if (InFrustrumList.Count == 0)          // nothing is near 
                return;

            // The start value is larger than the 300-unit cutoff, so any listed entry beats it.
            // For example, distances 120, 40 and 200 give minInx 1, and the list becomes 40, 120,
            // 200.
            int minDistance = 50000;                  // get the thing that is closest 
            int minInx = cNoneSelected;
            int choiceInx = cNoneSelected;

            for (int i = 0; i < InFrustrumList.Count; ++i) {
                if (InFrustrumList[i].distance < minDistance) {
                    minDistance = InFrustrumList[i].distance;
                    minInx = i;
                }
            }

            if (minInx != cNoneSelected && minInx != 0) {              // move the min point to the front so the min point is 0
                InFrustumStruct temp = InFrustrumList[minInx];
                InFrustrumList.RemoveAt(minInx);
                InFrustrumList.Insert(0, temp);
            }

            ScreenPrinter.Print(" ");                      // Print out the items in list 
            ScreenPrinter.fontColor = Color.Chartreuse;
            ScreenPrinter.Print("Parts in Frustrum (<300)");
            ScreenPrinter.fontColor = Color.Yellow; ;
            for (int i = 0; i < InFrustrumList.Count; ++i) {
                // Numbering starts at 1 to match the digit keys that PartManipulation reads.
                string p = (i + 1).ToString() + ". " + InFrustrumList[i].name + " " + InFrustrumList[i].distance;
                if (InFrustrumList[i].allIn)
                    p += " (contained)";
                ScreenPrinter.Print(p);
            }


            ScreenPrinter.fontColor = Color.LightGoldenrodYellow;
            ScreenPrinter.Print(" ");
            ScreenPrinter.Print("Press a digit to select");
            ScreenPrinter.Print("part to edit, or if 1");
            ScreenPrinter.Print("just click P, R or S");
     
            if (choiceInx >= 0) {
                PartOfInterest = InFrustrumList[choiceInx].partInx;           // Index of part to modify (PartOfInterest)
                ShowInfoForPart(level);
            }
        }

        static void ShowInfoForPart(Level level)
             {
            // Indexes GameParts directly with PartOfInterest, which must already hold a real part
            // index.
            GamePart p = level.GameParts[PartOfInterest];
            ScreenPrinter.Print(" ");
            ScreenPrinter.fontColor = Color.Chartreuse;
            ScreenPrinter.Print(p.name + " Info (Speed " + AmountFactor.ToString() + ")");

            // The line for the active mode is printed in white; joy mode and position mode share
            // the Position line.
            if (ManipulationType == cPosition || ManipulationType == cJoyPosition)
                ScreenPrinter.fontColor = Color.White;
            else
                ScreenPrinter.fontColor = Color.Yellow; ;
            ScreenPrinter.Print("Position:  " + p.position1.X + "  " + p.position1.Y + "  " + p.position1.Z);

            if (ManipulationType == cRotate)
                ScreenPrinter.fontColor = Color.White;
            else
                ScreenPrinter.fontColor = Color.Yellow; ;
            // The rotation is printed through FixRadianAngle, while the stored rotation1 values
            // stay as they are.
            ScreenPrinter.Print("Rotation:  " + Geometric.FixRadianAngle(p.rotation1.X) + "  " +
                               Geometric.FixRadianAngle(p.rotation1.Y) + "  " +
                               Geometric.FixRadianAngle(p.rotation1.Z));

            if (ManipulationType == cScale)
                ScreenPrinter.fontColor = Color.White;
            else
                ScreenPrinter.fontColor = Color.Yellow; ;
            ScreenPrinter.Print("Scale:  " + p.scale1.X + "  " + p.scale1.Y + "  " + p.scale1.Z);

            if (ManipulationType == cOBBPosition)
                ScreenPrinter.fontColor = Color.White;
            else
                ScreenPrinter.fontColor = Color.Yellow; ;
            ScreenPrinter.Print(" ");
            ScreenPrinter.Print("ObbPos:  " + p.adjustBoundingBoxPosition.X + "  " + p.adjustBoundingBoxPosition.Y + "  " + p.adjustBoundingBoxPosition.Z);

            if (ManipulationType == cOBBScale)
                ScreenPrinter.fontColor = Color.White;
            else
                ScreenPrinter.fontColor = Color.Yellow; ;
            ScreenPrinter.Print("oBbScale:  " + p.adjustBoundingBoxScale.X + "  " + p.adjustBoundingBoxScale.Y + "  " + p.adjustBoundingBoxScale.Z);

            ScreenPrinter.fontColor = Color.LightGoldenrodYellow;
            ScreenPrinter.Print(" ");
            ScreenPrinter.Print("Press P, R, S, Joy,");
            ScreenPrinter.Print("O or B");
            ScreenPrinter.Print("arrow keys, Z or X.");
            ScreenPrinter.Print("F = faster D = slower");
            ScreenPrinter.Print("F7 = set F8 = save");

        }

        /// <summary>
        /// Mode keys are checked in priority order R, J, P, S, Q, O, B, and only the first one held
        /// takes effect. While a mode key is held, AmountFactor is reset every frame, so F and D
        /// changes only stick after it is released. Q clears both the mode and the selection.
        /// </summary>
        public static void PartManipulation(Level level, ContentManager content)         // processes keyboard inputs to modify things -- called many times a second
        {

            if (Inputs.keyboardState.IsKeyDown(Keys.R)) {           // If R is down  it OVERRIDES JOY
                ManipulationType = cRotate;
                KeyForDwasDown = false;
                AmountFactor = .1f;
            } else if (Inputs.keyboardState.IsKeyDown(Keys.J)) {
                ManipulationType = cJoyPosition;
                KeyForDwasDown = false;
                AmountFactor = 1f;
                // Clearing the anchor makes joy mode re-measure the camera offset, so the part
                // does not jump when joy mode is entered again.
                GotStartingPostition = false;
            } else if (Inputs.keyboardState.IsKeyDown(Keys.P)) {
                ManipulationType = cPosition;
                KeyForDwasDown = false;
                AmountFactor = 1f;
                GotStartingPostition = false;
            } else if (Inputs.keyboardState.IsKeyDown(Keys.S)) {
                ManipulationType = cScale;
                KeyForDwasDown = false;
                AmountFactor = .1f;
            } else if (Inputs.keyboardState.IsKeyDown(Keys.Q)) {
                ManipulationType = cNoManipulation;
                KeyForDwasDown = false;
                AmountFactor = 1f;
                PartOfInterest = cNoneSelected;
            } else if (Inputs.keyboardState.IsKeyDown(Keys.O)) {
                ManipulationType = cOBBPosition;
                KeyForDwasDown = false;
                AmountFactor = .01f;
            } else if (Inputs.keyboardState.IsKeyDown(Keys.B)) {
                ManipulationType = cOBBScale;
                KeyForDwasDown = false;
                AmountFactor = .01f;
               
            } else if (ManipulationType == cNoManipulation) {             // if nothing is preset see if a number is there
                int k = 0;
                if (Inputs.keyboardState.IsKeyDown(Keys.D1))
                    k = 1;
                if (Inputs.keyboardState.IsKeyDown(Keys.D2))
                    k = 2;
                if (Inputs.keyboardState.IsKeyDown(Keys.D3))
                    k = 3;
                if (Inputs.keyboardState.IsKeyDown(Keys.D4))
                    k = 4;
                if (Inputs.keyboardState.IsKeyDown(Keys.D5))
                    k = 5;
                if (Inputs.keyboardState.IsKeyDown(Keys.D6))
                    k = 6;
                if (Inputs.keyboardState.IsKeyDown(Keys.D7))
                    k = 7;
                if (Inputs.keyboardState.IsKeyDown(Keys.D8))
                    k = 8;
                if (Inputs.keyboardState.IsKeyDown(Keys.D9))
                    k = 9;

                // The bound check stops a digit beyond the list length from indexing past its end;
                // picking a part this way enters rotate mode.
                if (k != 0 && k <= InFrustrumList.Count) {
                    PartOfInterest = InFrustrumList[k - 1].partInx;
                    ManipulationType = cRotate;
                    KeyForDwasDown = false;
                    AmountFactor = .1f;
                }
            }

            if (ManipulationType != cNoManipulation) {

                // A letter mode chosen with no part selected defaults to entry 0, the nearest part
                // after sorting. If nothing is nearby, the mode is cancelled.
                if (PartOfInterest == cNoneSelected) {
                    if (InFrustrumList.Count == 0) {
                        ManipulationType = cNoManipulation;
                        return;
                    }
                    PartOfInterest = InFrustrumList[0].partInx;
                    ShowInfoForPart(level); 
                }

                GamePart part = level.GameParts[PartOfInterest];

                // F wins when F and D are both held. For example, 0.1 after two separate F presses
                // becomes 0.4, and one D press then gives 0.2.
                if (Inputs.keyboardState.IsKeyDown(Keys.F) || Inputs.keyboardState.IsKeyDown(Keys.D)) {                    // Speed up key (F & D)
                    if (!KeyForDwasDown) {
                        KeyForDwasDown = true;
                        if (Inputs.keyboardState.IsKeyDown(Keys.F))
                            AmountFactor *= 2;
                        else
                            AmountFactor *= .5f;

                    }
                }
                else
                    KeyForDwasDown = false;

                if (Inputs.keyboardState.IsKeyDown(Keys.F7) || Inputs.keyboardState.IsKeyDown(Keys.F8)) {                    // save key (F7 & F8)
                    if (!KeySaveWasDown) {
                        KeySaveWasDown = true;
                        if (Inputs.keyboardState.IsKeyDown(Keys.F7)) {
                            // The file is opened only when that directory exists; otherwise a
                            // squawk plays and output stays null. The start transform is still
                            // captured either way.
                            string path = @"C:\test\";
                            if (Directory.Exists(path)) {
                                // Any writer left open by an earlier F7 is closed before a new one
                                // replaces it.
                                if (output != null)
                                    output.Close();
                                // Append mode adds each new record after whatever the file already
                                // holds.
                                output = new StreamWriter(new FileStream(@"C:\test\Pieces.txt", FileMode.Append, FileAccess.Write));
                                PlaySound(content, "Edit\\UpNote");
                            }
                            else
                                PlaySound(content, "Edit\\Squawk");

                            startPos = part.position1;
                            startRot = part.rotation1;
                            startScale = part.scale1;

                        }
                        else if (output != null) {
                            PlaySound(content, "Edit\\DownNote");
                            output.WriteLine("//---------------------------------------");
                            output.WriteLine("part = new GamePartData();");
                            // Drops everything up to the first backslash. With no backslash,
                            // IndexOf returns -1 and Substring(0) keeps the whole string, so
                            // "Models\\Tree" becomes "Tree".
                            int k = part.xFile.IndexOf("\\");
                            string at = part.xFile.Substring(k + 1);
                            output.WriteLine("part.name = \"" + part.name + "\"; part.xFile = \"" + at + "\";");
                            // Position and scale are rounded to 2 decimals and rotation to 4, and
                            // each number gets an f suffix so the output compiles as float
                            // literals.
                            output.WriteLine("part.position1 = new Vector3(" + Math.Round(startPos.X, 2) + "f, " + Math.Round(startPos.Y, 2) + "f, " + Math.Round(startPos.Z, 2) + "f);");
                            output.WriteLine("part.rotation1 = new Vector3(" + Math.Round(startRot.X, 4) + "f, " + Math.Round(startRot.Y, 4) + "f, " + Math.Round(startRot.Z, 4) + "f);");
                            output.WriteLine("part.scale1 = new Vector3(" + Math.Round(startScale.X, 2) + "f, " + Math.Round(startScale.Y, 2) + "f, " + Math.Round(startScale.Z, 2) + "f);");
                            output.WriteLine(" ");
                            output.WriteLine("part.adjustBoundingBoxScale = new Vector3(" + Math.Round(part.adjustBoundingBoxScale.X, 2) + "f, " + Math.Round(part.adjustBoundingBoxScale.Y, 2) + "f, " + Math.Round(part.adjustBoundingBoxScale.Z, 2) + "f);");
                            output.WriteLine("part.adjustBoundingBoxPosition = new Vector3(" + Math.Round(part.adjustBoundingBoxPosition.X, 2) + "f, " + Math.Round(part.adjustBoundingBoxPosition.Y, 2) + "f, " + Math.Round(part.adjustBoundingBoxPosition.Z, 2) + "f);");
                            output.WriteLine(" ");
                            // The current, edited transform is written as the part's second set of
                            // values; the F7 snapshot is written as the first set.
                            output.WriteLine("part.position2 = new Vector3(" + Math.Round(part.position1.X, 2) + "f, " + Math.Round(part.position1.Y, 2) + "f, " + Math.Round(part.position1.Z, 2) + "f);");
                            output.WriteLine("part.rotation2 = new Vector3(" + Math.Round(part.rotation1.X, 4) + "f, " + Math.Round(part.rotation1.Y, 4) + "f, " + Math.Round(part.rotation1.Z, 4) + "f);");
                            output.WriteLine("part.scale2 = new Vector3(" + Math.Round(part.scale1.X, 2) + "f, " + Math.Round(part.scale1.Y, 2) + "f, " + Math.Round(part.scale1.Z, 2) + "f);");

                            output.WriteLine("AddAGamePart(part);");

                            output.WriteLine(" ");

                            // The snapshot is zeroed and the writer closed, so each record needs a
                            // fresh F7.
                            startPos = new Vector3(0f, 0f, 0f);
                            startRot = new Vector3(0f, 0f, 0f);
                            startScale = new Vector3(0f, 0f, 0f);

                            output.Close();
                            output = null;
                        }
                    }
                }
                else
                    KeySaveWasDown = false;

                // If both keys of a pair are held, the later check wins: Down over Up, X over Z,
                // Right over Left.
                float moveX = 0f;                                                                         // X is left right
                float moveY = 0f;                                                                         // Y is up  down
                float moveZ = 0f;                                                                         // Z is forward backwards

                if (Inputs.keyboardState.IsKeyDown(Keys.Up))
                    moveX = 1f * AmountFactor;
                if (Inputs.keyboardState.IsKeyDown(Keys.Down))
                    moveX = -1f * AmountFactor;
                if (Inputs.keyboardState.IsKeyDown(Keys.Z))
                    moveY = 1f * AmountFactor;
                if (Inputs.keyboardState.IsKeyDown(Keys.X))
                    moveY = -1f * AmountFactor;
                if (Inputs.keyboardState.IsKeyDown(Keys.Left))
                    moveZ = 1f *  AmountFactor;
                if (Inputs.keyboardState.IsKeyDown(Keys.Right))
                    moveZ = -1f *  AmountFactor;

                // Each mode maps the keys to different axes. Position subtracts moveZ, so Left
                // moves the part toward -Z, and rotation subtracts all three. Scale mode with a
                // step of 0.1 and Up held for 10 frames adds 1.0 to scale1.Y.
                switch (ManipulationType) {                     //   figure the modification type and modify the thing
                    case cJoyPosition:
                        // For example, a part at (10,0,0) anchored with the camera at (0,0,5)
                        // moves to (10,0,3) when the camera reaches (0,0,8).
                        if (!GotStartingPostition) {
                            GotStartingPostition = true;
                            CameraPosAtStart = Camera.cameraPosition;
                            PartAtStart = part.position1;
                        }
                        part.position1.X = PartAtStart.X - CameraPosAtStart.X + Camera.cameraPosition.X;
                        part.position1.Y = PartAtStart.Y - CameraPosAtStart.Y + Camera.cameraPosition.Y;
                        part.position1.Z = PartAtStart.Z - CameraPosAtStart.Z + Camera.cameraPosition.Z;
                        break;
                    case cPosition:
                        part.position1.X += moveX;
                        part.position1.Y += moveY;
                        part.position1.Z -= moveZ;
                        break;

                    case cRotate:
                        part.rotation1.X -= moveX;
                        part.rotation1.Y -= moveZ;
                        part.rotation1.Z -= moveY;
                        break;

                    case cScale:
                        part.scale1.X += moveZ;
                        part.scale1.Y += moveX;
                        part.scale1.Z += moveY;
                        break;

                    case cOBBPosition:
                        part.adjustBoundingBoxPosition.X += moveZ;
                        part.adjustBoundingBoxPosition.Y += moveX;
                        part.adjustBoundingBoxPosition.Z += moveY;
                        break;

                    case cOBBScale:
                        part.adjustBoundingBoxScale.X += moveZ;
                        part.adjustBoundingBoxScale.Y += moveX;
                        part.adjustBoundingBoxScale.Z += moveY;
                        break;
                }

                // Chase polyhedra get their bounding box built with rotation zeroed, and then
                // their world matrix is rebuilt with the real rotation. The cast assumes every
                // chasePoly part is a PolyChasePart.
                if (part.type == pt.chasePoly)
                {
                    Vector3 save = part.rotation1;
                    part.rotation1 = new Vector3(0f, 0f, 0f);
                    Polyhedra.SetPolyWorldMatrix((PolyChasePart)part);
                    part = Geometric.CreateOrientedBoundingBox(level.ModelList[part.modelInx].model, part);
                    part.rotation1 = save;
                    Polyhedra.SetPolyWorldMatrix((PolyChasePart)part);
                }
                else
                {
                    // Scale is applied first, then rotation about X, Y and Z in that order, then
                    // translation, following XNA's row-vector matrix order.
                    Matrix matScale = Matrix.CreateScale(part.scale1);
                    Matrix matTrans = Matrix.CreateTranslation(part.position1);
                    Matrix matRot = Matrix.CreateRotationX(part.rotation1.X) * Matrix.CreateRotationY(part.rotation1.Y) * Matrix.CreateRotationZ(part.rotation1.Z);
                    part.worldMatrix = matScale * matRot * matTrans;
                    // The result of CreateOrientedBoundingBox is assigned back to part, so the box
                    // matches the newly built world matrix.
                    part = Geometric.CreateOrientedBoundingBox(level.ModelList[part.modelInx].model, part);   // for oBbox manipulations
                }

                // Key parts are copied into their matching GameParts entry, and the tree and robot
                // transform refresh below is skipped for them.
                if (part.type == pt.key) {
                    UpdateGamePartsRecord(part, level);
                    return;
                }

                // Pushes the edited part transforms into each part type's own transform data, so
                // those objects draw at the new pose.
                TreeTopPart.CopyTreeTopTransformsFromParts();
                TreeTrunkPart.CopyTreeTrunkTransformsFromParts();
                FirTopPart.CopyFirTopTransformsFromParts();
                FirTrunkPart.CopyFirTrunkTransformsFromParts();
                ParkPostPart.CopyParkPostTransformsFromParts();
                AppleTreePart.CopyAppleTreeTransformsFromParts();
                RobotPart.CopyRobotTransformsFromParts();
            }

        }

        /// <summary>
        /// Copies the transform into the first part with the same type and typeInx, then stops.
        /// Bounding box fields are not copied, and nothing happens if no part matches.
        /// </summary>
        static void UpdateGamePartsRecord(GamePart part, Level level)
        {
            foreach (var p in level.GameParts) {
                if (p.type == part.type && p.typeInx == part.typeInx) {
                    p.position1 = part.position1;
                    p.scale1 = part.scale1;
                    p.rotation1 = part.rotation1;
                    p.worldMatrix = part.worldMatrix;
                    return;
                }
            }
        }

        /// <summary>
        /// Called each frame to rebuild the nearby-part list, draw those parts' boxes and print the
        /// editor text.
        /// </summary>
        public static void ShowEditInfo(Matrix projectionMatrix, GraphicsDevice device, Level level)
        {
            Camera.PrintCameraLocation();                                               // print the camera location
                                                                                        // figure the parts that may be involved with manipulations based on distance from the camera -- fills InFrustumList
            BoundingFrustum CameraFrustum = new BoundingFrustum(Camera.viewMatrix * projectionMatrix);	// pv matrix type of thing
            // One struct is reused for every part; each Add stores a copy of it, so later changes
            // do not alter earlier entries.
            InFrustumStruct retPart = new InFrustumStruct();
            InFrustrumList.Clear();

            foreach (var p in level.GameParts) {
                
                Model model = level.ModelList[p.modelInx].model;
                Matrix[] modelTransforms = level.ModelList[p.modelInx].modelTransforms;
                Matrix polyWorldMatrix = p.worldMatrix;
                // Refreshes the model's absolute bone transforms into its shared array before the
                // containment test.
                model.CopyAbsoluteBoneTransformsTo(modelTransforms);

                ContainmentType ct = Geometric.FrustrumContainsOBBPoints(CameraFrustum, p.oBoundingBox);

                if (ct == ContainmentType.Contains || ct == ContainmentType.Intersects) {
                    // Distance is measured from the camera to the part's position and truncated to
                    // an int. Only parts under 300 units are listed and have their box drawn.
                    retPart.distance = (int)Vector3.Distance(Camera.cameraPosition, p.position1);
                    if (retPart.distance < 300) {
                        retPart.name = p.name;
                        retPart.allIn = (ct == ContainmentType.Contains);
                        retPart.partInx = p.partNum;
                        InFrustrumList.Add(retPart);
                        Geometric.DrawOrientedBoundingBox(p.oBoundingBox, device, polyWorldMatrix, projectionMatrix);
                    }
                }
            }
            PrintInFrustumList(level);
        }

        /// <summary>
        /// Loads the sound through the content manager on every call and plays it once.
        /// </summary>
        public static void PlaySound(ContentManager content, string soundName)                       // utility for making noises
        {
            SoundEffect sound = content.Load<SoundEffect>(soundName);
            sound.Play();
        }

    }
}
