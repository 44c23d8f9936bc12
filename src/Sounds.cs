/*
 * Wraps the XACT audio engine for sound effects and spoken comments, and MediaPlayer for
 * background music. LoadContent must run first, since it builds the engine, both banks, the songs
 * and the id-to-cue-name table that every other method reads. Update is meant to be called every
 * frame: it steps a music fade set up by SetupMusicFade and advances the XACT engine. Effects play
 * by cue name or by integer id, while queued comments play one at a time through soundPlaying, the
 * next starting only after the current one finishes.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using System.Collections.Generic;


namespace PolyWobble
{
    static class Sounds
    {

        /// <summary>
        /// Integer sound ids used as indexes into cueNames; the values need not follow declaration
        /// order (cLockTryProgress is 12), they only have to stay below the array length of 25.
        /// </summary>
        public static int cAntChase = 1;
        public static int cFly = 2;
        public static int cGateMove = 3;
        public static int cHit = 4;
        public static int cKeyCatch = 5;
        public static int cKeyFly = 6;
        public static int cLockTryEnd = 7;
        public static int cLockTryProgress = 12;
        public static int cPickupPoly = 8;
        public static int cPlateDown = 9;
        public static int cSlideDown = 10;
        public static int cWallMove = 11;
        public static int cSteerToPoly = 13;

        /// <summary>
        /// Only the slots named by the id fields get a name in LoadContent; slot 0 and slots 14 to
        /// 24 stay null.
        /// </summary>
        private static string[] cueNames = new string[25];
    
        /// <summary>
        /// First-in, first-out list of cue names waiting to be spoken by PlayQueuedComments.
        /// </summary>
        public static List<string> queuedComments = new List<string>();

        public static AudioEngine audioEngine;
        public static WaveBank waveBank;
        public static SoundBank soundBank;
        /// <summary>
        /// Cue of the comment most recently started from the queue; it is kept after it finishes,
        /// so callers test IsPlaying rather than null.
        /// </summary>
        public static Cue soundPlaying;

        public static bool noMusic = false;
        public static float musicVolume = 0.25f;
        public static int lastMusicPlayed = 0;

        public static bool noSounds = false;
        public static float soundsVolume = 0.8f;

        public static bool noSpeech = false;
        public static float speechVolume = 0.9f;

        /// <summary>
        /// Reused as a scratch holder by every category setter, so after a call it holds whichever
        /// category was set last, not necessarily music.
        /// </summary>
        public static AudioCategory musicCategory;

        public static bool FadeoutMusic = false;
        /// <summary>
        /// Fade state filled by SetupMusicFade: FadeTime is the next step time, FadeIncrement the
        /// seconds between steps, FadeEnd the time the song stops, and FadeAmount the volume
        /// removed per step.
        /// </summary>
        private static float FadeTime = 0;
        private static float FadeIncrement = 0;
        private static float FadeEnd = 0;
        private static float FadeAmount = 0;

        /// <summary>
        /// Indexed directly by PlayMusic, so valid song numbers are 0 to 3.
        /// </summary>
        private static Song[] song = new Song[4];

        public static void LoadContent(ContentManager mContent)
        {
            // The banks take the engine as an argument, so the engine has to be created first.
            audioEngine = new AudioEngine(@"Content/Audio/GameAudio.xgs");
            waveBank = new WaveBank(audioEngine, @"Content/Audio/myWaveBank.xwb");
            soundBank = new SoundBank(audioEngine, @"Content/Audio/mySoundBank.xsb");

            
            song[0] = mContent.Load<Song>("Audio/dncefool");
            song[1] = mContent.Load<Song>("Audio/nazca");
            song[2] = mContent.Load<Song>("Audio/ffsbat");
            song[3] = mContent.Load<Song>("Audio/birdsong2");
        
            
            // Each id field picks the slot for its name, so the order of these assignments does
            // not matter.
            cueNames[cAntChase] = "antChase";
            cueNames[cFly] = "fly";
            cueNames[cGateMove] = "gateMove";
            cueNames[cHit] = "hit";
            cueNames[cKeyCatch] = "keyCatch";
            cueNames[cKeyFly] = "keyFly";
            cueNames[cLockTryEnd] = "lockTryEnd";

            cueNames[cPickupPoly] = "pickupPoly";
            cueNames[cPlateDown] = "plateDown";
            cueNames[cSlideDown] = "slidDown";
            cueNames[cWallMove] = "wallMove";
            cueNames[cLockTryProgress] = "lockTryProgress";
            cueNames[cSteerToPoly] = "steerToPoly";
        }
        public static void Update()
        {
            if(FadeoutMusic)
            {
                // While fading with music off past the first level, the fade is just cleared.
                // Otherwise, past the end time, the song stops. Before that, the volume drops one
                // step each time the next step time is reached.
                if (noMusic && Global.LevelInx > 0)
                    FadeoutMusic = false;
                else if (Global.TotalElapsedTime > FadeEnd)
                {
                    FadeoutMusic = false;
                    MediaPlayer.Stop();
                }
                else if(Global.TotalElapsedTime> FadeTime)
                {
                    // With the values from SetupMusicFade, each half-second step removes volume /
                    // (2 × duration), so the volume reaches about zero as FadeEnd arrives.
                    MediaPlayer.Volume-=FadeAmount;
                    FadeTime = FadeTime + FadeIncrement;
                }

            }
            // Runs whether or not a fade is active, so the XACT cues keep advancing every frame.
            audioEngine.Update();
        }


        /// <summary>
        /// Appends the index as text to the base name, so "X" with 3 fetches cue "X3". Returns null
        /// when sounds are off, and callers pass that straight to StopSound and the other helpers,
        /// which ignore null.
        /// </summary>
        public static Cue PlaySound(string playThis, int inx)
        {
            if (noSounds)
                return null;
            Cue cue = soundBank.GetCue(playThis + inx.ToString());
            cue.Play();
            return cue;
        }
        /// <summary>
        /// Unlike the other overloads, this one still plays while sounds are off if
        /// RecordPlay.MoviePlaying is true.
        /// </summary>
        public static Cue PlaySound(string playThis)
        {
            if (noSounds && RecordPlay.MoviePlaying == false)
                return null;
            Cue cue = soundBank.GetCue(playThis);
            cue.Play();
            return cue;
        }
        /// <summary>
        /// An id with no mapped name returns null instead of reaching GetCue; an id outside 0 to 24
        /// throws IndexOutOfRangeException.
        /// </summary>
        public static Cue PlaySound(int playThis)
        {
            if (noSounds)
                return null;
            if (cueNames[playThis] == null)
                return null;
            Cue cue = soundBank.GetCue(cueNames[playThis]);
            cue.Play();
            return cue;
        }
        /// <summary>
        /// Only records the name; nothing is heard until PlayQueuedComments picks it up.
        /// </summary>
        public static void AddToQueuedComments(string playThis, int inx)
        {
            queuedComments.Add(playThis + inx.ToString());
        }
        /// <summary>
        /// Stopping the current comment as well as emptying the queue makes speech end at once;
        /// soundPlaying stays set but no longer playing, so the next queued comment can start.
        /// </summary>
        public static void ClearQueuedComments()
        {
            if (soundPlaying != null)
            {
                soundPlaying.Stop(AudioStopOptions.Immediate);
            }
            queuedComments.Clear();
        }
        /// <summary>
        /// Meant to be polled, and it starts at most one comment per call. The name is removed
        /// before GetCue, so a cue that fails is dropped by the empty catch and the queue moves on
        /// instead of retrying it.
        /// </summary>
        public static void PlayQueuedComments()
        {
            if ((soundPlaying == null || soundPlaying.IsPlaying == false) && queuedComments.Count > 0)
            {
                string nextComment = queuedComments[0];
                queuedComments.RemoveAt(0);
                try
                {
                    soundPlaying = soundBank.GetCue(nextComment);
                    soundPlaying.Play();
                }
                catch { }
            }
        }


        /// <summary>
        /// Fire-and-forget through PlayCue: no Cue comes back, so this sound can't be stopped or
        /// paused later.
        /// </summary>
        public static void PlaySoundOnce(int playThis)
        {
            if (noSounds)
                return;
            soundBank.PlayCue(cueNames[playThis]);
        }

        public static void StopSound(Cue cue)
        {
            // Null cues come from PlaySound while sounds were off, so callers don't need their own
            // check.
            if (noSounds || cue == null)
                return;
            cue.Stop(AudioStopOptions.Immediate);
        }

        public static void PauseSound(Cue cue)
        {
            if (noSounds || cue == null)
                return;
            // Any exception thrown by Pause is discarded.
            try { cue.Pause(); }
            catch {
                 }
        }

        public static void ResumeSound(Cue cue)
        {
            if (noSounds || cue == null)
                return;
             try { cue.Resume(); }
            catch { }

        }
        /// <summary>
        /// Returns a fresh cue for a fixed name without playing it.
        /// </summary>
        public static Cue GetDummyCue()
        {
            return (soundBank.GetCue("Tetrahedron1"));
        }

        public static void PlayMusic(int which)
        {
            // lastMusicPlayed is stored before the editor check, so it still changes when the part
            // editor stops the song from playing.
            if (Global.MakingMovie)
                return;
            Sounds.FadeoutMusic = false;
            lastMusicPlayed = which;
            if (LevelEdit.ShowPartEditor) return;
            MediaPlayer.IsRepeating = true;
            MediaPlayer.Play(song[which]);
            // Per-song scaling of musicVolume: with the default 0.25, song 1 plays at 0.0625, song
            // 3 at 0.5 and the others at 0.25.
            float adjVol = 1;
            if (which == 1) adjVol = 0.25f;
            if (which == 3) adjVol = 2f;
            MediaPlayer.Volume = Sounds.musicVolume*adjVol;
        }

        public static void StopMusic()
        {
            if (LevelEdit.ShowPartEditor) return;
            if (noMusic) return;
            MediaPlayer.Stop();
        }

        public static float MusicPosition()
        {
            // Position of the current MediaPlayer song, in seconds.
            return (float)MediaPlayer.PlayPosition.TotalSeconds;
        }

        public static void SetMusicVolume(float val)
        {
            MediaPlayer.Volume = val;
        }

        public static void SetSoundsVolume()
        {
            musicCategory = audioEngine.GetCategory("Sounds");
            musicCategory.SetVolume(soundsVolume);
        }
        public static void SetRobotsVolume(float vol)
        {
            musicCategory = audioEngine.GetCategory("Robots");
            musicCategory.SetVolume(vol);
        }

        public static void SetSpeechVolume()
        {
            // One speech volume is applied to all three categories.
            musicCategory = audioEngine.GetCategory("Comments");
            musicCategory.SetVolume(speechVolume);
            musicCategory = audioEngine.GetCategory("Polyhedra");
            musicCategory.SetVolume(speechVolume);
            musicCategory = audioEngine.GetCategory("Tours");
            musicCategory.SetVolume(speechVolume);
        }

        /// <summary>
        /// Example: a 4-second fade at volume 0.5 sets FadeEnd to now + 4 and steps every 0.5 s,
        /// each removing 0.5 / (2 × 4) = 0.0625; eight steps bring the volume to 0 before Update
        /// stops the song.
        /// </summary>
        internal static void SetupMusicFade(float fadeDurationInSeconds)
        {
            const float numInxsIncrements = 2;
            Sounds.FadeoutMusic = true;
            Sounds.FadeEnd = Global.TotalElapsedTime + fadeDurationInSeconds;
            FadeIncrement = 1f / numInxsIncrements;
            FadeAmount = MediaPlayer.Volume / (numInxsIncrements * fadeDurationInSeconds);
            Sounds.FadeTime = Global.TotalElapsedTime + FadeIncrement;
        }

        /// <summary>
        /// The player and robot cues are stopped even when level is null; only the per-part loop
        /// needs a level.
        /// </summary>
        public static void StopAllCuedSounds(Level level)
        {
            if (GamePlay.PlayerCue != null)
                Sounds.StopSound(GamePlay.PlayerCue);
            if (RobotPart.RobotCue != null)
                Sounds.StopSound(RobotPart.RobotCue);

            if (level == null) return;
            foreach (GamePart part in level.GameParts)
            {
                // Part cues are stopped directly rather than through StopSound, so they are
                // stopped even while noSounds is set.
                if (part.cue != null)
                    part.cue.Stop(AudioStopOptions.Immediate);
            }
        }

        public static void PauseAllCuedSounds(Level level)
        {
            if (GamePlay.PlayerCue != null)
                Sounds.PauseSound(GamePlay.PlayerCue);
            if (RobotPart.RobotCue != null)
                Sounds.PauseSound(RobotPart.RobotCue);

            if (level == null) return;
            // Each part's Pause is wrapped separately, so one failing cue doesn't keep the rest
            // from pausing.
            foreach (GamePart part in level.GameParts)
            {
                if (part.cue != null)
                    try { part.cue.Pause(); }
                    catch { }
            }
        }

        public static void ResumeAllCuedSounds(Level level)
        {
            if (GamePlay.PlayerCue != null)
                Sounds.ResumeSound(GamePlay.PlayerCue);
            if (RobotPart.RobotCue != null)
                Sounds.ResumeSound(RobotPart.RobotCue);

            if (level == null) return;
            // Part cues are resumed without a try, so an exception from Resume reaches the caller.
            foreach (GamePart part in level.GameParts)
            {
                if (part.cue != null)
                    part.cue.Resume();
            }
        }
    }
}
