/*
 * Declares the value types and enums that hold game data: the part type, stair and instancing
 * choices, a loaded model with its bone transforms, a timed camera record, the per-part state of a
 * placed object, an eight-slot corner holder and the layout of a text line. All of them are plain
 * field containers and hold no logic. The structs are copied by value, but their array, model,
 * texture and cue fields are references, so a copy shares those objects with the original.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Storage;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Audio;

namespace PolyWobble
{
    /// <summary>
    /// noPart is the first member and so has value zero, which makes it the type of any
    /// GamePartData left at its default.
    /// </summary>
    public enum pt
    {
        noPart,
        key,
        keyhole,
        bar,
        post,
        wall,
        halfwall,
        stopper,
        bridge,
        block,
        stepPlate,
        floatPlate,
        flyingCarpet,
        homePlate,
        questionPad,
        fancySlide,
        fancyStairs,
        marbleSlide,
        marbleStairs,
        dinosaur,
        dolmen,
        appleTree, 
        treeTrunk,
        treeTop,
        firTrunk,
        firTop,
        gizmo,
        sign,
        parkPost,
        parkBar,
        chasePoly,
        gardenPoly,
        fancyPoly,
        ghostPoly,
        spinner,
        ant,
        killFlower,
        sunflower,
        robot
    };

    /// <summary>
    /// Standard is value zero, so a part whose stairType is never set reads as Standard.
    /// </summary>
    public enum StairType
    {
        Standard,
        Skip,
        NorthLow2Sets,
        EastLow3Sets,
        WestLow3Sets
    }

    /// <summary>
    /// VFetchInstancing is value zero and is therefore what an unassigned field of this enum holds.
    /// </summary>
    public enum InstancingTechnique
    {
        VFetchInstancing,
        NoInstancing,
        NoInstancingOrStateBatching
    }

    public struct ModelData
    {
        public string name;
        public Model model;
        /// <summary>
        /// Stays null until assigned, and copies of a ModelData point to the same matrix array.
        /// </summary>
        public Matrix[] modelTransforms;
    }

    /// <summary>
    /// Marked Serializable so a runtime serializer can write and read these records; every field is
    /// a primitive, a string or an XNA value type.
    /// </summary>
    [System.Serializable]
    public struct MovieData
    {
        public float timeStamp;
        public int type;
        public Vector3 cameraPosition;
        public float leftrightRot;
        public float updownRot;
        public int int1;
        public string string1;
        public bool actedOn;
    }

    /// <summary>
    /// This struct is large and a value type, so reading an element from an array or list gives a
    /// copy, and changes to that copy must be written back to reach the stored part.
    /// </summary>
    public struct GamePartData
    {
        public string name;
        public string xFile;
        public int modelInx;

        public Vector3 position1;
        public Vector3 rotation1;
        public Vector3 scale1;
        public float floorHeight;

        public Vector3 position2;
        public Vector3 rotation2;
        public Vector3 scale2;

        public Vector3 polyBasePos;
        public Vector3 polyQuestionsPos;
        public Vector3 polySecondPos;
        public Vector3 polyThirdPos;
        public float polyScales1;
        public float polyScales2;
        public float polyScales3;
        public float polyScales4;
        public float polyScales5;

        public Matrix worldMatrix;
        public Vector3 adjustBoundingBoxScale;
        public Vector3 adjustBoundingBoxPosition;

        /// <summary>
        /// Both boxes wrap an array reference, so copying a GamePartData shares the corner arrays
        /// and does not duplicate them.
        /// </summary>
        public OBoundingBox oBoundingBox;
        public OBoundingBox oBoundingBoxPhysical;
        public StairType stairType;

        public Vector2 xyCenter;
        public Matrix inverseWorld;
        /// <summary>
        /// Unlike the corner-based boxes, this is an axis-aligned BoundingBox value and is copied
        /// whole with the struct.
        /// </summary>
        public BoundingBox deRotatedOBB;
        
        public string textureName;
        public Texture2D texture;
        
        public string texturePatterns;
        public string texturePatterns2;
        public string texturePatternsC;
        public bool transGray;

        public pt type;
        public int typeInx;
        public bool initialPolyFloatComplete;
        public bool BarUp;
        public bool WormStrike;

        public float startTime;
        public float endTime;
        public bool visible;
        public bool spinnerNotActive;
        public bool alwaysDraw;

        public float cycleStart;
        public float cycleDirection;

        public float spinnerOrAntDirection;
        public float startDirection;
        public float endDirection;
        public float antennaCycleTime;

        public float sunflowerGrowth;

        public float robotArmRotation;
        public float robotArmDirection;
        public int robotArmMovementType;
        /// <summary>
        /// Both arm matrices are declared on one line; as value types, each defaults to all zeros,
        /// not to the identity.
        /// </summary>
        public Matrix RArmTransform, LArmTransform;

        public bool polyFloating;
        public float polyFloatStartTime;
        public float polyFloatEndTime;
        public Vector3 polyFloatStartPosition;
        public Vector3 polyFloatEndPosition;
        public Vector3 polyFloatMidPosition;
        public float polyFloatHeight1;
        public float polyFloatHeight2;
        public float polyFloatHeight3;
        public float polyFloatHeight4;
        public float polyFloatHeight;

        public float polyWobbleScale;

        public string polyName;
        public float polyRadius;
        public int currentPositionInx;

        public string polySoundBankName;

        public int hitCount;
        /// <summary>
        /// Cue is a reference type, so every copy of the part data refers to the same sound cue
        /// instance.
        /// </summary>
        public Cue cue;

        public bool doNotFlatten;
        public bool noCull;

        public float robotPathEndTime;
        public int robotPathInx;
        public bool noHitTest;
    }

    public struct OBoundingBox
    {
        /// <summary>
        /// Null until an array is assigned, so code that reads corners has to create the array
        /// first.
        /// </summary>
        public Vector3[] corner;
    }

    [System.Serializable]
    public struct LineFormat
    {
        public Vector2 position;
        public float ySpacing;
        public Vector2 boxSize;
        public int style;
        public Color color;
        public string text;
        public float size;

        public int pressAction;
        public int itemUp, itemDown, itemLeft, itemRight;
        public Vector4 rectangle;
        /// <summary>
        /// An XNA Rectangle with integer fields, stored next to the float-valued Vector4 rectangle.
        /// </summary>
        public Rectangle mouseBox;
    }
}
