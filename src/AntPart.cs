/*
 * Drives a wandering, chasing ant part and poses its model each frame. On its first call, Update
 * picks a random heading and leg phase. After that it either continues a timed turn or steps
 * forward, checking the landscape and other parts for obstacles and checking the camera for a hit
 * that sends the player back to the start. A nearby camera in front of the ant pulls its heading
 * toward the player and cancels any turn. DrawAllAnts draws each ant in the level's ant list, and
 * AnimateAnt, called once per mesh, advances the cycle counters and rewrites the antenna and leg
 * bone transforms.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;

namespace PolyWobble
{
    class AntPart : GamePart
    {

        // Animation attributes
        float antDirection;
        /// <summary>
        /// Leg phase in 0..1. The value -9999 marks an ant whose Update has not run yet, and
        /// AnimateAnt checks for it before touching bones.
        /// </summary>
        public float antCycleStart;
        public float startDirection;
        public float endDirection;
        public float antennaCycleTime;
        public static int AntsStartAt = 0;
        /// <summary>
        /// Steps taken since the turn side last flipped.
        /// </summary>
        int antTraveled;
        /// <summary>
        /// When true, DrawAllAnts skips this ant.
        /// </summary>
        public bool noCull;

        public static bool noAnts = false;

        public static float AntTurnTime = 0.5f;
        float antTurnDirection = 1;
        public static float AntMoveAmt = 1.5f;


        /// <summary>
        /// Copies the part data settings and arms the -9999 sentinel so that the first Update
        /// randomizes heading and phase.
        /// </summary>
        public void init(GamePartData part, Level level)
        {

            antCycleStart = -9999;
            startDirection = part.startDirection;
            endDirection = part.endDirection;
            antennaCycleTime = part.antennaCycleTime;

            initfrom(part, level);
            noCull = part.noCull;

        }
        public override void Update(Matrix projectionMatrix)
        {

            if (antCycleStart == -9999)
            {
                // First-update seeding: a heading of 90 degrees becomes Pi/2 radians and a model
                // yaw of 0.
                antCycleStart = (float)Global.random.NextDouble();
                startTime = 0;
                float temp = (float)Global.random.NextDouble() * 360;
                antDirection = MathHelper.ToRadians(temp);
                rotation1.Y = antDirection - MathHelper.PiOver2;
            }

            // While the part editor is open the ant stays frozen, and its world matrix is not
            // refreshed.
            if (LevelEdit.ShowPartEditor) return;

            // A nonzero startTime means a turn is under way.
            if (startTime != 0)
            {
                // The turn is finished, so the ant snaps exactly to endDirection and clears
                // startTime; the chase check below still runs this frame.
                if (Global.timeNow > endTime)
                {
                    antDirection = endDirection;
                    startTime = 0;
                    rotation1.Y = antDirection - MathHelper.PiOver2;
                }
                else
                {
                    // Linear interpolation: halfway through a turn from 0 to 1 rad gives pct 0.5
                    // and a heading of 0.5 rad. Returning here skips both walking and the chase
                    // check.
                    float pct = (Global.timeNow - startTime) / (endTime - startTime);
                    antDirection = startDirection +
                        (pct * (endDirection - startDirection));

                    rotation1.Y = antDirection - MathHelper.PiOver2;

                    FigureWorldMatrix(this);
                    return;
                }
            }
            else
            {
                bool obstacle = false;
                Vector3 newWalkingPosition;
                Matrix AntWalkMatrix = Matrix.CreateRotationY(antDirection);
                Vector3 forward;

                // During the intro, or while a message box is up, the step shrinks to 0.001, so
                // the ant barely moves but collisions are still checked.
                if (LevelIntro.IntroStatus != LevelIntro.IntroComplete || ScreenPrinter.BoxUp)
                {
                    forward =
                            Vector3.Transform(new Vector3(0, 0, 0.001f), AntWalkMatrix);
                }
                else
                {
                    forward =
                            Vector3.Transform(new Vector3(0, 0, AntMoveAmt), AntWalkMatrix);
                }


                newWalkingPosition = position1 + forward;

                // A ground height that is not a whole multiple of 100 blocks the step: 200 passes,
                // 150 does not.
                if (Landscape.LandscapeHeight(newWalkingPosition) % 100 != 0)
                {
                    obstacle = true;
                    SetupAntTurn();
                    rotation1.Y = antDirection - MathHelper.PiOver2;
                }

                // The probe radius scales with the ant's X scale, giving 20 at scale 1.
                BoundingSphere nwPos =
                    new BoundingSphere(newWalkingPosition, 20 * scale1.X);
                float boundingSize;

                // Any other part blocks the ant, with the home plate using radius 100 and every
                // other part radius 20. The first hit is enough.
                foreach (GamePart part in GamePart.GameParts)
                {
                    if (part.partNum != partNum)
                    {
                        if (part.type == pt.homePlate) boundingSize = 100;
                        else boundingSize = 20;

                        if (nwPos.Intersects(
                            new BoundingSphere(part.position1, boundingSize)))
                        {
                            obstacle = true;
                            SetupAntTurn();
                            break;
                        }
                    }
                }

                // Touching the camera, while the player is not floating and threats are on, floats
                // the player back to the start and counts the event. It does not stop the ant's
                // own step.
                if (!GamePlay.PlayerFloatingNow && !Global.noThreats &&
                    nwPos.Intersects(
                        new BoundingSphere(Camera.cameraPosition, 20)))
                {
                    Sounds.PlaySoundOnce(Sounds.cHit);
                    GamePlay.floatPlayerToStart(Global.currentLevel, true);

                    GamePlay.PlayerFloatedToStartCount++;

                }

                // Only an unblocked step moves the ant and counts toward antTraveled; a blocked
                // ant stays put and turns.
                if (!obstacle)
                {
                    position1 = newWalkingPosition;
                    antTraveled++;
                }
            }

            // The chase check requires the camera within 400 units, the player off the home plate,
            // and threats enabled.
            if (Vector3.Distance(Camera.cameraPosition, position1) < 400 &&
                !GamePlay.PlayerOnHomePlate && !Global.noThreats)
            {
                float direction = Geometric.YAngleTo(Camera.cameraPosition, position1);
                float difference = Geometric.acuteDifference(antDirection, direction);

                // Only a player within 90 degrees of the heading is chased. Each update closes a
                // tenth of the gap, so a 0.6 rad gap turns the ant 0.06 rad. Clearing startTime
                // drops any obstacle turn set this frame.
                if (Math.Abs(difference) < MathHelper.PiOver2)
                {

                    if (cue == null)
                        cue = Sounds.PlaySound(Sounds.cAntChase);

                    antDirection += difference / 10;
                    startTime = 0;
                    rotation1.Y = antDirection - MathHelper.PiOver2;
                }
                else
                {
                    if (cue != null)
                    {
                        Sounds.StopSound(cue);
                        cue = null;
                    }
                }
            }
            else
            {
                if (cue != null)
                {
                    Sounds.StopSound(cue);
                    cue = null;
                }
            }



            FigureWorldMatrix(this);
        }

        /// <summary>
        /// Starts a turn from the current heading by a random 0 to 90 degrees toward
        /// antTurnDirection, and Update interpolates it over AntTurnTime. For example, a random 0.4
        /// with side -1 gives -36 degrees.
        /// </summary>
        private void SetupAntTurn()
        {
            // After more than 100 steps the side flips and the count resets, so over long walks
            // the turns alternate between left and right.
            if (antTraveled > 100)
            {
                antTraveled = 0;
                if (antTurnDirection == -1)
                    antTurnDirection = 1;
                else
                    antTurnDirection = -1;
            }

            float range = (float)Global.random.NextDouble() * antTurnDirection * 90;

            startDirection = antDirection;
            endDirection = startDirection + MathHelper.ToRadians(range);
            startTime = Global.timeNow;
            endTime = startTime + AntTurnTime;
        }


        // DRAW METHODS

        public static void DrawAllAnts(
            BoundingFrustum ViewFrustrum, List<ModelData> ModelList)
        {
            // Nothing is drawn while a question is active. The first ant's visibility decides for
            // the whole list, so AntList must not be empty.
            if (LevelQuestions.QuestionStatus > 0) return;
            if (!GameParts[level.AntList[0]].visible) return;

            Model model;
            Matrix[] modelTransforms;
            Matrix world;

            foreach (int anInx in level.AntList)
            {

                if (!((AntPart)GameParts[anInx]).noCull)
                {
                    model = ModelList[GameParts[anInx].modelInx].model;
                    modelTransforms = ModelList[GameParts[anInx].modelInx].modelTransforms;
                    world = GameParts[anInx].worldMatrix;

                    // Absolute transforms are copied before AnimateAnt rewrites the bone
                    // transforms, so the pose written on this pass shows only at the next copy.
                    model.CopyAbsoluteBoneTransformsTo(modelTransforms);

                    int boneCount = 0;
                    foreach (ModelMesh mesh in model.Meshes)
                    {

                        // boneCount is the mesh's position in model.Meshes, not a bone index.
                        // Because AnimateAnt runs once per mesh, the cycle counters advance once
                        // per mesh on each draw.
                        GameParts[anInx] = AnimateAnt(mesh, boneCount, (AntPart)GameParts[anInx]);
                        boneCount++;

                        foreach (BasicEffect effect in mesh.Effects)
                        {
                            effect.World = modelTransforms[mesh.ParentBone.Index] * world;
                            effect.View = Camera.viewMatrix;
                        }
                        mesh.Draw();
                    }
                }

            }
        }

        /// <summary>
        /// Sets a mesh's parent-bone transform from the ant's phases. Meshes 5 and 6 are antennae,
        /// odd meshes 7 to 17 get a fixed offset, and even meshes 8 to 18 are legs; all other
        /// meshes are left untouched.
        /// </summary>
        private static AntPart AnimateAnt(ModelMesh mesh, int boneCount, AntPart part)
        {
            // An ant not yet seeded by Update, or any ant while the editor is open, keeps its
            // current pose.
            if (part.antCycleStart == -9999) return part;
            if (LevelEdit.ShowPartEditor) return part;

            // Each phase wraps to 0 once it passes 1, so the legs cycle every 400 calls and the
            // antennae every 1000.
            part.antCycleStart += 0.0025f;
            if (part.antCycleStart > 1) part.antCycleStart = 0;

            part.antennaCycleTime += 0.001f;
            if (part.antennaCycleTime > 1) part.antennaCycleTime = 0;

            float angle;

            switch (boneCount)
            {
                case 5:
                case 6:
                    float time = 0;
                    switch (boneCount)
                    {
                        case 5:
                            time = part.antennaCycleTime;
                            break;
                        case 6:
                            time = Math.Abs(part.antennaCycleTime - 0.25f);
                            break;
                    }

                    // Triangle wave: a phase in 0..1 maps to an angle rising from -0.25 to 0.25 at
                    // a phase of 0.5 and falling back, so 0.6 gives 0.15. Mesh 6 uses the distance
                    // from 0.25, so 0.6 gives 0.35 and an angle of 0.1.
                    if (time < 0.5f)
                        angle = time - 0.25f;
                    else
                        angle = 1 - time - 0.25f;

                    // This replaces the bone's transform rather than adding to it.
                    mesh.ParentBone.Transform =
                        Matrix.CreateRotationX(-angle)
                        * Matrix.CreateRotationY(-0.25f)
                        * Matrix.CreateRotationZ(-angle);

                    break;
                case 7:
                case 9:
                case 11:
                case 13:
                case 15:
                case 17:
                    Vector3 pos = new Vector3(-1f, -1.25f, 0.2f);
                    Matrix offset = Matrix.CreateTranslation(pos);

                    mesh.ParentBone.Transform = offset;
                    break;
                case 8:
                case 10:
                case 12:
                case 14:
                case 16:
                case 18:
                    // The offsets 0, 0.33 and 0.66 are shared by the pairs 8/14, 10/16 and 12/18,
                    // so the two legs in each pair move together.
                    switch (boneCount)
                    {
                        case 8:
                            angle = part.antCycleStart;
                            break;
                        case 10:
                            angle = Math.Abs(part.antCycleStart - 0.33f);
                            break;
                        case 12:
                            angle = Math.Abs(part.antCycleStart - 0.66f);
                            break;

                        case 14:
                            angle = part.antCycleStart;
                            break;
                        case 16:
                            angle = Math.Abs(part.antCycleStart - 0.33f);
                            break;
                        case 18:
                            angle = Math.Abs(part.antCycleStart - 0.66f);
                            break;
                        default:
                            angle = 0;
                            break;
                    }

                    if (angle < 0.5f)
                        angle = angle - 0.25f;
                    else
                        angle = 1 - angle - 0.25f;


                    Matrix rotation = Matrix.CreateRotationX(angle)
                        * Matrix.CreateRotationY(0)
                        * Matrix.CreateRotationZ(0);

                    // The leg tilts by angle about X and lifts by 14 times the negative angle. For
                    // example, phase 0.1 on mesh 10 gives 0.23, then an angle of -0.02, then a
                    // lift of 0.28.
                    Vector3 pos2 = new Vector3(-4f, -angle * 14, -4f);
                    Matrix offset2 = Matrix.CreateTranslation(pos2);

                    mesh.ParentBone.Transform = rotation * offset2;
                    break;
            }
            return part;
            
        }


    }
}
