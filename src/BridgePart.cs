/*
 * Keeps the player at a bridge's deck height while the camera is over it. Each update sets the
 * camera point to eye height above the deck, moves it into the part's local space with
 * inverseWorld and tests it against deRotatedOBB. A hit marks GamePlay.PlayerWasOnBridge with this
 * part, pins the camera height and ends the update pass. Leaving while below the deck clamps the
 * camera back onto the bridge's length; otherwise the marker is cleared.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace PolyWobble
{
    class BridgePart : GamePart
    {

        public void init(GamePartData part, Level level)
        {
            initfrom(part, level);
        }

        public override void Update(Matrix projectionMatrix)
        {
            float heightDiff;
            float bridgeHeight;

            // Type 3 counts only after actionComplete and uses position2; e.g. a Y of 237.5 gives
            // a deck at 200.
            if (typeInx == 3)
            {
                if (!actionComplete)
                    return;
                heightDiff = Math.Abs(position2.Y - (Camera.oldCameraPosition.Y - Global.eyeHeight));
                bridgeHeight = (int)(position2.Y / 100) * 100;  // Truncate to a multiple of 100, bridges are on multiples of 100;
            }
            else
            {
                heightDiff = Math.Abs(position1.Y - (Camera.oldCameraPosition.Y - Global.eyeHeight));
                bridgeHeight = (int)(position1.Y / 100) * 100;  // Truncate to a multiple of 100, bridges are on multiples of 100;
            }

            // Skips bridges more than 6 units from the player's feet unless the player is already
            // on this one.
            if (heightDiff > 6 && GamePlay.PlayerWasOnBridge != partNum)
                return;
            BoundingSphere camera = new BoundingSphere(Camera.cameraPosition, 0.1f);
            camera.Center.Y = bridgeHeight + Global.eyeHeight;
            BoundingSphere camRot =
                new BoundingSphere(Vector3.Transform(camera.Center, inverseWorld), 0.1f);

            bool hit = deRotatedOBB.Intersects(camRot);

            if (hit)
            {
                GamePlay.PlayerWasOnBridge = partNum;  // keep it level
                Camera.setCameraPosY(bridgeHeight + Global.eyeHeight);


                GamePlay.UpdateCameraAndModels(ref projectionMatrix, Global.currentLevel);

                GamePlay.GameUpdatePassComplete = true;

                return;
            }
            else if (GamePlay.PlayerWasOnBridge == partNum)   // There is a bridge he was on but is now off
            {

                // More than 1 unit below the deck means stepping off: local Z is clamped to the
                // box ends and the point is mapped back with worldMatrix.
                float camHeightDiff = Camera.cameraPosition.Y - (bridgeHeight + Global.eyeHeight);
                if (camHeightDiff < -1)
                {
                    Vector3 limitedCameraCenter = camRot.Center;
                    if (limitedCameraCenter.Z < deRotatedOBB.Min.Z)
                        limitedCameraCenter.Z = deRotatedOBB.Min.Z;
                    else if (limitedCameraCenter.Z > deRotatedOBB.Max.Z)
                        limitedCameraCenter.Z = deRotatedOBB.Max.Z;
                    Camera.setCameraPos(Vector3.Transform(limitedCameraCenter, worldMatrix));
                    Camera.setCameraPosY(bridgeHeight + Global.eyeHeight);
                    GamePlay.UpdateCameraAndModels(ref projectionMatrix, Global.currentLevel);
                    GamePlay.GameUpdatePassComplete = true;
                    return;
                }
                GamePlay.PlayerWasOnBridge = -99;
                Camera.setCameraPosY(bridgeHeight + Global.eyeHeight);
                GamePlay.GameUpdatePassComplete = true;
                return;
            }
        }
    }
}
