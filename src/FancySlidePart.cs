/*
 * When the camera's bounding sphere overlaps this part's oriented box, the part starts a slide
 * from the camera's current position to position1 raised by eye height. It then moves the camera
 * along that straight line on each update until 0.8 units of Global.timeNow have passed. All slide
 * state is static, so every FancySlidePart instance shares a single slide in progress.
 * GamePlay.OnASlide is set on every update in which the camera overlaps the box.
 */
using Microsoft.Xna.Framework;     

namespace PolyWobble
{
    class FancySlidePart : GamePart
    {
        /// <summary>
        /// Static and public, so it is shared by all instances and visible to other code. If the
        /// camera stops overlapping mid-slide, Update does nothing and this flag stays set.
        /// </summary>
        static public bool SlidingNow = false;
        static Vector3 SlideStartPosition;
        static Vector3 SlideEndPosition;
        static float SlideStartTime;
        static float SlideEndTime;

        public void init(GamePartData part, Level level)
        {
            initfrom(part, level);
        }

        public override void Update(Matrix projectionMatrix)
        {
            Level level = Global.currentLevel;
            
            bool intersect = Geometric.OBBIntersectsSphere(this, Camera.cameraSphere);

            if (intersect)
            {
                GamePlay.OnASlide = true;
                float htOnSlide;
                if (!SlidingNow)
                {
					// Feet height above the last multiple of 100. For example, 237 gives 237 -
					// 2*100 = 37, which starts the slide, while 210 gives 10 and is ignored. The
					// cast truncates toward zero, so a negative height gives a negative remainder
					// and never starts a slide.
					htOnSlide = Camera.cameraPosition.Y - Global.eyeHeight - (int)((Camera.cameraPosition.Y - Global.eyeHeight) / 100.0f) * 100;
					if (htOnSlide < 25.0f) return; //alright...a slow start ;^)
                }

                if (!SlidingNow)
                {
                    SlideStartTime = Global.timeNow;
                    SlideEndTime = Global.timeNow + 0.8f;
                    SlideStartPosition = Camera.cameraPosition;
					SlideEndPosition = position1;
					// The camera sits eyeHeight above the feet, so the target is raised by the
					// same amount.
					SlideEndPosition.Y += Global.eyeHeight;                  
                    SlidingNow = true;
                    Sounds.PlaySoundOnce(Sounds.cSlideDown);  //SlideDown
                }

                // The camera is left at its last set position. If it still overlaps the box, a new
                // slide can begin on the next update once the height check passes.
                if (Global.timeNow >= SlideEndTime)
                {
                    SlidingNow = false;
                    return;
                }


                // Fraction of the slide done, from 0 up to just under 1. For example, 0.4 after
                // the start gives 0.4 / 0.8 = 0.5.
                float d = (Global.timeNow - SlideStartTime) / (SlideEndTime - SlideStartTime);


                // Linear interpolation: start + (end - start) * d.
                Vector3 pos = Vector3.Subtract(FancySlidePart.SlideEndPosition, SlideStartPosition);
                pos = Vector3.Multiply(pos, d);
                pos = Vector3.Add(FancySlidePart.SlideStartPosition, pos);

                Camera.setCameraPos(pos);
            }
        }
    }
}
