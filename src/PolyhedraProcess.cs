/*
 * Sorts polyhedron game parts into a level's draw lists, draws them each frame, and drives their
 * floating, spinning and rising animations. AddPolyToADrawList files each part under the garden
 * ghost list, or under the visible list plus either the normal or the no-culling list;
 * DrawPolyParts then draws those lists in a fixed order. When the camera hits a chase poly, the
 * hit handlers call SetupFloatPolyTo, which sets polyFloating and a time window, and FloatThisPoly
 * then moves the part along a curve each frame until the window ends and builds its bounding box.
 * SetPolyWorldMatrix rebuilds worldMatrix from scale, rotation and position for the hit handlers,
 * the float and the bounding-box step. Level 5 garden parts use gpRotate as a state machine that
 * Update starts and stops and RotateNearGardenPoly advances.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace PolyWobble
{
    abstract class Polyhedra : GamePart
    {
        public string polyName;
        public float polyRadius;

        /// <summary>
        /// Capped at 3 by ProcessPolyDuringGame and passed to ScreenPrinter.ShowTextBox, so the
        /// first, second and any later hit can each show a different box.
        /// </summary>
        public int hitCount;
        public bool polyFloating;
        public static bool gotFirstTetrahedron = false;
        /// <summary>
        /// Float times are read against Global.timeNow; FloatThisPoly interpolates between them.
        /// </summary>
        public float polyFloatStartTime;
        public float polyFloatEndTime;
        public static Vector3 finalEndPosition = new Vector3(1500, 299, -1500);

        public Vector3 polyFloatStartPosition;
        public Vector3 polyFloatEndPosition;
        public Vector3 polyFloatMidPosition;
        public float polyFloatHeight;
        /// <summary>
        /// typeInx of the garden part raised most recently, or -1 before any; only that part's
        /// texture cycles in RotateNearGardenPoly.
        /// </summary>
        public static int lastRaisedPoly = -1;

        public string texturePatterns;
        public string texturePatterns2;
        public string texturePatternsC;

        public bool transGray;  // Transition to Gray
        public bool noCull;
        /// <summary>
        /// GameParts index of the chase poly whose hit is being handled; FloatThisPoly resets it to
        /// -1 when a float ends.
        /// </summary>
        public static int PolyOfInterest = -1;

        public string polySoundBankName;

        /// <summary>
        /// Each registered part lands in exactly one of two groups: "z" parts only in the ghost
        /// list, and every other part in PolysVisible plus one of the normal or no-culling lists.
        /// </summary>
        public static void AddPolyToADrawList(Polyhedra part, Level level)
        {
            // The early return keeps ghost parts out of PolysVisible and out of both culling
            // lists, so DrawPolyParts draws them only in the ghost pass.
            if (part.texturePatterns == "z")
            {
                level.PolysGardenGhost.Add(part.partNum);
                return;
            }
            level.PolysVisible.Add(part.partNum);

            if (part.noCull)
                level.PolysNoCulling.Add(part.partNum);
            else
                level.PolysNormal.Add(part.partNum);
        }

        /// <summary>
        /// Order matters for render state: the normal pass runs with the device's current culling,
        /// and each later pass switches to CullNone and resets to CullCounterClockwise when it
        /// ends. Ghost parts are drawn last, after every solid part.
        /// </summary>
        public static void DrawPolyParts(BoundingFrustum ViewFrustrum, List<ModelData> ModelList, GraphicsDevice device)
        {
            DrawPolysNormal(ViewFrustrum, ModelList);

            DrawPolysNoCulling(ViewFrustrum, ModelList, device);
            DrawPolysGhost(ViewFrustrum, ModelList, device);
        }

        /// <summary>
        /// Every index in level.PolysNormal must refer to a Polyhedra in GameParts, because the
        /// radius lookup casts to it and would throw InvalidCastException otherwise.
        /// </summary>
        static void DrawPolysNormal(BoundingFrustum ViewFrustrum, List<ModelData> ModelList)
        {
            ContainmentType result;
            foreach (int i in level.PolysNormal)
            {
                // Flattening runs before the visibility check, so hidden parts are lowered too.
                if (Landscape.FlattenLandScape)
                    FlattenAndLowerPart(GameParts[i]);

                if (GameParts[i].visible)
                {
                    // The frustum test uses a sphere centered on position1 raised by floorHeight,
                    // matching the translation built in SetPolyWorldMatrix, with polyRadius as its
                    // radius; only fully outside parts are skipped.
                    result = ViewFrustrum.Contains(new BoundingSphere(new Vector3(GameParts[i].position1.X, GameParts[i].position1.Y + GameParts[i].floorHeight, GameParts[i].position1.Z), ((Polyhedra)GameParts[i]).polyRadius));
                    if (result != ContainmentType.Disjoint)
                    {
                        Model model = ModelList[GameParts[i].modelInx].model;
                        Matrix[] modelTransforms = ModelList[GameParts[i].modelInx].modelTransforms;
                        model.CopyAbsoluteBoneTransformsTo(modelTransforms);
                        // One matrix from the first mesh's parent bone is applied to every mesh of
                        // the model, unlike the other two passes, which use each mesh's own parent
                        // bone.
                        Matrix matrix = modelTransforms[model.Meshes[0].ParentBone.Index] * GameParts[i].worldMatrix;
                        foreach (ModelMesh modelMesh in model.Meshes)
                        {
                            foreach (BasicEffect effect in modelMesh.Effects)
                            {
                                if (GameParts[i].texture != null)
                                    effect.Texture = GameParts[i].texture;
                                effect.World = matrix;
                                effect.View = Camera.viewMatrix;
                                // On level 2 the specular highlight is turned off for every
                                // normal-pass effect.
                                if (Global.LevelInx == 2)
                                    effect.SpecularColor = Vector3.Zero;
                            }
                            modelMesh.Draw();
                        }
                    }
                }
            }
	    }

        /// <summary>
        /// Draws ghost parts far to near with culling off, so nearer ones are drawn over farther
        /// ones.
        /// </summary>
        static void DrawPolysGhost(BoundingFrustum ViewFrustrum, List<ModelData> ModelList, GraphicsDevice device)
        {
            SortedList<float, int> which = new SortedList<float, int>(level.PolysGardenGhost.Count);
            float dist;
            foreach (int i in level.PolysGardenGhost)
            {
                // The key is the negated whole-number distance plus a tiny index offset, so
                // ascending SortedList order puts the farthest part first. For example, 350.7
                // units at index 12 gives -349.988, and index 13 at the same distance gives
                // -349.987, which keeps SortedList.Add from throwing on a duplicate key.
                dist = 0 - ((int)Vector3.Distance(GameParts[i].position1, Camera.cameraPosition)) + i *.001f;
                which.Add(dist, i);
            }

            device.RasterizerState = RasterizerState.CullNone;
            foreach (KeyValuePair<float, int> v in which)
            {
                int i = v.Value;
                if (GameParts[i].visible)
                {
                    ContainmentType result = ViewFrustrum.Contains(new BoundingSphere(new Vector3(GameParts[i].position1.X, GameParts[i].position1.Y + GameParts[i].floorHeight, GameParts[i].position1.Z), ((Polyhedra)GameParts[i]).polyRadius));
                    if (result != ContainmentType.Disjoint)
                    {
                        Model model = ModelList[GameParts[i].modelInx].model;
                        Matrix[] modelTransforms = ModelList[GameParts[i].modelInx].modelTransforms;
                        Matrix worldMatrix = GameParts[i].worldMatrix;
                        model.CopyAbsoluteBoneTransformsTo(modelTransforms);
                        foreach (ModelMesh modelMesh in model.Meshes)
                        {
                            foreach (BasicEffect effect in modelMesh.Effects)
                            {
                                effect.World = modelTransforms[modelMesh.ParentBone.Index] * worldMatrix;
                                effect.View = Camera.viewMatrix;
                            }
                            modelMesh.Draw();
                        }
                    }
                }
            }
            device.RasterizerState = RasterizerState.CullCounterClockwise;
        }

        /// <summary>
        /// Same per-part work as the ghost pass, but in list order and with the flattening step,
        /// under CullNone that is reset to CullCounterClockwise at the end.
        /// </summary>
        static void DrawPolysNoCulling(BoundingFrustum ViewFrustrum, List<ModelData> ModelList, GraphicsDevice device)
        {
            device.RasterizerState = RasterizerState.CullNone;
            ContainmentType result;


            foreach (int i in level.PolysNoCulling)
            {
                if (Landscape.FlattenLandScape)
                    FlattenAndLowerPart(GameParts[i]);
                if (GameParts[i].visible)
                {
                    result = ViewFrustrum.Contains(new BoundingSphere(new Vector3(GameParts[i].position1.X, GameParts[i].position1.Y + GameParts[i].floorHeight, GameParts[i].position1.Z), ((Polyhedra)GameParts[i]).polyRadius));
                    if (result != ContainmentType.Disjoint)
                    {
                        Model model = ModelList[GameParts[i].modelInx].model;
                        Matrix[] modelTransforms = ModelList[GameParts[i].modelInx].modelTransforms;
                        Matrix worldMatrix = GameParts[i].worldMatrix;
                        model.CopyAbsoluteBoneTransformsTo(modelTransforms);
                        foreach (ModelMesh modelMesh in model.Meshes)
                        {
                            foreach (BasicEffect effect in modelMesh.Effects)
                            {
                                effect.World = modelTransforms[modelMesh.ParentBone.Index] * worldMatrix;
                                effect.View = Camera.viewMatrix;
                            }
                            modelMesh.Draw();
                        }
                    }
                }
            }
            device.RasterizerState = RasterizerState.CullCounterClockwise;
        }


        /// <summary>
        /// Intro handler: a hit on a resting poly starts its next float, and the world matrix is
        /// rebuilt every call, hit or not.
        /// </summary>
        public static void ProcessPoly(Matrix projectionMatrix, PolyChasePart part, bool CameraHitPoly)
        {
            // This is the beginning of the end of a poly caper, or the initial floating polygon effect.  Start to float the poly to the next position.
            if (CameraHitPoly && part.polyFloating == false)
            {
                // The index is not clamped here, so after the fourth position further hits reach
                // the default case and do nothing.
                part.currentPositionInx++;
                switch (part.currentPositionInx)
                {
                    case 1:
                        SetupFloatPolyTo(part, part.polyBasePos, part.polyFloatHeight1);
                        break;
                    case 2:
                        SetupFloatPolyTo(part, part.polySecondPos, part.polyFloatHeight2);
                        break;
                    case 3:
                        SetupFloatPolyTo(part, part.polyThirdPos, part.polyFloatHeight3);
                        break;
                    case 4:
                        // HaveChasePoly is indexed from zero while typeInx starts at 1, so a chase
                        // poly with typeInx 1 sets element 0.
                        PolyChasePart.HaveChasePoly[part.typeInx - 1] = true;
                        SetupFloatPolyTo(part, part.polyQuestionsPos, part.polyFloatHeight4);
                        break;
                    default:
                        break;
                }
            }

            SetPolyWorldMatrix(part);
        }

        /// <summary>
        /// Branch order decides the motion: status 4 hands movement to LevelQuestions.MovePolys,
        /// statuses above 5 use FigurePolywobbleRotationAndScale for chase polys, and every other
        /// case spins the part.
        /// </summary>
        public static void SetPolyWorldMatrix(Polyhedra part)
        {
            // Process Gotta catch 'em all animations
            if (LevelQuestions.QuestionStatus == 4)
                LevelQuestions.MovePolys(part);

            // Process disappearing polys and changes to other levels
            else if (LevelQuestions.QuestionStatus > 5 && part.type == pt.chasePoly)
                PolyChasePart.FigurePolywobbleRotationAndScale((PolyChasePart)part);
                // Normal Polywobble rotation behaviour per frame
            else
            {
                // The spin is per call, not per second, so calling this twice in a frame turns the
                // part twice as fast.
                part.rotation1.X += 0.01f;
                part.rotation1.Y += 0.01f;
                part.rotation1.Z += 0.01f;
            }

            // Built in XNA's row-vector order: scale, then the X, Y and Z rotations, then a
            // translation that lifts position1 by floorHeight.
            Matrix scaleMatrix = Matrix.CreateScale(part.scale1);
            Matrix transMatrix = Matrix.CreateTranslation(part.position1.X, part.position1.Y + part.floorHeight, part.position1.Z);
            Matrix wobbleMatrix = Matrix.CreateRotationX(part.rotation1.X) * Matrix.CreateRotationY(part.rotation1.Y) * Matrix.CreateRotationZ(part.rotation1.Z);
            part.worldMatrix = scaleMatrix * wobbleMatrix * transMatrix;
        }

        /// <summary>
        /// Records a quadratic curve from the current position to FloatTo through a raised midpoint
        /// and the time window over which FloatThisPoly follows it; the caller chooses the target,
        /// and height 0 selects an automatic peak.
        /// </summary>
        public static void SetupFloatPolyTo(Polyhedra part, Vector3 FloatTo, float height)
        {
            part.polyFloating = true;
            part.polyFloatStartPosition = part.position1;
            part.polyFloatEndPosition = FloatTo;
            // Only X and Z of this average are kept; Y is replaced below.
            part.polyFloatMidPosition = (part.polyFloatStartPosition + part.polyFloatEndPosition) / 2;
            part.polyFloatHeight = height;
            if (Global.testGameLogic < 10)
            {
                if(LevelIntro.IntroStatus == 100)
                {
                    part.polyFloatStartTime = Global.timeNow;
                    part.polyFloatEndTime = part.polyFloatStartTime + 1;  // Testing Quick Animations
                }
                    
                else
                {
                    part.polyFloatStartTime = Global.timeNow;
                    float distance = Vector3.Distance(part.polyFloatStartPosition, part.polyFloatEndPosition);
                    // Normal float time grows with distance: 1730 units takes 5 units of
                    // Global.timeNow, and 346 units takes 1. A zero distance makes the end equal
                    // the start, so FloatThisPoly ends the float on its first check without
                    // dividing.
                    part.polyFloatEndTime = part.polyFloatStartTime + distance * 5 / 1730;  // Normal Animations
                }
            }
            else
            {
                part.polyFloatStartTime = Global.timeNow;
                part.polyFloatEndTime = Global.timeNow + 1;  // Testing Quick Animations
            }

            // With no given height the peak is 200 above the higher end, e.g. ends at Y 100 and Y
            // 300 give a peak control point at Y 500.
            if (part.polyFloatHeight != 0)
                part.polyFloatMidPosition.Y = part.polyFloatHeight;
            else
            {
                part.polyFloatMidPosition.Y = Math.Max(part.polyFloatStartPosition.Y, part.polyFloatEndPosition.Y) + 200;
            }

            // Part type 5 gets an extra 200 of lift only on its float to the third position.
            if (part.typeInx == 5)
            {
                PolyChasePart p = (PolyChasePart)part;
                if (p.currentPositionInx == 3)
                    part.polyFloatMidPosition.Y += 200;
            }

            // Checked last, so on level 4 during question status 5 a peak of 600 overrides every
            // height set above.
            if(Global.LevelInx == 4 && LevelQuestions.QuestionStatus == 5)
                part.polyFloatMidPosition.Y = 600;
        }

        /// <summary>
        /// Game-time counterpart of ProcessPoly's switch: the index is clamped at 4, so every later
        /// call repeats the final float to polyQuestionsPos.
        /// </summary>
        public static void UpdatePolyPosition(int partNum, Matrix projectionMatrix, PolyChasePart part, Level level)
        {

            part.currentPositionInx++;
            if (part.currentPositionInx > 4)
                part.currentPositionInx = 4;
            switch (part.currentPositionInx)
            {
                case 1:
                    SetupFloatPolyTo(part, part.polyBasePos, part.polyFloatHeight1);
                    break;
                case 2:
                    SetupFloatPolyTo(part, part.polySecondPos, part.polyFloatHeight2);
                    break;
                case 3:
                    SetupFloatPolyTo(part, part.polyThirdPos, part.polyFloatHeight3);
                    break;
                case 4:
                    {
                        // Collecting the fourth position marks this chase poly as owned; once
                        // every flag is true the level's restart point moves to
                        // Global.BadEndJumpLandingPoint.
                        PolyChasePart.HaveChasePoly[part.typeInx - 1] = true;
                        bool haveAllTriangles = true;
                        foreach (bool flag in PolyChasePart.HaveChasePoly)
                            haveAllTriangles = haveAllTriangles && flag;

                        if (haveAllTriangles)
                        {
                            level.GameStartPoint.Position = Global.BadEndJumpLandingPoint.Position;
                            level.GameStartPoint.Rotation = Global.BadEndJumpLandingPoint.Rotation;
                        }
                        SetupFloatPolyTo(part, part.polyQuestionsPos, part.polyFloatHeight4);
                        break;
                    }
                default:
                    break;
            }
        }

        /// <summary>
        /// A hit counts only when the poly is resting, no text box is up, this poly is not yet
        /// collected and the part editor is closed; the world matrix is rebuilt every call either
        /// way.
        /// </summary>
        public static void ProcessPolyDuringGame(int partNum, Matrix projectionMatrix, PolyChasePart part, bool CameraHitPoly, Level level)
        {
            if (CameraHitPoly && part.polyFloating == false && ScreenPrinter.BoxUp == false && PolyChasePart.HaveChasePoly[part.typeInx - 1] == false && !LevelEdit.ShowPartEditor)
            {
                if (Global.LevelInx == 1 && part.name == "CHASEPOLY1")
                    gotFirstTetrahedron = true;

                // First hit gives 1, second 2, and every hit after that stays at 3.
                part.hitCount++;
                if(part.hitCount >3)
                    part.hitCount = 3;
                ScreenPrinter.ShowTextBox(level, part.polySoundBankName, part.hitCount);
                PolyOfInterest = partNum;
                // The poly moves on only when ScreenPrinter.FlashBox is set after the box is
                // shown; otherwise it stays put and only the text appears.
                if (ScreenPrinter.FlashBox)
                    UpdatePolyPosition(partNum, projectionMatrix, part, level);
            }


            SetPolyWorldMatrix(part);
        }

        /// <summary>
        /// Called each frame; does nothing unless a float is in progress, and waits while timeNow
        /// is before the start time.
        /// </summary>
        internal static void FloatThisPoly(Polyhedra part, Level level)
        {
            if (part.polyFloating)
            {
                // On finishing, MakePolyBoundingBox snaps position1 to the end point before the
                // box is built.
                if (Global.timeNow >= part.polyFloatEndTime)
                {
                    part.polyFloating = false;
                    PolyOfInterest = -1;
                    MakePolyBoundingBox(part, level);
                    // Before the intro completes the part must be a PolyChasePart, as the cast
                    // throws otherwise; position1 is then set to polyBasePos, overriding the
                    // snapped end point.
                    if (LevelIntro.IntroStatus != LevelIntro.IntroComplete)
                    {
                        PolyChasePart cp = (PolyChasePart)part;
                        cp.initialPolyFloatComplete = true;
                        cp.position1 = cp.polyBasePos;
                        cp.position2 = cp.polySecondPos;
                    }

                }
                else if (Global.timeNow >= part.polyFloatStartTime)
                {
                    // pctComplete runs from 0 at the start time toward 1 at the end time.
                    float pctComplete = (Global.timeNow - part.polyFloatStartTime) / (part.polyFloatEndTime - part.polyFloatStartTime);
                    Vector3 first = (1 - pctComplete) * part.polyFloatStartPosition + pctComplete * part.polyFloatMidPosition;
                    Vector3 second = (1 - pctComplete) * part.polyFloatMidPosition + pctComplete * part.polyFloatEndPosition;
                    // Two nested blends give a quadratic Bezier through start, mid and end. At
                    // pctComplete 0.5 the result is a quarter of start, half of mid and a quarter
                    // of end; with Y values 100, 500 and 300 that is Y 350.
                    part.position1 = (1 - pctComplete) * first + pctComplete * second;
                    SetPolyWorldMatrix(part);
                }
            }
        }

        /// <summary>
        /// The bounding box is built with rotation1 zeroed, so it comes from the part's resting
        /// pose at the float's end point.
        /// </summary>
        static void MakePolyBoundingBox(Polyhedra part, Level level)
        {
            // SetPolyWorldMatrix may itself change rotation1, so the saved rotation is written
            // back and the matrix rebuilt to leave the part drawn at that rotation.
            Vector3 oldRotation = part.rotation1;
            part.rotation1 = new Vector3(0, 0, 0);
            part.position1 = part.polyFloatEndPosition;
            SetPolyWorldMatrix(part);
            Geometric.CreateOrientedBoundingBox(level.ModelList[part.modelInx].model, part);
            part.rotation1 = oldRotation;
            SetPolyWorldMatrix(part);

        }

    }

    /// <summary>
    /// Ghost parts copy drawing settings from their data and have no per-frame behaviour of their
    /// own.
    /// </summary>
    class PolyGhostPart : Polyhedra
    {
        int gamePartsInx;

        public void init(GamePartData part, Level level)
        {
            gamePartsInx = GameParts.Count;
            initfrom(part, level);
            noCull = part.noCull;

            polyFloating = part.polyFloating;

            texturePatterns = part.texturePatterns;
            texturePatterns2 = part.texturePatterns2;
            texturePatternsC = part.texturePatternsC;

            transGray = part.transGray;

            polyRadius = part.polyRadius;

            polySoundBankName = part.polySoundBankName;
        }

        /// <summary>
        /// Left empty, so worldMatrix changes only when other code sets it.
        /// </summary>
        public override void Update(Matrix projectionMatrix)
        {
        }
    }


    /// <summary>
    /// Garden parts on level 5 rise and spin while the camera is near and looking at them, then
    /// unwind and settle back when it leaves.
    /// </summary>
    class PolyGardenPart : Polyhedra
    {
        int gamePartsInx;
        public float gpScale;
        public float gpUpHeight;
        public float gpRotate;
        public float gpRotationDistance;
        public static bool AutoColorChange = true;
        public int rotatingNow;

        /// <summary>
        /// Starts far ahead of any near timeNow, so no texture cycling happens until Update
        /// schedules the first change.
        /// </summary>
        public static float ColorChangeTime = 200000;
        public static float ColorChangeInterval = 5;

        /// <summary>
        /// Set when the hint box is shown for the central group and cleared when the camera moves
        /// out of range, so the hint shows once per approach.
        /// </summary>
        public static bool PolywobbleInFrustrum = false;
        public void init(GamePartData part, Level level)
        {
            gamePartsInx = GameParts.Count;
            initfrom(part, level);

            // Garden settings are read from position fields of the part data: the X of the
            // question and second positions, and the Y and Z of the third.
            gpScale = part.polyQuestionsPos.X;

            gpRotationDistance = part.polySecondPos.X;
            gpRotate = part.polyThirdPos.Y;
            gpUpHeight = part.polyThirdPos.Z;

            polyFloating = part.polyFloating;
            polyName = part.polyName;
            polyRadius = part.polyRadius;

            texturePatterns = part.texturePatterns;
            texturePatterns2 = part.texturePatterns2;  // Might need something for 3rd screen - lev 5 uses 3rd texture at other times
            texturePatternsC = part.texturePatternsC;
            transGray = part.transGray;

            polySoundBankName = part.polySoundBankName;
            noCull = part.noCull;
        }

        public override void Update(Matrix projectionMatrix)
        {
            // Runs only on level 5 and skips parts whose texturePatterns is "*z".
            if (Global.LevelInx == 5 && this.texturePatterns != "*z")
            {
                if (this.typeInx >= 50)
                {
                    // typeInx 50 and above marks the central spinning group, handled as one set
                    // elsewhere.
                    ProcessGardenPolyWobble(this, Global.currentLevel, gamePartsInx);
                }
                else
                {
                    Vector3 cameraPosition = Camera.cameraPosition;
                    // Heights are cut to multiples of 100 by truncation toward zero before
                    // comparing, e.g. 257 becomes 200 and -50 becomes 0.
                    cameraPosition.Y = 100 * (int)(cameraPosition.Y / 100);
                    Vector3 p = this.position1;
                    p.Y = 100 * (int)(p.Y / 100);

                    bool tooClose = Vector3.Distance(cameraPosition, p) < 200;
                    if (p.Y == 0)
                    {
                        tooClose = Vector3.Distance(cameraPosition, p) < 200;
                    }


                    // A close part that is idle and inside Camera.boundingFrustrum5 starts rising
                    // and becomes the part whose colour cycles, first after ColorChangeInterval.
                    if (tooClose)
                    {
                        ContainmentType inBox = Geometric.FrustrumContainsOBBPoints(Camera.boundingFrustrum5, this.oBoundingBox);
                        if (inBox != ContainmentType.Disjoint && this.gpRotate == 0)
                        {
                            this.gpRotate = 1;
                            lastRaisedPoly = this.typeInx;
                            AutoColorChange = true;
                            ColorChangeTime = Global.timeNow + ColorChangeInterval;
                        }
                    }
                    else
                    {
                        // turn off rotators as we cruise away 
                        if (gpRotate == 1)
                        {
                            // The distance to rotation2 at this moment becomes the upper bound
                            // that RotateNearGardenPoly uses while unwinding.
                            gpRotate = 2;
                            gpRotationDistance = Vector3.Distance(this.rotation1, this.rotation2);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Acts only for the part at PolywobbleAdjust.TetraInx, which advances itself and the four
        /// parts after it in GameParts; all five must be PolyGardenPart.
        /// </summary>
        private static void ProcessGardenPolyWobble(PolyGardenPart part, Level level, int inx)
        {
            // This method makes the polys in the center spin on the same axis forever.  Only process the start of the group.  This is level 5 only
            if (inx != PolywobbleAdjust.TetraInx)
                return;
            // Set rotation on the matrices for the orbiting polys
            for (int j = 0; j < 5; j++)
            {
                // Each of the five gets its own rate by offset j, and its translation leaves out
                // floorHeight, unlike the other world matrices here.
                PolyGardenPart p = (PolyGardenPart)GameParts[j + inx];
                p.rotation1 += PolywobbleAdjust.GardenPolyWobbleRotationsRates[j];
                Matrix scaleMatrix = Matrix.CreateScale(p.scale1);
                Matrix transMatrix = Matrix.CreateTranslation(p.position1);
                Matrix wobbleMatrix = Matrix.CreateRotationX(p.rotation1.X) * Matrix.CreateRotationY(p.rotation1.Y) * Matrix.CreateRotationZ(p.rotation1.Z);
                p.worldMatrix = scaleMatrix * wobbleMatrix * transMatrix;
            }

            Vector3 camera = Camera.cameraPosition;
            camera.Y = 100 * (int)(camera.Y / 100);
            Vector3 poly = part.position1;
            poly.Y = 100 * (int)(poly.Y / 100);
            ContainmentType inBox = Geometric.FrustrumContainsOBBPoints(Camera.boundingFrustrum5, part.oBoundingBox);
            // Within 40 units with the box in view, music starts a 5 second fade and question
            // status becomes 24, skipping the hint logic this frame.
            if (Vector3.Distance(camera, poly) < 40)
            {
                if ((inBox == ContainmentType.Contains || inBox == ContainmentType.Intersects))
                {
                    Sounds.SetupMusicFade(5.0f);
                    LevelQuestions.QuestionStatus = 24;
                    return;
                }
            }

            // Both the 40 and 200 unit checks use the height-rounded positions, so small height
            // differences do not change the result.
            bool tooClose = Vector3.Distance(camera, poly) < 200;
            if (poly.Y == 0)
            {
                tooClose = Vector3.Distance(camera, poly) < 200;
            }

            if (tooClose)
            {
                // The hint uses the lead part's sound bank with hitCount fixed at 2; while making
                // a movie it is neither shown nor flagged.
                if ((inBox == ContainmentType.Intersects || inBox == ContainmentType.Contains) && !PolywobbleInFrustrum)
                {                                                                                        // In frame, show hint, trigger rotation
                    ScreenPrinter.ClearListForSure();
                    PolyGardenPart gardenPoly = (PolyGardenPart)GameParts[PolywobbleAdjust.TetraInx];
                    gardenPoly.hitCount = 2;
                    if (!Global.MakingMovie)
                    {
                        ScreenPrinter.ShowTextBox(level, gardenPoly.polySoundBankName, gardenPoly.hitCount);
                        PolywobbleInFrustrum = true;
                    }
                }
            }
            else
            {
                // Moving out of range rearms the hint for the next approach.
                PolywobbleInFrustrum = false;

            }
        }

        /// <summary>
        /// Advances each garden part's gpRotate state: 1 spins and rises, 2 spins back toward
        /// rotation2, 3 lowers to position2, and 0 is idle and skipped.
        /// </summary>
        public static void RotateNearGardenPoly(ref Matrix projectionMatrix, Level level, List<int> polyList)
        {
            // Let gpRotate enter first, then rotationDist triggers exit
            float gardenPolyRotationSpeed = 0.01f;
            // Every entry must be a PolyGardenPart, since the cast comes before the type check.
            foreach (int i in polyList)
            {
                PolyGardenPart p = (PolyGardenPart)GameParts[i];
                if (p.type == pt.gardenPoly)
                {
                    if (p.gpRotate != 0)
                    {
                        // Rising climbs 1 unit per call and stops at gpUpHeight; a gpUpHeight of 0
                        // means spin in place.
                        if (p.gpRotate == 1)
                        {
                            p.rotation1.X += gardenPolyRotationSpeed;
                            p.rotation1.Y += gardenPolyRotationSpeed;
                            p.rotation1.Z += gardenPolyRotationSpeed;
                            if (p.gpUpHeight != 0)
                            {
                                p.position1.Y = Math.Min(p.position1.Y + 1.0f, p.gpUpHeight);

                            }
                        }
                        else if (p.gpRotate == 2)
                        {
                            // Each call moves rotation1 by 0.01 on each axis, which changes its
                            // distance to rotation2 by at most about 0.0173.
                            p.rotation1.X -= gardenPolyRotationSpeed;
                            p.rotation1.Y -= gardenPolyRotationSpeed;
                            p.rotation1.Z -= gardenPolyRotationSpeed;

                            float diff = Vector3.Distance(p.rotation1, p.rotation2);
                            // Unwinding stops when within 0.03 of rotation2 or when the distance
                            // grows past the last recorded value, and either way rotation1 snaps
                            // exactly to rotation2.
                            if (diff < .03 || diff > p.gpRotationDistance)  // Second condition is weak error capture, 1st shows we've passed through the start.
                            {
                                p.rotation1 = p.rotation2;
                                if (p.gpUpHeight != 0)
                                    p.gpRotate = 3; // Kick off element of lowering process
                                else
                                    p.gpRotate = 0; // No lower, game over.
                            }
                            else
                                p.gpRotationDistance = diff;
                        }
                        else // gpRotate == 3
                        {
                            // Lowers by 1 unit per call and never below position2.Y, then returns
                            // to idle.
                            p.position1.Y = Math.Max(p.position1.Y - 1.0f, p.position2.Y);
                            if (p.position1.Y <= p.position2.Y)
                            {
                                p.position1.Y = p.position2.Y;
                                p.gpRotate = 0; // Game over
                            }
                        }
                        // Rebuilt only for parts that were active at the start of this call,
                        // including the call that returns them to idle.
                        Matrix scaleMatrix = Matrix.CreateScale(p.scale1);
                        Matrix transMatrix = Matrix.CreateTranslation(p.position1.X, p.position1.Y + p.floorHeight, p.position1.Z);
                        Matrix wobbleMatrix = Matrix.CreateRotationX(p.rotation1.X) * Matrix.CreateRotationY(p.rotation1.Y) * Matrix.CreateRotationZ(p.rotation1.Z);
                        p.worldMatrix = scaleMatrix * wobbleMatrix * transMatrix;
                        // Only the most recently raised part cycles its texture, once every
                        // ColorChangeInterval while AutoColorChange is on.
                        if (p.typeInx == Polyhedra.lastRaisedPoly && PolyGardenPart.AutoColorChange && Global.timeNow > ColorChangeTime)
                        {
                            TextureMgmt.IncrementTexture(1, i, level);
                            ColorChangeTime = Global.timeNow + ColorChangeInterval;
                        }
                    }
                }
            }
        }
    }

    
}
