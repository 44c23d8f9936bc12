/*
 * These stairs set the camera height from where the camera stands within the part's square.
 * FigureHeightOnStairs gives the height above position2.Y, and Update adds eye height to it.
 * Entering from off the stairs is refused when the new height differs by more than 10 from the
 * previous camera Y. While the camera is on the stairs, PlayerOnSimpleStairs holds this partNum
 * and the camera is updated here. On leaving, the camera is held at its old position until the
 * stair height is a whole multiple of 100 and Y has settled; then the record is cleared to -99.
 * FigureHeightOnStairs also clamps Camera.cameraPosition as a side effect, even when the entry is
 * then refused.
 */
using System;
using Microsoft.Xna.Framework;

namespace PolyWobble
{
    class MarbleStairsPart : GamePart
    {
        /// <summary>
        /// Skip turns the part off entirely. NorthLow2Sets, WestLow3Sets and EastLow3Sets lengthen
        /// the run and raise the maximum height.
        /// </summary>
        public StairType stairType;

        public void init(GamePartData part, Level level)
        {
            stairType = part.stairType;
            initfrom(part, level);
        }

        public override void Update(Matrix projectionMatrix)
        {
            if (this.stairType == StairType.Skip)
            {
                return;
            }


            BoundingSphere cameraSphere = new BoundingSphere(Camera.cameraPosition, 0.8f);

            bool intersect = Geometric.OBBIntersectsSphere(this, cameraSphere);

            float eyeHeightAddedOnInside = 0.0f;
            if (intersect)
            {
                // Must run before the intersect test below, because it may already have moved the
                // camera on X or Z.
                eyeHeightAddedOnInside = this.position2.Y + FigureHeightOnStairs(this, this.partNum, GamePlay.PlayerOnSimpleStairs == partNum) + Global.eyeHeight;
                // -99 means the player is on no stairs. For example, with position2.Y = 100,
                // stepping on at the low edge gives about 100 + eyeHeight, matching a level
                // approach. Touching the middle of a 100-high run from the low floor gives about
                // 150 + eyeHeight, a difference of 50, so the entry is refused.
                if (GamePlay.PlayerOnSimpleStairs == -99 && Math.Abs(eyeHeightAddedOnInside - Camera.oldCameraPosition.Y) > 10.0f)
                {
                    intersect = false;
                }
            }

            if (intersect)
            {
                GamePlay.PlayerOnSimpleStairs = this.partNum;
                Camera.setCameraPosY(eyeHeightAddedOnInside);
                GamePlay.UpdateCameraAndModels(ref projectionMatrix, Global.currentLevel);

                // Set after the camera and model update, so the rest of this pass knows the camera
                // was handled here.
                Camera.cameraAlreadyUpdated = true;
                return;
            }
            else
            {
                if (GamePlay.PlayerOnSimpleStairs == this.partNum)
                {
                    // PlayerOnSimpleStairs equals partNum inside this branch, so the call runs
                    // with OnStairs true. It clamps to the side edge instead of returning -1.
                    float htOnStairs = FigureHeightOnStairs(this, this.partNum, GamePlay.PlayerOnSimpleStairs == partNum);
                    // Leaving is allowed only at 0 or another whole multiple of 100, such as 100
                    // on a 200-high run. Any fraction, such as 37, puts the camera back where it
                    // was.
                    if ((htOnStairs % 100.0f) != 0.0f)
                    {
                        Camera.setCameraPos(Camera.oldCameraPosition);
                        GamePlay.UpdateCameraAndModels(ref projectionMatrix, Global.currentLevel);

                        Camera.cameraAlreadyUpdated = true;
                    }
                    else if (Math.Abs(Camera.cameraPosition.Y - Camera.oldCameraPosition.Y) > 0.001f)
                    {
                        // Height changed while leaving the stairs.
                        // Force it back to the old camera position.
                        Camera.setCameraPos(Camera.oldCameraPosition);
                    }
                    else
                    {
                        // Height is whole and Y is stable, so the stairs are released.
                        GamePlay.PlayerOnSimpleStairs = -99;
                    }
                }
            }
        }

