/*
 * Runs the garden gizmos: each turns to face a nearby camera, shows an info, tour or quiz prompt
 * when the raised camera stands close, and starts the garden action on an A press. Update handles
 * the facing and the prompt. DrawGizmos culls and draws every gizmo of the level, calling
 * AnimateGizmos for each mesh to swing the propeller bones, and picks the number panel texture
 * from typeInx and quiz progress. The static didGizmoFlash is shared by all gizmos, so only one
 * prompt is tracked at a time.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using System.Collections.Generic;
using Microsoft.Xna.Framework.Input;

namespace PolyWobble
{
    class GizmoPart : GamePart
    {
        /// <summary>
        /// Propeller phase in 0..1, advanced by AnimateGizmos and wrapped back to 0.
        /// </summary>
        public float spinCycleTime=0.0f;
        /// <summary>
        /// Facing angle in radians; Update eases it toward the camera and derives rotation1.Y from
        /// it.
        /// </summary>
        public float spinDirection=0.0f;

        public static int FirstGizmo = 0;
        public float cycleStart = 0.0f;
        /// <summary>
        /// partNum of the gizmo whose prompt was last shown, or -1; it keeps a prompt from being
        /// shown again every frame.
        /// </summary>
        public static int didGizmoFlash = -1;

        /// <summary>
        /// Part index of the first of three consecutive quiz gizmos, checked against Progress in
        /// DrawGizmos.
        /// </summary>
        public static int Quiz1Part = 0;
        /// <summary>
        /// Seven number textures; DrawGizmos picks one by panel number, adding 3 for a completed
        /// quiz.
        /// </summary>
        public static Texture2D[] RedNumbers = new Texture2D[7];


        public void init(GamePartData part, Level level)
        {
            initfrom(part, level);
            string name = this.name;
            this.spinDirection = part.spinnerOrAntDirection;
            this.cycleStart = part.cycleStart;
        }
        public override void Update(Matrix projectionMatrix)
        {
            if (LevelEdit.ShowPartEditor) return;
            float dist = Vector3.Distance(Camera.cameraPosition, this.position1);
            if (dist < 400.0f)
            {
                // Each update closes one tenth of the acute gap to the camera's bearing, so a 0.5
                // rad gap turns 0.05 rad and the gizmo eases round instead of snapping; the 90°
                // and 145° offsets line that bearing up with the model.
                float angleY = Geometric.YAngleTo(Camera.cameraPosition, this.position1);
                angleY += MathHelper.ToRadians(90);
                float diff = Geometric.acuteDifference(spinDirection, angleY);
                spinDirection = spinDirection + diff / 10.0f;
                this.rotation1.Y = spinDirection -  MathHelper.ToRadians(145);
            }
            GamePart.FigureWorldMatrix(this);
            // Prompt and activation apply only when the last camera height equals exactly
            // eyeHeight plus 300 and the camera is within 70 units.
            if (Camera.oldCameraPosition.Y == Global.eyeHeight + 300)
            {
                if (Vector3.Distance(position1 , Camera.oldCameraPosition) < 70)
                {
                    if (Inputs.AButtonDownEvent)
                    {
                        // An A press clears any text, marks this gizmo, sets garden special status
                        // 2 and zeroes BotLogic.BotStatus.
                        ScreenPrinter.ClearListForSure();
                        didGizmoFlash = partNum;
                        GamePlay.SetGardenSpecialStatus(2);
                        BotLogic.BotStatus = 0;
                    }
                    else
                    {
                        // The prompt shows once per approach: typeInx 0 shows the info box, 1 to 4
                        // the tour box, and 5 or more the quiz box, set to turn off two seconds
                        // later.
                        if (didGizmoFlash != partNum)
                        {
                            didGizmoFlash = partNum;
                            if (typeInx == 0)
                            {
                                ScreenPrinter.ShowTextBox(Global.currentLevel, "PressAInfo", 2);

                            }
                            else if (typeInx < 5)
                            {
                                ScreenPrinter.ShowTextBox(Global.currentLevel, "PressATour", 2);

                            }
                            else
                            {
                                ScreenPrinter.ShowTextBox(Global.currentLevel, "PressAQuiz", 2);

                            }
                            ScreenPrinter.FlashBoxOffAt = Global.timeNow + 2.0f;

                        }
                    }
                }
                else
                {
                    // Leaving the 70-unit range releases the latch, so returning shows the prompt
                    // again; this release happens only while the camera is at the raised height.
                    if (partNum == didGizmoFlash)
                    {
                        didGizmoFlash = -1;
                    }
                }

            }

        }

        public static void DrawGizmos(BoundingFrustum ViewFrustrum, List<ModelData> ModelList)
        {
            // level.Gizmos needs at least one entry, and the visibility of its first gizmo decides
            // for the whole group.
            if (!GameParts[level.Gizmos[0]].visible) return;
            foreach (int pPart in level.Gizmos)
            {
                if (Geometric.OBBInFrustrum(ViewFrustrum, GameParts[pPart].oBoundingBoxPhysical, GameParts[pPart].xyCenter))
                {
                    Model cModel = ModelList[GameParts[pPart].modelInx].model;
                    Matrix[] transforms = ModelList[GameParts[pPart].modelInx].modelTransforms;
                    Matrix world = GameParts[pPart].worldMatrix;

                    // Absolute bone transforms are copied before the mesh loop, so a bone rotation
                    // that AnimateGizmos sets during this loop appears on the next draw.
                    cModel.CopyAbsoluteBoneTransformsTo(transforms);
                    int count = 0;
                    int boneCount = cModel.Bones.Count;
                    foreach (ModelMesh mesh in cModel.Meshes)
                    {
                        // Animate
                        AnimateGizmos(mesh, count, (GizmoPart)GameParts[pPart]);

                        // Meshes 0–1 draw plainly, mesh 2 takes the part texture, mesh 3 is the
                        // number panel drawn only after actionComplete, and later meshes are skipped.
                        switch (count)
                        {
                            case 0:
                            case 1:
                            case 2:
                                foreach (BasicEffect basicEffect in mesh.Effects)
                                {
                                    if (count == 2)
                                    {
                                        basicEffect.Texture = GameParts[pPart].texture;
                                    }
                                    basicEffect.World = transforms[mesh.ParentBone.Index] * world;
                                    basicEffect.View = Camera.viewMatrix;
                                }
                                mesh.Draw();
                                break;
                            case 3:
                                if (GameParts[pPart].actionComplete)
                                {
                                    foreach (BasicEffect basicEffect in mesh.Effects)
                                    {

                                        // Panel number: a typeInx above 4 drops by 4, so 6 gives
                                        // 2, and a completed quiz on that gizmo then uses
                                        // RedNumbers[5].
                                        int patInx = GameParts[pPart].typeInx;
                                        if (patInx > 4)
                                        {
                                            patInx -= 4;
                                        }
                                        if ((pPart == Quiz1Part && Progress.Quiz1Complete) || (pPart == Quiz1Part + 1 && Progress.Quiz2Complete) || (pPart == Quiz1Part + 2 && Progress.Quiz3Complete))
                                        {
                                            basicEffect.Texture = RedNumbers[patInx + 3];
                                        }
                                        else
                                        {
                                            basicEffect.Texture = RedNumbers[patInx];
                                        }

                                        basicEffect.World = transforms[mesh.ParentBone.Index] * world;
                                        basicEffect.View = Camera.viewMatrix;
                                    }
                                    mesh.Draw();
                                }
                                break;
                        }
                        count++;
                    }
                }
            }
        }
        /// <summary>
        /// boneCount is the mesh's position in the DrawGizmos loop. Both counters advance on every
        /// call, once per mesh drawn, so each draw moves them several steps.
        /// </summary>
        private static void AnimateGizmos(ModelMesh mesh, int boneCount, GizmoPart part)
        {
            part.cycleStart += 0.0025f;
            if (part.cycleStart > 1.0f)
            {
                part.cycleStart = 0;
            }
            part.spinCycleTime += 0.001f;
            if (part.spinCycleTime > 1.0f)
            {
                part.spinCycleTime = 0;
            }
            if (boneCount == 1 || boneCount == 2) // 1 && 2 are two parts of the propeller
            {
                float spinAmount = 0.0f;
                float startAmount = 0.0f;
                spinAmount = part.spinCycleTime;
                // The phase makes a back-and-forth sweep: below 0.5 the angle rises from -π/2 to
                // π/2, and above 0.5 it falls back. For example, 0.1 gives about -0.94 rad and
                // 0.75 gives 0. Mesh 2 takes the negated angle, so the two halves turn in opposite
                // directions.
                if (spinAmount < 0.5f)
                {
                    spinAmount = ((spinAmount - 0.25f)) * (float)Math.PI * 2.0f;
                }
                else
                {
                    spinAmount = ((1.0f - spinAmount) - 0.25f) * (float)Math.PI * 2.0f;
                }
                if (boneCount == 2) spinAmount = -spinAmount;
                mesh.ParentBone.Transform = Matrix.CreateRotationX(0.0f) * Matrix.CreateRotationY(-spinAmount) * Matrix.CreateRotationZ(0.0f);

            }
        }
    }
}
