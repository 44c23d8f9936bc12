/*
 * Holds a first-person camera's position and its yaw and pitch, and moves it relative to where it
 * faces. Each move either sinks it toward eye height or sets it to eye height above the terrain.
 * The camera also builds the view matrix, converts between grid-cell coordinates and world space,
 * and keeps a list of saved viewpoints to step through. LoadSave stores user settings, level
 * timings and those saved viewpoints as XML in a storage container, and reads them back. It also
 * writes and reads movie recordings in its own binary layout. Global.storageDevice is set by the
 * selector callback and read by every container-based save and load, so device selection must
 * finish first; Global.SaveLoadText carries status messages.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Storage;
using System.IO;
using System.Xml.Serialization;

namespace PolyWobble
{
    static class Camera
    {
        public static bool cameraAlreadyUpdated = false; // only update once - at the beginning

        /// <summary>
        /// Entries are added by both SaveCamera overloads and by LoadCameraViews; SaveCameraViews
        /// writes the whole list out.
        /// </summary>
        public static List<CameraLocAndRot> LocList = new List<CameraLocAndRot>(); // contains a location and rotation to use in Animate
        /// <summary>
        /// Index of the entry last shown or saved. ShowNextSavedLoc advances it before use, so the
        /// first call from this start value shows index 2 if the list has that many entries.
        /// </summary>
        public static int LocListInx = 1;

        /// <summary>
        /// Scale applied to a rotated movement vector; a unit vector moves 30 world units, which is
        /// 0.3 of a grid cell since CalcPosition spaces cells 100 units apart.
        /// </summary>
        const float moveSpeed = 30f;
        public static float rotationSpeed = 0.3f;
        public static float stickRotationSpeed = 1f;

        public static BoundingSphere cameraSphere;
        public static BoundingFrustum boundingFrustrum5;

        /// <summary>
        /// Yaw and pitch in radians; AddToCameraPosition and UpdateViewMatrix both build the same
        /// rotation from them, pitch about X first, then yaw about Y.
        /// </summary>
        public static float leftrightRot;
        public static float updownRot;
        public static Vector3 cameraPosition;
        public static Matrix viewMatrix;

        public static Vector3 oldCameraPosition;
        public static float oldUpdownRot;
        public static float oldLeftrightRot;

        /// <summary>
        /// Moves the camera by a vector given in camera-local axes, then corrects its height.
        /// </summary>
        public static void AddToCameraPosition(Vector3 vectorToAdd)
        {
            Matrix cameraRotation = Matrix.CreateRotationX(updownRot) *
                                     Matrix.CreateRotationY(leftrightRot);

            // Rotating the input makes a local forward step such as (0,0,-1) follow the current
            // yaw and pitch, so looking up while moving forward also climbs before the height
            // correction below.
            Vector3 rotatedVector = Vector3.Transform(vectorToAdd, cameraRotation);

            setCameraPos(cameraPosition + moveSpeed * rotatedVector);

            // On a flattened landscape the camera drops one unit per call and is clamped at eye
            // height, so it settles gradually rather than snapping down.
            if (Landscape.FlattenLandScape)
            {
                setCameraPosY(cameraPosition.Y - 1);
                if (cameraPosition.Y < Global.eyeHeight)
                {
                    setCameraPosY( Global.eyeHeight);
                }
            }
            else
            {
                // Outside that one question status, height follows the terrain under the new
                // position plus eye height, discarding any vertical part of the move.
                if (LevelQuestions.QuestionStatus != 9)
                {
                    float height = Landscape.LandscapeHeight(cameraPosition);
                    setCameraPosY( Global.eyeHeight + height);
                }
            }
        }

        /// <summary>
        /// In movie mode the requested Y is ignored and the movie height is used instead, so all
        /// terrain and clamp adjustments route through here.
        /// </summary>
        public static void setCameraPosY(float newY)
        {
            if (Global.makeAndTestMovies)
            {
                cameraPosition.Y = Inputs.movieHeight;
                return;
            }

            cameraPosition.Y = newY;
        }
        /// <summary>
        /// Unlike setCameraPosY, this assigns the given vector whether or not movie mode is on.
        /// </summary>
        public static void setCameraPos(Vector3 pos)
        {
            if (Global.makeAndTestMovies)
            {
                float x = Inputs.movieHeight;
                cameraPosition = pos;
                return;
            }
          
            cameraPosition = pos;
        }

        /// <summary>
        /// Rebuilds viewMatrix from the current position and angles; call it after any change to
        /// them, or rendering keeps the old view.
        /// </summary>
        public static void UpdateViewMatrix()
        {
            Matrix cameraRotation = Matrix.CreateRotationX(updownRot) *
                                     Matrix.CreateRotationY(leftrightRot);

            // At zero yaw and pitch the camera looks down -Z with +Y up; both vectors get the same
            // rotation so they stay perpendicular.
            Vector3 cameraOriginalTarget = new Vector3(0, 0, -1);
            Vector3 cameraOriginalUpVector = new Vector3(0, 1, 0);

            Vector3 cameraRotatedTarget = Vector3.Transform(cameraOriginalTarget, cameraRotation);
            // The look-at target is one unit ahead of the camera; only its direction matters to
            // CreateLookAt.
            Vector3 cameraFinalTarget = cameraPosition + cameraRotatedTarget;

            Vector3 cameraRotatedUpVector = Vector3.Transform(cameraOriginalUpVector, cameraRotation);

            viewMatrix = Matrix.CreateLookAt(cameraPosition, cameraFinalTarget, cameraRotatedUpVector);
        }

        /// <summary>
        /// Converts 1-based grid cells to a world position at the centre of the cell. Example:
        /// xCell 3, yCell 2, upCell 0.5 gives Y 150, height -50, X 250, so the result is (150, -50,
        /// -250). Grid Y maps to world X, grid X to negated world Z, and upCell to negated world
        /// height.
        /// </summary>
        public static Vector3 CalcPosition(float xCell, float yCell, float  upCell)
        {
            float Y = (yCell - 1) * 100f + 50f;
            float adjHeight = -(float)Math.Round(upCell * 100f);
            float X = (xCell - 1) * 100f + 50f;
            Vector3 pos = new Vector3(Y, adjHeight, -X); 
            return pos;
        }

        /// <summary>
        /// Takes angles in degrees and a grid-cell position, then refreshes the view matrix.
        /// </summary>
        public static void SetUpCamera(float posX, float posY, float posZ, float rotLR, float rotUp)
        {
            leftrightRot = MathHelper.ToRadians(rotLR);
            updownRot = MathHelper.ToRadians(rotUp);
            setCameraPos(CalcPosition(posX, posY, posZ));
            UpdateViewMatrix();
        }

        /// <summary>
        /// Takes the position as world coordinates and the rotation as radians, as is, with
        /// Rotation.X as yaw and Rotation.Y as pitch.
        /// </summary>
        public static void SetUpCameraNoTranslate(CameraLocAndRot pass)
        {
            leftrightRot = pass.Rotation.X; 
            updownRot = pass.Rotation.Y;
            setCameraPos(pass.Position);
            UpdateViewMatrix();
        }

  
        /// <summary>
        /// Expects the same form SaveCamera stores: grid-cell position and degree angles. Only the
        /// yaw is passed through Geometric.FixRadianAngle.
        /// </summary>
        public static void SetUpCamera(CameraLocAndRot pass)
        {
            leftrightRot = MathHelper.ToRadians(pass.Rotation.X);
            leftrightRot = Geometric.FixRadianAngle(leftrightRot);
            updownRot = MathHelper.ToRadians(pass.Rotation.Y);
            setCameraPos(CalcPosition(pass.Position.X, pass.Position.Y, pass.Position.Z));
            UpdateViewMatrix();
        }

        /// <summary>
        /// Inverts CalcPosition to store the current view in grid-cell units rounded to two places.
        /// Example: world (150, -50, -250) gives cells (3, 2, 0.5). Angles are stored in degrees,
        /// so SetUpCamera(CameraLocAndRot) restores the view.
        /// </summary>
        public static void SaveCamera()
        {
            CameraLocAndRot pass;
            pass = new CameraLocAndRot();
            float xPos = (float)Math.Round(((-cameraPosition.Z - 50f) / 100f) 
                + 1, 2);
            float yPos =(float)Math.Round(((cameraPosition.X - 50f) / 100f) + 1, 2);
            float zPos = (float)Math.Round((-cameraPosition.Y / 100f), 2);
            pass.Position = new Vector3(xPos, yPos, zPos);
            pass.Rotation  =new Vector2(MathHelper.ToDegrees(leftrightRot), MathHelper.ToDegrees( updownRot));
            LocList.Add(pass);
            // Points the index at the new entry, so ShowLastSavedLoc shows it and ShowNextSavedLoc
            // then wraps to index 0.
            LocListInx = LocList.Count - 1;
        }
        /// <summary>
        /// Stores the values as given, with no conversion, and leaves LocListInx unchanged;
        /// SetUpCamera(CameraLocAndRot) will read them as grid cells and degrees.
        /// </summary>
        public static void SaveCamera( float xPos, float yPos, float zPos, float LRrot, float UProt)
        {
            CameraLocAndRot pass;
            pass = new CameraLocAndRot();

            pass.Position = new Vector3(xPos, yPos, zPos);
            pass.Rotation = new Vector2(LRrot, UProt);
            LocList.Add(pass);
        }
        /// <summary>
        /// Steps forward through the saved views and wraps to 0 when it passes the end. It needs a
        /// non-empty list, since it indexes LocList directly.
        /// </summary>
        public static void ShowNextSavedLoc()
        {
            LocListInx++;
            if (LocListInx == LocList.Count)
                LocListInx = 0;

            SetUpCamera(LocList[LocListInx]);
        }
        /// <summary>
        /// Jumps to the newest entry; with an empty list the index becomes -1 and the lookup
        /// throws.
        /// </summary>
        public static void ShowLastSavedLoc()
        {
            LocListInx = LocList.Count - 1;
            SetUpCamera(LocList[LocListInx]);
        }
        /// <summary>
        /// Shows raw world coordinates rather than grid cells, and angles in radians after
        /// Geometric.FixRadianAngle.
        /// </summary>
        public static void PrintCameraLocation()
        {
            float xPos = (float)Math.Round(cameraPosition.X, 2);
            float yPos = (float)Math.Round(cameraPosition.Y, 2);
            float zPos = (float)Math.Round(cameraPosition.Z, 2);
            ScreenPrinter.Print(5, 2, "Camera", Color.Chartreuse);
            // Colour and size are set after the heading is printed and before the two detail
            // lines.
            ScreenPrinter.fontColor = Color.Yellow;
            ScreenPrinter.fontSize = .7f;
            ScreenPrinter.Print("Pos: " + xPos.ToString() + "  " + yPos.ToString() + "  " + zPos.ToString());
            string str;
            str = "Rotation: " + Geometric.FixRadianAngle(leftrightRot).ToString() + "  " + Geometric.FixRadianAngle(updownRot).ToString(); 

            ScreenPrinter.Print(str);
        }
    }
    class LoadSave
    {
        /// <summary>
        /// The container name is shared by every save and load here; per-gamer settings files are
        /// named gamerName plus FileSuffix.
        /// </summary>
        string containerName = "PolyWobble";
        string FileSuffix = "-Settings.dat";

        /// <summary>
        /// A loaded user-settings file must carry exactly this number or LoadUserSettings falls
        /// back to defaults.
        /// </summary>
        public const int currentSettingsVersion = 11;
        /// <summary>
        /// Set from the last loaded settings or timings file.
        /// </summary>
        public static int settingsVersion = 0;

        /// <summary>
        /// When set, the save methods return at once and LoadUserSettings only applies defaults.
        /// </summary>
        public static bool saveAndLoadNothing = false;
        public static bool StorageDeviceSelectorIsDisplayed;
        public static bool UserSelectedAStorageDevice;

        /// <summary>
        /// Starts the asynchronous device selector and returns at once.
        /// StorageDeviceSelectorIsDisplayed stays true until the callback runs, and
        /// Global.storageDevice stays null until then.
        /// </summary>
        public void GetStorageDevice()
        {
            Global.storageDevice = null;
            StorageDeviceSelectorIsDisplayed = true;
 
            Guide.BeginShowStorageDeviceSelector(
                new AsyncCallback(StorageDeviceSelectorResult), "saveRequest");
            return;
        }

        /// <summary>
        /// Runs when the selector closes. UserSelectedAStorageDevice becomes true even when no
        /// device was chosen, so callers must still check Global.storageDevice for null.
        /// </summary>
        void StorageDeviceSelectorResult(IAsyncResult result)
        {
            Global.storageDevice = Guide.EndShowStorageDeviceSelector(result);
            if (Global.storageDevice == null)
                Global.SaveLoadText = "No Storage Device - game data will not be saved";
            else
                Global.SaveLoadText = "Found Storage Device";

            StorageDeviceSelectorIsDisplayed = false;
            UserSelectedAStorageDevice = true;
        }

        /// <summary>
        /// Status text is set to a failure message before each stage and replaced only on success,
        /// so an early return leaves the right message.
        /// </summary>
        public void SaveUserSettings(string gamerName)
        {
            Global.SaveLoadText = "Game Data Not Saved";
            if (saveAndLoadNothing)
                return;

          
            Global.SaveLoadText = "Storage device not connected - game data not saved";
            // Dereferences Global.storageDevice, so GetStorageDevice must have produced a device
            // first.
            if (Global.storageDevice.IsConnected)
            {
               
                FiledUserSettings saveSettings;
                saveSettings = new FiledUserSettings();

                saveSettings.version = currentSettingsVersion;

                saveSettings.noMusic = Sounds.noMusic;
                // Volumes and speeds are stored as whole hundredths: 0.25 becomes 25, and
                // MoveSpeed 14 becomes 1400. LoadUserSettings divides by 100 to undo this.
                saveSettings.musicVolume = (int)Math.Round(Sounds.musicVolume * 100, 0);
                saveSettings.noSounds = Sounds.noSounds;
                saveSettings.soundsVolume = (int)Math.Round(Sounds.soundsVolume * 100, 0);
                saveSettings.noSpeech = Sounds.noSpeech;
                saveSettings.speechVolume = (int)Math.Round(Sounds.speechVolume * 100, 0);
 
                saveSettings.MoveSpeed = (int)Math.Round(Inputs.MoveSpeed * 100, 0);
                saveSettings.TurnSpeed = (int)Math.Round(Inputs.TurnSpeed * 100, 0);
                saveSettings.InvertYAxis = Inputs.InvertYAxis;

                // The file's noAnts field carries Global.noThreats.
                saveSettings.noAnts = Global.noThreats;
                saveSettings.AntMoveAmt = (int)Math.Round(AntPart.AntMoveAmt * 100, 0);
                saveSettings.noSpinners = SpinnerPart.noSpinners;
                saveSettings.SpinnerMoveAmt = (int)Math.Round(SpinnerPart.SpinnerMoveAmt * 100, 0);

                // Quiz flags are stored as 1 for complete and 0 otherwise; loading treats only 1
                // as complete.
                saveSettings.Quiz1Complete = 0;
                if (Progress.Quiz1Complete) saveSettings.Quiz1Complete = 1;
                saveSettings.Quiz1BestScore = Progress.Quiz1BestScore;
                saveSettings.Quiz2Complete = 0;
                if (Progress.Quiz2Complete) saveSettings.Quiz2Complete = 1;
                saveSettings.Quiz2BestScore = Progress.Quiz2BestScore;
                saveSettings.Quiz3Complete = 0;
                if (Progress.Quiz3Complete) saveSettings.Quiz3Complete = 1;
                saveSettings.Quiz3BestScore = Progress.Quiz3BestScore; 
               
                // Exactly five level statuses are copied, so Progress.mLevelStatus must have at
                // least five entries.
                saveSettings.levelStatus = new int[5];
                for (int i = 0; i < 5; i++) 
                  saveSettings.levelStatus[i] = Progress.mLevelStatus[i];

                // Open a storage container.
                StorageContainer container = null;
                try
                {
                    // A failure to open the container is caught here; later file and serializer
                    // errors are not.
                    container = Global.storageDevice.OpenContainer(containerName);

                }
                catch
                {
                    Global.SaveLoadText = "Container did not open - Game Data Not Saved";
                    return;
                }
 
                // Each gamer has a separate settings file inside the shared container.
                string filename = Path.Combine(container.Path, gamerName + FileSuffix);
                 
                // Save into known file name
                FileStream fs = File.Open(filename, FileMode.Create);

                // Serialize the data
                //
                XmlSerializer serializer = new XmlSerializer(typeof(FiledUserSettings));
                serializer.Serialize(fs, saveSettings);

                // Close the file
                //
                fs.Close();

                // Dispose the container, to commit changes.
                //
                container.Dispose();

                Global.SaveLoadText = "Game Data Saved";
            }
        }


        public void LoadUserSettings(string gamerName)
        {
            // The main menu is flagged for rebuild on every path, including trial mode and failed
            // loads.
            Global.ReMakeMainMenu = true;
            // Trial mode and saveAndLoadNothing never touch storage.
            if (Guide.IsTrialMode || saveAndLoadNothing)
            {
                if(saveAndLoadNothing)
                    Global.SaveLoadText = "Game Data Initialized - save and load nothing";
                else
                    Global.SaveLoadText = "Game Data Initialized - trial mode";

                // InitializeUserSettings leaves quiz and level progress alone, so those keep their
                // current values except where trial mode overwrites levels below.
                InitializeUserSettings();
                if (Guide.IsTrialMode)
                {
                    // Trial mode sets all five level statuses to 10.
                    for (int i = 0; i < 5; i++)
                        Progress.mLevelStatus[i] = 10;
                }
                return;
            }
     
            // Unlike the save path, there is no connection check or catch here, so an open failure
            // propagates to the caller.
            StorageContainer container = Global.storageDevice.OpenContainer(containerName);
           
            FiledUserSettings loadedData;
            loadedData = new FiledUserSettings();
            // This array is only used if deserialization does not replace the object.
            loadedData.levelStatus = new int[5];

            string filename = Path.Combine(container.Path, gamerName + FileSuffix);
      
            if (File.Exists(filename))
            {
                // Open the file
                //
                FileStream fs = File.Open(filename, FileMode.OpenOrCreate, FileAccess.Read);

                XmlSerializer serializer = new XmlSerializer(typeof(FiledUserSettings));


                try
                {
                    // Deserialize into the object
                    //
                    loadedData =
                        (FiledUserSettings)serializer.Deserialize(fs);

                    // Any version other than the current one discards the whole file rather than
                    // migrating it.
                    if (loadedData.version != currentSettingsVersion)
                    {
                        Global.SaveLoadText = "Game Data Initialized - old file version number";
                        InitializeUserSettings();
                    }
                    else
                    {
                        settingsVersion = loadedData.version;

                        Sounds.noMusic = loadedData.noMusic;
                        Sounds.musicVolume = loadedData.musicVolume / 100.0f;
                        Sounds.noSounds = loadedData.noSounds;
                        Sounds.soundsVolume = loadedData.soundsVolume / 100.0f;
                        Sounds.noSpeech = loadedData.noSpeech;
                        Sounds.speechVolume = loadedData.speechVolume / 100.0f;
                        // Speech volume is floored at 0.05; a stored 3 loads as 0.03 and is raised
                        // to 0.05.
                        if (Sounds.speechVolume < 0.05f)
                            Sounds.speechVolume = 0.05f;

                        Inputs.MoveSpeed = loadedData.MoveSpeed / 100.0f;
                        Inputs.TurnSpeed = loadedData.TurnSpeed / 100.0f;
                        Inputs.InvertYAxis = loadedData.InvertYAxis;

                        Global.noThreats = loadedData.noAnts;
                        AntPart.AntMoveAmt = loadedData.AntMoveAmt / 100f;
                        SpinnerPart.noSpinners = loadedData.noSpinners;
                        SpinnerPart.SpinnerMoveAmt = loadedData.SpinnerMoveAmt / 100.0f;

                        Progress.Quiz1Complete = (loadedData.Quiz1Complete == 1);
                        Progress.Quiz1BestScore = loadedData.Quiz1BestScore;
                        Progress.Quiz2Complete = (loadedData.Quiz2Complete == 1);
                        Progress.Quiz2BestScore = loadedData.Quiz2BestScore;
                        Progress.Quiz3Complete = (loadedData.Quiz3Complete == 1);
                        Progress.Quiz3BestScore = loadedData.Quiz3BestScore;   
                        // A fresh array replaces the old one. A stored array shorter than five
                        // throws in the copy below and falls to the catch.
                        Progress.mLevelStatus = new int[5];
                        for (int i = 0; i < 5; i++)
                            Progress.mLevelStatus[i] = loadedData.levelStatus[i];
                        Global.SaveLoadText = "Game Data Loaded";
                    }
                }
                catch
                {
                    Global.SaveLoadText = "Game Data Initialized - load failed";
                    InitializeUserSettings();

                }
                // Closing after the try/catch releases the file whether loading succeeded or
                // failed.
                fs.Close(); 
               
            }
            else
            {
                Global.SaveLoadText = "Game Data Initialized - no game data file";
                InitializeUserSettings();
            }

            container.Dispose();
        }

        /// <summary>
        /// Resets sound, input and threat settings; quiz and level progress are not touched.
        /// </summary>
        public void InitializeUserSettings()
        {
            Sounds.noMusic = false;
            Sounds.musicVolume = 0.25f;
            Sounds.noSounds = false;
            Sounds.soundsVolume = 0.8f;
            Sounds.noSpeech = false;
            Sounds.speechVolume = 0.35f;

            Inputs.MoveSpeed = 14f;
            Inputs.TurnSpeed = 2.52f;

            // Y inversion follows the signed-in gamer's profile default. A missing gamer or any
            // exception during the lookup gives false.
            try
            {
                SignedInGamer gamer = Gamer.SignedInGamers[Global.playerIndex];
                if ((gamer == null) || (gamer.GameDefaults.InvertYAxis == false))
                    Inputs.InvertYAxis = false;
                else
                    Inputs.InvertYAxis = true;
            }
            catch
            {
                Inputs.InvertYAxis = false;
            }

            Global.noThreats = false;
            AntPart.AntMoveAmt = 1.5f;
            SpinnerPart.noSpinners = false;
            SpinnerPart.SpinnerMoveAmt = 1.5f;
        }

        /// <summary>
        /// Level timings go to one fixed file name shared by all gamers, not per gamer. The music
        /// settings are written here as well.
        /// </summary>
        public void SaveLevelTimings()
        {
            if (saveAndLoadNothing)
                return;

            if (Global.storageDevice.IsConnected)
            {
                FiledLevelTimings saveSettings;
                saveSettings = new FiledLevelTimings();

                saveSettings.version = currentSettingsVersion;

                saveSettings.noMusic = Sounds.noMusic;
                saveSettings.musicVolume = (int)Math.Round(Sounds.musicVolume * 100, 0);

                saveSettings.bestTimes1 = new int[5];
                // Only rows 1 to 4 of the best-time tables are saved; row 0 is never stored.
                for (int i = 0; i < 5; i++)
                    saveSettings.bestTimes1[i] = Progress.mBestTime[1,i];

                saveSettings.bestTimes2 = new int[5];
                for (int i = 0; i < 5; i++)
                    saveSettings.bestTimes2[i] = Progress.mBestTime[2, i];

                saveSettings.bestTimes3 = new int[5];
                for (int i = 0; i < 5; i++)
                    saveSettings.bestTimes3[i] = Progress.mBestTime[3, i];
                saveSettings.bestTimes4 = new int[5];
                for (int i = 0; i < 5; i++)
                    saveSettings.bestTimes4[i] = Progress.mBestTime[4, i];

                saveSettings.bestTimeTags1 = new string[5];
                for (int i = 0; i < 5; i++)
                    saveSettings.bestTimeTags1[i] = Progress.mBestTimeTag[1, i];

                saveSettings.bestTimeTags2 = new string[5];
                for (int i = 0; i < 5; i++)
                    saveSettings.bestTimeTags2[i] = Progress.mBestTimeTag[2, i];

                saveSettings.bestTimeTags3 = new string[5];
                for (int i = 0; i < 5; i++)
                    saveSettings.bestTimeTags3[i] = Progress.mBestTimeTag[3, i];

                saveSettings.bestTimeTags4 = new string[5];
                for (int i = 0; i < 5; i++)
                    saveSettings.bestTimeTags4[i] = Progress.mBestTimeTag[4, i];

                // Open a storage container.
                StorageContainer container = null;
                try
                {
                    container = Global.storageDevice.OpenContainer(containerName);

                }
                catch
                {
                    // Unlike SaveUserSettings, a container failure here leaves SaveLoadText
                    // unchanged.
                    return;
                }

                string filename = Path.Combine(container.Path, "PW-LevelTimings.dat");

                // Save into known file name
                FileStream fs = File.Open(filename, FileMode.Create);

                // Serialize the data
                //
                XmlSerializer serializer = new XmlSerializer(typeof(FiledLevelTimings));
                serializer.Serialize(fs, saveSettings);

               
                fs.Close();

               
                container.Dispose();

           
            }
        }

        /// <summary>
        /// There is no saveAndLoadNothing or trial check here, and the stored version is recorded
        /// but not compared with currentSettingsVersion.
        /// </summary>
        public void LoadLevelTimings()
        {
            StorageContainer container = Global.storageDevice.OpenContainer(containerName);

            FiledLevelTimings loadedData;
            loadedData = new FiledLevelTimings();

            // These arrays are only used if deserialization does not replace the object.
            loadedData.bestTimes1 = new int[5];
            loadedData.bestTimes2 = new int[5];
            loadedData.bestTimes3 = new int[5];
            loadedData.bestTimes4 = new int[5];
            loadedData.bestTimeTags1 = new string[5];
            loadedData.bestTimeTags2 = new string[5];
            loadedData.bestTimeTags3 = new string[5];
            loadedData.bestTimeTags4 = new string[5];

           
            string filename = Path.Combine(container.Path, "PW-LevelTimings.dat");

           
            if (File.Exists(filename))
            {                
                FileStream fs = File.Open(filename, FileMode.OpenOrCreate, FileAccess.Read);

               
                XmlSerializer serializer = new XmlSerializer(typeof(FiledLevelTimings));

                try
                {
                    
                    loadedData =
                        (FiledLevelTimings)serializer.Deserialize(fs);

                   
                    settingsVersion = loadedData.version;

                    Sounds.noMusic = loadedData.noMusic;
                    Sounds.musicVolume = loadedData.musicVolume / 100.0f;
                    // Fresh 5x5 tables are created and rows 1 to 4 filled from the file, so row 0
                    // holds 0 and null tags after a successful load.
                    Progress.mBestTime = new int[5, 5];
                    for (int i = 0; i < 5; i++) Progress.mBestTime[1, i] = loadedData.bestTimes1[i];
                    for (int i = 0; i < 5; i++) Progress.mBestTime[2, i] = loadedData.bestTimes2[i];
                    for (int i = 0; i < 5; i++) Progress.mBestTime[3, i] = loadedData.bestTimes3[i];
                    for (int i = 0; i < 5; i++) Progress.mBestTime[4, i] = loadedData.bestTimes4[i];
                    Progress.mBestTimeTag = new string[5, 5];
                    for (int i = 0; i < 5; i++) Progress.mBestTimeTag[1, i] = loadedData.bestTimeTags1[i];
                    for (int i = 0; i < 5; i++) Progress.mBestTimeTag[2, i] = loadedData.bestTimeTags2[i];
                    for (int i = 0; i < 5; i++) Progress.mBestTimeTag[3, i] = loadedData.bestTimeTags3[i];
                    for (int i = 0; i < 5; i++) Progress.mBestTimeTag[4, i] = loadedData.bestTimeTags4[i];

                }
                catch
                {
                    // On failure every cell of the current tables, including row 0, is reset to 0
                    // and a one-space tag. This may be a table already replaced above.
                    InitializeLevelTimings();
                }
                fs.Close();
            }
            else
            {             
                InitializeLevelTimings();
            }

            container.Dispose();
        }

        /// <summary>
        /// Needs Progress.mBestTime and mBestTimeTag to exist at 5x5 or larger; all 25 cells are
        /// reset.
        /// </summary>
        public void InitializeLevelTimings()
        {
            for (int i = 0; i < 5; i++)
            {
                for (int j = 0; j < 5; j++)
                {
                    Progress.mBestTime[i,j] = 0;
                    Progress.mBestTimeTag [i,j] = " ";
                }
            }
        }

        /// <summary>
        /// The container is opened before the count check. With an empty LocList no file is written
        /// and any earlier saved file is left as it was.
        /// </summary>
        public void SaveCameraViews()
        {
            if (saveAndLoadNothing)
                return;

            if (Global.storageDevice.IsConnected)
            {              
                StorageContainer container = null;
                try
                {
                    container = Global.storageDevice.OpenContainer(containerName);

                }
                catch
                {
                    return;
                }
                if (Camera.LocList.Count > 0)
                {
                    FiledCameraViews saveSettings;
                    saveSettings = new FiledCameraViews();

                    saveSettings.cameraLocAndRot = new List<CameraLocAndRot>();
                    // The entries are put in a new list inside the file object; LocList itself is
                    // only read.
                    for (int i = 0; i < Camera.LocList.Count; i++)
                        saveSettings.cameraLocAndRot.Add(Camera.LocList[i]);

                    // The current index is saved with the list so a later load can restore the
                    // position.
                    saveSettings.LocListInx = Camera.LocListInx;

                    string filename = Path.Combine(container.Path, "SavedData.sav");

                    // Save into known file name
                    FileStream fs = File.Open(filename, FileMode.Create);

                    // Serialize the data
                    //
                    XmlSerializer serializer = new XmlSerializer(typeof(FiledCameraViews));
                    serializer.Serialize(fs, saveSettings);


                    fs.Close();
                }
                
               
                container.Dispose();


            }
        }

 
        /// <summary>
        /// Loaded views are appended to Camera.LocList rather than replacing it. Each one is
        /// rebuilt as a new CameraLocAndRot with its position and rotation copied.
        /// </summary>
        public void LoadCameraViews()
        {
            StorageContainer container = Global.storageDevice.OpenContainer(containerName);

            FiledCameraViews loadedData;
            loadedData = new FiledCameraViews();

            string filename = "SavedData.sav";

            string path = Path.Combine(container.Path, filename);

            if (File.Exists(path))
            {
                // Open the file
                //
                FileStream fs = File.Open(path, FileMode.OpenOrCreate, FileAccess.Read);

                XmlSerializer serializer = new XmlSerializer(typeof(FiledCameraViews));


                try
                {
                    // Deserialize into the object
                    //
                    loadedData =
                        (FiledCameraViews)serializer.Deserialize(fs);

              
                    for (int i = 0; i < loadedData.cameraLocAndRot.Count; i++)
                    {
                        CameraLocAndRot pass;
                        pass = new CameraLocAndRot();
                        pass.Position = loadedData.cameraLocAndRot[i].Position;
                        pass.Rotation = loadedData.cameraLocAndRot[i].Rotation;
                        Camera.LocList.Add(pass);
                    }
                    // The saved index lines up with the loaded entries only when LocList was empty
                    // before this call.
                    Camera.LocListInx = loadedData.LocListInx;
                    

                }
                catch
                {
                }
                fs.Close();
            }
            container.Dispose();
        }

    
        /// <summary>
        /// Layout: an int32 count, then per record the timestamp, type, three position floats, two
        /// rotation floats, int1 and a length-prefixed string. LoadMovieFrom reads the same fields
        /// in the same order, so the two must change together.
        /// </summary>
        public static void SaveMovieTo(string fileID, List<MovieData> movie)
        {
            string path = "C:\\Test\\" + fileID;
         
            BinaryWriter bw = new BinaryWriter(new System.IO.FileStream(path, FileMode.Create, FileAccess.Write));
            // How many records?
            int count = movie.Count;
            // Write it to the file
            bw.Write(count);
            // Now write each record out
            for (int i = 0; i < movie.Count; i++)
            {
                MovieData md = movie[i];
                bw.Write(md.timeStamp);
                bw.Write(md.type);
                bw.Write(md.cameraPosition.X);
                bw.Write(md.cameraPosition.Y);
                bw.Write(md.cameraPosition.Z);
                bw.Write(md.leftrightRot);
                bw.Write(md.updownRot);
                bw.Write(md.int1);
                // A null string is written as the sentinel "xxx" because BinaryWriter cannot write
                // null. On load the sentinel becomes an empty string, not null.
                if (md.string1 == null)
                    bw.Write("xxx");
                else
                    bw.Write(md.string1);                 
            }

            bw.Close();
        }

        /// <summary>
        /// By default reads from the Garden folder under the title location; LoadFromTest switches
        /// to the fixed test folder that SaveMovieTo writes to.
        /// </summary>
        public static List<MovieData> LoadMovieFrom(string fileID, bool LoadFromTest)
        {     
            List<MovieData> result = new List<MovieData>();
            string path = Path.Combine(Microsoft.Xna.Framework.Storage.StorageContainer.TitleLocation, "Garden", fileID);
            if (LoadFromTest)
                path = "C:\\Test\\" + fileID;
            // The first call with an empty RecordPlay.movieName records its path. Every later call
            // reuses that path and ignores fileID until movieName is cleared.
            if (RecordPlay.movieName == "")
                RecordPlay.movieName = path;
            else
                path = RecordPlay.movieName;
            BinaryReader br = new BinaryReader(new System.IO.FileStream(path, FileMode.Open, FileAccess.Read));
            // How many records to read?
            int count = br.ReadInt32();
            for (int i = 0; i < count; i++)
            {
                MovieData md;
                md = new MovieData();
                // The timestamp is read as a 32-bit float, so SaveMovieTo must write it as one for
                // the layout to line up.
                md.timeStamp = br.ReadSingle();
                md.type = br.ReadInt32();
                md.cameraPosition = new Vector3();
                md.cameraPosition.X = br.ReadSingle();
                md.cameraPosition.Y = br.ReadSingle();
                md.cameraPosition.Z = br.ReadSingle();
                md.leftrightRot = br.ReadSingle();
                md.updownRot = br.ReadSingle();
                md.int1 = br.ReadInt32();   
                md.string1 = br.ReadString();
                // Restores the null sentinel written by SaveMovieTo as an empty string.
                if (md.string1 == "xxx")
                    md.string1 = "";
                result.Add(md);
            }
            br.Close();

            return result;
        }

    }
}
