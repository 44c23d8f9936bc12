/*
 * Gives each level part type its per-frame behaviour, mostly by testing the player's camera sphere
 * against the part's oriented box through Geometric.OBBIntersectsSphere and reacting through
 * shared static state on GamePlay, Camera, Global and StepPlatePart. Blocking parts undo the
 * frame's move by restoring Camera.oldCameraPosition, re-running GamePlay.UpdateCameraAndModels
 * and setting GamePlay.GameUpdatePassComplete. A step plate lowers the part stored right after it
 * in GamePart.GameParts (partNum + 1) and later raises it again. Float plates fill the GamePlay
 * float fields that describe a timed flight. OtherParts draws the remaining static parts with
 * frustum culling.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace PolyWobble
{
	class HomeplatePart : GamePart
	{
		public void init(GamePartData part, Level level)
		{
			initfrom(part,level);
		}

		public override void Update(Matrix projectionMatrix)
		{
			// A fixed 100-unit sphere around position1 is used instead of the box, and the flag is
			// recomputed every frame, so it goes false as soon as the player leaves.
			BoundingSphere homePlateSphere = new BoundingSphere(position1, 100.0f);
			GamePlay.PlayerOnHomePlate = homePlateSphere.Intersects(Camera.cameraSphere);
		}
	}

	class StepPlatePart : GamePart
	{
		/// <summary>
		/// Holds partNum + 1 of the plate whose wall is lowered, or 0 when none; this and the raise
		/// fields are static, so all step plates share one lowered wall at a time.
		/// </summary>
		public static int WallIsDown = 0;
		static bool RaisingWall = false;
		static float RaiseWallBegin = 0.0f;
		static float RaiseWallEnd = 0.0f;

		/// <summary>
		/// Clears the shared wall state and stops the raise sound; Update calls it once a raise has
		/// run past RaiseWallEnd.
		/// </summary>
		public static void resetStepPlate()
		{
			WallIsDown = 0;
			RaisingWall = false;
			RaiseWallBegin = 0.0f;
			RaiseWallEnd = 0.0f;
			Sounds.StopSound(RaiseWallCue);
		}

		static Microsoft.Xna.Framework.Audio.Cue RaiseWallCue;

		public void init(GamePartData part, Level level)
		{
			initfrom(part, level);
		}

		public override void Update(Matrix projectionMatrix)
		{
			Level level = Global.currentLevel;

			bool isDown = Geometric.OBBIntersectsSphere(this, Camera.cameraSphere);

			// -99 means the player is on no plate; the first plate touched claims
			// PlayerWasOnPlate, so the press sound plays once and only that plate plays the
			// release sound.
			if (isDown && GamePlay.PlayerWasOnPlate == -99)
			{
				Sounds.PlaySoundOnce(Sounds.cPlateDown);
				GamePlay.PlayerWasOnPlate = this.partNum;
			}
			if (!isDown && GamePlay.PlayerWasOnPlate == this.partNum)
			{
				Sounds.PlaySoundOnce(Sounds.cPlateDown);
				GamePlay.PlayerWasOnPlate = -99;
			}


			// This plate's wall is down: the raise is scheduled once the player steps off,
			// starting 2 s later and lasting 1.5 s, e.g. stepping off at timeNow 10 raises it from
			// 12 to 13.5.
			if (WallIsDown == partNum + 1)
			{
				// raise wall partNum + 1
				if (isDown && RaiseWallBegin == 0)
				{
					// Standing on the plate before a raise is scheduled keeps the wall down
					// indefinitely.
					return;
				}
				if (RaiseWallBegin == 0)
				{
					RaiseWallBegin = Global.timeNow + 2f;
					RaiseWallEnd = RaiseWallBegin + 1.5f;
					return;
				}
				if (Global.timeNow < RaiseWallBegin)
				{
					return;
				}
				if (Global.timeNow < RaiseWallEnd)
				{
					if (!RaisingWall)
					{
						RaisingWall = true;
						RaiseWallCue = Sounds.PlaySound(Sounds.cWallMove);
					}
					// amount runs 0 to 1 and moves the wall from position2 back toward position1;
					// at timeNow 12.75 in the example above amount is 0.5, the midpoint.
					Single amount = (Global.timeNow - RaiseWallBegin) / (RaiseWallEnd - RaiseWallBegin);
					GamePart gp = GamePart.GameParts[partNum + 1];
					Vector3 workVect = Vector3.Subtract(gp.position1, gp.position2);
					workVect = Vector3.Multiply(workVect, amount);
					workVect = Vector3.Add(gp.position2, workVect);
					Matrix scaleMat = Matrix.CreateScale(gp.scale1);
					Matrix transMat = Matrix.CreateTranslation(workVect);
					// The matrix is rebuilt as scale, then X, Y, Z rotation, then translation to
					// the interpolated point; only the world matrix changes, not gp.position1 or
					// position2.
					Matrix rotMat = Matrix.CreateRotationX(gp.rotation1.X) * Matrix.CreateRotationY(gp.rotation1.Y) * Matrix.CreateRotationZ(gp.rotation1.Z);
					gp.worldMatrix = scaleMat * rotMat * transMat;
				}
				else
				{
					// The wall keeps the last matrix set during the raise frames.
					resetStepPlate();
				}
			}
			else
			{
				// -9999 marks an idle plate; stepping on it starts a 1.5 s lowering of the next
				// part.
				if (startTime == -9999f)
				{
					if (isDown)
					{
						startTime = Global.timeNow;
						endTime = Global.timeNow + 1.5f;
						
						cue = Sounds.PlaySound(Sounds.cWallMove);
					}
				}
				if (endTime != -9999f)
				{
					if (Global.timeNow >= endTime)
					{
						// Lowering finished: the wall is recorded as down, the timers return to
						// idle, and this plate's own position1 becomes its position2.
						WallIsDown = partNum + 1;
						startTime = -9999f;
						endTime = -9999f;
						position1 = position2;
						Sounds.StopSound(cue);
					}
					else
					{
						// Same interpolation as the raise but from the wall's position1 toward
						// position2.
						Single amount = (Global.timeNow - startTime) / (endTime - startTime);
						GamePart gp = GamePart.GameParts[partNum + 1];
						Vector3 workVect = Vector3.Subtract(gp.position2, gp.position1);
						workVect = Vector3.Multiply(workVect, amount);
						workVect = Vector3.Add(gp.position1, workVect);
						Matrix scaleMat = Matrix.CreateScale(gp.scale1);
						Matrix transMat = Matrix.CreateTranslation(workVect);
						Matrix rotMat = Matrix.CreateRotationX(gp.rotation1.X) * Matrix.CreateRotationY(gp.rotation1.Y) * Matrix.CreateRotationZ(gp.rotation1.Z);
						gp.worldMatrix = scaleMat * rotMat * transMat;
					}

				}
			}
		}
	}

	class DinosaurPart : GamePart
	{
		static public bool gaveDinoWarning = false;
		public void init(GamePartData part, Level level)
		{
			initfrom(part,level);
		}

		public override void Update(Matrix projectionMatrix)
		{
			// don't give warning if we've already gotten the first poly
			Single distanceFromCamera = Vector3.Distance(Camera.cameraPosition, position1);
			// The warning fires once within 200 units before the first tetrahedron is taken;
			// gaveDinoWarning is static and nothing here sets it back to false.
			if (distanceFromCamera < 200 && !Polyhedra.gotFirstTetrahedron && !gaveDinoWarning)
			{
				gaveDinoWarning = true;
				ScreenPrinter.ShowTextBox(Global.currentLevel, "GoBack");
			}
		}
	}


	// slide parts

	class WallPart : GamePart
	{
		public void init(GamePartData part, Level level)
		{
			initfrom(part, level);
		}

		public override void Update(Matrix projectionMatrix)
		{
			// A step plate stores partNum + 1, which equals this wall's partNum when the wall
			// directly follows its plate, so only the lowered wall lets the player through.
			if (StepPlatePart.WallIsDown != partNum)
			{
				bool barUP = Geometric.OBBIntersectsSphere(this, Camera.cameraSphere);
				// collision detected!
				if (barUP)
				{
					// Undo this frame's move and redo the camera and model update from the old
					// position, then mark the pass complete.
					Camera.setCameraPos(Camera.oldCameraPosition);
					GamePlay.UpdateCameraAndModels(ref projectionMatrix, Global.currentLevel);
					GamePlay.GameUpdatePassComplete = true;
				}
			}
		}
	}

	class BarPart : GamePart
	{
		public void init(GamePartData part, Level level)
		{
			initfrom(part, level);
		}

		public override void Update(Matrix projectionMatrix)
		{
			if (!actionComplete)
			{
				// Testing at the previous height with a 5-unit sphere means a purely vertical move
				// cannot hit the bar; once actionComplete is set the bar no longer blocks.
				Vector3 ourCameraPosition = Camera.cameraPosition;
				ourCameraPosition.Y = Camera.oldCameraPosition.Y;
				BoundingSphere ourCameraSphere = new BoundingSphere(ourCameraPosition, 5f);

				bool barUP = Geometric.OBBIntersectsSphere(this, ourCameraSphere);
				// collision detected!
				if (barUP)
				{
					Camera.setCameraPos(Camera.oldCameraPosition);
					GamePlay.UpdateCameraAndModels(ref projectionMatrix, Global.currentLevel);
					GamePlay.GameUpdatePassComplete = true;
				}
			}
		}
	}

	class PostPart : GamePart
	{
		public void init(GamePartData part, Level level)
		{
			initfrom(part, level);
		}

		public override void Update(Matrix projectionMatrix)
		{
			if (Global.LevelInx == 5) return; // special drawing
			Vector3 ourCameraPosition = Camera.cameraPosition;
			ourCameraPosition.Y = Camera.oldCameraPosition.Y;
			// The 0.25-unit sphere is roughly just the eye point, matching a thin post.
			BoundingSphere ourCameraSphere = new BoundingSphere(ourCameraPosition, 0.25f); // slim post - just put the eye

			bool barUP = Geometric.OBBIntersectsSphere(this, ourCameraSphere);
			// collision detected!
			if (barUP)
			{
				Camera.setCameraPos(Camera.oldCameraPosition);
				GamePlay.UpdateCameraAndModels(ref projectionMatrix, Global.currentLevel);
				GamePlay.GameUpdatePassComplete = true;
			}
		}
	}

	class FlyingCarpetPart : GamePart
	{
		public void init(GamePartData part, Level level)
		{
			initfrom(part, level);
		}

		public override void Update(Matrix projectionMatrix)
		{
				// Touching the carpet starts a 15 s flight from the current camera position to
				// position2 at eye height, arcing through the midpoint raised to height 1200.
				bool touchingfloatPlate22 = Geometric.OBBIntersectsSphere(this, Camera.cameraSphere);

				if (touchingfloatPlate22)
				{

					GamePlay.PlayerFloatingNow = true;
					Sounds.PlaySoundOnce(Sounds.cPlateDown);
					ScreenPrinter.ShowTextBox(Global.currentLevel, "SteerForPoly");
					GamePlay.PlayerCue = Sounds.PlaySound(Sounds.cFly);
					GamePlay.PlayerFloatType = FloatWhere.toPolyhedraStage;
					GamePlay.PlayerFloatStartPosition = Camera.cameraPosition;
					GamePlay.PlayerFloatEndPosition = this.position2;
					GamePlay.PlayerFloatEndPosition.Y = Global.eyeHeight;
					GamePlay.PlayerFloatMidPosition = (GamePlay.PlayerFloatStartPosition + GamePlay.PlayerFloatEndPosition) / 2;
					GamePlay.PlayerFloatStartTime = Global.timeNow;
					if (GamePlay.PlayerFloatType == FloatWhere.toPolyhedraStage)
					{
						GamePlay.PlayerFloatEndTime = Global.timeNow + 15.0f * (1f);
						GamePlay.PlayerFloatMidPosition.Y = 1200f;
					}
					else
					{
						GamePlay.PlayerFloatEndTime = Global.timeNow + 5.0f * (1f);
						GamePlay.PlayerFloatMidPosition.Y = 800f;
					}
				}

		}
	}

	class FloatPlatePart : GamePart
	{
		public void init(GamePartData part, Level level)
		{
			initfrom(part, level);
		}

		public override void Update(Matrix projectionMatrix)
		{
			bool touchingfloatPlate57 = Geometric.OBBIntersectsSphere(this, Camera.cameraSphere);

			if (touchingfloatPlate57)
			{

				GamePlay.PlayerFloatingNow = true;
				Sounds.PlaySoundOnce(Sounds.cPlateDown);
				GamePlay.PlayerCue = Sounds.PlaySound(Sounds.cFly);
				GamePlay.PlayerFloatType = FloatWhere.toStart;
				GamePlay.PlayerFloatStartPosition = Camera.cameraPosition;
				GamePlay.PlayerFloatEndPosition = this.position2;
				// Unlike the carpet, eye height is added to position2.Y rather than replacing it;
				// the flight lasts 5 s and peaks at height 800.
				GamePlay.PlayerFloatEndPosition.Y += Global.eyeHeight;
				GamePlay.PlayerFloatMidPosition = (GamePlay.PlayerFloatStartPosition + GamePlay.PlayerFloatEndPosition) / 2;
				GamePlay.PlayerFloatStartTime = Global.timeNow;
				GamePlay.PlayerFloatEndTime = Global.timeNow + 5.0f;
				GamePlay.PlayerFloatMidPosition.Y = 800f;
			}

		}
	}

	class PadPart : GamePart
	{
		public void init(GamePartData part, Level level)
		{
			initfrom(part, level);
		}

		public override void Update(Matrix projectionMatrix)
		{
		}

	
	}

	class HalfWallPart : GamePart
	{
		public void init(GamePartData part, Level level)
		{
			initfrom(part, level);
		}

		public override void Update(Matrix projectionMatrix)
		{
			bool barUP = Geometric.OBBIntersectsSphere(this, Camera.cameraSphere);
			if (barUP)
			{
				Camera.setCameraPos(Camera.oldCameraPosition);
				GamePlay.UpdateCameraAndModels(ref projectionMatrix, Global.currentLevel);
				GamePlay.GameUpdatePassComplete = true;
			}
		}
	}

	class DolmenPart : GamePart
	{
		public void init(GamePartData part, Level level)
		{
			initfrom(part, level);
		}

		public override void Update(Matrix projectionMatrix)
		{
			if (Global.LevelInx == 5) return; // special drawing

			BoundingSphere ourCameraSphere = new BoundingSphere(Camera.cameraPosition, 0.25f);

			bool barUP = Geometric.OBBIntersectsSphere(this, ourCameraSphere);
			// collision detected!
			if (barUP)
			{
				// The look direction is compared with the bearing to the dolmen, and the sign of
				// that difference picks the direction of a 0.05 nudge along X passed to
				// Camera.AddToCameraPosition after the old position is restored, so a blocked
				// player is moved slightly rather than stopped dead.
				float camRot = Geometric.FixAngle(Geometric.YAngleTo(Camera.cameraPosition, position1));
				float LookRot = Geometric.FixAngle(Camera.leftrightRot);
				Single angleDiff = Geometric.acuteDifference(LookRot, camRot);

				Camera.setCameraPos(Camera.oldCameraPosition);
				Vector3 nudgeV = new Vector3(0.05f * Math.Sign(angleDiff), 0f, 0f);
				Camera.AddToCameraPosition(nudgeV * 1f);
				GamePlay.UpdateCameraAndModels(ref projectionMatrix, Global.currentLevel);
				GamePlay.GameUpdatePassComplete = true;
			}
		}
	}

	class ParkBarPart : GamePart
	{
		public void init(GamePartData part, Level level)
		{
			initfrom(part, level);
		}

		public override void Update(Matrix projectionMatrix) { }
	}

	class OtherParts : GamePart
	{
		// stones, trees, pads, and cylinders, mostly

		public override void Update(Matrix projectionMatrix)
		{ }

		// draw objects that don't get their shapes changed

		public static void DrawAllOtherParts(Level level, BoundingFrustum ViewFrustrum)
		{
			GamePart gpProto;

			// Entries in OtherPartsList are indices into GamePart.GameParts; parts marked
			// alwaysDraw skip both the visibility and frustum tests.
			foreach (int i in level.OtherPartsList)
			{
				gpProto = GamePart.GameParts[i];
				string n = GamePart.GameParts[i].name;
				if (Landscape.FlattenLandScape)
				{
					GamePart.FlattenAndLowerPart(gpProto);
				}

				if (!gpProto.alwaysDraw)
				{
					if (!gpProto.visible)
					{
						continue;
					}
					if (!Geometric.OBBInFrustrum(ViewFrustrum, gpProto.oBoundingBoxPhysical, gpProto.xyCenter))
					{
						continue;
					}
				}
				pt t = gpProto.type;
				// Blocks and marble slides and stairs are hidden while landscape heights are
				// shown, and home plates with typeInx 7 are never drawn here.
				if (Global.ShowLandscapeHeights && (t == pt.block || t == pt.marbleSlide || t == pt.marbleStairs)) continue;
				if (t == pt.homePlate && GamePart.GameParts[i].typeInx == 7) continue;

				Microsoft.Xna.Framework.Graphics.Model model = level.ModelList[gpProto.modelInx].model;
				Matrix[] transforms = level.ModelList[gpProto.modelInx].modelTransforms;
				Matrix partMat = gpProto.worldMatrix;
				// The bone transforms are copied into the model's shared array for each part, so
				// every mesh's world matrix is its bone transform times this part's world matrix.
				model.CopyAbsoluteBoneTransformsTo(transforms);

				foreach (ModelMesh mesh in model.Meshes)
				{
					foreach (BasicEffect effect in mesh.Effects)
					{
						// When the part has no texture the effect keeps whatever texture it last
						// held, since effects belong to the shared model.
						if (gpProto.texture != null)
						{
							effect.Texture = gpProto.texture;
						}

						// Specular is zeroed and the view matrix set on every effect before each
						// mesh is drawn.
						effect.LightingEnabled = (t != pt.block); // exclude blocks from lighting, is messy
						effect.World = transforms[mesh.ParentBone.Index] * partMat;
						effect.SpecularColor = Vector3.Zero;
						effect.View = Camera.viewMatrix;
					}
					mesh.Draw();
				}
			}
		}
	}
}
