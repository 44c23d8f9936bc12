/*
 * Records and replays camera movies: timed lists of MovieData entries that hold a camera pose and
 * sometimes an action, such as hiding or showing polys, changing a poly texture, floating a poly
 * or showing its name. MovieEdit is the per-frame editor: keyboard and gamepad input act on the
 * level directly, and while recording, each action and periodic camera keyframes are appended to
 * the shared movie list with times measured from baseTime. LoadSave saves the list to disk and
 * loads it back. Playback runs through PlayMovie in three phases chosen by flags: a 3-second glide
 * from the current camera to the movie's first pose, the movie itself, then a 3-second glide back
 * to the saved starting pose. ProcessMovie moves playInx along the list as time passes, runs each
 * entry's action once using its actedOn flag, and sets or linearly blends the camera. Poly
 * textures and six gizmo flags are saved before recording or playback and restored afterwards in
 * the same scan order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Audio;
namespace PolyWobble
{
    static internal class RecordPlay
    {
        /// <summary>
        /// When true, EndMovieNow also restores textures, bot status, garden status, on-screen text
        /// and sound; the closing phase clears it after ending the movie.
        /// </summary>
        static public bool PlayGameMovie = false;
        /// <summary>
        /// Narration cue started when the main movie begins after the opening glide; the M key sets
        /// it before test playback.
        /// </summary>
        static public string SoundFileName = "xx";
        /// <summary>
        /// File that MoviePlay loads when StartMovie is set; its first entry becomes the target
        /// pose of the opening glide.
        /// </summary>
        static public string PolywobbleMovieName = "xx";

        /// <summary>
        /// While true, the automatic camera keyframes are not written during recording, so only the
        /// entries from X presses remain and playback blends linearly between them; each X press
        /// records a keyframe and flips this flag.
        /// </summary>
        static bool interpolate = false;

        /// <summary>
        /// Reference time for the movie clock: recorded timestamps and playback elapsed time are
        /// both Global.timeNow minus this value. It is reset when recording starts and when a
        /// cBeginClip entry is first processed, and it is moved forward by the length of a pause.
        /// </summary>
        static float baseTime = 0;

        /// <summary>
        /// True between R and S (or M); it gates every MakeMovieRecord call in MovieEdit.
        /// </summary>
        static bool recording = false;
        /// <summary>
        /// Requests the opening phase of playback; it is cleared once the glide to the first frame
        /// finishes and the full movie is loaded.
        /// </summary>
        static public bool StartMovie = false;
        /// <summary>
        /// Set when the opening two-entry glide list has been built, so it is built only once per
        /// start; it also keeps MoviePlay from loading the movie file again on later frames.
        /// </summary>
        static bool movingToStart = false;
        /// <summary>
        /// endMovie is set when the main movie runs past its last entry; movingToEnd marks that the
        /// closing glide list has been built.
        /// </summary>
        static bool endMovie = false;
        static bool movingToEnd = false;
        /// <summary>
        /// True from loading until EndMovieNow; it makes MovieEdit skip input handling and hand
        /// each frame to PlayMovie.
        /// </summary>
        static public bool MoviePlaying = false;

        /// <summary>
        /// While paused, pauseTime holds the moment of pausing so the clock can be shifted on
        /// resume.
        /// </summary>
        static public bool MoviePaused = false;
        static float pauseTime = 0;
        /// <summary>
        /// Index of the current entry in movie; it moves forward at most one entry per frame and is
        /// reset to 0 whenever a list is built or loaded.
        /// </summary>
        static int playInx = 0;
        /// <summary>
        /// Counts recording frames in which the camera moved; with keyFrameEvery at 10, a cCamPos
        /// entry is written on the 10th, 20th and later such frames.
        /// </summary>
        static int keyFrameCount = 0;
        static int keyFrameEvery = 10;
        /// <summary>
        /// Pattern string copied into the next record's string1; it is set just before a
        /// cChgTexture record and reset to "" right after, so other records carry an empty string.
        /// </summary>
        static string MRstring1 = "";

        /// <summary>
        /// The movie being recorded or played; during the opening and closing phases it is replaced
        /// by a two-entry glide list.
        /// </summary>
        static List<MovieData> movie = new List<MovieData>();
        static public string movieName = "";

        /// <summary>
        /// Keyboard state from the previous frame, or from the last detected key press, used by
        /// KeyPressed to detect new presses.
        /// </summary>
        static KeyboardState oldKeyState = Keyboard.GetState();

        // for saving settings of poly textures when recording / playing
        static List<string> origTextures = new List<string>();

        /// <summary>
        /// Holds actionComplete of the six parts after FirstGizmo while recording or playback runs;
        /// only indices 0 to 5 are used.
        /// </summary>
        static bool[] saveBarups = new bool[8];

        /// <summary>
        /// Entry types stored in MovieData.type: cCamPos entries are plain camera keyframes,
        /// cBeginClip and cEndClip bracket a list, and the rest carry an action for ProcessMovie.
        /// </summary>
        const int cCamPos = 0;
        const int cBeginClip = 1;
        const int cEndClip = 2;
        const int cChgPolyVisibility = 3;
        const int cChgTexture = 4;
        const int cFloatPoly = 5;
        const int cDeFloatPoly = 6;
        const int cShowName = 7;
        const int cHideName = 8;

        /// <summary>
        /// Camera pose at the moment playback started; the closing glide returns here, and aborting
        /// a paused movie jumps straight back to it.
        /// </summary>
        static Vector3 beginCamera;
        static float beginLeftRightRot;
        static float beginUpDownRot;

        /// <summary>
        /// Narration for the current recording or playback; pausing and resuming it are wrapped in
        /// try/catch.
        /// </summary>
        static public Cue NarrativeCue;

        static public void MovieEdit(Matrix projectionMatrix, Level level)
        {
            // Uses PolysGardenGhost when there is no PolysVisible list.
            if (level.PolysVisible == null)
                PolyGardenPart.RotateNearGardenPoly(ref projectionMatrix, level, level.PolysGardenGhost);
            else
                PolyGardenPart.RotateNearGardenPoly(ref projectionMatrix, level, level.PolysVisible);

            // Editing input is ignored while a movie plays, so playback cannot be changed by these
            // keys.
            if (!MoviePlaying)
            {
                int int1 = 0;
                // KeyPressed updates oldKeyState on success, so only the first newly pressed key
                // among these checks is seen in a frame; 0 hides every poly, while 1 to 4 show
                // polys up to that level.
                if (KeyPressed(Keys.D0))
                {
                    HideAllPolys(level);
                    if (recording) MakeMovieRecord(cChgPolyVisibility, 0);
                }
                else
                {
                    if (KeyPressed(Keys.D1)) int1 = 1;
                    if (KeyPressed(Keys.D2)) int1 = 2;
                    if (KeyPressed(Keys.D3)) int1 = 3;
                    if (KeyPressed(Keys.D4)) int1 = 4;
                    if (int1 > 0)
                    {
                        ShowLevelPolys(level, int1);
                        if (recording) MakeMovieRecord(cChgPolyVisibility, int1);
                        int1 = 0;
                    }
                }

                // Starting a recording clears the list and the clock, saves current textures
                // (which also hides all polys), writes the cBeginClip entry at time 0 and starts
                // the narration.
                if (KeyPressed(Keys.R) && !recording)
                {
                    movie.Clear();
                    baseTime = Global.timeNow;
                    SavePolyTextureSettingsAndInitialize(level);
                    MakeMovieRecord(cBeginClip, 0);
                    NarrativeCue = Sounds.PlaySound("Tour3a-16");
                    recording = true;
                }

                // Textures are restored before the cEndClip entry is written, then the list is
                // saved to MovieTest.pwm.
                if (KeyPressed(Keys.S) && recording)
                {
                    RestorePolyTextureSettings(level);
                    MakeMovieRecord(cEndClip, 0);
                    recording = false;
                    LoadSave.SaveMovieTo("MovieTest.pwm", movie);
                    Sounds.StopSound(NarrativeCue);
                }

                // M ends any active recording the same way as S, then loads MovieTest.pwm;
                // playback starts only if the file yielded entries, and it begins with the opening
                // glide because StartMovie is set.
                if (KeyPressed(Keys.M))
                {
                    if (recording)
                    {
                        RestorePolyTextureSettings(level);
                        MakeMovieRecord(cEndClip, 0);
                        recording = false;
                        LoadSave.SaveMovieTo("MovieTest.pwm", movie);
                        Sounds.StopSound(NarrativeCue);
                    }
                    SoundFileName = "Tour3a-16";
                    movie = LoadSave.LoadMovieFrom("MovieTest.pwm", true);
                    if (movie.Count > 0)
                    {
                        MoviePlaying = true;
                        StartMovie = true;
                    }
                }


                // X writes a camera keyframe and toggles interpolation; pressing it at the start
                // and end of a move leaves two keyframes that playback blends between.
                if (Inputs.XButtonDownEvent && recording)
                {
                    MakeMovieRecord(cCamPos, 0);
                    interpolate = !interpolate;
                }

                // The shoulder buttons step the texture of the nearest poly forward (right) or
                // back (left) and stop automatic colour changes; the resulting pattern string is
                // recorded so playback can assign it directly.
                if (Inputs.rightShoulderDownEvent)
                {
                    int int2 = FindNearestPoly(projectionMatrix, level);
                    if (int2 != -1)
                    {
                        TextureMgmt.IncrementTexture(1, int2, level);
                        PolyGardenPart.AutoColorChange = false;
                        if (recording)
                        {
                            MRstring1 = ((Polyhedra)(level.GameParts[int2])).texturePatterns;
                            MakeMovieRecord(cChgTexture, int2);
                            MRstring1 = "";
                        }
                    }
                }

                if (Inputs.leftShoulderDownEvent)
                {
                    int int2 = FindNearestPoly(projectionMatrix, level);
                    if (int2 != -1)
                    {
                        TextureMgmt.IncrementTexture(-1, int2, level);
                        PolyGardenPart.AutoColorChange = false;
                        if (recording)
                        {
                            MRstring1 = ((Polyhedra)(level.GameParts[int2])).texturePatterns;
                            MakeMovieRecord(cChgTexture, int2);
                            MRstring1 = "";
                        }
                    }
                }

                // Holding A shows the nearest poly's name; FlashBoxOffAt at 100000 keeps the box
                // up until A is released, which sets it to 0.1.
                if (Inputs.AButtonDownEvent)
                {
                    int int2 = FindNearestPoly(projectionMatrix, level);
                    if (int2 != -1)
                    {
                        PolyGardenPart p = ((PolyGardenPart)(level.GameParts[int2]));
                        p.hitCount = 2;
                        ScreenPrinter.ShowTextBox(level, p.polySoundBankName, p.hitCount);
                        ScreenPrinter.FlashBoxOffAt = 100000;
                        if (recording) MakeMovieRecord(cShowName, int2);
                    }
                }

                if (Inputs.AButtonUpEvent)
                {
                    ScreenPrinter.FlashBoxOffAt = 0.1f;
                    // The release event is consumed here so it is handled only once.
                    Inputs.AButtonUpEvent = false;
                    if (recording) MakeMovieRecord(cHideName, 0);
                }

                // B toggles floating: a resting poly (gpRotate 0) starts floating with 1; any
                // other value sets 2, with gpRotationDistance as the distance between rotation1
                // and rotation2.
                if (Inputs.BButtonDownEvent)
                {
                    int int2 = FindNearestPoly(projectionMatrix, level);
                    if (int2 != -1)
                    {
                        PolyGardenPart p = ((PolyGardenPart)(level.GameParts[int2]));
                        if (p.gpRotate == 0f)
                        {
                            p.gpRotate = 1f;
                            if (recording) MakeMovieRecord(cFloatPoly, int2);
                        }
                        else
                        {
                            p.gpRotate = 2f;
                            p.gpRotationDistance = Vector3.Distance(p.rotation1, p.rotation2);
                            if (recording) MakeMovieRecord(cDeFloatPoly, int2);
                        }
                    }
                }


                // The triggers change movieHeight by up to 2 units per frame, the right one
                // raising it and the left one lowering it; with both fully pressed the changes
                // cancel.
                Inputs.movieHeight += Inputs.gamePadState.Triggers.Right * 2;
                Inputs.movieHeight -= Inputs.gamePadState.Triggers.Left * 2;
            }

            // End-of-frame copy of the keyboard, so next frame's KeyPressed compares against it.
            oldKeyState = Inputs.keyboardState;

            if (recording)
            {
                if (!interpolate)
                    Inputs.rString = "Recording ";
                else
                    Inputs.rString = "Recording Interpolate";
                // Keyframes are counted only on frames where the position or either rotation
                // changed, so a still camera adds no entries; in interpolate mode the counter
                // still runs but nothing is written.
                if (Camera.cameraPosition != Camera.oldCameraPosition || Camera.leftrightRot != Camera.oldLeftrightRot || Camera.updownRot != Camera.oldUpdownRot)
                {
                    keyFrameCount++;
                    if (keyFrameCount % keyFrameEvery == 0 && !interpolate)
                        MakeMovieRecord(cCamPos, 0);
                }
            }
            else if (MoviePlaying)
            {
                // Returns early because PlayMovie sets the camera and rotates the wobble itself.
                PlayMovie(level);
                return;
            }

            Camera.UpdateViewMatrix();      // Update camera's view, based on camera's position.
            PolywobbleAdjust.RotateThePolyWobble(level);
        }

        /// <summary>
        /// Per-frame driver for in-game playback: A, B or X pauses; while paused, A resumes and X
        /// aborts.
        /// </summary>
        static public void MoviePlay(Matrix projectionMatrix, Level level)
        {
            if (MoviePaused)
            {
                if (Inputs.AButtonDownEvent)
                {
                    ScreenPrinter.ClearListForSure();
                    MoviePaused = false;
                    try { NarrativeCue.Resume(); }
                    catch { }
                    // Shifts the clock by the pause length so elapsed time continues where it
                    // stopped; pausing at 10 s and resuming at 14 s moves baseTime 4 s later.
                    baseTime += Global.timeNow - pauseTime;
                }
                if (Inputs.XButtonDownEvent)
                {
                    // Aborting clears all phase flags, restores textures, stops the narration and
                    // queued comments, and returns the camera to the pose saved when playback
                    // began.
                    StartMovie = false;
                    movingToStart = false;
                    endMovie = false;
                    movingToEnd = false;
                    BotLogic.BotStatus = (int)Bot.RotatePoly;
                    PlayGameMovie = true;
                    GamePlay.SetGardenSpecialStatus(0);
                    ScreenPrinter.ClearListForSure();
                    RestorePolyTextureSettings(level);
                    MoviePaused = false;
                    if (NarrativeCue != null)
                        NarrativeCue.Stop(AudioStopOptions.Immediate);
                    Sounds.ClearQueuedComments();
                    Camera.cameraPosition = beginCamera;
                    Camera.leftrightRot = beginLeftRightRot;
                    Camera.updownRot = beginUpDownRot;
                    Camera.UpdateViewMatrix();
                }
                return;
            }
            // This runs only when not paused, because the paused branch returns, so the A press
            // that resumes does not pause again.
            if (Inputs.AButtonDownEvent || Inputs.BButtonDownEvent || Inputs.XButtonDownEvent)
            {
                MoviePaused = true;
                try { if (NarrativeCue != null) NarrativeCue.Pause(); }
                catch { }
                pauseTime = Global.timeNow;
                ScreenPrinter.ShowTextBox(level, "MoviePause");
            }

            // Loads the named movie once per start: PlayMovie sets movingToStart in the same frame
            // and uses the first loaded entry as the target of the opening glide.
            if (StartMovie && !movingToStart)
            {
                movie = LoadSave.LoadMovieFrom(PolywobbleMovieName, false);
                MoviePlaying = true;
            }

            // A PolysVisible list of exactly five counts as the single-game case, and the ghost
            // list is used instead.
            if (level.PolysVisible.Count == 5) // only one game - garden ghost
                PolyGardenPart.RotateNearGardenPoly(ref projectionMatrix, level, level.PolysGardenGhost);
            else
                PolyGardenPart.RotateNearGardenPoly(ref projectionMatrix, level, level.PolysVisible);

            PlayMovie(level);
            PolywobbleAdjust.RotateThePolyWobble(level);
        }


        /// <summary>
        /// Chooses the phase from StartMovie and endMovie, builds a two-entry glide list on the
        /// first frame of the opening and closing phases, and otherwise plays the main movie.
        /// </summary>
        static private void PlayMovie(Level level)
        {
            MovieData md;

            if (StartMovie)
            {
                if (!movingToStart)
                {
                    movingToStart = true;
                    // Saves the current pose for the closing glide and for aborts.
                    beginCamera = Camera.cameraPosition;
                    beginLeftRightRot = Camera.leftrightRot;
                    beginUpDownRot = Camera.updownRot;
                    playInx = 0;
                    // The first loaded entry is kept as the glide target before the list is
                    // cleared; its left-right angle goes through FixRadianAngle because the glide
                    // blends angle values linearly.
                    md = movie[0];
                    md.leftrightRot = Geometric.FixRadianAngle(md.leftrightRot);
                    movie.Clear();
                    baseTime = Global.timeNow;
                    // Opening glide: a cBeginClip at time 0 at the current pose, then the movie's
                    // first pose as a cEndClip at 3 s; at 1.5 s the camera is midway between them.
                    MakeFakeMovieRecord(cBeginClip, 0, beginCamera, beginLeftRightRot, beginUpDownRot, 0);
                    md.timeStamp = 3f;        // Length
                    md.type = cEndClip;
                    movie.Add(md);
                    MoviePlaying = true;
                }
                bool MovieEnded;
                ProcessMovie(movie, level, out MovieEnded);
                // When the glide ends, the list is replaced by what LoadSave.LoadMovieFrom
                // returns, playInx restarts at 0 and the SoundFileName narration starts. The
                // baseTime set here is replaced when ProcessMovie first handles a cBeginClip
                // entry, and clearing StartMovie stops that entry from saving textures again.
                if (MovieEnded)         // Just starting game, beginning clip done
                {
                    movie = LoadSave.LoadMovieFrom("x", true);
                    movieName = "";
                    playInx = 0;
                    baseTime = movie[0].timeStamp;
                    StartMovie = false;
                    movingToStart = false;
                    playInx = 0;
                    Sounds.ClearQueuedComments();
                    NarrativeCue = Sounds.PlaySound(SoundFileName);
                }
                PolywobbleAdjust.RotateThePolyWobble(level);
                return;
            }
            if (endMovie)
            {
                // Closing glide: the last pose becomes a cBeginClip at time 0 and the saved
                // starting pose a cEndClip at 3 s, so the camera returns to where it was before
                // playback.
                if (!movingToEnd)
                {
                    movingToEnd = true;
                    md = movie[movie.Count - 1];
                    md.leftrightRot = Geometric.FixRadianAngle(md.leftrightRot);
                    movie.Clear();
                    baseTime = Global.timeNow;
                    md.type = cBeginClip;          // reverse of ending movie 
                    md.timeStamp = 0;
                    movie.Add(md);                  // establish where we are now
                    md.timeStamp = 3f;            // Length
                    md.type = cEndClip;
                    md.cameraPosition = beginCamera;
                    md.updownRot = beginUpDownRot;
                    md.leftrightRot = beginLeftRightRot;
                    movie.Add(md);
                    playInx = 0;
                }
                bool MovieEnded;
                ProcessMovie(movie, level, out MovieEnded);
                if (MovieEnded)
                {
                    // EndMovieNow clears the list and flags; with PlayGameMovie set, this also
                    // returns without the wobble rotation.
                    EndMovieNow(level);
                    if (PlayGameMovie)
                    {
                        PlayGameMovie = false;
                        return;
                    }
                }
                PolywobbleAdjust.RotateThePolyWobble(level);
                return;
            }

            bool MovieEnded2;
            ProcessMovie(movie, level, out MovieEnded2);
            // Running past the last entry of the main movie switches to the closing glide on the
            // next call.
            if (MovieEnded2)            // all done watching movie
                endMovie = true;

            PolywobbleAdjust.RotateThePolyWobble(level);
        }


        /// <summary>
        /// Stops playback at once, clearing the phase flags and the list; game cleanup runs only
        /// with PlayGameMovie set, and textures are restored only when a level is given.
        /// </summary>
        static public void EndMovieNow(Level level)
        {
            movingToEnd = false;
            endMovie = false;
            movie.Clear();
            MoviePlaying = false;
            if (PlayGameMovie)
            {
                if (level != null)
                    RestorePolyTextureSettings(level);
                BotLogic.BotStatus = (int)Bot.RotatePoly;
                GamePlay.SetGardenSpecialStatus(0);
                ScreenPrinter.ClearListForSure();
                Sounds.ClearQueuedComments();
                if (NarrativeCue != null)
                    NarrativeCue.Stop(AudioStopOptions.Immediate);
            }
        }

        /// <summary>
        /// Debug dump of each entry's index, type and timestamp, one line per entry.
        /// </summary>
        static private void WriteMovieToConsole()
        {
            int inx;
            for (inx = 0; inx < movie.Count; inx++)
            {
                MovieData t = movie[inx];
                string str = inx.ToString() + "  t" + t.type.ToString() + "  s" + t.timeStamp.ToString();
                Console.WriteLine(str);
            }
        }

        /// <summary>
        /// Plays one frame of the list: runs the current entry's action once, then sets the camera
        /// from the entry times, advancing at most one entry per call.
        /// </summary>
        static private void ProcessMovie(List<MovieData> movie, Level level, out bool MovieEnded)
        {
            float elapsedTime;
            MovieEnded = false;

            elapsedTime = Global.timeNow - baseTime;
            // movie[playInx] requires a non-empty list.
            MovieData curMD = movie[playInx];

            // The first time a cBeginClip is reached, every actedOn flag is cleared so a list
            // played before runs its actions again, and the clock restarts now; textures are saved
            // only in the opening phase, when StartMovie is set.
            if (curMD.type == cBeginClip)
            {
                if (!curMD.actedOn)
                {
                    int i;
                    for (i = 0; i < movie.Count; i++)
                    {
                        MovieData md2 = movie[i];
                        md2.actedOn = false;
                        movie[i] = md2;
                    }
                    baseTime = Global.timeNow;
                    if (StartMovie)
                        SavePolyTextureSettingsAndInitialize(level);
                }
                curMD.actedOn = true;
                // The marked entry is written back into the list so actedOn persists there.
                movie[playInx] = curMD;
            }

            else if (curMD.type == cEndClip)
            {
                // At the end of the closing glide the saved textures are restored; this branch
                // does not set actedOn.
                if (!curMD.actedOn && endMovie)
                    RestorePolyTextureSettings(level);
            }

            // ---------------------
            // Change Poly visibility
            else if (curMD.type == cChgPolyVisibility)
            {
                if (!curMD.actedOn)
                {
                    if (curMD.int1 == 0)
                        HideAllPolys(level);
                    else
                        ShowLevelPolys(level, curMD.int1);
                }
                curMD.actedOn = true;
                movie[playInx] = curMD;
            }

            // ---------------------
            // Show Poly name
            else if (curMD.type == cShowName)
            {
                if (!curMD.actedOn)
                {
                    // int1 holds the part index that FindNearestPoly gave when the entry was
                    // recorded.
                    PolyGardenPart p = ((PolyGardenPart)(level.GameParts[curMD.int1]));
                    p.hitCount = 2;
                    ScreenPrinter.ShowTextBox(level, p.polySoundBankName, p.hitCount);
                    ScreenPrinter.FlashBoxOffAt = 100000;
                }
                curMD.actedOn = true;
                movie[playInx] = curMD;
            }

            // ---------------------
            // Hide Poly name
            else if (curMD.type == cHideName)
            {
                if (!curMD.actedOn)
                {
                    ScreenPrinter.FlashBoxOffAt = 0.1f;
                }
                curMD.actedOn = true;
                movie[playInx] = curMD;
            }

            // ---------------------
            // Change Poly image number
            else if (curMD.type == cChgTexture)
            {
                if (!curMD.actedOn)
                {
                    ((Polyhedra)(level.GameParts[curMD.int1])).texturePatterns = curMD.string1;
                    // After the recorded string is assigned, stepping forward then back leaves no
                    // net step while TextureMgmt processes the new string.
                    TextureMgmt.IncrementTexture(1, curMD.int1, level);
                    TextureMgmt.IncrementTexture(-1, curMD.int1, level);
                    PolyGardenPart.AutoColorChange = false;
                }
                curMD.actedOn = true;
                movie[playInx] = curMD;
            }
            // ---------------------
            // Float Poly
            else if (curMD.type == cFloatPoly)
            {
                if (!curMD.actedOn)
                {
                    PolyGardenPart p = ((PolyGardenPart)(level.GameParts[curMD.int1]));
                    p.gpRotate = 1f;
                }
                curMD.actedOn = true;
                movie[playInx] = curMD;
            }

            // ---------------------
            // De-Float Poly
            else if (curMD.type == cDeFloatPoly)
            {
                if (!curMD.actedOn)
                {
                    PolyGardenPart p = ((PolyGardenPart)(level.GameParts[curMD.int1]));
                    p.gpRotate = 2f;
                    p.gpRotationDistance = Vector3.Distance(p.rotation1, p.rotation2);
                }
                curMD.actedOn = true;
                movie[playInx] = curMD;
            }

            // ---------------------
            else if (curMD.type == cCamPos)
            {
            }

            // Until the current entry's time is reached, the camera holds that entry's pose.
            if (elapsedTime <= curMD.timeStamp)          // didn't reach end of this entry
            {
                Camera.cameraPosition = curMD.cameraPosition;
                Camera.leftrightRot = curMD.leftrightRot;
                Camera.updownRot = curMD.updownRot;
                Camera.UpdateViewMatrix();                  // Update camera's view, based on camera's position.
                return;
            }

            // Passing the time of the last entry ends the list; the caller decides what follows.
            if (playInx + 1 == movie.Count)
            {
                MovieEnded = true;
                return;
            }
            MovieData nextMD = movie[playInx + 1];
            bool doneYet = false;

            // When elapsed time has also passed the next entry, the index moves by one: a
            // non-camera entry snaps the camera to its pose, while a cCamPos entry becomes the
            // start of a blend toward the entry after it.
            if (elapsedTime > nextMD.timeStamp)         // we are past the next entry too, so go to the next
            {
                playInx++;
                if (nextMD.type != cCamPos)             // Use new camera position if it is not interpolated
                {
                    Camera.cameraPosition = nextMD.cameraPosition;
                    Camera.leftrightRot = nextMD.leftrightRot;
                    Camera.updownRot = nextMD.updownRot;
                    Camera.UpdateViewMatrix();                  // Update camera's view, based on camera's position.
                    doneYet = true;
                }
                else
                {
                    curMD = nextMD;
                    nextMD = movie[playInx + 1];
                }
            }

            // Linear blend of position and both angles from curMD to nextMD: with curMD at 2 s,
            // nextMD at 4 s and 2.5 s elapsed, frac is 0.25, a quarter of the way along. Equal
            // timestamps fail the nextTime > presentTime check, which avoids dividing by zero and
            // leaves the camera at its last pose.
            if (!doneYet) // moving between two camera entries, so interpolate where the camera will be now
            {
                float presentTime = curMD.timeStamp;                    // in fractions of seconds
                float nextTime = nextMD.timeStamp;
                if (nextTime > presentTime)
                {
                    float frac = (elapsedTime - presentTime) / (nextTime - presentTime);

                    Vector3 vecPos = nextMD.cameraPosition - curMD.cameraPosition;
                    vecPos *= frac;

                    Camera.cameraPosition = curMD.cameraPosition + vecPos;
                    float flfrac = nextMD.leftrightRot - curMD.leftrightRot;
                    flfrac *= frac;
                    Camera.leftrightRot = curMD.leftrightRot + flfrac;

                    flfrac = nextMD.updownRot - curMD.updownRot;
                    flfrac *= frac;
                    Camera.updownRot = curMD.updownRot + flfrac;
                    Camera.UpdateViewMatrix();                  // Update camera's view, based on camera's position.
                }
            }
        }

        /// <summary>
        /// Saves the pattern of each garden poly among the 46 parts from polyBase+2 to polyBase+47
        /// in scan order, saves and then sets actionComplete on the six parts after FirstGizmo, and
        /// hides all polys.
        /// </summary>
        static private void SavePolyTextureSettingsAndInitialize(Level level)
        {
            origTextures.Clear();
            int inx;
            GamePart gp;
            for (inx = BotLogic.polyBase + 2; inx < BotLogic.polyBase + 48; inx++)
            {
                gp = level.GameParts[inx];
                if (gp.type == pt.gardenPoly)
                {
                    origTextures.Add(((Polyhedra)gp).texturePatterns);
                }
            }
            int gInx = -1;
            for (inx = GizmoPart.FirstGizmo + 1; inx < GizmoPart.FirstGizmo + 7; inx++)      // beginning of player bots
            {
                GamePart p = level.GameParts[inx];
                gInx++;
                saveBarups[gInx] = p.actionComplete;
                p.actionComplete = true;
            }
            HideAllPolys(level);
        }

        /// <summary>
        /// Reverses the save: the k-th garden poly found in the same range gets the k-th saved
        /// string, so the set and order of garden polys must stay the same between the two calls.
        /// Floating polys (gpRotate 1) are set to 2 with a distance of 0.
        /// </summary>
        static private void RestorePolyTextureSettings(Level level)
        {
            int saveVectorInx = -1;
            int inx;
            PolyGardenPart p;
            for (inx = BotLogic.polyBase + 2; inx < BotLogic.polyBase + 48; inx++)
            {
                p = (PolyGardenPart)level.GameParts[inx];
                if (p.type == pt.gardenPoly)
                {
                    saveVectorInx++;
                    p.texturePatterns = origTextures[saveVectorInx];
                    if (p.gpRotate == 1)
                    {
                        p.gpRotate = 2;
                        p.gpRotationDistance = 0;
                    }
                    TextureMgmt.IncrementTexture(1, inx, level);
                    TextureMgmt.IncrementTexture(-1, inx, level);
                }
            }
            int gInx = -1;
            for (inx = GizmoPart.FirstGizmo + 1; inx < GizmoPart.FirstGizmo + 7; inx++)      // beginning of player bots
            {
                GamePart p2 = level.GameParts[inx];
                gInx++;
                p2.actionComplete = saveBarups[gInx];
            }
        }

        /// <summary>
        /// Returns the part number of the garden poly nearest the camera among those whose pattern
        /// is not "z" and that are not outside a widened view frustum, or -1 when none qualifies
        /// within 100000 units.
        /// </summary>
        private static int FindNearestPoly(Matrix projectionMatrix, Level level)
        {
            // Make Frustrum huge
            Matrix pm = projectionMatrix;
            // Dividing the projection's x and y scale by 1.5 widens the field of view, so polys
            // near the screen edge still count.
            pm.M11 /= 1.5f;
            pm.M22 /= 1.5f;
            BoundingFrustum frustrum = new BoundingFrustum(Camera.viewMatrix * pm);

            Vector3 pos = Camera.cameraPosition;
            // Heights are truncated to multiples of 100 (250 becomes 200, -150 becomes -100), so
            // height differences within one band do not change which poly is nearest.
            pos.Y = 100 * (int)(pos.Y / 100f);
            float dist = 100000;
            int partInx = -1;
            ContainmentType cont;
            Vector3 mid;
            foreach (GamePart gp in level.GameParts)
            {
                if (gp.type == pt.gardenPoly && (((Polyhedra)gp).texturePatterns != "z"))
                {
                    cont = Geometric.FrustrumContainsOBBPoints(frustrum, gp.oBoundingBox);
                    if (cont != ContainmentType.Disjoint)
                    {
                        mid = gp.position1;
                        mid.Y = 100 * (int)(mid.Y / 100f);
                        float tryDist = Vector3.Distance(pos, mid);
                        if (tryDist < dist)
                        {
                            dist = tryDist;
                            // partNum is returned, and callers use it as an index into GameParts.
                            partInx = gp.partNum;
                        }
                    }
                }
            }
            return partInx;
        }

        /// <summary>
        /// Appends an entry with the current pose, the time since baseTime and MRstring1 as its
        /// string.
        /// </summary>
        static private void MakeMovieRecord(int mdType, int int1)
        {
            // A visibility change is bracketed by two cCamPos entries with the same pose, written
            // just before and just after it.
            if (mdType == cChgPolyVisibility)
                MakeMovieRecord(cCamPos, 0);
            MovieData md = new MovieData();
            md.type = mdType;
            md.timeStamp = (Global.timeNow) - baseTime;
            md.cameraPosition = Camera.cameraPosition;
            md.leftrightRot = Camera.leftrightRot;
            md.updownRot = Camera.updownRot;
            md.int1 = int1;
            md.string1 = MRstring1;

            movie.Add(md);

            if (mdType == cChgPolyVisibility)
                MakeMovieRecord(cCamPos, 0);
        }

        /// <summary>
        /// Appends an entry with a time and pose chosen by the caller; used to start the opening
        /// glide at time 0.
        /// </summary>
        static private void MakeFakeMovieRecord(int mdType, float timeStamp, Vector3 camPos, float lrRot, float udRot, int int1)
        {
            MovieData md = new MovieData();
            md.type = mdType;
            md.timeStamp = timeStamp;
            md.cameraPosition = camPos;
            md.leftrightRot = lrRot;
            md.updownRot = udRot;
            md.int1 = int1;
            md.string1 = "";
            movie.Add(md);
        }

        /// <summary>
        /// Shows every garden poly whose FigurePolyLevel is at most lev, resetting its pattern from
        /// texturePatternsC.
        /// </summary>
        private static void ShowLevelPolys(Level level, int lev)
        {
            int inx;
            GamePart gp;
            for (inx = BotLogic.polyBase + 2; inx < BotLogic.polyBase + 48; inx++)
            {
                gp = level.GameParts[inx];
                if (gp.type == pt.gardenPoly)
                {
                    if (TextureMgmt.FigurePolyLevel(((Polyhedra)gp).typeInx) <= lev)
                    {
                        String s = ((Polyhedra)gp).texturePatternsC;
                        // If the string contains '*', the star moves to the front: "ab*cd" becomes
                        // "*abcd", and any text after a second '*' is dropped.
                        if (s.Contains('*'))
                        {
                            String[] ss = s.Split('*');
                            s = "*" + ss[0] + ss[1];
                        }
                        ((Polyhedra)gp).texturePatterns = s;
                        TextureMgmt.IncrementTexture(1, inx, level);
                        TextureMgmt.IncrementTexture(-1, inx, level);
                    }
                }
            }
        }

        /// <summary>
        /// Gives every garden poly in the range the "*z" pattern and steps its texture once.
        /// </summary>
        private static void HideAllPolys(Level level)
        {
            int inx;
            GamePart gp;

            for (inx = BotLogic.polyBase + 2; inx < BotLogic.polyBase + 48; inx++)
            {
                gp = level.GameParts[inx];
                if (gp.type == pt.gardenPoly)
                {
                    ((Polyhedra)gp).texturePatterns = "*z";
                    TextureMgmt.IncrementTexture(1, inx, level);
                }
            }
        }
        /// <summary>
        /// True only on the frame a key goes from up to down; on success oldKeyState is
        /// overwritten, so later calls in the same frame return false even for other keys pressed
        /// at the same time.
        /// </summary>
        static bool KeyPressed(Keys keys)
        {
            if (Inputs.keyboardState.IsKeyDown(keys) && !oldKeyState.IsKeyDown(keys))
            {
                oldKeyState = Inputs.keyboardState;
                return true;
            }
            return false;
        }
    }
}
