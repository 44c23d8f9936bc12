/*
 * Park posts are solid, instanced obstacles. Update slides the camera around a post on contact,
 * and the static methods load, refresh and draw one shared batch built from the level's park post
 * list.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;

namespace PolyWobble
{
    class ParkPostPart : GamePart
    {
        bool noHitTest;

        public static Matrix[] instancedParkPostTransforms;
        public static InstancedModel instancedParkPost;

        public void init(GamePartData part,Level level)
        {
            initfrom(part,level);
            noHitTest = part.noHitTest;
        }

        public override void Update(Matrix projectionMatrix)
        {
            // Hit testing is skipped when the camera dropped more than 100 units since its last
            // position; for example, old Y 400 and new Y 250 gives a drop of 150.
            if ((noHitTest) || (Camera.oldCameraPosition.Y - Camera.cameraPosition.Y > 100f)) return;

            BoundingSphere bs = new BoundingSphere(Camera.cameraPosition, 0.25f);
            bool csHit = Geometric.OBBIntersectsSphere(this, bs);

            if (csHit)
            {
                    GamePart.SlideAroundPart(projectionMatrix, this.position1);
            }
        }

        public static void SetupInstancedParkPosts(string modelName, GraphicsDevice pDevice, ContentManager pContent)
        {
            SetupInstancedParts(modelName, GamePart.level.parkPostList, ref instancedParkPost, ref instancedParkPostTransforms, pDevice, pContent);
        }

        public static void DrawInstancedParkPosts(Matrix projectionMatrix)
        {
            // Mode 0 sinks each post by 1.3 increments per call while flattening, never below
            // zero.
            DrawInstancedParts(Landscape.FlattenLandScape, 0,GamePart.level.parkPostList.Count, instancedParkPost, ref instancedParkPostTransforms, projectionMatrix);
        }

        public static void CopyParkPostTransformsFromParts()
        {
            // Overwrites any sinking in the batch with the posts' current world matrices.
            CopyTranformsFromParts(level.parkPostList, instancedParkPostTransforms);
        }
    }
}
