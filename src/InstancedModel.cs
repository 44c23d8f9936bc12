using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace PolyWobble
{
    /// <summary>
    /// A model drawn once for each of many transforms (trees, park posts, robots). Desktop OpenGL
    /// has no vertex fetch, so it draws without hardware instancing, batching the state per mesh
    /// part. Copies are lit with Global.InstLightDirection and Global.InstAmbientLight, read at
    /// every draw.
    /// </summary>
    class InstancedModel
    {
        readonly Model model;
        Matrix[] boneTransforms;
        GraphicsDevice device;

        // Desktop OpenGL has no vertex fetch: each copy is drawn in turn.
        readonly InstancingTechnique technique = InstancingTechnique.NoInstancing;

        public InstancedModel(Model model)
        {
            this.model = model;
        }

        /// <summary>
        /// Gets the loaded model ready to draw on the device.
        /// </summary>
        public void Initialize(GraphicsDevice device)
        {
            this.device = device;
            boneTransforms = new Matrix[model.Bones.Count];
            model.CopyAbsoluteBoneTransformsTo(boneTransforms);
            foreach (ModelMesh mesh in model.Meshes)
                foreach (BasicEffect effect in mesh.Effects)
                    effect.EnableDefaultLighting();
        }

        /// <summary>
        /// Draws one copy of the model for each transform in the array.
        /// </summary>
        public void DrawInstances(Matrix[] instanceTransforms, Matrix view, Matrix projection)
        {
            if (instanceTransforms == null || instanceTransforms.Length == 0)
                return;
            Vector3 lightDirection = Vector3.Normalize(Global.InstLightDirection);
            Vector3 ambient = new Vector3(Global.InstAmbientLight);
            foreach (ModelMesh mesh in model.Meshes)
            {
                Matrix bone = boneTransforms[mesh.ParentBone.Index];
                foreach (ModelMeshPart part in mesh.MeshParts)
                {
                    BasicEffect effect = (BasicEffect)part.Effect;
                    effect.View = view;
                    effect.Projection = projection;
                    effect.AmbientLightColor = ambient;
                    effect.DirectionalLight0.Direction = lightDirection;
                    effect.DirectionalLight1.Enabled = false;
                    effect.DirectionalLight2.Enabled = false;
                    device.SetVertexBuffer(part.VertexBuffer);
                    device.Indices = part.IndexBuffer;
                    for (int i = 0; i < instanceTransforms.Length; i++)
                    {
                        effect.World = bone * instanceTransforms[i];
                        effect.CurrentTechnique.Passes[0].Apply();
                        device.DrawIndexedPrimitives(PrimitiveType.TriangleList,
                            part.VertexOffset, part.StartIndex, part.PrimitiveCount);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Reads an InstancedModel asset: the model it draws, stored as an ordinary Model.
    /// </summary>
    class InstancedModelReader : ContentTypeReader<InstancedModel>
    {
        protected override InstancedModel Read(ContentReader input, InstancedModel existingInstance)
        {
            return new InstancedModel(input.ReadObject<Model>());
        }
    }
}
