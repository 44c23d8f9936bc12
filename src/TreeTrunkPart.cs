/*
 * Tree trunks block the camera by sliding it around them, except for a few bridge trunks on level
 * index 3, where the move is simply undone. The static methods load, refresh and draw the
 * instanced trunk batch, which sinks two increments per call while the landscape flattens.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;

namespace PolyWobble
{
    class TreeTrunkPart : GamePart
    {
        bool noHitTest;

        public static Matrix[] instancedTreeTrunkTransforms;
        public static InstancedModel instancedTreeTrunk;

        public void init(GamePartData part,Level level)
        {
            initfrom(part,level);
            noHitTest = part.noHitTest;
        }

        public override void Update(Matrix projectionMatrix)
        {
            if (noHitTest) return;

            BoundingSphere bs = new BoundingSphere(Camera.cameraPosition, 0.25f);
            bool csHit = Geometric.OBBIntersectsSphere(this, bs);

            if (csHit)
            {
                if (Global.LevelInx == 3)
                {
                    //bridge trees
                    if ((typeInx == 156 && Camera.cameraPosition.X > 2850) || typeInx == 58)
                    {
                        // Undoing the move without a sideways step, then rebuilding the view,
                        // stops the camera at the trunk.
                        Camera.setCameraPos(Camera.oldCameraPosition);
                        GamePlay.UpdateCameraAndModels(ref projectionMatrix, Global.currentLevel);
                        GamePlay.GameUpdatePassComplete = true;
                        return;
                    }
                }
                // Any trunk not matched above gets the usual sideways slide around its position.
                GamePart.SlideAroundPart(projectionMatrix, this.position1);
            }
        }

        public static void SetupInstancedTreeTrunks(string modelName, GraphicsDevice pDevice, ContentManager pContent)
        {
            SetupInstancedParts(modelName, GamePart.level.treeTrunkList, ref instancedTreeTrunk, ref instancedTreeTrunkTransforms, pDevice, pContent);
        }

        public static void DrawInstancedTreeTrunks(Matrix projectionMatrix)
        {
            // Mode 1 lowers each trunk by two increments per call, with no clamp at zero.
            DrawInstancedParts(Landscape.FlattenLandScape, 1, GamePart.level.treeTrunkList.Count, instancedTreeTrunk, ref instancedTreeTrunkTransforms, projectionMatrix);
        }

        public static void CopyTreeTrunkTransformsFromParts()
        {
            CopyTranformsFromParts(level.treeTrunkList, instancedTreeTrunkTransforms);
        }
    }
}
