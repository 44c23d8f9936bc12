/*
 * Stair handling is active only when the part just before this one in GamePart.GameParts is not a
 * bar, or has completed its action. While the camera point is inside the box, the part marks the
 * player as climbing, records its partNum, runs the camera and model update and flags the pass as
 * complete. After the camera leaves, if the feet height is not a whole multiple of 100, the camera
 * is pulled back within the box's Z range and set on the landscape. Once the height is a whole
 * multiple, the record is cleared to -99.
 */
using Microsoft.Xna.Framework;

namespace PolyWobble
{
    class FancyStairsPart : GamePart
    {
        public void init(GamePartData part, Level level)
        {
            initfrom(part, level);
        }

        public override void Update(Matrix projectionMatrix)
        {
            Level level = Global.currentLevel;

            // Reads the entry one below this part's own number, so partNum must be at least 1.
            if ((GamePart.GameParts[this.partNum - 1].type != pt.bar) || (GamePart.GameParts[this.partNum - 1].actionComplete))
            {
                // A tiny radius of 0.1 makes this, in effect, a test of whether the camera point
                // lies inside the box.
                BoundingSphere cameraSphere = new BoundingSphere(Camera.cameraPosition, 0.1f);
                bool intersect = Geometric.OBBIntersectsSphere(this, cameraSphere);
                if (intersect)
                {
                    GamePlay.PlayerGoingUpFancyStairs = true;
                    GamePlay.PlayerWasOnStairs = this.partNum;
                    GamePlay.UpdateCameraAndModels(ref projectionMatrix,level);
                    GamePlay.GameUpdatePassComplete = true;
                }
                else
                {
                    if (GamePlay.PlayerWasOnStairs == this.partNum)
                    {
                        float htOnStairs = (Camera.cameraPosition.Y - Global.eyeHeight);
                        // This is an exact float remainder. A feet height of 200 gives 0 and
                        // releases the stairs, while 237 gives 37 and keeps the camera held on
                        // them.
                        if ((htOnStairs % 100) != 0)
                        {
                            // Moving into the part's local space with inverseWorld lines the box
                            // up with its axes, so Z can be clamped against the de-rotated box.
                            // Only Z is limited and X stays free; worldMatrix then maps the point
                            // back.
                            Vector3 temp = Vector3.Transform(Camera.cameraPosition, this.inverseWorld);
                            if (temp.Z < this.deRotatedOBB.Min.Z) temp.Z = this.deRotatedOBB.Min.Z;
                            else if (temp.Z > this.deRotatedOBB.Max.Z) temp.Z = this.deRotatedOBB.Max.Z;
                            Camera.setCameraPos(Vector3.Transform(temp, this.worldMatrix));
                            // The height comes from the landscape at the clamped position, not
                            // from the stairs.
                            Camera.setCameraPosY(Landscape.LandscapeHeight(Camera.cameraPosition) + Global.eyeHeight);
                            GamePlay.UpdateCameraAndModels(ref projectionMatrix, level);
                            GamePlay.GameUpdatePassComplete = true;
                        }
                        else GamePlay.PlayerWasOnStairs = -99;
                    }
                }
            }           
        }
    }
}