        /// <summary>
        /// Builds the four corners of a 100-by-100 square centred on position1, each at ±50 in X
        /// and Z. The climb direction comes from where position2 lies relative to position1. Across
        /// the run, the camera is clamped to the edge when OnStairs is true; otherwise it is pushed
        /// 3 units outside and -1 is returned. Along the run, the fraction between the low and high
        /// edges, clamped to 0..1, is multiplied by maxHeight. When position2 matches position1 on
        /// both X and Z, it returns 0.
        /// </summary>
        private static float FigureHeightOnStairs(MarbleStairsPart part, int i, bool OnStairs)
        {
            Vector3 bottomV3;
            Vector3 p1;
            bottomV3 = part.position1;
            p1 = part.position2;

            Vector3 top, bottom, back, front;

            // Corner offsets: back (-50, -50), top (-50, +50), bottom (+50, -50), front (+50,
            // +50).
            back = new Vector3(bottomV3.X - 50.0f, bottomV3.Y, bottomV3.Z - 50.0f);
            top = new Vector3(bottomV3.X - 50.0f, bottomV3.Y, bottomV3.Z + 50.0f);
            bottom = new Vector3(bottomV3.X + 50.0f, bottomV3.Y, bottomV3.Z - 50.0f);
            front = new Vector3(bottomV3.X + 50.0f, bottomV3.Y, bottomV3.Z + 50.0f);

            float maxHeight = 100.0f;
            // Height rises as X grows from back.X to bottom.X.
            if (p1.X < part.position1.X)    //west
            {
                if (part.stairType == StairType.NorthLow2Sets)
                {
                    // This extends the run by one more cell to 200 units with maxHeight 200, so
                    // the slope stays 1 unit of height per unit of X.
                    bottom.X += 100.0f;
                    front.X += 100.0f;
                    maxHeight = 200.0f;
                }

                // The side axis is Z, bounded by back.Z and top.Z, which are position1.Z ± 50.
                if (Camera.cameraPosition.Z < back.Z)
                {
                    if (OnStairs)
                    {
                        Camera.cameraPosition.Z = back.Z;
                    }
                    else
                    {
                        // Pushing the camera 3 units outside the edge and returning -1 marks a
                        // camera that is off the stairs.
                        Camera.cameraPosition.Z = back.Z - 3.0f;
                        return -1.0f;
                    }
                }

                if (Camera.cameraPosition.Z > top.Z)
                {
                    if (OnStairs)
                    {
                        Camera.cameraPosition.Z = top.Z;
                    }
                    else
                    {
                        Camera.cameraPosition.Z = top.Z + 3.0f;
                        return -1.0f;
                    }
                }

                Single percentageX;

                if (Camera.cameraPosition.X < back.X)
                {
                    percentageX = 0.0f;
                }
                else if (Camera.cameraPosition.X > bottom.X)
                {
                    percentageX = 1.0f;
                }
                else
                {
                    // For example, position1.X = 1000 gives back.X 950 and bottom.X 1050. Camera X
                    // 1000 then gives 50 / 100 = 0.5, which is height 50.
                    percentageX = (Camera.cameraPosition.X - back.X) / (bottom.X - back.X);
                }

                return percentageX * maxHeight;
            }

            else if (p1.X > part.position1.X)   //east
            {

                // This is the branch for position2 lying at greater X. The side axis is Z, between
                // bottom.Z and front.Z, and height rises as X falls from bottom.X to back.X.
                if (Camera.cameraPosition.Z < bottom.Z)
                {
                    if (OnStairs)
                    {
                        Camera.cameraPosition.Z = bottom.Z;
                    }
                    else
                    {
                        Camera.cameraPosition.Z = bottom.Z - 3.0f;
                        return -1.0f;
                    }
                }

                if (Camera.cameraPosition.Z > front.Z)
                {
                    if (OnStairs)
                    {
                        Camera.cameraPosition.Z = front.Z;
                    }
                    else
                    {
                        Camera.cameraPosition.Z = front.Z + 3.0f;
                        return -1.0f;
                    }
                }

                Single percentageX;

                if (Camera.cameraPosition.X > bottom.X)
                {
                    percentageX = 0.0f;
                }
                else if (Camera.cameraPosition.X < back.X)
                {
                    percentageX = 1.0f;
                }
                else
                {
                    // With bottom.X 1050 and back.X 950, camera X 975 gives 75 / 100 = 0.75, which
                    // is height 75.
                    percentageX = (bottom.X - Camera.cameraPosition.X) / (bottom.X - back.X);


                }

                return percentageX * maxHeight;
            }

            else if (p1.Z < part.position1.Z)   //north
            {
                // Moving top and front 200 further in Z gives a 300-unit run from position1.Z - 50
                // to position1.Z + 250, with maxHeight 300.
                if (part.stairType == StairType.WestLow3Sets)
                {
                    top.Z += 200.0f;
                    front.Z += 200.0f;
                    maxHeight = 300.0f;
                }

                // The side axis is X, between top.X (position1.X - 50) and bottom.X (position1.X +
                // 50).
                if (Camera.cameraPosition.X > bottom.X)
                {
                    if (OnStairs)
                    {
                        Camera.cameraPosition.X = bottom.X;
                    }
                    else
                    {
                        Camera.cameraPosition.X = bottom.X + 3.0f;
                        return -1.0f;
                    }
                }

                if (Camera.cameraPosition.X < top.X)
                {
                    if (OnStairs)
                    {
                        Camera.cameraPosition.X = top.X;
                    }
                    else
                    {
                        Camera.cameraPosition.X = top.X - 3.0f;
                        return -1.0f;
                    }
                }



                Single percentageZ;

                if (Camera.cameraPosition.Z < back.Z)
                {
                    percentageZ = 0.0f;
                }
                else if (Camera.cameraPosition.Z > top.Z)
                {
                    percentageZ = 1.0f;
                }
                else
                {
                    // Height rises as Z grows from back.Z toward top.Z.
                    percentageZ = (Camera.cameraPosition.Z - back.Z) / (top.Z - back.Z);
                }

                return percentageZ * maxHeight;
            }
            else if (p1.Z > part.position1.Z)   //south
            {
                if (part.stairType == StairType.EastLow3Sets)
                {
                    // Moving back and bottom 200 lower in Z gives a 300-unit run with maxHeight
                    // 300, mirroring the 3-set case above.
                    back.Z -= 200.0f;
                    bottom.Z -= 200.0f;
                    maxHeight = 300.0f;
                }

                if (Camera.cameraPosition.X > bottom.X)
                {
                    if (OnStairs)
                    {
                        Camera.cameraPosition.X = bottom.X;
                    }
                    else
                    {
                        Camera.cameraPosition.X = bottom.X + 3.0f;
                        return -1.0f;
                    }
                }

                if (Camera.cameraPosition.X < top.X)
                {
                    if (OnStairs)
                    {
                        Camera.cameraPosition.X = top.X;
                    }
                    else
                    {
                        Camera.cameraPosition.X = top.X - 3.0f;
                        return -1.0f;
                    }
                }

                Single percentageZ;

                if (Camera.cameraPosition.Z > top.Z)
                {
                    percentageZ = 0.0f;
                }
                else if (Camera.cameraPosition.Z < back.Z)
                {
                    percentageZ = 1.0f;
                }
                else
                {
                    // Height rises as Z falls. For example, with top.Z = p + 50 and back.Z = p -
                    // 250, camera Z = p - 100 gives -150 / -300 = 0.5, which is height 150.
                    percentageZ = (Camera.cameraPosition.Z - top.Z) / (back.Z - top.Z);
                }

                return percentageZ * maxHeight;
            }

            // Reached only when position2 has the same X and Z as position1.
            return 0.0f;
        }


    }
}
