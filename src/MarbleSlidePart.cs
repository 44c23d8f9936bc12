/*
 * The slide starts only when three checks pass. The camera sphere overlaps the box, the feet are
 * exactly 100 above floorHeight, and the camera's height has moved by no more than 3 since the
 * last frame. The camera is then moved in a straight line over 0.8 time units toward position2
 * raised by eye height. When the time is up it jumps to polyThirdPos, also raised by eye height.
 * Slide state is static and shared by all MarbleSlidePart instances, kept apart from
 * FancySlidePart's.
 */
using Microsoft.Xna.Framework;

namespace PolyWobble
{
    class MarbleSlidePart : GamePart
    {
        static public bool SlidingNow = false;
        static Vector3 SlideStartPosition;
        static Vector3 SlideEndPosition;
        static float SlideStartTime;
        static float SlideEndTime;
        /// <summary>
        /// Landing point copied from the part data in init. Its Y is the floor height, and eye
        /// height is added when it is used.
        /// </summary>
        public Vector3 polyThirdPos;

        public void init(GamePartData part, Level level)
        {
            initfrom(part, level);
            polyThirdPos = part.polyThirdPos;
        }

        public override void Update(Matrix projectionMatrix)
        {
            BoundingSphere cameraSphere = new BoundingSphere(Camera.cameraPosition, 1.0f);

            bool intersect = Geometric.OBBIntersectsSphere(this, cameraSphere);
            if (!intersect)
            {
                return;
            }

            GamePlay.OnASlide = true;


            if (!SlidingNow)
            {
                // This is an exact float comparison, so the feet must sit precisely one 100-unit
                // level above the slide base. For example, floorHeight 200 needs Camera Y = 300 +
                // eyeHeight.
                if ((Camera.cameraPosition.Y - Global.eyeHeight - 100.0f) != floorHeight)
                {
                    return;
                }


                // Reject climbing up to the slide, but allow "fine"
                // height adjustments.
                if (System.Math.Abs(Camera.cameraPosition.Y - Camera.oldCameraPosition.Y) > 3.0f)
                {
                    return;
                }
            }

            if (!SlidingNow)
            {
                SlideStartTime = Global.timeNow;
                SlideEndTime = Global.timeNow + 0.8f;
                SlideStartPosition = Camera.cameraPosition;
                
                SlideEndPosition = position2;
                SlideEndPosition.Y += Global.eyeHeight;

                SlidingNow = true;

                Sounds.PlaySoundOnce(Sounds.cSlideDown);
            }


            if (Global.timeNow >= SlideEndTime)
            {
                SlidingNow = false;

                Camera.setCameraPos(polyThirdPos);
                // Reads back the Y just set from polyThirdPos and adds eye height to it.
                Camera.setCameraPosY(Camera.cameraPosition.Y+Global.eyeHeight);
                // Syncing the old position means the jump counts as no movement, so the 3.0 climb
                // check on a later start sees zero change.
                Camera.oldCameraPosition = Camera.cameraPosition;
                return;
            }


            // Elapsed fraction; halfway through, 0.4 / 0.8 gives 0.5.
            float percent = (Global.timeNow - SlideStartTime) / (SlideEndTime - SlideStartTime);


            // Linear interpolation: start + (end - start) * percent.
            Vector3 pos = Vector3.Subtract(MarbleSlidePart.SlideEndPosition, SlideStartPosition);
            pos = Vector3.Multiply(pos, percent);
            pos = Vector3.Add(MarbleSlidePart.SlideStartPosition, pos);

            Camera.setCameraPos(pos);
        }
    }

}
