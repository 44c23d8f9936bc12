/*
 * Runs a lock part's timed unlock attempt. An attempt starts only when the camera is within 100
 * units and the lock's bounding box lies fully inside a narrowed view frustum. It then spins the
 * lock one full turn about Y while a sound plays. If the matching key is held, the bridge parts
 * listed after the lock in GamePart.GameParts move toward their second position, rotation and
 * scale at the same time. When the time runs out, the attempt either commits those parts and
 * rebuilds their bounding boxes, or is marked failed. The two static fields are shared by every
 * lock, so a failure holds all locks idle until the camera leaves the failed one.
 */
using System;
using System.Linq;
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
    /// A lock that can be spun open once, working on the parts placed right after it in the global
    /// part list.
    /// </summary>
    class LockPart : GamePart
    {
        /// <summary>
        /// Set when an attempt ends without unlocking; while true, no lock can start a new attempt.
        /// </summary>
        static public bool JustFinishedFailedUnlockAttempt = false;
        static public int LockAttempted = 0;

        public void init(GamePartData part, Level level)
        {
            initfrom(part, level);
        }

        public override void Update(Matrix projectionMatrix)
        {
            
            // actionComplete is set only after a successful unlock, so a finished lock skips all
            // further work, including the reset below.
            if(actionComplete) return; // we'll only every move/anything once
            Level level = Global.currentLevel;

            bool cameraClose = GamePart.CameraCloseToPart(this, 100f);

            if(partNum == LockAttempted)
            {
                // Staying near the lock that just failed keeps it idle; moving away clears both
                // statics so the next approach can try again.
                if(cameraClose && JustFinishedFailedUnlockAttempt) return; // only one failed attempt per solution
                // camera may have moved, reset
                JustFinishedFailedUnlockAttempt = false;
                LockAttempted = 0;
            }

            // -9999f is the marker for no attempt running; it is set at the start and restored
            // when the attempt ends.
            if(startTime == -9999f)
            {
                // check cutoff distance
                if(cameraClose)
                {
                    // Scaling M11 and M22 by 1.5 narrows the frustum on both axes, so the lock
                    // must sit nearer the middle of the screen to count as seen.
                    Matrix scaledProjectionMatrix = projectionMatrix;
                    scaledProjectionMatrix.M11 = scaledProjectionMatrix.M11 * 1.5f; 
                    scaledProjectionMatrix.M22 = scaledProjectionMatrix.M22 * 1.5f;
                    
                    BoundingFrustum bfrustum = new BoundingFrustum(Camera.viewMatrix * scaledProjectionMatrix);
                    // Only full containment of every box point starts an attempt; a partly visible
                    // lock waits.
                    ContainmentType testIn = Geometric.FrustrumContainsOBBPoints(bfrustum, GamePart.GameParts[partNum].oBoundingBox);
                   

                  
                    if (testIn != ContainmentType.Contains)
                    {
                       
                        return;
                    }

               
                    // This check also blocks locks other than the one that failed.
                    if(JustFinishedFailedUnlockAttempt) return;
                    startTime = Global.timeNow;
                    // For example, timeNow 10 gives endTime 11.5, or 13.5 for level 3 with typeInx
                    // 0.
                    if (Global.LevelInx == 3 && typeInx == 0) endTime = Global.timeNow + 3.5f; else endTime = Global.timeNow + 1.5f;
                    // HaveKey is indexed by this lock's typeInx, so each lock type needs its own
                    // key.
                    if (KeyPart.HaveKey[typeInx])
                    {
                        // When a key part follows, the lock passes its place and bounding box to
                        // the part two slots on, then drops below the floor and rebuilds its own
                        // box. The start and end times stay set, so the timed branch still runs on
                        // later frames.
                        if(GamePart.GameParts[partNum + 1].type == pt.key)
                        {
                            GamePart d = GamePart.GameParts[partNum + 2];
                            d.position1 = position1;
                            d.oBoundingBox = oBoundingBox;
                            position1.Y = -100f; // move this out of the way
                            visible = false;
                            Geometric.CreateOrientedBoundingBox(level.ModelList[modelInx].model, this, out oBoundingBox, out deRotatedOBB, out oBoundingBoxPhysical, out xyCenter, out inverseWorld);
                            return;
                        }
                        else
                        { 
                           
                            Sounds.PlaySoundOnce(Sounds.cLockTryEnd);
                      
                            // The cue is kept so the looping sound can be stopped when time runs
                            // out.
                            cue = Sounds.PlaySound(Sounds.cGateMove);
                     
                        }
                    }
                    else
                    {
                        Sounds.PlaySoundOnce(Sounds.cLockTryEnd);
                        
                        cue = Sounds.PlaySound(Sounds.cLockTryProgress);
                        
                    }
                    // The target rotation is one full turn about Y, so the lock ends facing the
                    // way it started.
                    position2 = position1;
                    rotation2 = Vector3.Add(rotation1, new Vector3(0f,MathHelper.TwoPi,0f));
                }
            }
            // Runs on every frame of an attempt, including the frame it began.
            if(endTime != -9999f)
            {
                if(Global.timeNow >= endTime)
                {
                   
                    Sounds.StopSound(cue);
                    Sounds.PlaySoundOnce(Sounds.cLockTryEnd);
                    // The same test as the start branch decides success: key held and the next
                    // part not a key.
                    if (KeyPart.HaveKey[typeInx] && GamePart.GameParts[partNum + 1].type != pt.key)
                    {
                        GamePart dnext = GamePart.GameParts[partNum + 1];
                        // Marking the next part complete freezes it at its committed transform.
                        dnext.actionComplete = true;
                        actionComplete = true;
                        JustFinishedFailedUnlockAttempt = false;

                        // move unlocked parts with OBB to unlocked positions
                        if (Global.LevelInx == 1) // only ice melt move forward
                        { // shelter 2 pillar end wall, shelter 3 planks
                            // Copying the second transform into the first makes the end pose
                            // permanent.
                            dnext.position1 = dnext.position2;
                            dnext.scale1 = dnext.scale2;
                            dnext.rotation1 = dnext.rotation2;
                            dnext.worldMatrix = Geometric.CalculateWorldMatrix(dnext);
                        }

                        if (  Global.LevelInx >= 2) // shelter 3 and 4 need updating
                        {
                            if (Global.LevelInx == 3 && dnext.type == pt.treeTop) // platform frame, but hide platform
                            {
                                dnext.visible = false;
                                // CreateOrientedBoundingBox returns the part with its box rebuilt,
                                // so the result is reassigned.
                                dnext = Geometric.CreateOrientedBoundingBox(level.ModelList[dnext.modelInx].model, dnext);
                            }

                            if (dnext.type == pt.bridge && dnext.typeInx == 4) // supports for cut off center platform , must be last thing now, since we remove platform that was 2 more in the list
                            {
                                dnext.position1 = dnext.position2;
                                dnext = Geometric.CreateOrientedBoundingBox(level.ModelList[dnext.modelInx].model, dnext); 
                                
                            }


                            if (dnext.type == pt.bridge && dnext.typeInx == 1) // pipe and cage on east, also north need their bounding
                            {
                                dnext.position1 = dnext.position2;
                                dnext = Geometric.CreateOrientedBoundingBox(level.ModelList[dnext.modelInx].model, dnext);
                                dnext.worldMatrix = Geometric.CalculateWorldMatrix(dnext); // needed for the cage only so far, because platform moves

                                // The two parts after the next one are committed the same way;
                                // this assumes both exist in the list.
                                GamePart d2 = GamePart.GameParts[partNum + 2];
                                d2.position1 = d2.position2;
                                d2 = Geometric.CreateOrientedBoundingBox(level.ModelList[d2.modelInx].model, d2);
                                d2.worldMatrix = Geometric.CalculateWorldMatrix(d2);

                                GamePart d3 = GamePart.GameParts[partNum + 3];
                                d3.position1 = d3.position2;
                                d3 = Geometric.CreateOrientedBoundingBox(level.ModelList[d3.modelInx].model, d3);
                                d3.worldMatrix = Geometric.CalculateWorldMatrix(d3);
                            }
                            

                        }
                       

                        // A stone texture on the next part hides both it and this lock by moving
                        // them to Y -100 and rebuilding their boxes.
                        if (dnext.textureName != null && dnext.textureName.Contains("Stone")) // hide the stones too
                        {
                            position1.Y = -100f;
                            visible = false;
                            Geometric.CreateOrientedBoundingBox(level.ModelList[modelInx].model, this, out oBoundingBox, out deRotatedOBB, out oBoundingBoxPhysical, out xyCenter, out inverseWorld);


                            dnext.position1.Y = -100f;
                            dnext.visible = false;
                            dnext = Geometric.CreateOrientedBoundingBox(level.ModelList[dnext.modelInx].model, dnext);
                        }

                    }
                    else
                    {
                       // Setting the flag holds every lock idle until the camera leaves this one.
                       JustFinishedFailedUnlockAttempt = true; // stop the wiggle
                    }
                    // The lock is recorded whatever the outcome, and both times return to the idle
                    // marker.
                    LockAttempted = partNum;
                    startTime = -9999f;
                    endTime = -9999f;
                }
                else
                {
                    // Fraction of the attempt elapsed, from 0 to 1. For example, start 10, end
                    // 11.5 and now 10.75 give 0.5, which is a half turn (Y plus pi).
                    float pct =  (Global.timeNow - startTime) / (endTime - startTime);
                    Vector3 temp = Vector3.Subtract(rotation2, rotation1);
                    temp = Vector3.Multiply(temp, pct);
                    temp = Vector3.Add(rotation1, temp);
                    Matrix scale = Matrix.CreateScale(scale1);
                    Matrix trans = Matrix.CreateTranslation(position1);
                    Matrix rot = Matrix.CreateRotationX(temp.X) * Matrix.CreateRotationY(temp.Y) * Matrix.CreateRotationZ(temp.Z);
                    // Scale, then rotate, then translate, in XNA's row-vector order.
                    worldMatrix = scale * rot * trans;

                    if (KeyPart.HaveKey[typeInx] && GamePart.GameParts[partNum + 1].type != pt.key)
                    {
                        // The part two slots before the lock is hidden if it is a keyhole.
                        GamePart d = GamePart.GameParts[partNum - 2];
                        if(d.type == pt.keyhole) d.visible = false;
                        int i = partNum +1;
                        d = GamePart.GameParts[i];
                        // The first part after the lock is always moved. The loop continues
                        // through following bridge parts and stops at the first non-bridge, which
                        // must exist.
                        do
                        {
                            Vector3 temp1 = Vector3.Subtract(d.position2, d.position1);
                            temp1 = Vector3.Multiply(temp1, pct);
                            temp1 = Vector3.Add(d.position1, temp1);
                            Vector3 temp2 = Vector3.Subtract(d.rotation2, d.rotation1);
                            temp2 = Vector3.Multiply(temp2, pct);
                            temp2 = Vector3.Add(d.rotation1, temp2);
                            Vector3 temp3 = Vector3.Subtract(d.scale2, d.scale1);
                            temp3 = Vector3.Multiply(temp3, pct);
                            temp3 = Vector3.Add(d.scale1, temp3);
                            Matrix scale1 = Matrix.CreateScale(temp3);
                            Matrix trans1 = Matrix.CreateTranslation(temp1);
                            Matrix rot1 = Matrix.CreateRotationX(temp2.X) * Matrix.CreateRotationY(temp2.Y) * Matrix.CreateRotationZ(temp2.Z);
                            d.worldMatrix = scale1 * rot1 * trans1;
                            if (d.typeInx == 999)
                            {
                                // A part with typeInx 999 also writes its matrix into the shared
                                // instanced tree-top transform array, at treeTopList.Count - 17.
                                ref Matrix m = ref TreeTopPart.instancedTreeTopTransforms[level.treeTopList.Count - 17];
                                m = d.worldMatrix;
                            }
                            d = GamePart.GameParts[++i];
                        } while (d.type == pt.bridge);

                        //final full position update on things affected and look for slow animations finished
                        d = GamePart.GameParts[partNum + 1];
                        if( Global.LevelInx == 1 && d.type == pt.bridge && d.typeInx == 3) // center frame
                        {
                            // The box is rebuilt every frame here, so collisions follow the moving
                            // frame.
                            d = Geometric.CreateOrientedBoundingBox(level.ModelList[d.modelInx].model, d);
                        }

                        if (Global.LevelInx == 4 && d.type == pt.bridge && d.typeInx == 4) // center frame
                        {
                            // Called on every frame of the movement for this case.
                            SpinnerPart.AdjustLevel4Spinners(level);
                        }
                    }
                }
            }
        }
    }
}
