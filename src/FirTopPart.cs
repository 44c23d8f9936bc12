/*
 * Fir tree tops block the camera. On contact, Update either slides the camera around the top or,
 * for two bridge types on level index 3, just undoes the move. The static methods keep one world
 * transform per fir top list entry and sink those transforms while the landscape flattens.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;

namespace PolyWobble
{
    class FirTopPart : GamePart
    {
        bool noHitTest;

        public static Matrix[] instancedFirTopTransforms;
        public static InstancedModel instancedFirTop;

        public void init(GamePartData part, Level level)
        {
            initfrom(part, level);
            noHitTest = part.noHitTest;
        }

        public override void Update(Matrix projectionMatrix)
        {
            if (noHitTest) return;

            // The camera is treated as a 0.25-radius sphere at its new position, before that
            // position is accepted.
            BoundingSphere bs = new BoundingSphere(Camera.cameraPosition, 0.25f);
            bool csHit = Geometric.OBBIntersectsSphere(this, bs);

            if (csHit)
            {
                if (Global.LevelInx == 3)
                {
                    //bridge trees
                    if (typeInx == 158 || typeInx == 155)
                    {
                        // Restoring the old position cancels the step with no sideways slide; the
                        // view is then rebuilt and the pass flagged as complete.
                        Camera.setCameraPos(Camera.oldCameraPosition);
                        GamePlay.UpdateCameraAndModels(ref projectionMatrix, Global.currentLevel);
                        GamePlay.GameUpdatePassComplete = true;
                        return;
                    }
                }
                GamePart.SlideAroundPart(projectionMatrix, this.position1);
            }
        }

        public static void SetupInstancedFirTops(string modelName, GraphicsDevice pDevice, ContentManager pContent)
        {
            SetupInstancedParts(modelName, GamePart.level.firTopList, ref instancedFirTop, ref instancedFirTopTransforms, pDevice, pContent);
        }

        public static void DrawInstancedFirTops(Matrix projectionMatrix)
        {
            // Mode 2 lowers entries 0–2 and 41 onward by one increment, clamped at zero, and the
            // rest by two increments, unclamped.
            DrawInstancedParts(Landscape.FlattenLandScape, 2,GamePart.level.firTopList.Count, instancedFirTop, ref instancedFirTopTransforms, projectionMatrix);
        }

        public static void CopyFirTopTransformsFromParts()
        {
            CopyTranformsFromParts(level.firTopList, instancedFirTopTransforms);
        }
    }
}
