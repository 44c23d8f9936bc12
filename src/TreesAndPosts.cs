/*
 * Builds a level's scenery from a bitmap grid. After the map texture is loaded and passed to
 * Landscape, each cell of Landscape.collisionData is read. Cells with type codes 2 to 6 become
 * tree trunks, tree tops, fir parts or park posts, each added to the given Level. Position, size
 * and rotation depend on the cell, on Global.LevelInx and on a fixed-seed random generator, so the
 * same map and level give the same layout. On level 5 some rotations come from a static
 * quarter-turn counter that is not reset between calls, so a second call continues that cycle.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace PolyWobble
{
    static class TreesAndPosts
    {

        /// <summary>
        /// Reads each grid cell once. Every cell that creates scenery increments treeCount, and the
        /// trunk and top of one tree share that number in their names. Each type check is a
        /// separate if, but a cell holds one value, so at most one branch runs per cell.
        /// </summary>
        public static void AddAutomaticTreesAndPosts(string BMPname, Microsoft.Xna.Framework.Content.ContentManager Content, Level level)
        {

            Texture2D treeMap = Content.Load<Texture2D>(BMPname);
            // Landscape.collisionData and its width and height are read only after this call, so
            // it has to come first.
            Landscape.CollectTreeDataFromBMP(treeMap);

            // The fixed seed repeats the same random sequence on every load. The level 3 overrides
            // further down depend on that, because they pick out individual trees by treeCount.
            Random rand = new Random(123678);

            // One GamePartData object is filled for the first part of each cell. A new object is
            // created only before a second part, and that object is then refilled for the next
            // cell.
            GamePartData tree = new GamePartData();

            int treeCount = 0;

            // Cells are visited column by column, x outer and y inner. Changing this order changes
            // which random values and which treeCount each cell gets.
            for (int x = 0; x < Landscape.collisionDataWidth; x += 1)
            {
                for (int y = 0; y < Landscape.collisionDataHeight; y += 1)
                {
                    int type = Landscape.collisionData[x, y];

                    // Each cell is 20 world units, and grid y runs along negative z. For example,
                    // cell (7, 10) maps to xPos 140 and zPos -200.
                    float xPos = ((float)x / 5f) * 100f;
                    float zPos = ((float)y / 5f) * -100f;

                    if (type == 2)
                    {
                        treeCount += 1;
                        // A random value is drawn even where level 5 then replaces the rotation.
                        // This keeps the later draws in the same sequence on every level.
                        float rotation = (float)rand.NextDouble() * (float)Math.PI * 2f;
                        float yPos = 300;
                        float size = 0;
                        float topHeightMul = 0;
                        Vector3 trunkScale = new Vector3();
                        Vector3 topScale = new Vector3();
                        // Levels other than 3, 4 and 5 leave size 0 and zero scales, with yPos
                        // 300.
                        switch (Global.LevelInx)
                        {
                            case 5:
                                {
                                    yPos = 300;
                                    rotation = AddQuarterTurnToLastRotation();
                                    topHeightMul = 14f;
                                    // Level 5 trunks sit at a fixed height of 300 and have a size
                                    // in [9, 11). Their rotation comes from the quarter-turn cycle
                                    // instead of the random angle.
                                    size = ((float)rand.NextDouble() * 2f) + 9;
                                    trunkScale = new Vector3(size * 2, size * 2, size * 2); // tree trunk = size * 2 high
                                    topScale = new Vector3(size * 1f, size * 0.6f, size * 1f);
                                    break;
                                }
                            case 4:
                                {
                                    yPos = Landscape.LandscapeHeight3(new Vector3(xPos, 0, zPos));
                                    topHeightMul = 14f; 
                                    // Level 4 follows the terrain, with size in [6, 11).
                                    size = ((float)rand.NextDouble() * 5f) + 6;
                                    trunkScale = new Vector3(size * 2, size * 2, size * 2); // tree trunk = size * 2 high
                                    topScale = new Vector3(size * 1f, size * 0.6f, size * 1f);

                                    break;
                                }
                            case 3:
                                {
                                    yPos = Landscape.LandscapeHeight3(new Vector3(xPos, 0, zPos));
                                    topHeightMul = 8f;
                                    // Level 3 sizes fall in [6, 21). The trunk's y scale is size
                                    // rather than size * 2, which is why topHeightMul here is 8
                                    // instead of 14.
                                    size = ((float)rand.NextDouble() * 15f) + 6;
                                    trunkScale = new Vector3(size * 2, size, size * 2);
                                    topScale = new Vector3(size * 0.82f, size * 0.6f, size * 0.82f);
                                    break;
                                }
                        }

                        // Heights that are not a multiple of 100 are lowered by 8. A flat 300 on
                        // level 5 is unchanged.
                        if (yPos % 100 != 0) yPos -= 8;

                        // TreeTrunk

                        tree.name = "TREETRUNK" + treeCount.ToString();
                        tree.xFile = "TreeTrunk";
                        tree.position1 = new Vector3(xPos, yPos, zPos);
                        tree.rotation1 = new Vector3(0, rotation, 0);
                        tree.scale1 = trunkScale;
                        tree.floorHeight = yPos;
                        tree.noHitTest = false;
                        level.AddAGamePart(tree);

                        // Tree Top

                        tree = new GamePartData();

                        tree.name = "TREETOP" + treeCount.ToString();
                        tree.xFile = "TreeTop";
                        // The top is raised by size * topHeightMul. For example, a level 5 tree of
                        // size 10 has its trunk at y 300 and its top at 440.
                        tree.position1 = new Vector3(xPos, yPos + size * topHeightMul, zPos);
                        tree.rotation1 = new Vector3(0, rotation, 0);
                        tree.scale1 = topScale;
                        tree.floorHeight = yPos;
                        tree.noHitTest = false;
                        level.AddAGamePart(tree);
                    }

                    if (type == 3)
                    {
                        treeCount += 1;
                        float rotation = (float)rand.NextDouble() * (float)Math.PI * 2f;
                        // Fir size is in [12, 14). Heights that are not a multiple of 100 are
                        // lowered by 20, more than for the other tree types.
                        float size = ((float)rand.NextDouble() * 2f) + 12f;
                        float yPos = Landscape.LandscapeHeight3(new Vector3(xPos, 0, zPos));
                        if (yPos % 100 != 0) yPos -= 20;

                        // FirTrunk

                        tree.name = "FIRTRUNK" + treeCount.ToString();
                        tree.xFile = "FirTrunk";
                        tree.position1 = new Vector3(xPos, yPos, zPos);
                        tree.rotation1 = new Vector3(0, rotation, 0);
                        tree.scale1 = new Vector3(size * 0.75f, size * 2.0f, size * 0.75f);
                        tree.floorHeight = yPos;
                        tree.noHitTest = false;

                        level.AddAGamePart(tree);

                        // FirTop

                        tree = new GamePartData();

                        tree.name = "FIRTOP" + treeCount.ToString();
                        tree.xFile = "FirTop2";
                        // The fir top is raised by size * 8.4. For size 12 that is 100.8 above the
                        // trunk base.
                        tree.position1 = new Vector3(xPos, yPos + (size * 1.4f) * 6, zPos);
                        tree.rotation1 = new Vector3(0, rotation, 0);
                        tree.scale1 = new Vector3(2f + size / 2f, size * 0.85f, 2f + size / 2f);
                        tree.floorHeight = yPos;
                        tree.noHitTest = true;

                        level.AddAGamePart(tree);
                    }

                    if (type == 4)
                    {
                        treeCount += 1;
                        float rotation = (float)rand.NextDouble() * (float)Math.PI * 2f;
                        float level5yPos = 300;
                        float size = 0;

                        // On level 5 a lone tree top is widened by 1 along x or z. Which axis
                        // depends on the flag toggled by the last quarter-turn call and on which
                        // edge of the grid the cell lies. The edges are xPos 100 and 2800 (columns
                        // 5 and 140) and zPos -100 and -2800 (rows 5 and 140). Each edge tree is
                        // also pushed 10 or 13 units outward.
                        if (Global.LevelInx == 5)
                        {
                            rotation = AddQuarterTurnToLastRotation();
                            level5yPos = 300;
                            size = ((float)rand.NextDouble() * 1f) + 7.5f;
                            tree.scale1 = new Vector3(size, size - 1, size);
                            if (xPos == 100)
                            {
                                if (lastRotQuarter) tree.scale1 = new Vector3(size + 1, size, size);
                                else tree.scale1 = new Vector3(size, size, size + 1);

                                tree.position1 = new Vector3(xPos - 10, level5yPos, zPos);
                            }
                            else if (zPos == -100)
                            {
                                if (!lastRotQuarter) tree.scale1 = new Vector3(size + 1, size, size);
                                else tree.scale1 = new Vector3(size, size, size + 1);

                                tree.position1 = new Vector3(xPos, level5yPos, zPos + 10);
                            }
                            else if (zPos == -2800)
                            {
                                if (!lastRotQuarter) tree.scale1 = new Vector3(size + 1, size, size);
                                else tree.scale1 = new Vector3(size, size, size + 1);

                                tree.position1 = new Vector3(xPos, level5yPos, zPos - 13);
                            }
                            else if (xPos == 2800)
                            {
                                if (lastRotQuarter) tree.scale1 = new Vector3(size + 1, size, size);
                                else tree.scale1 = new Vector3(size, size, size + 1);

                                tree.position1 = new Vector3(xPos + 10, level5yPos, zPos);
                            }
                        }
                        else
                        {
                            level5yPos = Landscape.LandscapeHeight3(new Vector3(xPos, 0, zPos));
                            // Outside level 5, tops follow the terrain and have a uniform size in
                            // [4.5, 8.5).
                            size = ((float)rand.NextDouble() * 4f) + 4.5f;
                            tree.scale1 = new Vector3(size, size, size);
                            tree.position1 = new Vector3(xPos, level5yPos, zPos);

                            // On level 3, the trees with these treeCount values get fixed world
                            // positions instead of their grid positions.
                            if (Global.LevelInx == 3 && treeCount == 141)
                            {
                                tree.position1 = new Vector3(2335, 2, -2360);
                            }
                            if (Global.LevelInx == 3 && treeCount == 60)
                            {
                                tree.position1 = new Vector3(1626, -3, -1019);
                            }

                        }

                        // This runs after position1 was set, so only floorHeight ends up 18 below
                        // the placed height.
                        level5yPos -= 18f;

                        tree.name = "TREETOP" + treeCount.ToString();
                        tree.xFile = "TreeTop";
                        tree.rotation1 = new Vector3(0, rotation, 0);
                        tree.floorHeight = level5yPos;
                        tree.noHitTest = false;
                        level.AddAGamePart(tree);
                    }

                    if (type == 5)
                    {
                        treeCount += 1;
                        float rotation = (float)rand.NextDouble() * (float)Math.PI * 2f;

                        if (Global.LevelInx == 5)
                        {
                            rotation = AddQuarterTurnToLastRotation();
                            float level5yPos = Landscape.LandscapeHeight2(new Vector3(xPos, 0, zPos));
                            // C# remainder keeps the sign of the dividend, so the z test looks for
                            // -40. For example, cell (7, 7) gives xPos 140 and zPos -140, which
                            // move to 150 and -150.
                            if ((((int)xPos % 100) == 40)) xPos += 10;
                            if ((((int)zPos % 100) == -40)) zPos -= 10;
                            // Multiplying by 0 fixes the size at 3.5. The random draw still
                            // happens, so the sequence stays the same.
                            float size = ((float)rand.NextDouble() * 0f) + 3.5f;
                            tree.name = "TREETOP" + treeCount.ToString();
                            tree.xFile = "TreeTop";
                            tree.position1 = new Vector3(xPos, level5yPos, zPos);
                            tree.rotation1 = new Vector3(0, rotation, 0);
                            tree.scale1 = new Vector3(size, size * 2, size);
                            tree.floorHeight = level5yPos;
                            tree.noHitTest = false;
                            level.AddAGamePart(tree);
                        }
                        else
                        {

                            // Fir Top
                            float faze = ((float)rand.NextDouble() * 3f) + 5;
                            // Outside level 5, a type 5 cell becomes a single fir top with a
                            // uniform scale in [5, 8).
                            float yPos = Landscape.LandscapeHeight3(new Vector3(xPos, 0, zPos));

                            // Heights off a multiple of 100 are lowered by 8, and the others by 4.
                            if (yPos % 100 != 0) yPos -= 8;
                            else yPos -= 4;

                            tree.name = "FIRTOP" + treeCount.ToString();
                            tree.xFile = "FirTop2";
                            tree.position1 = new Vector3(xPos, yPos, zPos);
                            tree.rotation1 = new Vector3(0, rotation, 0);
                            tree.scale1 = new Vector3(faze, faze, faze);

                            // On level 3, these two fir tops get one fixed coordinate each, chosen
                            // by treeCount.
                            if (Global.LevelInx == 3 && treeCount == 158) tree.position1.X = 2943;
                            if (Global.LevelInx == 3 && treeCount == 155) tree.position1.Z = -73;

                            tree.floorHeight = yPos;
                            tree.noHitTest = false;
                            level.AddAGamePart(tree);
                        }
                    }

                    // Park posts are skipped on level 5. Elsewhere they use a fixed size of 15 and
                    // no rotation.
                    if (type == 6 && Global.LevelInx != 5)
                    {
                        treeCount += 1;
                        float rotation = 0;
                        float size = 15f;
                        float yPos = Landscape.LandscapeHeight3(new Vector3(xPos, 0, zPos));
                        if (yPos % 100 != 0) yPos -= 8;
                        else yPos -= 4;

                        tree.name = "PARKPOST" + treeCount.ToString();
                        tree.xFile = "parkPost";
                        tree.position1 = new Vector3(xPos, yPos, zPos);
                        tree.rotation1 = new Vector3(0, rotation, 0);
                        tree.scale1 = new Vector3(size, size, size);
                        tree.floorHeight = yPos;

                        level.AddAGamePart(tree);
                    }
                }
            }
        }

        /// <summary>
        /// Adds a quarter turn to the shared angle and flips lastRotQuarter on every call. Once the
        /// sum reaches 2π the angle is reset to 0, so the returned angles cycle through quarter
        /// turns. The type 4 branch reads the flag to choose which axis to widen.
        /// </summary>
        private static float AddQuarterTurnToLastRotation()
        {
            lastRot += (float)Math.PI / 2f;
            lastRotQuarter = !lastRotQuarter;
            if (lastRot >= (float)Math.PI * 2f)
            {
                lastRot = 0f;
            }
            return lastRot;
        }

        /// <summary>
        /// These statics persist across calls and are only changed by AddQuarterTurnToLastRotation.
        /// </summary>
        private static float lastRot = 0f;
        private static bool lastRotQuarter = false;
    }
}
