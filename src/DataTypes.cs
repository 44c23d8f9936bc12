/*
 * Plain data records shared across the game, with no behaviour of their own: the texts and
 * per-button captions of a message box, a camera position with two rotation angles, serializable
 * records for stored camera views, best level times and user settings, and the FloatWhere states.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace PolyWobble
{
    /// <summary>
    /// Unlike the records below, BoxData carries no Serializable attribute.
    /// </summary>
    public struct BoxData
    {
        public string name;
        public int boxType;
        public float pauseTime;
        public string spoken;
        public string title;
        public string text;
        public string AButtonText;
        public string BButtonText;
        public string XButtonText;
        public string YButtonText;
    }

    [Serializable]
    public struct CameraLocAndRot
    {
        public Vector3 Position;
        public Vector2 Rotation;
    }

    [Serializable]
    public struct FiledCameraViews
    {
        public int LocListInx;
        /// <summary>
        /// The list is a reference type, so copying this struct leaves both copies sharing one
        /// list.
        /// </summary>
        public List<CameraLocAndRot> cameraLocAndRot;
    }

    [Serializable]
    public struct FiledLevelTimings
    {
        public int version;
        public bool noMusic;
        public int musicVolume;
        /// <summary>
        /// Times and tags come as four pairs of arrays; nothing in the struct fixes their lengths.
        /// </summary>
        public int[] bestTimes1;
        public string[] bestTimeTags1;
        public int[] bestTimes2;
        public string[] bestTimeTags2;
        public int[] bestTimes3;
        public string[] bestTimeTags3;
        public int[] bestTimes4;
        public string[] bestTimeTags4;
    }

    [Serializable]
    public struct FiledUserSettings
    {
        public int version;
        public bool noMusic;
        public int musicVolume;
        public bool noSounds;
        public int soundsVolume;
        public bool noSpeech;
        public int speechVolume;
        public int MoveSpeed;
        public int TurnSpeed;
        public bool InvertYAxis;
        public bool noAnts;
        public int AntMoveAmt;
        public bool noSpinners;
        public int SpinnerMoveAmt;
        public int Quiz1Complete;
        public int Quiz1BestScore;
        public int Quiz2Complete;
        public int Quiz2BestScore;
        public int Quiz3Complete;
        public int Quiz3BestScore;
        /// <summary>
        /// Like the list above, this array is shared by every copy of the struct.
        /// </summary>
        public int[] levelStatus;
    }

    public enum FloatWhere
    {
        notFloating,
        toStart,
        toPolyhedraStage,
        toTarget
    }
}
