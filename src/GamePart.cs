using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;

namespace PolyWobble
{
    /// <summary>
    /// Base for every placed object; holds start and end transforms, bounding boxes and shared
    /// static level references.
    /// </summary>
    abstract class GamePart
    {
        //start with a nonsense large negative time
        public const int cNotStarted = -9999;

        public string name;
        public int partNum;
        public pt type;
        public int typeInx;

        //selecting parts from the texture map
        public string textureName;
        public Texture2D texture;

        //Model file to use to render this part
        public string xFile;
        public int modelInx;

        // World transform used to put part into position.
        public Vector3 position1;
        public Vector3 rotation1;
        public Vector3 scale1;

        //the height of the floor used when flattening a part, but wanting to preserve the floor
        public float floorHeight;

        //End positions for parts that move prior to landscape flatten.
        public Vector3 position2;
        public Vector3 rotation2;
        public Vector3 scale2;

        //center in the xz orientation
        public Vector2 xyCenter;

        //Matrix forming world space&world->part conversion
        public Matrix worldMatrix;

        //Inverse world matrix
        public Matrix inverseWorld;

        //the bounding box de-rotated into an AABB
        public BoundingBox deRotatedOBB;

        // Vectors for for adjusting scale and position for better bounding boxes
        public Vector3 adjustBoundingBoxScale;
        public Vector3 adjustBoundingBoxPosition;

        //size of the bounding box we use for hit testing
        public OBoundingBox oBoundingBox;
        public OBoundingBox oBoundingBoxPhysical;

        //could this game part's action be completed?
        public bool actionComplete;

        //Time to move between position1 & position2
        public float startTime;

        //Time to move back between position2 & position1
        public float endTime;

        //Visible parts only
        public bool visible;

        //always draw the part no matter where the camera position
        public bool alwaysDraw;

        //don't flatten and lower this part
        public bool doNotFlatten;

        //sound to play when part animation is completed
        public Cue cue;

        //a static level reference so all gameparts have access.
        protected static Level level;

        //and a reference to the part collection
        protected static List<GamePart> GameParts;

        /// <summary>
        /// Called per frame; touch handling may move the camera and set
        /// GamePlay.GameUpdatePassComplete.
        /// </summary>
        public abstract void Update(Matrix projectionMatrix);

        protected void initfrom(GamePartData part, Level level)
        {
            name = part.name;
            // Index is the collection size at init, so it matches only if the part is appended
            // right after.
            partNum = GameParts.Count;
            xFile = part.xFile;
            modelInx = part.modelInx;
            position1 = part.position1;
            rotation1 = part.rotation1;
            scale1 = part.scale1;
            floorHeight = part.floorHeight;
            position2 = part.position2;
            rotation2 = part.rotation2;
            scale2 = part.scale2;
            worldMatrix = part.worldMatrix;
            adjustBoundingBoxScale = part.adjustBoundingBoxScale;
            adjustBoundingBoxPosition = part.adjustBoundingBoxPosition;
            oBoundingBox = part.oBoundingBox;
            oBoundingBoxPhysical = part.oBoundingBoxPhysical;
            xyCenter = part.xyCenter;
            inverseWorld = part.inverseWorld;
            deRotatedOBB = part.deRotatedOBB;
            textureName = part.textureName;
            texture = part.texture;
            type = part.type;
            typeInx = part.typeInx;
            // actionComplete starts from the data's BarUp flag.
            actionComplete = part.BarUp;
            startTime = part.startTime;
            endTime = part.endTime;
            visible = part.visible;
            alwaysDraw = part.alwaysDraw;
            cue = part.cue;
            doNotFlatten = part.doNotFlatten;
        }

        public static void SetupLevelReferencesInGameParts(Level pLevel)
        {
            // Must run before any init, setup or copy, since they read these statics.
            level = pLevel;
            GameParts = pLevel.GameParts;
        }

        /// <summary>
        /// Measures from the previous camera position, not the current one.
        /// </summary>
        protected static bool CameraCloseToPart(GamePart part, float closeDistance)
        {
            float dx = MathHelper.Distance(Camera.oldCameraPosition.X, part.position1.X);
            float dy = MathHelper.Distance(Camera.oldCameraPosition.Y, part.position1.Y);
            float dz = MathHelper.Distance(Camera.oldCameraPosition.Z, part.position1.Z);

            // Cheap per-axis reject before the square root; any axis over the limit means not
            // close.
            if (dx > closeDistance || dy > closeDistance || dz > closeDistance) return (false);

            float distance = (float)Math.Sqrt(Math.Pow(dx, 2) + Math.Pow(dy, 2) + Math.Pow(dz, 2));

            // Strictly less, so a distance exactly equal to closeDistance counts as far.
            return (distance < closeDistance);
        }

        /// <summary>
        /// Loads and initialises the model, then sizes the transform array to the list so indices
        /// match.
        /// </summary>
        public static void SetupInstancedParts(string modelName, List<int> partsList, ref InstancedModel instancedPart, ref Matrix[] instancedPartsTransforms, GraphicsDevice pDevice, ContentManager pContent)
        {
            instancedPart = pContent.Load<InstancedModel>(modelName);
            instancedPart.Initialize(pDevice);

            // Array.Resize creates the array when null and keeps prior values when growing.
            Array.Resize(ref instancedPartsTransforms, partsList.Count);
            CopyTranformsFromParts(partsList, instancedPartsTransforms);
        }

