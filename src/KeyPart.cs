/*
 * Collectible key that flies toward a point just below the camera once the camera is near, has it
 * well in view and stands on its side of it. After 1.5 seconds of flight the key hides and is
 * marked as held. HaveKey is shared by every key and indexed by typeInx from 0 to 4, so once a
 * type is taken, every key of that type stops updating. Global.timeNow drives the timing, and
 * startTime and endTime mark whether the flight has begun.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace PolyWobble
    {
    class KeyPart : GamePart
        {
        public static bool[] HaveKey = new bool[5];

        public void init(GamePartData part, Level level)
            {
            initfrom(part, level);
            }

        public override void Update(Matrix projectionMatrix)
            {
            KeyPart key = this;

            // Indexes above 4 return early, which keeps reads of the five-slot HaveKey array in
            // range.
            if (key.typeInx > 4)
                return;
            if (HaveKey[key.typeInx])
                return;

            //grab me if we are close
            if (key.startTime == -9999.0f)
                {
                if (GamePart.CameraCloseToPart(key, 100))
                    {
                    Matrix tempMatrix = projectionMatrix;
                    // Scaling M11 and M22 by 1.5 narrows the view cone, so the whole box must sit
                    // well inside the screen, not merely at its edge.
                    tempMatrix.M11 *= 1.5f;
                    tempMatrix.M22 *= 1.5f;
                    BoundingFrustum boundingFrustrum15 = new BoundingFrustum(Camera.viewMatrix * tempMatrix);
                    ContainmentType contains15 = Geometric.FrustrumContainsOBBPoints(boundingFrustrum15, key.oBoundingBox);
                    if (contains15 != ContainmentType.Contains)
                        return;


                    //is the camera on the right side of the key
                    float distanceToPoint = Vector3.Distance(Camera.oldCameraPosition, key.position1);
                    float distanceToPoint2 = Vector3.Distance(Camera.oldCameraPosition, key.position2);
                    // The camera must be nearer position1 than position2 and in the same 100-unit
                    // height band as position1; for example, Y values of 250 and 299 both give 2.
                    if ((distanceToPoint > distanceToPoint2) ||
                        ((int)(Camera.oldCameraPosition.Y / 100.0f) != (int)(key.position1.Y / 100.0f)))
                        return;


                    key.startTime = Global.timeNow;
                    key.endTime = Global.timeNow + 1.5f; ;
                    key.cue = Sounds.PlaySound(Sounds.cKeyFly);
                    // From here position2 becomes the flight target, and it is refreshed every
                    // frame.
                    key.position2 = Camera.cameraPosition;
                    key.position2.Y -= 5;
                    key.rotation2 = Vector3.Add(key.rotation1, new Vector3(0, 60, 0));
                    }
                }

            if (key.endTime != -9999.0f)
                {
                if (Global.timeNow >= key.endTime)
                    {
                    key.visible = false;
                    HaveKey[key.typeInx] = true;
                    Sounds.StopSound(key.cue);
                    Sounds.PlaySoundOnce(Sounds.cKeyCatch);
                    return;
                    }
                // The fraction runs from 0 to 1; 0.75 seconds into a 1.5-second flight gives 0.5,
                // placing the key halfway from position1 to the camera's current spot.
                float part = (Global.timeNow - key.startTime) / (key.endTime - key.startTime);
                key.position2 = Camera.cameraPosition;
                key.position2.Y -= 5;
                Vector3 direction = Vector3.Subtract(key.position2, key.position1);
                direction = Vector3.Multiply(direction, part);
                direction = Vector3.Add(key.position1, direction);

                Vector3 directionR = Vector3.Subtract(key.rotation2, key.rotation1);
                directionR = Vector3.Multiply(directionR, part);
                directionR = Vector3.Add(key.rotation1, directionR);

                Matrix scale = Matrix.CreateScale(key.scale1);
                Matrix tra1 = Matrix.CreateTranslation(direction);
                Matrix rot1 = Matrix.CreateRotationX(directionR.X) * Matrix.CreateRotationY(directionR.Y) * Matrix.CreateRotationZ(directionR.Z);

                // Scale first, then rotate, then translate, so the key turns about its own origin
                // before being placed.
                key.worldMatrix = scale * rot1 * tra1;
                }
            }
        }
    }
