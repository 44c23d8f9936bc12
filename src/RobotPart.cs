/*
 * Moves every robot around one shared closed route, animates its arms, head, ball and tools, and
 * draws the whole set. FigureRobotPath builds the shared RobotPath once, when it meets a part
 * whose robotPathEndTime is -99, then places each robot by how far it is through its own 60-unit
 * lap. Update also uses static fields shared by all robots to track the nearest one. These are
 * reset when the robot with typeInx 0 is updated and read when typeInx 29 is updated, to drive the
 * robot sound. DrawAllRobots draws nearby visible robots as full models and all robots through one
 * instanced batch.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;

namespace PolyWobble
{
	class RobotPart : GamePart
	{
        /// <summary>
        /// One entry of RobotPath. Even entries are straight legs; odd entries are turns in place
        /// at the end of the previous leg. startTime and endTime are points on a timeline where a
        /// leg takes as many units as it is long.
        /// </summary>
        public struct RobotData
        {
            public Vector2 startPos;
            public Vector2 endPos;
            public float startRotation;
            public float endRotation;
            public float startTime;
            public float endTime;
            public float legDistance;
        }
        /// <summary>
        /// Shared by every robot and built only once, so all robots walk the same route, each at
        /// its own point in the lap.
        /// </summary>
        public static List<RobotData> RobotPath = new List<RobotData>();
        /// <summary>
        /// Arm swing angle, bounced between plus and minus maxRot in AnimateRobots. Only the
        /// left-arm branch changes it.
        /// </summary>
        private float robotArmRotation;
        private float robotArmDirection;
        /// <summary>
        /// 0 while walking a leg. While turning, 1 if the heading is increasing and -1 if it is
        /// decreasing, which gives a wider, faster swing.
        /// </summary>
        private int robotArmMovementType;
        /// <summary>
        /// Built up over time: AnimateRobots multiplies a small X rotation onto it on each arm call
        /// instead of rebuilding it.
        /// </summary>
        public Matrix RArmTransform;
        public Matrix LArmTransform;
        /// <summary>
        /// Offsets the spinning tool from the arm pivot before the arm transform is applied.
        /// </summary>
        public static Matrix translateRTool = Matrix.CreateTranslation(-0.02f, 0f, 0.05f);
        public static Matrix translateLTool = Matrix.CreateTranslation(0.01f, 0f, 0.05f);
        /// <summary>
        /// -99 tells FigureRobotPath to build the path and start a lap. Otherwise it is the timeNow
        /// at which the current lap ends.
        /// </summary>
        private float robotPathEndTime;
        /// <summary>
        /// Index into RobotPath. Its parity picks walking (even) or turning (odd).
        /// </summary>
        private int robotPathInx;
        /// <summary>
        /// Grows by 0.001 on every AnimateRobots call, which is once per mesh per draw. So its
        /// speed per frame depends on the mesh count.
        /// </summary>
        private float antennaCycleTime;
        /// <summary>
        /// Head sweep state. A cycleStart of -9999 makes AnimateRobots pick a random start and
        /// direction.
        /// </summary>
        public float cycleDirection;
        public float cycleStart;

        /// <summary>
        /// Shared across robots for one update pass. 3000 stands for no robot near.
        /// </summary>
        public static bool RobotIsClose = false;
        /// <summary>
        /// Handle of the playing robot sound, or null when none is playing, so it is started only
        /// once.
        /// </summary>
        public static Cue RobotCue = null;
        public static float ClosestRobotDist2D = 3000f;
        public static float ClosestRobotDist3D = 3000f;

        #region Instanced offset stuff

		// instanced stuff
		public static Matrix[] instancedRobotTransforms;
        /// <summary>
        /// One instanced draw covers every robot, using one transform per entry of level.Robots.
        /// </summary>
        public static InstancedModel instancedRobot;
		/// <summary>
		/// Used only to take the bone transform of its first mesh when building each robot's
		/// instance matrix.
		/// </summary>
		public static Model simpleModel;
		public static Matrix[] simpleModelTransforms;

        #endregion “Instanced offset stuff”

        /// <summary>
        /// initfrom sets the shared part state; the robot-only fields are then copied from the
        /// saved part data.
        /// </summary>
        public void init(GamePartData part, Level level)
        {
            initfrom(part, level);
            this.robotArmRotation = part.robotArmRotation;
            this.robotArmDirection = part.robotArmDirection;
            this.robotArmMovementType = part.robotArmMovementType;
            this.RArmTransform = part.RArmTransform;
            this.LArmTransform = part.LArmTransform;
            this.robotPathEndTime = part.robotPathEndTime;
            this.robotPathInx = part.robotPathInx;
            this.cycleDirection = part.cycleDirection;
            this.cycleStart = part.cycleStart;
        }

        public override void Update(Matrix projectionMatrix)
        {
            // While the part editor is open, robots stop moving and cannot trigger the hit check.
            if (LevelEdit.ShowPartEditor) return;
            // The path step sets position1 and rotation1 before FigureWorldMatrix is called.
            FigureRobotPath(this);
            FigureWorldMatrix(this);
            // see how close the robot is to the camera.  If you get too close, you die.
            // first see if this robot is close enough for comcern
            Vector2 cameraPos = new Vector2(Camera.cameraPosition.X, Camera.cameraPosition.Z);
            // Distance on the ground plane only, so camera height does not affect closeness.
            Vector2 robotPos = new Vector2(this.position1.X, this.position1.Z);
            float dist = Vector2.Distance(cameraPos, robotPos);
            // The robot with typeInx 0 starts a fresh pass, clearing the values the previous pass
            // left behind.
            if (this.typeInx == 0) // we're just starting to check distances
            {
                RobotIsClose = false;
                ClosestRobotDist2D = 3000f;
                ClosestRobotDist3D = 3000f;
            }
            // Robots within 600 mark the group as close. The nearest one by ground distance also
            // records its full 3D distance to the old camera position, for the volume.
            if (dist<600)
            {
                RobotIsClose = true;
                if (dist < ClosestRobotDist2D)
                {
                    ClosestRobotDist2D = dist;
                    ClosestRobotDist3D = Vector3.Distance(Camera.oldCameraPosition,this.position1);
                }
            }
            // Only the robot with typeInx 29 decides on the sound, using what the robots before it
            // in the pass recorded.
            if (this.typeInx == 29)
            {
                if (RobotIsClose)
                {
                    // Volume is (100/d) squared, so d = 200 gives 0.25 and d = 50 gives 4.
                    Sounds.SetRobotsVolume((float)Math.Pow(100/ClosestRobotDist3D,2));
                    // The sound starts only if none is playing and the player is not floating
                    // back.
                    if (RobotCue == null && !GamePlay.PlayerFloatingNow)
                    {
                        RobotCue = Sounds.PlaySound("robot");
                    }
                }
                else
                {
                    // No robot within 600, so any playing sound is stopped and the handle cleared.
                    if (RobotCue != null)
                    {
                        Sounds.StopSound(RobotCue);
                        RobotCue = null;
                    }
                }
            }
            // A hit needs a robot within 35 on the ground, the camera exactly at eye height, no
            // float in progress, threats enabled and no tips shown.
            if (ClosestRobotDist2D < 35 && Camera.oldCameraPosition.Y==Global.eyeHeight && !GamePlay.PlayerFloatingNow && !Global.noThreats && !GamePlay.TipsUp)
            {
                Sounds.PlaySoundOnce(Sounds.cHit);
                // Sends the player floating back to the start and counts how often this has
                // happened.
                GamePlay.floatPlayerToStart(Global.currentLevel, true);
                GamePlay.PlayerFloatedToStartCount++;
            }
        }

		/// <summary>
		/// For each robot in level.Robots, in order, builds its instance matrix. Robots in view and
		/// within 500 are also drawn as full animated models. Then the instanced batch is drawn
		/// once with the robot lighting.
		/// </summary>
		public static void DrawAllRobots(BoundingFrustum ViewFrustrum, List<ModelData> ModelList, Matrix projectionMatrix)
		{

            if (LevelQuestions.QuestionStatus > 0)
            {
                return; // no robots while the questionaire is shown
            }
            // Visibility of the first robot decides for all of them.
            if (!GameParts[level.Robots[0]].visible)
            {
                return;
            }

			// cnt tracks the position in level.Robots, which is the slot in
			// instancedRobotTransforms.
			int cnt = -1;
			foreach (int i in level.Robots)
			{
				cnt++;
				RobotPart part = (RobotPart)GameParts[i];
				// Box around the robot: plus or minus 15 in X and Z, from 17 below to 39 above its
				// position.
				BoundingBox box = new BoundingBox(new Vector3(-15, -17, -15) + GameParts[i].position1, new Vector3(15, 39, 15) + GameParts[i].position1);
				ContainmentType containsCheck = ViewFrustrum.Contains(box);
                // Intersecting counts as visible; only robots fully outside the frustum are
                // skipped.
                if (containsCheck != ContainmentType.Disjoint)
                {
                    float dist = Vector3.Distance(GameParts[i].position1, Camera.cameraPosition);
                    
                    bool useStandardLighting = dist < 500;
					Vector3 scale1 = GameParts[i].scale1;
					// The instanced copy is stretched 5% in height and lowered by 18.
					scale1.Y = scale1.Y * 1.05f;
					Matrix scaleMtx = Matrix.CreateScale(scale1);
					Vector3 pos2 = GameParts[i].position1; 
					pos2.Y -= 18;
					Matrix transMtx = Matrix.CreateTranslation(pos2);
					Matrix rotationMtx = Matrix.CreateRotationX(GameParts[i].rotation1.X) *
						Matrix.CreateRotationY(GameParts[i].rotation1.Y) *
						Matrix.CreateRotationZ(GameParts[i].rotation1.Z);
					// XNA multiplies row vectors left to right, so this scales, then rotates, then
					// translates.
					Matrix m2 = scaleMtx * rotationMtx * transMtx;
					simpleModel.CopyAbsoluteBoneTransformsTo(simpleModelTransforms);
					Matrix mitre = simpleModelTransforms[simpleModel.Meshes[0].ParentBone.Index] * m2;
					// the robot transforms are set in here...
					instancedRobotTransforms[cnt] = mitre;

					if (useStandardLighting)
					{
						// M42 is the Y translation. Setting it to -150 moves this robot's
						// instanced copy to that height while the full model is drawn in its
						// place.
						instancedRobotTransforms[cnt].M42 = -150;
						// //////////////////////////// ////////////////////////////////////
						// This is for the individual robots, that are closer to the camera
						Model model;
						Matrix[] modelTransforms;
						model = ModelList[GameParts[i].modelInx].model;
						modelTransforms = ModelList[GameParts[i].modelInx].modelTransforms;
						Matrix worldMatrix;
						worldMatrix = GameParts[i].worldMatrix;
						// This bone copy is taken before this draw's AnimateRobots calls. Bone
						// changes made below, such as the head and ball, appear in the next draw's
						// copy.
						model.CopyAbsoluteBoneTransformsTo(modelTransforms);
						foreach (ModelMesh mesh in model.Meshes)
						{
							// AnimateRobots changes the part and returns the same object, so
							// storing it back leaves the list entry unchanged.
							GameParts[i] = AnimateRobots(mesh, (RobotPart)GameParts[i]);


							/////////////////////////////////////////
							foreach (BasicEffect effect in mesh.Effects)
							{
								// Arm and wrist meshes follow the arm's built-up transform. Tools
								// spin about Y, are offset, then follow the arm. All other meshes
								// use their bone transforms.
								switch (mesh.Name)
								{
									case "RArm":
									case "RWrist":
										effect.World = ((RobotPart)GameParts[i]).RArmTransform * worldMatrix;
										break;
									case "RTool":
										{
											Matrix toolrot;
											// Same angle as toolRot in AnimateRobots, 40 times
											// antennaCycleTime, but applied directly to the world
											// matrix.
											toolrot = Matrix.CreateRotationX(0) *
											Matrix.CreateRotationY(-(part.antennaCycleTime) * 40f) *
											Matrix.CreateRotationZ(0);
											effect.World = toolrot * translateRTool * ((RobotPart)GameParts[i]).RArmTransform * worldMatrix;
											break;
										}
									case "LArm":
									case "LWrist":
										effect.World = ((RobotPart)GameParts[i]).LArmTransform * worldMatrix;
										break;
									case "LTool":
										{
											Matrix toolrot;
											toolrot = Matrix.CreateRotationX(0) *
											Matrix.CreateRotationY(-(part.antennaCycleTime) * 40f) *
											Matrix.CreateRotationZ(0);
											effect.World = toolrot * translateLTool * ((RobotPart)GameParts[i]).LArmTransform * worldMatrix;
											break;
										}
									default:
										effect.World = modelTransforms[mesh.ParentBone.Index] * worldMatrix;
										break;
								}
								effect.View = Camera.viewMatrix;
								// Specular light is turned off for each robot mesh.
								effect.SpecularColor = Vector3.Zero;
							}
							mesh.Draw();

						} // end looping through each mesh
					}

				}
				else
				{
					// Out of view: the instance is moved to -150 in Y, as is done for near robots.
					instancedRobotTransforms[cnt].M42 = -150;
				}
			
			
		} // end loop to set transform of each robot's instance
			// reset the lighting for the instanced objects
			Global.InstLightDirection = Global.InstRobotLightDirection;
			// The instanced robots get their own light direction and ambient light. The standard
			// ones are put back after the batch draw.
			Global.InstAmbientLight = Global.InstRobotAmbientLight;
			// and then draw them all!
			DrawInstancedParts(Landscape.FlattenLandScape, 0, level.Robots.Count, instancedRobot, ref instancedRobotTransforms, projectionMatrix);

			// restore the standed settings'
			Global.InstLightDirection = Global.InstStandardLightDirection;
			Global.InstAmbientLight = Global.InstStandardAmbientLight;
		}

		/// <summary>
		/// Called once per mesh per robot per draw. It updates the animation state stored on the
		/// part for the mesh named.
		/// </summary>
		private static RobotPart AnimateRobots(ModelMesh mesh, RobotPart part)
		{
			part.antennaCycleTime += 0.001f;
			float myTime = part.antennaCycleTime;
			switch (mesh.Name)
			{
				case "LArm":
				case "RArm":
					float maxRot; // might as well compute once
					float maxRotDelta;
					float delta;
					maxRot = 0.4f;
					// Walking swings within plus or minus 0.4 at 0.08 per step; turning swings
					// within plus or minus 0.6 at 0.2 per step.
					maxRotDelta = 0.08f; // maxRotDelta should be a percentage of the maxRot.
					// stretch and lower arms
					if (part.robotArmMovementType != 0)
					{
						maxRot = 0.6f;
						maxRotDelta = 0.2f;
					}
					// The direction flips only after the bound is passed, so the angle can
					// overshoot by one step. For example, 0.36 going up becomes 0.44, and then the
					// direction becomes -1.
					if (part.robotArmRotation > maxRot)
					{
						part.robotArmDirection = -1.0f;
					}
					if (part.robotArmRotation < -maxRot)
					{
						part.robotArmDirection = 1.0f;
					}
					delta = part.robotArmDirection * maxRotDelta;
					if (mesh.Name == "LArm")
					{
						// The left arm's rotation has the opposite sign of the right arm's, so the
						// arms swing in opposite directions. robotArmRotation moves by plus
						// direction times step.
						delta = -delta; // the left arm "goes" the other way
						part.robotArmRotation -= delta;
						Matrix partTransform;
						partTransform = Matrix.CreateRotationX(-delta) *
						Matrix.CreateRotationY(0) *
						Matrix.CreateRotationZ(0);
						// Premultiplying adds this step's rotation onto the stored arm transform.
						part.LArmTransform = partTransform * part.LArmTransform;
					}
					else
					{
						Matrix partTransform;
						partTransform = Matrix.CreateRotationX(-delta) *
						Matrix.CreateRotationY(0) *
						Matrix.CreateRotationZ(0);
						part.RArmTransform = partTransform * part.RArmTransform;
					}
					break;
				case "Head":
					// -9999 marks an uninitialised head. It starts at a random point in [0, 1)
					// going a random way.
					if (part.cycleStart == -9999)
					{ // need to get initialized...
						part.cycleStart = (float)Global.random.NextDouble();
						if ((float)Global.random.NextDouble() < 0.5)
						{
							part.cycleDirection = -1;
						}
						else
						{
							part.cycleDirection = 1; 
						}
					}
					float headRotation;
					headRotation = 0;
					// Sweeps 0.025 per call and turns back once outside 0 to 1. Subtracting 0.5
					// centres the yaw, so 0.8 gives a Y rotation of -0.3 radians.
					part.cycleStart += 0.025f * part.cycleDirection;
					if (part.cycleStart > 1f)
					{
						part.cycleDirection = -1;
					}
					if (part.cycleStart < 0f)
					{
						part.cycleDirection = 1;
					}
					headRotation = part.cycleStart - 0.5f;
					mesh.ParentBone.Transform = Matrix.CreateRotationX(0) *
							Matrix.CreateRotationY(-headRotation) *
							Matrix.CreateRotationZ(0);
					break;
				case "Ball":
					float ballRot;
					// The ball spins at 7 times antennaCycleTime and the tools at 40 times.
					ballRot = myTime * 7f;
					mesh.ParentBone.Transform = Matrix.CreateRotationX(0) *
											Matrix.CreateRotationY(-ballRot) *
											Matrix.CreateRotationZ(0);
					break;
				case "LTool":
				case "RTool":
					float toolRot;
					toolRot = myTime * 40f;
					mesh.ParentBone.Transform = Matrix.CreateRotationX(0) *
											Matrix.CreateRotationY(-toolRot) *
											Matrix.CreateRotationZ(0);
					break;
			}
			return part;
		}

		/// <summary>
		/// Builds the shared route on a part's first call. On every call it finds where the part is
		/// in its lap, then sets its position, heading and arm mode.
		/// </summary>
		public static void FigureRobotPath(RobotPart part)
		{
			#region Define the path
			//robotPathCompletionInTimer efines how long it takes
			//to finish the entire route.  The robots are the save
			//speed, so longer routes take longer to complete.
			float robotPathCompletionInSeconds = 60;
            // The 13 XZ points close the loop: the last point equals the first.
            if (part.robotPathEndTime == -99f)
            {
                List<Vector2> PathXZPoints = new List<Vector2>();

                PathXZPoints.Add(new Vector2(1766f, -2633f));
                PathXZPoints.Add(new Vector2(1766f, -1433f));
                PathXZPoints.Add(new Vector2(466f, -1433f));
                PathXZPoints.Add(new Vector2(466f, -1366f));
                PathXZPoints.Add(new Vector2(1766f, -1366f));

                PathXZPoints.Add(new Vector2(1766f, -466f));
                PathXZPoints.Add(new Vector2(1833f, -466f));
                PathXZPoints.Add(new Vector2(1833f, -1166f));
                PathXZPoints.Add(new Vector2(2333f, -1166f));
                PathXZPoints.Add(new Vector2(2333f, -1233f));

                PathXZPoints.Add(new Vector2(1833f, -1233f));
                PathXZPoints.Add(new Vector2(1833f, -2633f));
                PathXZPoints.Add(new Vector2(1766f, -2633f));

                RobotPath.Clear();
                // With these points the legs add up to 8068 units.
                float robotTotalDistance = 0f;
                for (int p = 0; p < PathXZPoints.Count; p++)
                {
                    RobotData aRobotStep = new RobotData();
                    aRobotStep.startPos = PathXZPoints[p];
                    if (p < PathXZPoints.Count - 1)
                    {
                        aRobotStep.endPos = PathXZPoints[p + 1];
                    }
                    else
                    {
                        aRobotStep.endPos = PathXZPoints[0];
                    }
                    // Headings are in degrees, one per starting point. A leg keeps its heading;
                    // only turns change it.
                    switch (p)
                    {
                        case 0:
                            aRobotStep.startRotation = 0;
                            break;
                        case 1:
                            aRobotStep.startRotation = -90;
                            break;
                        case 2:
                            aRobotStep.startRotation = 0;
                            break;
                        case 3:
                            aRobotStep.startRotation = 90;
                            break;
                        case 4:
                            aRobotStep.startRotation = 0;
                            break;
                        case 5:
                            aRobotStep.startRotation = 90;
                            break;
                        case 6:
                            aRobotStep.startRotation = 180;
                            break;
                        case 7:
                            aRobotStep.startRotation = 90;
                            break;
                        case 8:
                            aRobotStep.startRotation = 180;
                            break;
                        case 9:
                            aRobotStep.startRotation = 270;
                            break;
                        case 10:
                            aRobotStep.startRotation = 180;
                            break;
                        case 11:
                            aRobotStep.startRotation = 270;
                            break;
                        case 12:
                            aRobotStep.startRotation = 360;
                            break;
                    }
                    aRobotStep.endRotation = aRobotStep.startRotation; // I guess I'm asumming thre robot moves perpendicular to it's direction.  fine for now.
                    aRobotStep.legDistance = Vector2.Distance(aRobotStep.startPos, aRobotStep.endPos);
                    robotTotalDistance += aRobotStep.legDistance;
                    RobotPath.Add(aRobotStep);
                    // and now add a dummy in there, just so I can stop and turn
                    aRobotStep = new RobotData();
                    // Empty placeholder for the turn after each leg. It is filled in by the next
                    // loop.
                    RobotPath.Add(aRobotStep);
                }
                // So we have the total distance, and all the steps.
                int rotTime = (int)(robotTotalDistance / 50f); // they "rotate" at 50 units/second
                float curTimeLine = 0;
                // Next, go through and compute the total times, and compute the speed required to do the rotation.
                for (int pp = 0; pp < RobotPath.Count; pp++)
                {
                    RobotData aRobotStep = RobotPath[pp];
                    // Even entries are legs, and each one takes as many timeline units as it is
                    // long.
                    if (pp % 2 == 0)
                    {
                        aRobotStep.startTime = curTimeLine;
                        curTimeLine += aRobotStep.legDistance;
                        aRobotStep.endTime = curTimeLine;
                    }
                    else
                    {
                        // A turn stays at the end of the previous leg. It goes from that leg's
                        // heading to the next leg's, or to entry 0's heading after the last leg.
                        aRobotStep.startPos = RobotPath[pp - 1].endPos;
                        aRobotStep.endPos = aRobotStep.startPos;
                        aRobotStep.startTime = curTimeLine;
                        curTimeLine += rotTime;
                        aRobotStep.endTime = curTimeLine;
                        aRobotStep.startRotation = RobotPath[pp - 1].endRotation;
                        if (pp < RobotPath.Count - 1)
                        {
                            aRobotStep.endRotation = RobotPath[pp + 1].startRotation;
                        }
                        else
                        {
                            aRobotStep.endRotation = RobotPath[0].startRotation;
                        }
                    }
                    RobotPath[pp] = aRobotStep;
                }


                // Drops the zero-length closing leg and its turn. This leaves 24 entries: 12 legs
                // and 12 turns ending at 10000 (8068 plus 12 × 161). The last turn goes from 270
                // to 360, matching leg 0's heading of 0.
                RobotPath.RemoveAt(RobotPath.Count - 1);  // removes that is the stop signal, which is assumed.
                RobotPath.RemoveAt(RobotPath.Count - 1);  // removes the last elemtn, which is assumed.

                // The lap starts now and lasts 60 units of timeNow.
                part.robotPathEndTime = Global.timeNow + robotPathCompletionInSeconds;
                part.robotPathInx = 0;
            }
            #endregion

            // Maps elapsed lap time onto the 10000-unit timeline. For example, 15 units into the
            // lap gives 0.25 and currTime 2500, which falls in entry 2 (the second leg, 1361 to
            // 2661).
            float percentCompleted = (Global.timeNow - (part.robotPathEndTime - robotPathCompletionInSeconds)) / robotPathCompletionInSeconds;
            float currTime = RobotPath[RobotPath.Count - 1].endTime * percentCompleted;
            RobotData step = RobotPath[part.robotPathInx];
            // calculate a leg percentage completed, so that we can position the robot in between points
            if (!(step.startTime <= currTime && step.endTime > currTime))
            {
                // First tries the next entry, which covers the usual case of crossing one
                // boundary.
                part.robotPathInx++;  // our current robotPathInx may have gone to another leg due to lag
                // The lap is finished: start the next lap at entry 0 and recompute the times.
                if (part.robotPathInx == RobotPath.Count || percentCompleted > 1)
                {
                    part.robotPathInx = 0;
                    part.robotPathEndTime += robotPathCompletionInSeconds;
                    // recompute percentCompleted, since we added to the time
                    percentCompleted = (Global.timeNow - (part.robotPathEndTime - robotPathCompletionInSeconds)) / robotPathCompletionInSeconds;
                    currTime = RobotPath[RobotPath.Count - 1].endTime * percentCompleted;
                    step = RobotPath[0];
                } 
                else
                {
                    step = RobotPath[part.robotPathInx];
                    if (!(step.startTime <= currTime && step.endTime > currTime))
                    {
                        // might be okay, since the player floated!
                        // but I need to reset the robot's path index properly
                        for (int p = 0; p < RobotPath.Count; p++)
                        {
                            step = RobotPath[p];
                            if (step.startTime<= currTime && step.endTime>currTime)
                            {
                                part.robotPathInx = p;
                                break;
                            }
                        }
                    }
                }

            }
            // Fraction of the current entry done. In the example above, it is (2500 - 1361) /
            // 1300, about 0.876.
            float timeCompleted = (currTime - step.startTime) / (step.endTime - step.startTime);

            if (part.robotPathInx % 2 == 0)
            {
                // Linear move along the leg. The example gives X = 1766 - 1300 × 0.876, about 627,
                // with Z at -1433.
                Vector2 legProgress = step.startPos + (step.endPos - step.startPos) * timeCompleted;
                part.position1.X = legProgress.X;
                part.position1.Z = legProgress.Y;
                part.rotation1.Y = MathHelper.ToRadians(step.startRotation);
                part.robotArmMovementType = 0;
            }
            else
            {
                // Turning in place: the heading is interpolated in degrees, then converted to
                // radians.
                float legRotationProgress = step.startRotation + (step.endRotation - step.startRotation) * timeCompleted;
                part.position1.X = step.startPos.X;
                part.position1.Z = step.startPos.Y;
                part.rotation1.Y = MathHelper.ToRadians(legRotationProgress);
                if (step.endRotation > step.startRotation)
                {
                    part.robotArmMovementType = 1; // robotarms up
                }
                else
                {
                    part.robotArmMovementType = -1; // robot arms down
                }
            }
            
		}

        // ///////////////////
		public static void SetupInstancedRobots(string modelName, GraphicsDevice pDevice, Microsoft.Xna.Framework.Content.ContentManager pContent)
		{
            // The instanced robot model and its transform array are set up for the robots listed
            // in level.Robots.
            SetupInstancedParts(modelName, level.Robots, ref instancedRobot, ref instancedRobotTransforms, pDevice, pContent);
		}

		// we may have a "stale" transform saved when performing exceptional conditions
		// that re-sort the indices of the transforms
		public static void CopyRobotTransformsFromParts()
		{
			// Rebuilds instancedRobotTransforms from the robots' own transforms, in level.Robots
			// order.
			CopyTranformsFromParts(level.Robots, instancedRobotTransforms);
		}
	}
}
