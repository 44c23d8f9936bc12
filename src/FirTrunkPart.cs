/*
 * Fir trunks block the camera by sliding it around them, and the static methods manage the
 * instanced trunk batch. The draw method also draws the fir tops, sinking both arrays in place on
 * each call while the landscape flattens. Copying from the parts again overwrites the sunk values
 * with the parts' world matrices.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;

namespace PolyWobble
{
    class FirTrunkPart : GamePart
    {
        bool noHitTest;

        public static Matrix[] instancedFirTrunkTransforms;
        public static InstancedModel instancedFirTrunk;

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
                // SlideAroundPart undoes the move, then steps the camera 0.05 along X. The sign of
                // the step follows the acute difference between the camera's left-right rotation
                // and its Y angle to this part.
                GamePart.SlideAroundPart(projectionMatrix, this.position1);
            }
        }

        public static void SetupInstancedFirTrunks(string modelName, GraphicsDevice pDevice, ContentManager pContent)
        {
            SetupInstancedParts(modelName, GamePart.level.firTrunkList, ref instancedFirTrunk, ref instancedFirTrunkTransforms, pDevice, pContent);
        }

        public static void DrawInstancedFirTrees(Matrix projectionMatrix)
        {
            // Trunks and fir tops both use mode 1, so the two halves keep
            // sinking together.
            DrawInstancedParts(Landscape.FlattenLandScape, 1,GamePart.level.firTrunkList.Count, instancedFirTrunk, ref instancedFirTrunkTransforms, projectionMatrix);
            // This uses FirTopPart's shared transform array, the same array that
            // DrawInstancedFirTops sinks with mode 2.
            DrawInstancedParts(Landscape.FlattenLandScape, 1, GamePart.level.firTopList.Count, FirTopPart.instancedFirTop, ref FirTopPart.instancedFirTopTransforms, projectionMatrix);
        }

        public static void CopyFirTrunkTransformsFromParts()
        {
            CopyTranformsFromParts(GamePart.level.firTrunkList, instancedFirTrunkTransforms);
        }
    }
}
