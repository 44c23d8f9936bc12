/*
 * Loads a bitmap, converts it into the Landscape.stairData grid and adds a marble stairs part for
 * each cell of value 1 and a slide part for each cell of value 2. Each part faces the neighbouring
 * cell whose landscape height is exactly 100 higher. Level index and a running count pick the
 * model and any special stair type. After each part is added, its grid cell is overwritten with
 * the part's bottom height plus 100. Landscape.IgnoreStairSlideHeights is set at the start and
 * never cleared in this method.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;

namespace PolyWobble
{
    static class StairsAndSlides
    {
        public static void AddBMPStairsAndSlides(string BMPname, ContentManager Content, Level level)
        {
            Landscape.IgnoreStairSlideHeights = true;

            // Load BMP file describing the stairs and slides.
            Microsoft.Xna.Framework.Graphics.Texture2D texture = Content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>(BMPname);
            // The out arguments write the grid and its size straight into Landscape's static
            // fields.
            Landscape.CollectStairDataFromBMP(texture, out Landscape.stairData, out Landscape.stairDataWidth, out Landscape.stairDataHeight);

            GamePartData part;
            int numStairs = 0;
            int numSlides = 0;

            // Columns run on the outside and rows inside. numStairs therefore counts cells in this
            // scan order, so the level-specific numbers below depend on it.
            for (int x = 0; x < Landscape.stairDataWidth; x++)
            {
                for (int z = 0; z < Landscape.stairDataHeight; z++)
                {
                    int p = Landscape.stairData[x, z];

                    if (p != 0)
                    {
                        // Grid cell to world centre, with rows mapped to negative Z. For example,
                        // x = 3 and z = 2 give (250, -250).
                        int xpos = x * 100 - 50;
                        int zpos = -z * 100 - 50;
                        if (p == 1) // Stairs
                        {
                            numStairs++;
                            part = new GamePartData();

                            float rotationY = 0.0f;
                            float xd = 0, zd = 0;
                            float bottomH = Landscape.LandscapeHeight2(new Vector3(xpos, 0, zpos));
                            float topH = Landscape.LandscapeHeight2(new Vector3(xpos + 100, 0, zpos));
                            float lowH = Landscape.LandscapeHeight2(new Vector3(xpos - 100, 0, zpos));
                            // The cell ahead must be exactly 100 higher, and the cell behind must
                            // be level or exactly 100 lower. For example, bottomH 200, +X 300 and
                            // -X 200 give rotation 0 and zd = -1, so position2 sits at X - 50,
                            // which MarbleStairsPart reads as a rise with growing X.
                            if ((topH - bottomH) == 100 && (bottomH - lowH == 0 || bottomH - lowH == 100))
                            {
                                rotationY = MathHelper.ToRadians(0.0f);
                                zd = -1;
                            }
                            else
                            {
                                topH = Landscape.LandscapeHeight2(new Vector3(xpos, 0, zpos + 100));
                                lowH = Landscape.LandscapeHeight2(new Vector3(xpos, 0, zpos - 100));
                                // A rise toward +Z gives 270° and xd = -1, so position2 sits at Z
                                // - 50 and the stairs climb with growing Z.
                                if ((topH - bottomH) == 100 && (bottomH - lowH == 0 || bottomH - lowH == 100))
                                {
                                    rotationY = MathHelper.ToRadians(270);
                                    xd = -1;
                                }
                                else
                                {
                                    topH = Landscape.LandscapeHeight2(new Vector3(xpos - 100, 0, zpos));
                                    lowH = Landscape.LandscapeHeight2(new Vector3(xpos + 100, 0, zpos));
                                    // A rise toward -X gives 180° and zd = 1, so position2 sits at
                                    // X + 50.
                                    if ((topH - bottomH) == 100 && (bottomH - lowH == 0 || bottomH - lowH == 100))
                                    {
                                        rotationY = MathHelper.ToRadians(180);
                                        zd = 1;
                                    }
                                    else
                                    {
                                        // Any cell that fails all three checks falls back to 90°
                                        // with xd = 1, whether or not the landscape rises that
                                        // way.
                                        rotationY = MathHelper.ToRadians(90);
                                        xd = 1;
                                    }
                                }
                            }

                            part.name = "MARBLESTAIRS" + numStairs.ToString();
                            part.position1 = new Vector3(xpos, bottomH, zpos);
                            part.rotation1 = new Vector3(0.0f, rotationY, 0.0f);
                            part.scale1 = new Vector3(8.45f, 8.35f, 27.66257f);
                            part.floorHeight = bottomH;
                            part.adjustBoundingBoxScale = new Vector3(1.28f, 1.62f, 0.4f);
                            part.adjustBoundingBoxPosition = new Vector3(0, 0, 0);
                            // Offset 50 from the centre, on the low edge, opposite the rise.
                            // MarbleStairsPart takes the climb direction from this point.
                            part.position2 = new Vector3(xpos + zd * 50, bottomH, zpos + xd * 50);
                            // No case sets xFile for other level indices.
                            switch (Global.LevelInx)
                            {
                            case 2:
                                part.xFile = "ruinStarDark";
                                break;
                            case 4:
                                part.xFile = "brickStar";
                                // On level 4 the twelfth stair found in scan order becomes a
                                // two-set flight with a larger box, and the thirteenth is set to
                                // Skip, so its Update returns at once.
                                if (numStairs == 12)
                                {
                                    part.stairType = StairType.NorthLow2Sets;
                                    part.adjustBoundingBoxScale = new Vector3(2.22f, 2.49f, 0.4f);
                                    part.adjustBoundingBoxPosition = new Vector3(200-152.46f, 0, 0);
                                }
                                else if (numStairs == 13)
                                {
                                    part.stairType = StairType.Skip;
                                }
                                break;
                            case 5:
                                part.xFile = "ruinStar2";
                                if (numStairs == 3)
                                {
                                    // On level 5 the third and fourth stairs become 3-set flights
                                    // with box shifts of +100 and -100 in Z, and stairs 1, 2, 5
                                    // and 6 are set to Skip.
                                    part.stairType = StairType.WestLow3Sets;
                                    part.adjustBoundingBoxScale = new Vector3(3.21f, 3.61f, 0.4f);
                                    part.adjustBoundingBoxPosition = new Vector3(0, 0, 100);
                                }
                                else if (numStairs == 4)
                                {
                                    part.stairType = StairType.EastLow3Sets;
                                    part.adjustBoundingBoxScale = new Vector3(3.21f, 3.61f, 0.4f);
                                    part.adjustBoundingBoxPosition = new Vector3(0, 0, -100);
                                }
                                else if (numStairs == 1 || numStairs == 2 || numStairs == 5 || numStairs == 6)
                                {
                                    part.stairType = StairType.Skip;
                                }
                                break;
                            }

                            level.AddAGamePart(part);
                            // The cell is overwritten only after the part is built. The check
                            // below uses the local copy p, so this write does not affect the slide
                            // test in this pass.
                            Landscape.stairData[x, z] = (int)bottomH + 100;
                        }

                        // Slides find their direction with the same neighbour-height probes as
                        // stairs.
                        if (p == 2) // Slide
                        {
                            numSlides++;
                            part = new GamePartData();

                            float rotationY = 0.0f;
                            float xd = 0, zd = 0;
                            float bottomH = Landscape.LandscapeHeight2(new Vector3(xpos, 0, zpos));
                            float topH = Landscape.LandscapeHeight2(new Vector3(xpos + 100, 0, zpos));
                            float lowH = Landscape.LandscapeHeight2(new Vector3(xpos - 100, 0, zpos));
                            if ((topH - bottomH) == 100 && (bottomH - lowH == 0 || bottomH - lowH == 100))
                            {
                                rotationY = MathHelper.ToRadians(0.0f);
                                zd = -1;
                            }
                            else
                            {
                                topH = Landscape.LandscapeHeight2(new Vector3(xpos, 0, zpos + 100));
                                lowH = Landscape.LandscapeHeight2(new Vector3(xpos, 0, zpos - 100));
                                if ((topH - bottomH) == 100 && (bottomH - lowH == 0 || bottomH - lowH == 100))
                                {
                                    rotationY = MathHelper.ToRadians(270);
                                    xd = -1;
                                }
                                else
                                {
                                    topH = Landscape.LandscapeHeight2(new Vector3(xpos - 100, 0, zpos));
                                    lowH = Landscape.LandscapeHeight2(new Vector3(xpos + 100, 0, zpos));
                                    if ((topH - bottomH) == 100 && (bottomH - lowH == 0 || bottomH - lowH == 100))
                                    {
                                        rotationY = MathHelper.ToRadians(180);
                                        zd = 1;
                                    }
                                    else
                                    {
                                        rotationY = MathHelper.ToRadians(90);
                                        xd = 1;
                                    }
                                }
                            }

                            part.name = "MARBLESLIDE" + numSlides.ToString();
                            // Every level uses the same slide model.
                            part.xFile = "ruinSlid";
                            part.position1 = new Vector3(xpos, bottomH, zpos);
                            part.rotation1 = new Vector3(0.0f, rotationY, 0.0f);
                            part.scale1 = new Vector3(8.45f, 8.35f, 27.66257f);
                            part.floorHeight = bottomH;
                            part.adjustBoundingBoxScale = new Vector3(1.28f, 1.62f, 0.4f);
                            part.adjustBoundingBoxPosition = new Vector3(0, 0, 0);
                            // position2 lies 45 toward the low side, where the slide ends.
                            // polyThirdPos lies 60 toward it, 10 past the cell edge, where
                            // MarbleSlidePart sets the camera down. For example, xpos 250 with zd
                            // = -1 gives 205 and 190.
                            part.position2 =  new Vector3(xpos + zd * 45, bottomH, zpos + xd * 45);
                            part.polyThirdPos = new Vector3(xpos + zd * 60, bottomH, zpos + xd * 60);
                            level.AddAGamePart(part);
                            Landscape.stairData[x, z] = (int)bottomH + 100;
                        }
                    }
                }
            }
        }
    }
}
