/*
 * Drives a block of sunflower parts that sit one after another in GameParts, from
 * inxOfFirstSunflowerInGameParts to inxOfLastSunflowerInGameParts, sharing static state that each
 * instance's Update reads and writes in index order. The first flower's Update resets the
 * per-frame tallies, every flower adds its camera distance and whether it rests at the minimum
 * height, and the last flower acts on the totals: it starts a stomp pattern when the camera comes
 * within 80, stops stomping beyond 200, and sends the player back to the start when the nearest
 * flower is low and falling. Each flower's sunflowerGrowth is its height change per frame, rising
 * toward the lowered height and falling back to the minimum. DrawAllSunflowers renders every
 * flower with the first flower's model, skipping any outside the view frustum.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;


namespace PolyWobble
{
    class SunflowerPart : GamePart
    {

        /// <summary>
        /// Both indexes must bound a run of GameParts entries that are all SunflowerPart, because
        /// the loops cast every entry in the range.
        /// </summary>
        public static int inxOfFirstSunflowerInGameParts = 0;
        public static int inxOfLastSunflowerInGameParts = 0;

        /// <summary>
        /// Set when a pattern begins; the first flower to reach the top clears it and switches
        /// every flower to rising at 1 per frame.
        /// </summary>
        public static bool StartingSunflowerStamping = false;
        /// <summary>
        /// Rebuilt every frame from the flowers' camera distances, with 1000 as the starting value;
        /// ClosestSunflower stays -1 if no flower is nearer than that.
        /// </summary>
        public static float ClosestSunflowerDistance = 1000;
        public static int ClosestSunflower = -1;
        public static bool StopSunflowerStomping = true;
        public static bool AllStompingHasStopped = true;
        public static bool StompingSunflowers = false;

        /// <summary>
        /// Height change per frame: positive means rising, negative means falling, and 0 holds
        /// still while stomping.
        /// </summary>
        private float sunflowerGrowth;

        public float spinDirection;

        public void init(GamePartData part, Level level)
        {
            initfrom(part, level);
            sunflowerGrowth = part.sunflowerGrowth;
            spinDirection = part.spinnerOrAntDirection;
        }

        public override void Update(Matrix projectionMatrix)
        {
            float sunflowerMinHeight = -109;
            float sunflowerLoweredHeight = -8;
            float sunflowerVanChaseHeight = -72;


            // A last index of 0 is treated as having no sunflowers, so Update returns before
            // touching the shared state.
            if (inxOfLastSunflowerInGameParts == 0)
                return;

            if (LevelEdit.ShowPartEditor) return;

            Vector2 LocalCameraPos = new Vector2(Camera.cameraPosition.X, Camera.cameraPosition.Z);
            Vector2 SunflowerPos = new Vector2(this.position1.X, this.position1.Z);
            float distToFlower = Vector2.Distance(LocalCameraPos, SunflowerPos);
            // Resetting on the first flower and deciding on the last lets the last flower see the
            // whole frame's closest distance and resting state.
            if (this.partNum == inxOfFirstSunflowerInGameParts)
            {
                AllStompingHasStopped = true;
                ClosestSunflowerDistance = 1000;
                ClosestSunflower = -1;
            }

            if (ClosestSunflowerDistance > distToFlower)
            {
                ClosestSunflowerDistance = distToFlower;
                ClosestSunflower = this.partNum;
            }

            // Uses exact equality, which works because a falling flower that passes the minimum is
            // clamped to exactly -109 and matches on the next frame.
            AllStompingHasStopped = AllStompingHasStopped && this.position1.Y == sunflowerMinHeight;

            if (StompingSunflowers)
            {
                if (sunflowerGrowth >= 0)
                {
                    // A growth of 0 here adds nothing, so a flower given rate 0 by the pattern
                    // waits at its height.
                    if (this.position1.Y < sunflowerLoweredHeight && !StopSunflowerStomping)
                        this.position1.Y = this.position1.Y + sunflowerGrowth;
                    else
                    {
                        // Example: when a flower with rate 1 (pattern value 4) climbs from -109,
                        // it reaches -8 after 101 frames. A flower with rate 0.5 is then at -58.5,
                        // and from here both rise at 1 per frame. That snapshot of heights is what
                        // staggers the stomp.
                        if (StartingSunflowerStamping && !StopSunflowerStomping)
                        {
                            StartingSunflowerStamping = false;
                            for (int sfNxt = inxOfFirstSunflowerInGameParts; sfNxt <= inxOfLastSunflowerInGameParts; sfNxt++)
                            {
                                SunflowerPart nextSunflower = (SunflowerPart)GameParts[sfNxt];
                                nextSunflower.sunflowerGrowth = 1f;
                            }
                        }
                        // The loop above also set this flower's growth to 1, so this assignment
                        // overrides it and the flower starts falling at once. When stopping, it
                        // drops 10 per frame instead of 1.
                        if (StopSunflowerStomping)
                            this.sunflowerGrowth = -10f;
                        else
                            this.sunflowerGrowth = -1f;
                    }
                }
                else
                {
                    // Clamping to the exact minimum is what lets the equality test below and the
                    // resting check above succeed.
                    if (this.position1.Y < sunflowerMinHeight)
                        this.position1.Y = sunflowerMinHeight;
                    else if (this.position1.Y == sunflowerMinHeight)
                    {
                        if (StopSunflowerStomping)
                            this.sunflowerGrowth = 0;
                        else
                            this.sunflowerGrowth = 1f;
                    }
                    else
                        this.position1.Y = this.position1.Y + sunflowerGrowth;
                }
            }
            if (this.partNum == inxOfLastSunflowerInGameParts)
            {
                // Recomputed only on the last flower, so every other flower reads the value
                // decided in the previous frame.
                StopSunflowerStomping = ClosestSunflowerDistance > 200;
                // Once all flowers rest at the minimum, stomping ends and the spin sound is
                // stopped; cue is the last flower's own field.
                if (AllStompingHasStopped)
                {
                    StompingSunflowers = false;
                    if (cue != null)
                        Sounds.StopSound(cue);
                }
                // A distance under 80 can only come from an actual flower, so ClosestSunflower is
                // a valid index here.
                if (ClosestSunflowerDistance < 80 && !GamePlay.PlayerFloatingNow && !StopSunflowerStomping)
                {
                    // The pattern is chosen from the nearest flower's typeInx.
                    SunflowerPart closestSunflower = (SunflowerPart)GameParts[ClosestSunflower];
                    if (!StompingSunflowers)
                    {
                        SetSunflowerStampingPattern(closestSunflower.typeInx, Global.currentLevel);
                        StompingSunflowers = true;
                        cue = Sounds.PlaySound("SunFlowerSpin");
                        StartingSunflowerStamping = true;
                        // Resets the camera to Camera.oldCameraPosition, the same as in the branch
                        // below, when the player comes close.
                        Camera.cameraPosition = Camera.oldCameraPosition;
                    }
                    else if (closestSunflower.position1.Y < sunflowerVanChaseHeight && (!Global.noThreats))
                    {
                        if (closestSunflower.sunflowerGrowth < 0)
                        {                        
                            Sounds.PlaySoundOnce(Sounds.cHit);
                            GamePlay.floatPlayerToStart(Global.currentLevel, true);
                            GamePlay.PlayerFloatedToStartCount++;
                        }
                        else
                            Camera.cameraPosition = Camera.oldCameraPosition;
                    }
                }
            }

            // The spin step per frame is 0.001 when idle and 0.05 while stomping, and flowers with
            // odd typeInx turn the opposite way to even ones.
            float sunSpinSpeed = 0.001f;    
            if (StompingSunflowers)
                sunSpinSpeed = 0.05f;
            if (this.typeInx % 2 == 1)
                spinDirection += sunSpinSpeed;
            else
                spinDirection -= sunSpinSpeed;
            this.rotation1.Y = spinDirection - (float)Math.PI / 2f;

            FigureWorldMatrix(this);
        }

        public static void DrawAllSunflowers(BoundingFrustum ViewFrustrum, List<ModelData> ModelList)
        {
            // Drawing is skipped entirely while a question is showing, and the first flower's
            // visibility hides or shows them all.
            if (LevelQuestions.QuestionStatus > 0) return;

            if (GameParts[level.Sunflowers[0]].visible == false) return;

            // Every flower is drawn with this one model, though each fills the transform array of
            // its own modelInx.
            Model model = ModelList[GameParts[level.Sunflowers[0]].modelInx].model;

            foreach (int inx in level.Sunflowers)
            {
                // The box spans ±50 in X and Z around the flower. In Y it runs from 0 to 137 + Y,
                // so a flower at (100, -109, 200) gives (50, 0, 150) to (150, 28, 250).
                BoundingBox box = new BoundingBox(
                    new Vector3(-50 + GameParts[inx].position1.X, 0, -50 + GameParts[inx].position1.Z),
                    new Vector3(50, 137, 50) + GameParts[inx].position1);
                ContainmentType d = ViewFrustrum.Contains(box);
                if (d != ContainmentType.Disjoint)
                {
                    Matrix[] modelTransforms = ModelList[GameParts[inx].modelInx].modelTransforms;
                    model.CopyAbsoluteBoneTransformsTo(modelTransforms);
                    /********************* INDIVIDUAL PART MATRIX //*************/
                    Matrix boneMatrix = modelTransforms[model.Meshes[0].ParentBone.Index] * GameParts[inx].worldMatrix;

                    foreach (ModelMesh mesh in model.Meshes)
                    {
                        foreach (BasicEffect effect in mesh.Effects)
                        {
                            effect.World = boneMatrix;
                            effect.View = Camera.viewMatrix;
                        }
                        mesh.Draw();
                    }
                }
            }
        }

        /// <summary>
        /// Pattern pairs 0/1, 2/3 and 4/5 share a table, 6 and 13 have their own, and any other
        /// value gets the row-by-row default. Rows 1 and 2 hold 7 values and rows 3 to 5 hold 5,
        /// covering 29 flowers.
        /// </summary>
        private static void SetSunflowerStampingPattern(int pattern, Level level)
        {
            float[] Row1, Row2, Row3, Row4, Row5;


            switch (pattern)
            {
                case 0:
                case 1:
                    //          1    2    3    4    5    6    7
                    Row1 = new float[] { 4, 4, 3, 4, 4, 4, 4 };
                    Row2 = new float[] { 4, 3, 3, 3, 3, 3, 3 };
                    Row3 = new float[] { 3, 3, 2, 2, 3 };
                    Row4 = new float[] { 3, 3, 2, 1, 1 };
                    Row5 = new float[] { 4, 3, 4, 1, 0 };

                    setFlowerGrowthRates(Row1, Row2, Row3, Row4, Row5, level);
                    break;
                case 2:
                case 3:
                    //          1    2    3    4    5    6    7
                    Row1 = new float[] { 4, 3, 4, 4, 2, 3, 4 };
                    Row2 = new float[] { 0, 2, 0, 3, 3, 2, 0 };
                    Row3 = new float[] { 4, 3, 2, 4, 4 };
                    Row4 = new float[] { 0, 2, 3, 1, 1 };
                    Row5 = new float[] { 4, 3, 0, 3, 4 };

                    setFlowerGrowthRates(Row1, Row2, Row3, Row4, Row5, level);
                    break;
                case 4:
                case 5:
                    //          1    2    3    4    5    6    7
                    Row1 = new float[] { 4, 0, 4, 3, 4, 4, 4 };
                    Row2 = new float[] { 1, 3, 1, 2, 1, 3, 1 };
                    Row3 = new float[] { 2, 4, 2, 4, 2 };
                    Row4 = new float[] { 1, 3, 1, 2, 1 };
                    Row5 = new float[] { 4, 0, 4, 0, 4 };

                    setFlowerGrowthRates(Row1, Row2, Row3, Row4, Row5, level);
                    break;
                case 6:
                    //          1    2    3    4    5    6    7
                    Row1 = new float[] { 1, 2, 3, 4, 4, 4, 4 };
                    Row2 = new float[] { 2, 3, 4, 4, 3, 3, 3 };
                    Row3 = new float[] { 3, 4, 4, 2, 2 };
                    Row4 = new float[] { 4, 4, 1, 1, 1 };
                    Row5 = new float[] { 4, 0, 0, 0, 4 };

                    setFlowerGrowthRates(Row1, Row2, Row3, Row4, Row5, level);
                    break;
                case 13:
                    //          1    2    3    4    5    6    7
                    Row1 = new float[] { 1, 4, 2, 4, 3, 1, 3 };
                    Row2 = new float[] { 4, 4, 2, 3, 3, 4, 4 };
                    Row3 = new float[] { 3, 1, 2, 2, 4 };
                    Row4 = new float[] { 4, 3, 4, 1, 1 };
                    Row5 = new float[] { 1, 4, 0, 4, 1 };

                    setFlowerGrowthRates(Row1, Row2, Row3, Row4, Row5, level);
                    break;
                default:
                    //          1    2    3    4    5    6    7
                    Row1 = new float[] { 0, 0, 0, 0, 0, 0, 0 };
                    Row2 = new float[] { 1, 1, 1, 1, 1, 1, 1 };
                    Row3 = new float[] { 2, 2, 2, 2, 2 };
                    Row4 = new float[] { 3, 3, 3, 3, 3 };
                    Row5 = new float[] { 4, 4, 4, 4, 4 };

                    setFlowerGrowthRates(Row1, Row2, Row3, Row4, Row5, level);
                    break;

            }
            // Also set by the caller; either way the rise stays in its starting phase until the
            // first flower reaches the top.
            StartingSunflowerStamping = true;
        }

        /// <summary>
        /// Flowers are matched to rows in GameParts order: the first 7 use Row1, the next 7 Row2,
        /// then 5 each for Row3, Row4 and Row5. For example, inx 15 reads Row3[1]. Each value is
        /// divided by 4, giving rates from 0 to 1 per frame. More than 29 flowers would run past
        /// Row5 and throw IndexOutOfRangeException.
        /// </summary>
        private static void setFlowerGrowthRates(float[] Row1, float[] Row2, float[] Row3, float[] Row4, float[] Row5, Level level)
        {
            int inx = -1;
            for (int igp = inxOfFirstSunflowerInGameParts; igp <= inxOfLastSunflowerInGameParts; igp++)
            {
                SunflowerPart nextSunflower = (SunflowerPart)GameParts[igp];
                inx++;
                if (inx < 7)
                    nextSunflower.sunflowerGrowth = Row1[inx] / 4;
                else if (inx < 14)
                    nextSunflower.sunflowerGrowth = Row2[inx - 7] / 4;
                else if (inx < 19)
                    nextSunflower.sunflowerGrowth = Row3[inx - 14] / 4;
                else if (inx < 24)
                    nextSunflower.sunflowerGrowth = Row4[inx - 19] / 4;
                else
                    nextSunflower.sunflowerGrowth = Row5[inx - 24] / 4;
            }
        }
    }
}
