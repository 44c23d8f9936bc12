/*
 * Moves and draws spinner parts. Each spinner swings its rotation back and forth over an 8-unit
 * cycle of Global.timeNow and wanders along a heading, turning away from terrain and other parts.
 * It sends the player back to the level start on contact. On each call, Update seeds a random
 * phase the first time, rotates the part, tries a step, tests it against the level's landscape and
 * every other GamePart, commits the step only if nothing was hit, and rebuilds worldMatrix. The
 * static members are shared by all spinners. AdjustLevel4Spinners drives the level 4 question
 * sequence, and DrawAllSpinners draws every spinner in level.SpinnerList with the first spinner's
 * model.
 */
using System;
using System.Collections.Generic;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace PolyWobble
{
    class SpinnerPart : GamePart
    {
        public Vector3 polyQuestionsPos;
        /// <summary>
        /// The movement heading, in radians about the Y axis.
        /// </summary>
        float spinnerDirection;
        /// <summary>
        /// -9999 is a sentinel meaning that Update has not yet seeded the cycle.
        /// </summary>
        public float spinCycleStart;
        /// <summary>
        /// Either +1 or -1; it flips at the end of every cycle.
        /// </summary>
        public float spinCycleDirection;
        /// <summary>
        /// On level 4 this skips both updating and drawing. AdjustLevel4Spinners toggles it.
        /// </summary>
        public bool spinnerNotActive;

        /// <summary>
        /// A value of 0 means AdjustLevel4Spinners has not run its first pass. If no spinner has
        /// typeInx 10, it stays 0 and the next call toggles every spinner again.
        /// </summary>
        public static int SpinnersStartAt = 0;
        public static bool noSpinners = false;
        /// <summary>
        /// Scales the rotation applied per update. SpinnerMoveAmt scales the forward step taken
        /// from that rotation.
        /// </summary>
        public static float SpinnerTurnTime = 0.015f;
        public static float SpinnerMoveAmt = 1.5f;


        public void init(GamePartData part, Level level) 
        {
            // spin cycle starts negative so when first updated we create a random spinner duration for each spinner based on time of start of game, not constent
            spinCycleStart = -9999;
            this.initfrom( part, level);
            polyQuestionsPos = part.polyQuestionsPos;
            spinnerNotActive = part.spinnerNotActive;
        }

        public override void Update(Matrix projectionMatrix)
        {
            if (LevelEdit.ShowPartEditor || noSpinners )
                return;

            // On level 4, inactive spinners are frozen, as are spinners with typeInx below 9 while
            // the camera is above Y 50. DrawAllSpinners skips the same cases.
            if (Global.LevelInx == 4 && (spinnerNotActive || ((typeInx < 9) && (Camera.cameraPosition.Y > 50))))
            {
                return;
            }

            float spinPer;
            float move;
            // create spinCycleStart and first direction the first time - make it random from time of game start.
            if (spinCycleStart == -9999)
            {
                // Backdating the start by a random 0 to 8 puts spinPer at a random point between 0
                // and 1. The heading is then a random 0 to 360 degrees and the direction a coin
                // flip.
                move = (float)(Global.random.NextDouble() * 8);
                spinCycleStart = Global.timeNow - move;
                spinnerDirection = spinCycleStart;
                move = (float)(Global.random.NextDouble() * 360);
                spinnerDirection = MathHelper.ToRadians(move);
                if (Global.random.NextDouble() > 0.5)
                    spinCycleDirection = 1;
                else
                    spinCycleDirection = -1;

            }

            // spin from 0 to 1 with duration
            spinPer = (Global.timeNow - spinCycleStart) / 8;
            // At the end of a cycle the timer restarts and the swing reverses.
            if (spinPer > 1)
            {
                // next spin
                spinCycleStart = Global.timeNow;
                if (spinCycleDirection == 1)
                    spinCycleDirection = -1;
                else spinCycleDirection = 1;
                spinPer = 0;
            }

            // A linear ramp from -30 to +30 scaled by SpinnerTurnTime. With 0.015, spinPer 0 gives
            // -0.45, 0.5 gives 0 and 1 gives +0.45, so the spin slows, stops and builds up again
            // within each cycle.
            float rotateAmt = (60 * spinPer - 30) * SpinnerTurnTime;

            rotation1.Y += spinCycleDirection * rotateAmt;

            // For spinPer between 0.4 and 0.6, where the spin is slowest, a new random heading is
            // picked on every update in that window.
            if (Math.Abs(spinPer - 0.5f) < .1)
            {
                spinnerDirection = MathHelper.ToRadians( (float)(Global.random.NextDouble() * 360));
             }

            bool collision = false;
            Vector3 newposition;
            Matrix m = Matrix.CreateRotationY(spinnerDirection);
            Vector3 spinMove;
            // The step length follows the spin speed: with SpinnerMoveAmt 1.5 at spinPer 0 it is
            // 1.5 × 0.45 = 0.675, and at the midpoint it is 0. During the level intro, or while a
            // ScreenPrinter box is up, the factor is .001 instead, so spinners barely drift.
            if ((LevelIntro.IntroStatus != LevelIntro.IntroComplete) || ScreenPrinter.BoxUp)
            {
                spinMove = Vector3.Transform(new Vector3(0, 0, .001f * Math.Abs(rotateAmt)), m);
            }
            else
                spinMove = Vector3.Transform(new Vector3(0, 0, SpinnerMoveAmt * Math.Abs(rotateAmt)), m);
            
            
            newposition = position1 + spinMove;
            // On level 1, any nonzero landscape height blocks the step. On levels 2 to 4, any
            // height that differs from position2.Y blocks it, as do the X/Z bounds on levels 1, 2
            // and 4. A blocked step reverses the heading by pi.
            switch (Global.LevelInx)
            {
                case 1:
                    if(((Landscape.LandscapeHeight(newposition) != 0) || (newposition.X > 2770)))
                    {
                        collision = true;
                        spinnerDirection = spinnerDirection - MathHelper.Pi;
                    
                    }
                    break;
                case 2:
                    if (((Landscape.LandscapeHeight2(newposition) != position2.Y) || ((newposition.X > 2770) && (newposition.Z > -230))))
                    {
                        collision = true;
                        spinnerDirection = spinnerDirection - MathHelper.Pi;

                    }
                    break;

                case 3:
                    if ((Landscape.LandscapeHeight3(newposition) != position2.Y) )
                    {
                        collision = true;
                        spinnerDirection = spinnerDirection - MathHelper.Pi;

                    }
                    break;
                case 4:
                    if (((Landscape.LandscapeHeight4(newposition) != position2.Y) || ((newposition.X > 2770) && (newposition.Z > -230))))
                    {
                        collision = true;
                        spinnerDirection = spinnerDirection - MathHelper.Pi;

                    }
                     break;
            }
            
            // boundBase, with radius 20, is tested against a radius-20 sphere on each other part,
            // so their centres collide within 40 units. boundPost, with radius 2, is tested
            // against oriented boxes.
            BoundingSphere boundBase = new BoundingSphere(newposition,20);
            BoundingSphere boundPost = new BoundingSphere(newposition,2);

            foreach (GamePart gp in GamePart.GameParts)
            {
                if (gp.partNum != partNum)
                {
                    if (boundBase.Intersects(new BoundingSphere(gp.position1, 20)))
                    {
                        collision = true;
                        spinnerDirection = MathHelper.ToRadians( (float)(Global.random.NextDouble() * 360));
                        break;
                    }
                    else if (Global.LevelInx == 4 && ((gp.type == pt.bar) || (gp.type == pt.appleTree)) || gp.type == pt.treeTop)
                    {
                        if (Geometric.OBBIntersectsSphere(gp, boundPost))
                        {
                            collision = true;
                            spinnerDirection = MathHelper.ToRadians((float)(Global.random.NextDouble() * 360));
                            break;
                        }
                    }
                }
            }
            // Uses the camera's previous position with a radius of scale1.X × 1.5. No hit is
            // registered while the player is floating or while Global.noThreats is set.
            if (!GamePlay.PlayerFloatingNow && !Global.noThreats && boundBase.Intersects(new BoundingSphere(Camera.oldCameraPosition, scale1.X * 1.5f)))
            {
                Sounds.PlaySoundOnce(Sounds.cHit);
                GamePlay.floatPlayerToStart(Global.currentLevel, true);
                GamePlay.PlayerFloatedToStartCount++;
            }
            // A blocked step leaves the position unchanged. The heading has already been changed,
            // so the next update tries another direction.
            if (!collision)
                position1 = newposition;
            // reset the current worldMatrix matrix.

            Matrix scaleMat = Matrix.CreateScale(scale1);
            {
                Matrix transMat = Matrix.CreateTranslation(position1);
                {
                    Matrix rotMat = Matrix.CreateRotationX(rotation1.X) *
                    Matrix.CreateRotationY(rotation1.Y) *
                    Matrix.CreateRotationZ(rotation1.Z);

                    worldMatrix = scaleMat * rotMat * transMat;
                }
            }

        }

        /// <summary>
        /// The first call toggles spinnerNotActive on every spinner in the level and records the
        /// last listed spinner with typeInx 10. Each later call raises every spinner by .75, capped
        /// at polyQuestionsPos.Y. For example, Y 100 with a cap of 101 becomes 100.75 and then 101.
        /// </summary>
        public static void AdjustLevel4Spinners(Level level)
        {
            SpinnerPart spinner;
            if (SpinnersStartAt == 0)
            {
                // first time in - do a apparoach or retreat.
                foreach (int spinnerNum in level.SpinnerList)
                {
                    spinner = (SpinnerPart)GamePart.GameParts[spinnerNum];
                    spinner.spinnerNotActive = !spinner.spinnerNotActive;
                    if (spinner.typeInx == 10)
                        // the first question platform shows up.
                        SpinnersStartAt = spinnerNum;
                }
            }
            else
            {
                // move spinners closer to question.
                foreach (int spinnerNum in level.SpinnerList)
                {
                    spinner = ((SpinnerPart)GamePart.GameParts[spinnerNum]);
                    spinner.position1.Y += .75f;
                    if (spinner.position1.Y > spinner.polyQuestionsPos.Y)
                        spinner.position1.Y = spinner.polyQuestionsPos.Y;
                }
            }

        }

        /// <summary>
        /// Every spinner is drawn with the first spinner's model and bone transforms, and only its
        /// texture and world matrix change per spinner. If the first spinner is not visible,
        /// nothing is drawn. Parts whose radius-41 sphere lies wholly outside the frustum are
        /// skipped.
        /// </summary>
        public static void DrawAllSpinners(BoundingFrustum ViewFrustrum, List<ModelData> ModelList)
        {
            // when question are in spinner positions should not be drawn
            if (noSpinners || LevelQuestions.QuestionStatus > QuestionStates.chooseQuestIn )
                return;
            // the first spinner in the list determines what the source bone for the model drawing
            if (!GamePart.GameParts[GamePart.level.SpinnerList[0]].visible)
                return;
            Model spinnerModel = ModelList[GamePart.GameParts[GamePart.level.SpinnerList[0]].modelInx].model;
            Matrix[] spinnerTransforms = ModelList[GamePart.GameParts[GamePart.level.SpinnerList[0]].modelInx].modelTransforms;

            // Refreshed once per call, and then shared by every spinner drawn below.
            spinnerModel.CopyAbsoluteBoneTransformsTo(spinnerTransforms);

            ContainmentType containmentType;

            foreach (int spinnerNum in GamePart.level.SpinnerList)
            {
                // for level 4 if spinner is flashing or not yet active don't draw it.
                if (!(Global.LevelInx == 4 && (((SpinnerPart)(GamePart.GameParts[spinnerNum])).spinnerNotActive || (( GamePart.GameParts[spinnerNum].typeInx < 9) && (Camera.cameraPosition.Y > 50)))))
                {

                    containmentType = ViewFrustrum.Contains(new BoundingSphere(GamePart.GameParts[spinnerNum].position1, 41));

                    if (containmentType != ContainmentType.Disjoint)
                    {
                        // The first mesh's parent bone sets the transform applied to every mesh of
                        // the model.
                        Matrix world = spinnerTransforms[spinnerModel.Meshes[0].ParentBone.Index] * GamePart.GameParts[spinnerNum].worldMatrix;
                        foreach (ModelMesh mesh in spinnerModel.Meshes)
                        {
                            foreach (BasicEffect effect in mesh.Effects)
                            {
                                effect.Texture = GamePart.GameParts[spinnerNum].texture;
                                effect.World = world;
                                effect.View = Camera.viewMatrix;
                                // On level 2 the specular color is set to zero. On other levels it
                                // is left unchanged.
                                if (Global.LevelInx == 2)
                                {
                                    effect.SpecularColor = Vector3.Zero;
                                }
                            }
                            mesh.Draw();
                        }
                    }
                }
            }
        }
    }
}
