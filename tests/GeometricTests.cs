/*
 * Checks the game's geometry helpers against hand-worked numbers. It covers oriented boxes built
 * from a loaded model and a part's scale, yaw, position and box adjustments, and the sphere and
 * frustum tests made on those boxes. It also covers angle wrapping, line crossing, landscape
 * height at a level's edge and time formatting. Every test shares the one running game from the
 * "game" collection, which supplies the content manager for the model and, for the landscape test,
 * a loaded Flatlands level. BoxedPart is the common fixture, so its size and place underlie the
 * expected results of the box and frustum facts.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Xunit;

namespace PolyWobble.Tests
{
    /// <summary>
    /// The geometry every collision, key, lock, slide and clock rests on.
    /// </summary>
    [Collection("game")]
    public class GeometricTests
    {
        /// <summary>
        /// The shared driver, passed in by xUnit from the "game" collection fixture; only its
        /// content manager and level opener are used here.
        /// </summary>
        readonly GameDriver game;

        public GeometricTests(GameDriver game) { this.game = game; }

        internal GamePart BoxedPart(float yaw)
        {
            // The placeholder model is a unit cube, so this part is a 10-unit box at (100, 0, -100).
            StopperPart part = new StopperPart();
            part.scale1 = new Vector3(10);
            part.rotation1 = new Vector3(0, yaw, 0);
            part.position1 = new Vector3(100, 0, -100);
            // The adjustment scale of one keeps the hit box the size of the scaled model, so the
            // half-width along each axis before turning is 5.
            part.adjustBoundingBoxScale = Vector3.One;
            // The part's own boxes (oBoundingBox, oBoundingBoxPhysical, xyCenter) are read from
            // what this returns.
            return Geometric.CreateOrientedBoundingBox(game.Game.Content.Load<Model>("Models\\post"), part);
        }

        [Fact]
        public void CameraSphereHitsTheRotatedBoxOnlyInsideIt()
        {
            // Turned by 45 degrees, the box points its corners along X and Z.
            GamePart part = BoxedPart(MathHelper.PiOver4);
            // Along X the turned box reaches 5 * sqrt(2) from its centre, past an unturned box's 5.
            Assert.True(Geometric.OBBIntersectsSphere(part, new BoundingSphere(new Vector3(106, 0, -100), 0.1f)));
            // The unturned box's corner region is outside the turned one.
            Assert.False(Geometric.OBBIntersectsSphere(part, new BoundingSphere(new Vector3(105.5f, 0, -94.5f), 0.1f)));
            // A point 4.5 off the centre on both X and Z lies inside the unturned box, whose
            // half-width is 5. The turned box has no room for the 5.5, 5.5 point just above, whose
            // distance along its turned axes is about 7.8. The 0.1 radius is too small to change
            // any of the three results.
            Assert.True(Geometric.OBBIntersectsSphere(BoxedPart(0), new BoundingSphere(new Vector3(104.5f, 0, -95.5f), 0.1f)));
        }

        [Fact]
        public void BoxAdjustmentScalesAndMovesTheHitBox()
        {
            StopperPart part = new StopperPart();
            part.scale1 = Vector3.One;
            part.adjustBoundingBoxScale = new Vector3(1, 4, 1);
            part.adjustBoundingBoxPosition = new Vector3(0, -2, 0);
            Geometric.CreateOrientedBoundingBox(game.Game.Content.Load<Model>("Models\\post"), part);
            // Scaling Y by 4 turns the unit model's -0.5 to 0.5 into -2 to 2, and the -2 offset
            // moves that to -4 to 0; X and Z stay at plus or minus 0.5.
            Assert.Equal(new BoundingBox(new Vector3(-0.5f, -4, -0.5f), new Vector3(0.5f, 0, 0.5f)), part.deRotatedOBB);
            // The physical box, used for culling, keeps the model's own size.
            Assert.Equal(0.5f, part.oBoundingBoxPhysical.corner[0].Y, 3);
        }

        [Fact]
        public void FrustumSeesAllSomeOrNoneOfTheBox()
        {
            GamePart part = BoxedPart(0);
            Matrix projection = Matrix.CreatePerspectiveFieldOfView(MathHelper.PiOver4, 1, 1, 1000);
            // From Z 0 looking straight at the box, the 45 degree view is about 40 units either
            // side of centre at 95 away, so the whole 10-unit box fits.
            BoundingFrustum looking = new BoundingFrustum(Matrix.CreateLookAt(new Vector3(100, 0, 0), new Vector3(100, 0, -100), Vector3.Up) * projection);
            // From X 112, 15 units in front of the box and looking down -Z, the view's left edge
            // at the box's far face (Z -105, 25 away) is near X 101.6. The corners at X 105 are in
            // and those at X 95 are out, so the box is cut.
            BoundingFrustum edge = new BoundingFrustum(Matrix.CreateLookAt(new Vector3(112, 0, -80), new Vector3(112, 0, -180), Vector3.Up) * projection);
            // Looking toward +Z puts the box behind the camera.
            BoundingFrustum away = new BoundingFrustum(Matrix.CreateLookAt(new Vector3(100, 0, 0), new Vector3(100, 0, 100), Vector3.Up) * projection);
            Assert.Equal(ContainmentType.Contains, Geometric.FrustrumContainsOBBPoints(looking, part.oBoundingBox));
            Assert.Equal(ContainmentType.Intersects, Geometric.FrustrumContainsOBBPoints(edge, part.oBoundingBox));
            Assert.Equal(ContainmentType.Disjoint, Geometric.FrustrumContainsOBBPoints(away, part.oBoundingBox));
            // The physical-box check must agree with the point test: the partly seen box counts as
            // visible and the box behind does not.
            Assert.True(Geometric.OBBInFrustrum(edge, part.oBoundingBoxPhysical, part.xyCenter));
            Assert.False(Geometric.OBBInFrustrum(away, part.oBoundingBoxPhysical, part.xyCenter));
        }

        [Fact]
        public void AnglesWrapAndTurnTheShortWay()
        {
            // -0.5 wraps up by a full turn and 7 wraps down by one, bringing both into 0 to 2π.
            Assert.Equal(MathHelper.TwoPi - 0.5f, Geometric.FixRadianAngle(-0.5f), 4);
            Assert.Equal(7f - MathHelper.TwoPi, Geometric.FixAngle(7f), 4);
            // From 0.1 to 6.2 the short way is a small turn the negative way, across zero.
            Assert.Equal(6.2f - 0.1f - MathHelper.TwoPi, Geometric.acuteDifference(0.1f, 6.2f), 4);
            // With no zero crossing the difference is simply the second angle minus the first.
            Assert.Equal(1f, Geometric.acuteDifference(2f, 3f), 4);
            // The camera at yaw 0 looks down -Z, and at yaw pi/2 toward -X.
            Assert.Equal(0f, Geometric.YAngleTo(Vector3.Zero, new Vector3(0, 0, -10)), 4);
            // The target's Y of 5 does not enter the yaw; only X and Z count.
            Assert.Equal(MathHelper.PiOver2, Geometric.YAngleTo(Vector3.Zero, new Vector3(-10, 5, 0)), 4);
        }

        [Fact]
        public void MoveCrossesTheSlideDiagonalOnlyWhereTheyMeet()
        {
            // LinesCross writes the meeting point through this ref argument, as (X, Z).
            Vector2 crossing = new Vector2();
            Vector3 ur = new Vector3(100, 0, -100), ll = new Vector3(0, 0, 0);
            // The move from (60, -40) to (40, -60) runs across the diagonal from (100, -100) to
            // the origin, where Z equals -X, and meets it at X 50, Z -50.
            Assert.True(Geometric.LinesCross(new Vector3(60, 0, -40), new Vector3(40, 0, -60), ur, ll, ref crossing));
            Assert.Equal(new Vector2(50, -50), crossing);
            // Both ends of this shorter move have X + Z above zero, on the same side of the
            // diagonal, so there is no crossing.
            Assert.False(Geometric.LinesCross(new Vector3(60, 0, -40), new Vector3(55, 0, -45), ur, ll, ref crossing));
        }

        [Fact]
        public void LandscapeEndsAtItsFarEdge()
        {
            // Only the landscape is needed, so the intro is not played.
            game.OpenLevel("Flatlands", false);
            // Flatlands is 30 tiles of 100 a side, from X 0 to 3000 and Z 0 to -3000.
            float ground = Landscape.LandscapeHeight(new Vector3(1500, 35, -1500));
            // One unit short of the far corner still reads the same ground height as the middle.
            Assert.Equal(ground, Landscape.LandscapeHeight(new Vector3(2999, 35, -2999)));
            Assert.False(Landscape.outOfBounds);
            // X 3000 is already past the edge, so the edge is exclusive; the height there reads
            // -333 and outOfBounds is set.
            Assert.Equal(-333f, Landscape.LandscapeHeight(new Vector3(3000, 35, -1500)));
            Assert.True(Landscape.outOfBounds);
            // The Z edge at -3000 gives the same out-of-bounds height.
            Assert.Equal(-333f, Landscape.LandscapeHeight(new Vector3(1500, 35, -3000)));
        }

        [Fact]
        public void TimesShowWholeMinutesAndSeconds()
        {
            // Seconds are truncated, not rounded: 75.9 s is 1 minute 15, and 42.3 s shows as 0:42.
            Assert.Equal("1:15", Geometric.FormatTime(75.9f));
            Assert.Equal("0:42", Geometric.FormatTime(42.3f));
            // 725 s is 12 minutes 5 seconds; the seconds take two digits and the minutes are not
            // padded.
            Assert.Equal("12:05", Geometric.FormatTime(725));
        }
    }
}
