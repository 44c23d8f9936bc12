/*
 * Drives the kill flowers. Each one turns toward a nearby camera and spins slowly in place when
 * the camera is far. When the camera comes close at eye height it plays a strike: the arm swings
 * up, sends the player back to the start while raised, then falls back. Update handles facing,
 * triggering and the hit, and DrawAllKillFlowers runs the strike timeline and poses the meshes.
 * The static KillFlowerRotation is shared by every flower, so all drawn flowers show the same arm
 * angle, and a new strike waits until that angle returns to zero.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using System.Collections.Generic;
using Microsoft.Xna.Framework.Input;

namespace PolyWobble
{
    class KillFlowerPart : GamePart
    {
        /// <summary>
        /// Set true only during the raised hold of a strike and cleared after it; while true, a
        /// close camera sends the player back.
        /// </summary>
        bool KillFlowerStrike = false;
        float killFlowerStartDirection;
        float killFlowerEndDirection;
        /// <summary>
        /// Time the current strike began, or 0 when none is running; DrawAllKillFlowers clears it
        /// when the timeline ends.
        /// </summary>
        float killFlowerCycleTime = 0;
        float killFlowerDirection;
        public static float KillFlowerRotation = 0.0f;
        public void init(GamePartData part, Level level)
        {
            killFlowerStartDirection = part.startDirection;
            killFlowerEndDirection = part.endDirection;
            killFlowerCycleTime = part.antennaCycleTime;
            KillFlowerStrike = part.WormStrike;
            initfrom(part, level);

        }
        public override void Update(Matrix projectionMatrix)
        {
            if (LevelEdit.ShowPartEditor) return;
            // While startTime is set, the facing moves linearly from the start to the end
            // direction, so halfway between 0 and 1.0 rad gives 0.5. Once past endTime it snaps to
            // the end and startTime is cleared.
            if (startTime != 0.0f)
            {
                if (Global.timeNow > endTime)
                {
                    killFlowerDirection = killFlowerEndDirection;
                    startTime = 0;
                }
                else
                {
                    float between = (Global.timeNow - startTime) / (endTime - startTime);
                    killFlowerDirection = (killFlowerStartDirection + (between * (killFlowerEndDirection - killFlowerStartDirection)));
                }
                this.rotation1.Y = killFlowerDirection - MathHelper.PiOver2;

            }
            float dist = Vector3.Distance(Camera.oldCameraPosition, this.position1);
            if (dist < 400.0f)
            {
                // Within 400 units the facing closes a tenth of its gap to the camera bearing each
                // update, replacing the timed turn above.
                float angleY = Geometric.YAngleTo(Camera.oldCameraPosition, this.position1);
                angleY += MathHelper.ToRadians(90);
                float diff = Geometric.acuteDifference(killFlowerDirection, angleY);
                killFlowerDirection = killFlowerDirection + diff / 10.0f;
                this.rotation1.Y = killFlowerDirection - MathHelper.PiOver2;

                // A strike starts only within 125 units, with no cycle running on this flower, no
                // flower's arm raised, and a camera height that equals eyeHeight modulo 100.
                if (dist < 125.0f && killFlowerCycleTime == 0.0f && KillFlowerRotation==0.0f && Camera.oldCameraPosition.Y % 100 == Global.eyeHeight)
                {
                    killFlowerCycleTime = Global.timeNow;
                    Sounds.PlaySound("worm");
                }
                // A hit floats the player to the start and counts it; nothing happens while the
                // player is already floating or threats are off.
                if (dist < 125.0f && KillFlowerStrike && !GamePlay.PlayerFloatingNow && !Global.noThreats)
                {
                    Sounds.PlaySoundOnce(Sounds.cHit);
                    GamePlay.floatPlayerToStart(Global.currentLevel, true);
                    GamePlay.PlayerFloatedToStartCount++;
                }

            }
            else
            {
                // Far away, an odd typeInx turns by +0.005 × typeInx radians per update and an
                // even one by the negative of that, so 3 gives +0.015; typeInx 0 stays still.
                if (typeInx % 2 == 1)
                {
                    killFlowerDirection += 0.01f * (typeInx / 2.0f);
                }
                else
                {
                    killFlowerDirection -= 0.01f * (typeInx / 2.0f);
                }

                this.rotation1.Y = killFlowerDirection - MathHelper.PiOver2;
                if (cue != null)
                {
                    Sounds.StopSound(cue);
                    cue = null;
                }

            }

            GamePart.FigureWorldMatrix(this);
        }

        public static void DrawAllKillFlowers(BoundingFrustum ViewFrustrum, List<ModelData> ModelList)
        {
            // Nothing is drawn while a question is showing.
            if (LevelQuestions.QuestionStatus > 0) return;
            // level.KillFlowers needs at least one entry; its first flower's visibility decides
            // for all.
            if (!GameParts[level.KillFlowers[0]].visible) return;
            foreach (int pPart in level.KillFlowers)
            {
                // A flower with a strike running is drawn even when out of view, because the
                // strike timeline advances only here.
                if (((KillFlowerPart)GameParts[pPart]).killFlowerCycleTime != 0 || Geometric.OBBInFrustrum(ViewFrustrum, GameParts[pPart].oBoundingBoxPhysical, GameParts[pPart].xyCenter))
                {
                    Model cModel = ModelList[GameParts[pPart].modelInx].model;
                    Matrix[] transforms = ModelList[GameParts[pPart].modelInx].modelTransforms;
                    KillFlowerPart kFlower = (KillFlowerPart)GameParts[pPart];

                    if (kFlower.killFlowerCycleTime != 0)
                    {
                        // Timeline in seconds from the strike start: rise to 120° over 0.25 s,
                        // hold with the strike active until 0.35, fall back over 2.5 s to 2.85,
                        // rest at zero until 2.95, then end. For example, 0.125 gives 60°, and 1.6
                        // gives 120° × (1 − 1.25/2.5) = 60°.
                        float amt = MathHelper.ToRadians(120);

                        float start = 0.0f;
                        float middle = start + 0.25f;
                        float middleEnd = middle + 0.1f;
                        float end = middleEnd + 2.5f;
                        float endEnd = end+0.1f;
                        float diff = Global.timeNow - kFlower.killFlowerCycleTime;
                        if (diff < middle)
                        {
                            KillFlowerRotation = amt * (diff - start) / (middle - start);
                        }
                        else if (diff < middleEnd)
                        {
                            KillFlowerRotation = amt;
                            kFlower.KillFlowerStrike = true;
                        }
                        else if (diff < end)
                        {
                            kFlower.KillFlowerStrike = false;
                            KillFlowerRotation = amt * (diff - middleEnd) / (end - middleEnd);
                            KillFlowerRotation = amt - KillFlowerRotation;
                        }
                        else if (diff < endEnd)
                        {
                            KillFlowerRotation = 0.0f;
                        }
                        else
                        {
                            kFlower.killFlowerCycleTime = 0;
                        }


                    }

                    Matrix world = kFlower.worldMatrix;

                    cModel.CopyAbsoluteBoneTransformsTo(transforms);
                    int count = 0;
                    int boneCount = cModel.Bones.Count;
                    foreach (ModelMesh mesh in cModel.Meshes)
                    {
                        // Every mesh after the first pivots about X by the shared arm angle, while
                        // mesh 0 keeps its bone pose. Because the absolute transforms were copied
                        // first, the new pose appears on the next draw.
                        if (count != 0)
                        {
                            mesh.ParentBone.Transform = Matrix.CreateRotationX(KillFlowerRotation) * Matrix.CreateRotationY(0.0f) * Matrix.CreateRotationZ(0.0f);
                        }
                        count++;
                        foreach (BasicEffect basicEffect in mesh.Effects)
                        {
                            basicEffect.World = transforms[mesh.ParentBone.Index] * world;
                            basicEffect.View = Camera.viewMatrix;
                        }
                        mesh.Draw();
                    }
                }
            }

        }
    }
}
