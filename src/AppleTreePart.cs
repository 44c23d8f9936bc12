/*
 * Apple trees are solid obstacles drawn in one instanced batch. Update nudges the camera aside on
 * contact. The static methods load the shared model and keep one transform per entry in the apple
 * tree list. Setup must run before draw or copy, because it sizes the transform array.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;

namespace PolyWobble
{
    class AppleTreePart : GamePart
    {
        bool noHitTest;

        public static Matrix[] instancedAppleTreeTransforms;
        public static InstancedModel instancedAppleTree;

        /// <summary>
        /// No level is passed in, so initfrom gets the shared static level;
        /// SetupLevelReferencesInGameParts must therefore run first.
        /// </summary>
        public void init(GamePartData part)
        {
            initfrom(part, level);
            noHitTest = part.noHitTest;
        }

        public override void Update(Matrix projectionMatrix)
        {
            if (noHitTest) return;

            BoundingSphere bs = new BoundingSphere(Camera.cameraPosition, 0.25f);
            bool csHit = Geometric.OBBIntersectsSphere(this, bs);

            if (csHit)
            {
                GamePart.SlideAroundPart(projectionMatrix, this.position1);
            }
        }

        public static void SetupInstancedAppleTrees(string modelName,GraphicsDevice pDevice,ContentManager pContent)
        {
            SetupInstancedParts(modelName, GamePart.level.appleTreeList, ref instancedAppleTree, ref instancedAppleTreeTransforms, pDevice, pContent);
        }

        public static void DrawInstancedAppleTrees(Matrix projectionMatrix)
        {
            // Mode 0: while the landscape flattens, each call lowers every transform's Y
            // translation by 1.3 increments, clamped at zero.
            DrawInstancedParts(Landscape.FlattenLandScape, 0,GamePart.level.appleTreeList.Count, instancedAppleTree, ref instancedAppleTreeTransforms, projectionMatrix);
        }

        public static void CopyAppleTreeTransformsFromParts()
        {
            CopyTranformsFromParts(level.appleTreeList, instancedAppleTreeTransforms);
        }
    }
}
