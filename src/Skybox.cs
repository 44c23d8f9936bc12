using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace PolyWobble
{
    /// <summary>
    /// The sky around the camera: each level loads its sky texture onto the shared skybox model,
    /// and Level.Draw draws it first, behind everything else, with the game's "effects" shader.
    /// </summary>
    static class Skybox
    {
        public static Model skyboxModel;
        public static Texture2D[] skyboxTextures;

        // The sky is drawn this many units out, well inside the far plane of 15000.
        const float skyboxScale = 5000f;

        /// <summary>
        /// Loads the skybox model, gives each of its mesh parts its own copy of the effect, and
        /// returns the sky texture once for each mesh part.
        /// </summary>
        public static Model LoadSkyboxModel(string textureName, GraphicsDevice device, ContentManager content, string modelName, out Texture2D[] textures, Effect effect)
        {
            Model model = content.Load<Model>(modelName);
            Texture2D texture = content.Load<Texture2D>(textureName);
            int partCount = 0;
            foreach (ModelMesh mesh in model.Meshes)
                partCount += mesh.MeshParts.Count;
            textures = new Texture2D[partCount];
            int i = 0;
            foreach (ModelMesh mesh in model.Meshes)
                foreach (ModelMeshPart meshPart in mesh.MeshParts)
                {
                    textures[i++] = texture;
                    meshPart.Effect = effect.Clone();
                }
            return model;
        }

        /// <summary>
        /// Draws the sky centred on the camera, unlit and without writing depth, so everything
        /// drawn after it stands in front.
        /// </summary>
        public static void DrawSkybox(GraphicsDevice device, Effect effect, Matrix projectionMatrix)
        {
            if (skyboxModel == null)
                return;
            DepthStencilState oldDepth = device.DepthStencilState;
            RasterizerState oldRasterizer = device.RasterizerState;
            device.DepthStencilState = DepthStencilState.None;
            device.RasterizerState = RasterizerState.CullNone;

            Matrix[] bones = new Matrix[skyboxModel.Bones.Count];
            skyboxModel.CopyAbsoluteBoneTransformsTo(bones);
            Matrix around = Matrix.CreateScale(skyboxScale) * Matrix.CreateTranslation(Camera.cameraPosition);
            int i = 0;
            foreach (ModelMesh mesh in skyboxModel.Meshes)
            {
                foreach (Effect partEffect in mesh.Effects)
                {
                    partEffect.CurrentTechnique = partEffect.Techniques["Textured"];
                    partEffect.Parameters["xWorld"].SetValue(bones[mesh.ParentBone.Index] * around);
                    partEffect.Parameters["xView"].SetValue(Camera.viewMatrix);
                    partEffect.Parameters["xProjection"].SetValue(projectionMatrix);
                    partEffect.Parameters["xTexture"].SetValue(skyboxTextures[i++]);
                    partEffect.Parameters["xEnableLighting"].SetValue(false);
                }
                mesh.Draw();
            }

            device.DepthStencilState = oldDepth;
            device.RasterizerState = oldRasterizer;
        }
    }
}
