/*
 * Makes stopper parts solid: when the camera overlaps a stopper, Update puts the camera back at
 * its previous position, re-runs the camera and model update, and marks the update pass complete.
 */
using Microsoft.Xna.Framework;

namespace PolyWobble
{
    class StopperPart : GamePart
    {
        public void init(GamePartData part, Level level)
        {
            this.initfrom(part, level);
        }

        public override void Update(Matrix projectionMatrix)
        {
            StopperPart GP = this;

            // Type 2 uses an oriented-box test against a radius-10 sphere at the camera. Other
            // types test a radius-50 sphere at position1 against Camera.cameraSphere.
            if (GP.typeInx == 2) 
            {
                if (Geometric.OBBIntersectsSphere(GP.inverseWorld, GP.deRotatedOBB, new BoundingSphere(Camera.cameraPosition, 10.0f)))
                {
                    Camera.setCameraPos(Camera.oldCameraPosition);               
                    GamePlay.UpdateCameraAndModels(ref projectionMatrix, Global.currentLevel);
                    GamePlay.GameUpdatePassComplete = true;
                }

            }
            else
            if(new BoundingSphere(GP.position1, 50).Intersects(Camera.cameraSphere))
            {
                Camera.setCameraPos(Camera.oldCameraPosition);               
                GamePlay.UpdateCameraAndModels(ref projectionMatrix, Global.currentLevel);                
                GamePlay.GameUpdatePassComplete = true;
            }
           
        }
    }
}
