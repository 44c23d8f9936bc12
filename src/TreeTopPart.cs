/*
 * Tree tops block the camera, with the same large-drop skip as park posts. On some levels they
 * stop the camera dead instead of sliding it. The static methods build, refresh and draw the
 * instanced tree top batch, sinking it as the landscape flattens.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;

namespace PolyWobble
{
    class TreeTopPart : GamePart
    {
        bool noHitTest;

        public static Matrix[] instancedTreeTopTransforms;
        public static InstancedModel instancedTreeTop;

        public void init(GamePartData part,Level level)
        {
            initfrom(part,level);
            noHitTest = part.noHitTest;
        }

        public override void Update(Matrix projectionMatrix)
        {
            if ((noHitTest) || (Camera.oldCameraPosition.Y - Camera.cameraPosition.Y > 100f)) return;

            BoundingSphere bs = new BoundingSphere(Camera.cameraPosition, 0.25f);
            bool csHit = Geometric.OBBIntersectsSphere(this, bs);

            if (csHit)
            {
                //kill the little touch when at high altitude on broken bridge
                if ((Global.LevelInx == 5 && (Camera.oldCameraPosition.Y < 335f ||
                    typeInx == 110 || typeInx == 147)) || (Global.LevelInx == 3 && (typeInx == 998 || typeInx == 141 ||
                    typeInx == 126 || typeInx == 60)) || (Global.LevelInx == 4 &&
                    (typeInx == 3 || typeInx == 90)))
                {
                    // The move is undone without a slide, then the view is rebuilt and the pass
                    // flagged as complete.
                    Camera.setCameraPos(Camera.oldCameraPosition);
                    GamePlay.UpdateCameraAndModels(ref projectionMatrix, Global.currentLevel);
                    GamePlay.GameUpdatePassComplete = true;
                    return;
                }
                GamePart.SlideAroundPart(projectionMatrix, this.position1);
            }
        }

        public static void SetupInstancedTreeTops(string modelName, GraphicsDevice pDevice, ContentManager pContent)
        {
            SetupInstancedParts(modelName, GamePart.level.treeTopList, ref instancedTreeTop, ref instancedTreeTopTransforms, pDevice, pContent);
        }

        public static void DrawInstancedTreeTops(Matrix projectionMatrix)
        {
            // Mode 2: entries 0–2 and 41 onward fall one increment per call and clamp at zero; the
            // rest fall two increments, unclamped.
            DrawInstancedParts(Landscape.FlattenLandScape, 2,GamePart.level.treeTopList.Count, instancedTreeTop, ref instancedTreeTopTransforms, projectionMatrix);
        }

        public static void CopyTreeTopTransformsFromParts()
        {
            CopyTranformsFromParts(level.treeTopList,instancedTreeTopTransforms);
        }
    }
}