        /// <summary>
        /// The list holds indexes into GameParts; the array must be at least as long as the list.
        /// </summary>
        public static void CopyTranformsFromParts(List<int> partsList, Matrix[] instancedPartsTransforms)
        {
            int i = -1;
            foreach (int index in partsList)
            {
                i++;
                // Copies overwrite any sinking applied while drawing.
                instancedPartsTransforms[i] = GameParts[index].worldMatrix;
            }
        }

        /// <summary>
        /// treeFloatDown picks the sink rule: 1 trunks, 2 tops, anything else the clamped 1.3 rate.
        /// </summary>
        public static void DrawInstancedParts(bool floatDown, int treeFloatDown, int lastPartsList, InstancedModel instancedPart, ref Matrix[] instancedPartsTransforms, Matrix projectionMatrix)
        {
            // Sinking changes the stored transforms, so it accumulates each draw while flattening
            // runs.
            if (floatDown)
            {
                for (int i = 0; i < lastPartsList; i++)
                {
                    if (treeFloatDown == 1)
                    {   //tree trunks
                        // M42 is the Y translation of an XNA world matrix.
                        instancedPartsTransforms[i].M42 -= Landscape.FlattenIncrement * 2f;
                    }
                    else if (treeFloatDown == 2)
                    {   //tree tops
                        // With FlattenIncrement 1, entry 2 drops 1 per draw, entry 3 drops 2.
                        if (i < 3 || i > 40)
                        {
                            instancedPartsTransforms[i].M42 -= Landscape.FlattenIncrement;
                            if (instancedPartsTransforms[i].M42 < 0f) instancedPartsTransforms[i].M42 = 0f;
                        }
                        else
                        {
                            instancedPartsTransforms[i].M42 -= Landscape.FlattenIncrement * 2f;
                        }
                    }
                    else
                    {   //all other parts
                        instancedPartsTransforms[i].M42 -= Landscape.FlattenIncrement * 1.3f;
                        if (instancedPartsTransforms[i].M42 < 0f) instancedPartsTransforms[i].M42 = 0f;
                    }
                }
            }


            instancedPart.DrawInstances(instancedPartsTransforms, Camera.viewMatrix, projectionMatrix);
        }

        //Pretty general function that slides the camera around a stationary object and used for top deck trees
        public static void SlideAroundPart(Matrix projectionMatrix,Vector3 position1)
        {
            // The sign of the angle between facing and the part decides which way to step.
            float partYangle = Geometric.FixAngle(Geometric.YAngleTo(Camera.cameraPosition, position1));
            float LRdiffAngle = Geometric.FixAngle(Camera.leftrightRot);
            float d = Geometric.acuteDifference(LRdiffAngle,partYangle);
            // Undo this frame's move first, then step sideways from the last safe spot.
            Camera.setCameraPos(Camera.oldCameraPosition);

            // Step is 0.05 along camera X; a zero difference gives no step.
            Vector3 v = new Vector3(0.05f * Math.Sign(d), 0f, 0f);

            Camera.AddToCameraPosition(v * 1f);

            // Refresh the view at once and end the pass so no other part acts on the stale
            // position.
            GamePlay.UpdateCameraAndModels(ref projectionMatrix, Global.currentLevel);
            GamePlay.GameUpdatePassComplete = true;
        }

        //Figure the world matrix from scale, translate and rotate.
        public static void FigureWorldMatrix(GamePart part)
        {
            Matrix scale = Matrix.CreateScale(part.scale1);
            // Rotation applies X, then Y, then Z; reordering changes the result.
            Matrix rotateXYZ = Matrix.CreateRotationX(part.rotation1.X) * Matrix.CreateRotationY(part.rotation1.Y) * Matrix.CreateRotationZ(part.rotation1.Z);
            Matrix translate = Matrix.CreateTranslation(part.position1);
            // XNA row vectors apply scale, then rotation, then translation.
            part.worldMatrix = scale * rotateXYZ * translate;
        }

        //called when the landscape is flattening and need to also lower the part
        public static void FlattenAndLowerPart(GamePart part)
        {
            if (part.doNotFlatten)
            {   //some parts, like the treasure chests should get to the floor no matter what
                part.position1.Y -= Landscape.FlattenIncrement;
                // Floor is the remainder of position2.Y over 100 plus floorHeight, e.g. 250 and 3
                // give 53.
                if (part.position1.Y < part.position2.Y % 100f + part.floorHeight) part.position1.Y = part.position2.Y % 100f + part.floorHeight;
            }
            else
            {   //most parts should just disappear when they hit the floor
                part.position1.Y -= Landscape.FlattenIncrement;
                // Floor of 0.2 keeps the part just above ground.
                if (part.position1.Y < 0.2f) part.position1.Y = 0.2f;
                // Scale shrinks by 0.98 over FlattenIncrement each call; an increment of 0.98 or
                // more keeps it from growing.
                part.scale1.Y *= .98f / Landscape.FlattenIncrement;
                // Minimum Y scale keeps the matrix from becoming degenerate.
                if (part.scale1.Y < 0.001f) part.scale1.Y = 0.001f;
            }
            
            // Same build as FigureWorldMatrix so the instanced copy matches.
            Matrix scale = Matrix.CreateScale(part.scale1);
            Matrix rotateXYZ = Matrix.CreateRotationX(part.rotation1.X) * Matrix.CreateRotationY(part.rotation1.Y) * Matrix.CreateRotationZ(part.rotation1.Z);
            Matrix translate = Matrix.CreateTranslation(part.position1);
            part.worldMatrix = scale * rotateXYZ * translate;
        }
    }

}
