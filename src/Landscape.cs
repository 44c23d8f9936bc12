/*
 * Builds a grid terrain mesh from a colour-coded height image, draws it, and answers ground-height
 * queries for moving objects. CreateLandscape reads the image into heightMap, resets the per-level
 * counters and flags, then picks a builder by Global.LevelInx. Each builder writes six vertices
 * per grid cell and, on levels 2, 4 and 5, adds stacks of wall quads after the grid. CopyToBuffers
 * uploads the arrays and DrawLandscape draws them, optionally lowering them each frame. Height
 * queries go through LandscapeHeight, which interpolates over triangles or uses flat cells raised
 * by block and stair tables read from other images.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Storage;

namespace PolyWobble
{
    /// <summary>
    /// Holds a single terrain at a time in static fields, so building a new level replaces the
    /// previous level's mesh, height data and counters for every caller.
    /// </summary>
    static class Landscape
    {
        /// <summary>
        /// Cell codes that CollectStairDataFromBMP writes into a stair table: cSimpleStair for its
        /// first colour, cSimpleSlide for its second, and cNothing for any other pixel.
        /// </summary>
        public const int cNothing = 0;
        public const int cSimpleStair = 1;
        public const int cSimpleSlide = 2;

        static GraphicsDevice device;
        /// <summary>
        /// Tile (tx, ty) owns six vertices starting at (tx * terrainWidth + ty) * 6, forming
        /// triangles ul-ur-ll and ll-ur-lr. Wall quads from AddAVerticalTile are passed tileX =
        /// terrainWidth, so wall number n starts at (terrainWidth * terrainWidth + n) * 6, after
        /// the grid when the grid is square.
        /// </summary>
        static VertexPositionNormalTexture[] vertices;
        static VertexBuffer myVertexBuffer;
        static Color[] TileColorKey;
        public static Texture2D worldTexture;
        static VertexDeclaration myVertexDeclaration;
        /// <summary>
        /// Every written slot holds its own position (indices[k] = k), so the index buffer shares
        /// no vertices between triangles.
        /// </summary>
        static short[] indices;
        static IndexBuffer myIndexBuffer;
        public static int terrainWidth;
        public static int terrainHeight;
        /// <summary>
        /// Height of each grid point in world units, filled by CollectLandscapeHeightData with a
        /// key index times 100, or times 50 on level 3. DrawLandscape sets the interior to 0 when
        /// flattening starts.
        /// </summary>
        static int[,] heightMap;
        /// <summary>
        /// True for grid points whose pixel matched none of the key colours. AddATile3 reads it to
        /// move a tile to the other half of the texture atlas.
        /// </summary>
        static bool[,] darkSquare;
        /// <summary>
        /// Corners of the cell used by the most recent height query, stored as (grid x, grid y,
        /// height). LandscapeHeight1 fills them from four grid points. LandscapeHeight2/4/5 and
        /// OutputCellInfo give all four the height of the cell's lower grid point. Any reader gets
        /// the result of whichever query ran last.
        /// </summary>
        public static Vector3 cornerLL;
        public static Vector3 cornerUR;
        public static Vector3 cornerLR;
        public static Vector3 cornerUL;
        /// <summary>
        /// Block codes per cell from CollectBlockDataFromBMP. LandscapeHeight2/4/5 read them at
        /// [xLower + 1, yLower] to raise flat ground where a block sits.
        /// </summary>
        public static int[,] blockData;
        public static int blockDataWidth = 0;
        public static int blockDataHeight = 0;
        /// <summary>
        /// Codes 1 to 6 from CollectTreeDataFromBMP, with 0 where a pixel matched none of its
        /// colours.
        /// </summary>
        public static int[,] collisionData;
        public static int collisionDataWidth;
        public static int collisionDataHeight;
        /// <summary>
        /// Read by LandscapeHeight2/4/5 at [xLower + 1, yLower]. Any nonzero entry above the
        /// snapped foot level replaces the height they return.
        /// </summary>
        public static int[,] stairData;
        public static int stairDataWidth;
        public static int stairDataHeight;
        /// <summary>
        /// When true, the height queries skip the stair table, so only heightMap and blockData
        /// decide the ground.
        /// </summary>
        public static bool IgnoreStairSlideHeights = false;
        /// <summary>
        /// Number of wall quads placed after the grid so far. Callers pass its current value as the
        /// slot, and AddAVerticalTile then increments it, so each quad takes the next free slot.
        /// </summary>
        static int VerticalTileCount = 0;
        /// <summary>
        /// Counts tiles built by AddATile and AddATile4 in build order (x outer loop, y inner
        /// loop), starting at 1. AddATile4 turns the count into a two-character code that selects
        /// special textures.
        /// </summary>
        static int HorizontalTileCount = 0;
        /// <summary>
        /// Read only on level 4 by AddAVerticalTile, which uses them to force wall texture column 5
        /// (bottomBlock), 7 (topBlock) or 6 (neither). BuildLandscape4 sets topBlock for each wall
        /// step.
        /// </summary>
        static bool bottomBlock = false;
        static bool topBlock = false;
        /// <summary>
        /// Set by CopyToBuffers and cleared by DisposeBuffers, so it is true only while GPU buffers
        /// exist.
        /// </summary>
        public static bool ThereIsStuffInTheLandscapeBuffers = false;
        /// <summary>
        /// Set by LandscapeHeight1 when the queried point falls outside the grid. It keeps that
        /// value until the next LandscapeHeight1 call.
        /// </summary>
        public static bool outOfBounds = false;
        /// <summary>
        /// FlattenLandScape switches on the per-draw lowering in DrawLandscape. FlattenIncrement is
        /// how far each vertex drops per draw. HeightMapFlattened records that heightMap has been
        /// zeroed, after which the stepped height queries return 0 for interior cells.
        /// </summary>
        public static bool FlattenLandScape = false;
        public static float FlattenIncrement = 1.0f;
        public static bool HeightMapFlattened = false;
        /// <summary>
        /// When nonzero, the texture column that wall quads use unless a code list overrides it.
        /// AddABlock sets it to 2 or 3 around a top face and then back to 0. On level 4,
        /// AddAVerticalTile overwrites it on every call.
        /// </summary>
        static int forceTexTile = 0;

        /// <summary>
        /// Loads both textures, reads the heights, resets per-level state and builds the mesh for
        /// the current level. The heights must be read first, because every builder reads
        /// heightMap, terrainWidth and terrainHeight. Only level 1 uploads its buffers here. On
        /// levels 2 to 5, CopyToBuffers must run after any further geometry such as AddABlock and
        /// before DrawLandscape. A level index outside 1 to 5 builds nothing and leaves the old
        /// vertex arrays in place.
        /// </summary>
        public static void CreateLandscape(ContentManager theContentManager, string heightBMPname, string worldTexturesName, GraphicsDevice mdevice)
        {
            GamePlay.PlayerFloatedToStartCount = 0;
            device = mdevice;
            Texture2D heightMapTexture = theContentManager.Load<Texture2D>(heightBMPname);
            // this sets terrainWidth,ht,heightMap
            CollectLandscapeHeightData(heightMapTexture);
            worldTexture = theContentManager.Load<Texture2D>(worldTexturesName);
            // These resets matter because the counters choose texture codes and wall slots. A
            // HorizontalTileCount left over from the previous level would shift every tile code
            // AddATile4 computes. The builders that add walls reset VerticalTileCount themselves.
            forceTexTile = 0;
            VerticalTileCount = 0;
            HorizontalTileCount = 0;
            FlattenLandScape = false;
            HeightMapFlattened = false;
            outOfBounds = false;
            FlattenIncrement = 1.0f;
            bottomBlock = false;
            topBlock = false;
            IgnoreStairSlideHeights = false;
            forceTexTile = 0;
            // Level 3's builder expects heights in 50-unit steps, which CollectLandscapeHeightData
            // produces only when Global.LevelInx is already 3 at load time.
            switch (Global.LevelInx)
            {
                default:
                    break;
                case 1:
                    BuildLandscape1();
                    CopyToBuffers();
                    break;
                case 2:
                    BuildLandscape2();
                    break;
                case 3:
                    BuildLandscape3();
                    break;
                case 4:
                    BuildLandscape4();
                    break;
                case 5:
                    BuildLandscape5();
                    break;        
            }
        }

        /// <summary>
        /// Expects an image whose top row is a colour key and whose remaining rows hold one pixel
        /// per grid point. A W by H image therefore gives W by (H - 1) points, which is
        /// terrainWidth = W - 1 by terrainHeight = H - 2 tiles. For example, a 31 by 32 image gives
        /// 30 by 30 tiles over 31 by 31 height points.
        /// </summary>
        private static void CollectLandscapeHeightData(Texture2D landscapeColorData)
        {
            terrainWidth = landscapeColorData.Width - 1;
            terrainHeight = landscapeColorData.Height - 2;
            // (terrainWidth + 1) * (terrainHeight + 2) equals Width * Height, so the array holds
            // the whole image. GetData fills it row by row, so pixel (col, row) sits at row *
            // Width + col.
            Color[] heightImage = new Color[(terrainWidth+1)*(terrainHeight+2)];
            heightMap = new int[terrainWidth + 1, terrainHeight + 1];
            darkSquare = new bool[terrainWidth + 1, terrainHeight + 1];

            landscapeColorData.GetData<Color>(heightImage);

            TileColorKey = new Color[terrainWidth + 1];
            for (int x = 0; x < terrainWidth + 1; x++)
            {
                if (x > 0 && heightImage[x] == TileColorKey[x - 1])
                {
                    break;
                }
                else
                {
                    TileColorKey[x] = heightImage[x];
                }
            }

            for (int y = 0; y < terrainHeight + 1; y++)
            {
                for (int x = 0; x < terrainWidth + 1; x++)
                {
                    heightMap[y, x] = -1;
                    // A point's height comes from the first of the first ten key pixels that has
                    // the same colour. Matching the third key pixel (i = 2) gives 200, or 100 on
                    // level 3. If a colour appears twice in the key, the lower index wins. Key
                    // pixels after the tenth are never compared.
                    for (int i = 0; i < 10; i++)
                    {
                        // The + 1 skips the key row, so heightMap row y reads image row y + 1.
                        if (heightImage[((y + 1) * (terrainWidth + 1) + x)] == heightImage[i])
                        {
                            if (Global.LevelInx == 3)
                            {
                                heightMap[y, x] = i * 50;
                            }
                            else
                            {
                                heightMap[y, x] = i * 100;
                            }
                            break;
                        }
                    }
                    // A pixel that matched no key colour gets height 50 if it is that exact brown
                    // and 0 otherwise. In both cases the point is marked dark for AddATile3.
                    if (heightMap[y, x] == -1)
                    {
                        Color c = heightImage[((y + 1) * (terrainWidth + 1) + x)];
                        if (c == new Color(103, 41, 7))
                        {
                            heightMap[y, x] = 50;
                        }
                        else
                        {
                            heightMap[y, x] = 0;
                        }
                        darkSquare[y, x] = true;
                    }
                }
            }
        }

        /// <summary>
        /// Chooses the height rule for the current level. Levels outside 1 to 5 report 0 and leave
        /// the corner fields and outOfBounds unchanged.
        /// </summary>
        public static float LandscapeHeight(Vector3 cameraPosition)
        {
            float height = 0;
            switch (Global.LevelInx)
            {
                case 1:
                    height = LandscapeHeight1(cameraPosition);
                    break;
                case 2:
                    height = LandscapeHeight2(cameraPosition);
                    break;
                case 3:
                    height = LandscapeHeight3(cameraPosition);
                    break;
                case 4:
                    height = LandscapeHeight4(cameraPosition);
                    break;
                case 5:
                    height = LandscapeHeight5(cameraPosition);
                    break;
            }
            return height;
        }

        public static float LandscapeHeight1(Vector3 cameraPosition)
        {
            //height of cameraPosition above the terrain
            // the order of the commands here is important
            // as the triangles state is maintained by Landscape classes.

            //check for out of bounds
            outOfBounds = false;
            // The - 50 and + 0.5 cancel, so xp is X / 100 and zp is -Z / 100. World X 250 and Z
            // -130 give grid (2.5, 1.3): cell (2, 1) with fractions 0.5 and 0.3.
            float xp = (cameraPosition.X - 50) / 100.0f+0.5f;
            float zp = (-cameraPosition.Z - 50)/ 100.0f+0.5f;
            float yp = -cameraPosition.Y / 100.0f;
            // Points outside the grid return the value -333 and set outOfBounds, before any
            // heightMap access can go out of range.
            if (xp<0 || xp>= terrainHeight || zp<0 || zp >=terrainWidth)
            {
                outOfBounds = true;
                return -333.0f;
            }

            // The integer parts pick the cell, and the Upper values are the grid points on its far
            // side.
            int xLower = (int)xp;
            int xUpper = xLower + 1;
            int yLower = (int)zp;
            int yUpper = yLower + 1;

            Vector3 p = new Vector3(xp, zp, 0);
            // LL and UR are the two ends of the diagonal that splits the cell into a triangle on
            // the UL side and a triangle on the LR side.
            cornerLL = new Vector3(xUpper, yLower, (float)heightMap[xUpper, yLower]);
            cornerUR = new Vector3(xLower, yUpper, (float)heightMap[xLower, yUpper]);
            cornerUL = new Vector3(xLower, yLower, (float)heightMap[xLower, yLower]);
            cornerLR = new Vector3(xUpper, yUpper, (float)heightMap[xUpper, yUpper]);
            //calculate slope
            float slope = (p.Y - cornerLL.Y) / (p.X - cornerLL.X);
            Vector3 oppositeCorner;
            if (slope > -1)
            {
                oppositeCorner = cornerUL;
            }
            else
            {
                oppositeCorner = cornerLR;
            }

            // flat surface
            if ((cornerLL.Y == cornerUR.Y) && cornerLL.Y == oppositeCorner.Y)
            {
                return (cornerLL.Y);
            }
            // sloped surface
            Vector3 iPoint = new Vector3(0, 0, 0);
            //returns point of intersection
            TileLinesIntersection(cornerUR, oppositeCorner, cornerLL, p, ref iPoint);
            float d1 = (float)(Math.Sqrt(Math.Pow((double)(cornerLL.X - p.X), 2) + Math.Pow((double)(cornerLL.Y - p.Y), 2)));
            float d2 = (float)(Math.Sqrt(Math.Pow((double)(cornerLL.X - iPoint.X), 2) + Math.Pow((double)(cornerLL.Y - iPoint.Y), 2)));
            // Height at p is linear along LL-to-crossing, using the distance ratio d1 / d2.
            // Example: LL 0, UR 100, UL 100 and p at (0.5, 0.25) within the cell: the crossing is
            // (0, 0.5) at height 100, d1 = 0.559, d2 = 1.118, ratio 0.5, giving a height of 50.
            float lastkp = cornerLL.Z - ((cornerLL.Z - iPoint.Z) * d1 / d2);

            return lastkp;
        }

        /// <summary>
        /// Stepped ground for level 2, where interior cells are flat at the height of their lower
        /// grid point and may be raised by the block and stair tables. Border and corner cells use
        /// the sloped interpolation of LandscapeHeight1, except when Global.LevelInx is 5.
        /// </summary>
        public static float LandscapeHeight2(Vector3 cameraPosition)
        {
            //height of cameraPosition above the terrain
            // the order of the commands here is important
            // as the triangles state is maintained by Landscape classes.

            float xp = (cameraPosition.X - 50) / 100.0f + 0.5f;
            float zp = (-cameraPosition.Z - 50) / 100.0f + 0.5f;
            float yp = -cameraPosition.Y / 100.0f;

            // Sends the one-unit outer ring, the lower-left area below (5, 5) and the upper-right
            // area beyond (terrainWidth - 7, terrainHeight - 8) to the sloped rule. On a 30 by 30
            // grid, (24, 23) is in the upper-right area because 24 > 23 and 23 > 22.
            if (xp < 1 || xp > terrainWidth - 1 || zp < 1 || zp > terrainHeight - 1 ||
                ((xp < 5 && zp < 5) ||                 // the MV search ship bottom left
                (xp > terrainWidth - 7 && zp > terrainHeight - 8)))     // front right
            {
                // On level 5 this check falls through, so these cells also get the flat-cell and
                // block rules below.
                if (Global.LevelInx != 5)
                {
                    return LandscapeHeight1(cameraPosition);
                }
            }

            // Once DrawLandscape has flattened the map, interior cells report 0 without looking at
            // blocks or stairs.
            if (HeightMapFlattened == true)
            {
                return 0.0f;
            }

            int xLower = (int)xp;
            int xUpper = xLower + 1;
            int yLower = (int)zp;
            int yUpper = yLower + 1;

            // All four corners get the same height, so code that reads the corner fields after
            // this query sees a flat cell.
            cornerLL = new Vector3(xUpper, yLower, (float)heightMap[xLower, yLower]);
            cornerUR = new Vector3(xLower, yUpper, (float)heightMap[xLower, yLower]);
            cornerUL = new Vector3(xLower, yLower, (float)heightMap[xLower, yLower]);
            cornerLR = new Vector3(xUpper, yUpper, (float)heightMap[xLower, yLower]);

            int ht = heightMap[xLower,yLower];
            // Snaps the foot level to the nearest 100: 140 becomes 100 and 260 becomes 300.
            // Math.Round with no decimals rounds halves to even, so 250 becomes 200 and 350
            // becomes 400.
            float y = cameraPosition.Y - Global.eyeHeight;
            y = (float)Math.Round(y / 100, 0) * 100;
            // Blocks can raise a cell only where heightMap gives 0 for it.
            if (ht == 0) 
            {

                int tileType = blockData[xLower + 1, yLower];
                // At foot level 100 or 200, codes 2, 4 and 10 to 19 give 200. At 200 or 300, codes
                // 1, 3 and 20 to 29 give 300. The two code sets do not overlap, so at most one
                // rule fires. Example: code 11 at foot level 100 gives 200, while code 21 at the
                // same level stays 0. Codes 5 to 9 and 30 and above never raise the ground.
                if ((y != 0) && (tileType != 0))
                {
                    if (y == 100 || y == 200)
                    {

                        if (tileType == 2 || tileType == 4 || (tileType > 9 && tileType < 20))
                        {
                            ht = 200;
                        }
                    }
                    if (y == 200 || y == 300)
                    {
                        if (tileType == 1 || tileType == 3 || (tileType > 19 && tileType < 30))
                        {
                            ht = 300;
                        }
                    }

                }
                else
                {
                    // Reached when the foot level is 0 or the code is 0. Only code 4 at ground
                    // level gives a 100 step.
                    if (tileType == 4)
                    {
                        ht = 100;
                    }
                }
            }

            // Applied last, so a stair value can replace a height already raised by a block. It
            // applies only while the snapped foot level is below it: a stair value of 300 lifts
            // feet at 200 to 300, but leaves feet already at 300 unchanged.
            int stairHt = stairData[xLower+1,yLower];
            if (IgnoreStairSlideHeights == false && stairHt != 0 && y < stairHt)
            {
                ht = stairHt;
            }
            return ht;
        }

        /// <summary>
        /// Level 3 uses the sloped triangle interpolation over the whole grid.
        /// </summary>
        public static float LandscapeHeight3(Vector3 cameraPosition)
        {

            //height of cameraPosition above the terrain

            // the order of the commands here is important
            // as the triangles state is maintained by Landscape classes.

            return LandscapeHeight1(cameraPosition);
        }
        /// <summary>
        /// Same rules as LandscapeHeight2, except that the border and corner cells go to
        /// LandscapeHeight1 on every level.
        /// </summary>
        public static float LandscapeHeight4(Vector3 cameraPosition)
        {
            //height of cameraPosition above the terrain
            // the order of the commands here is important
            // as the triangles state is maintained by Landscape classes.

            float xp = (cameraPosition.X - 50) / 100.0f + 0.5f;
            float zp = (-cameraPosition.Z - 50) / 100.0f + 0.5f;
            float yp = -cameraPosition.Y / 100.0f;

            if (xp < 1 || xp > terrainWidth - 1 || zp < 1 || zp > terrainHeight - 1 ||
                ((xp < 5 && zp < 5) ||
                (xp > terrainWidth - 7 && zp > terrainHeight - 8)))
            {                
                    return LandscapeHeight1(cameraPosition);            
            }


            if (HeightMapFlattened == true)
            {
                return 0.0f;
            }

            int xLower = (int)xp;
            int xUpper = xLower + 1;
            int yLower = (int)zp;
            int yUpper = yLower + 1;

            cornerLL = new Vector3(xUpper, yLower, (float)heightMap[xLower, yLower]);
            cornerUR = new Vector3(xLower, yUpper, (float)heightMap[xLower, yLower]);
            cornerUL = new Vector3(xLower, yLower, (float)heightMap[xLower, yLower]);
            cornerLR = new Vector3(xUpper, yUpper, (float)heightMap[xLower, yLower]);

            int ht = heightMap[xLower, yLower];
            float y = cameraPosition.Y - Global.eyeHeight;
            y = (float)Math.Round(y / 100, 0) * 100;
            if (ht == 0)
            {

                int tileType = blockData[xLower + 1, yLower];
                if ((y != 0) && (tileType != 0))
                {
                    if (y == 100 || y == 200)
                    {

                        if (tileType == 2 || tileType == 4 || (tileType > 9 && tileType < 20))
                        {
                            ht = 200;
                        }
                    }
                    if (y == 200 || y == 300)
                    {
                        if (tileType == 1 || tileType == 3 || (tileType > 19 && tileType < 30))
                        {
                            ht = 300;
                        }
                    }

                }
                else
                {
                    if (tileType == 4)
                    {
                        ht = 100;
                    }
                }
            }

            int stairHt = stairData[xLower + 1, yLower];
            if (IgnoreStairSlideHeights == false && stairHt != 0 && y < stairHt)
            {
                ht = stairHt;
            }
            return ht;
        }

        /// <summary>
        /// Same rules as LandscapeHeight4, with a smaller upper-right corner area that starts
        /// beyond (terrainWidth - 5, terrainHeight - 6).
        /// </summary>
        public static float LandscapeHeight5(Vector3 cameraPosition)
        {
            
            //height of cameraPosition above the terrain

            // the order of the commands here is important
            // as the triangles state is maintained by Landscape classes.

            float xp = (cameraPosition.X - 50) / 100.0f + 0.5f;
            float zp = (-cameraPosition.Z - 50) / 100.0f + 0.5f;
            float yp = -cameraPosition.Y / 100.0f;

            if (xp < 1 || xp > terrainWidth - 1 || zp < 1 || zp > terrainHeight - 1 ||
                ((xp < 5 && zp < 5) ||                 // bottom left corner is control room
                (xp > terrainWidth - 5 && zp > terrainHeight - 6)))     // top right corner is boot
            {
                return LandscapeHeight1(cameraPosition);
            }

            if (HeightMapFlattened == true)
            {
                return 0.0f;
            }

            int xLower = (int)xp;
            int xUpper = xLower + 1;
            int yLower = (int)zp;
            int yUpper = yLower + 1;

            cornerLL = new Vector3(xUpper, yLower, (float)heightMap[xLower, yLower]);
            cornerUR = new Vector3(xLower, yUpper, (float)heightMap[xLower, yLower]);
            cornerUL = new Vector3(xLower, yLower, (float)heightMap[xLower, yLower]);
            cornerLR = new Vector3(xUpper, yUpper, (float)heightMap[xLower, yLower]);

            int ht = heightMap[xLower, yLower];
            float y = cameraPosition.Y - Global.eyeHeight;
            y = (float)Math.Round(y / 100, 0) * 100;
            if (ht == 0)
            {

                int tileType = blockData[xLower + 1, yLower];
                if ((y != 0) && (tileType != 0))
                {
                    if (y == 100 || y == 200)
                    {

                        if (tileType == 2 || tileType == 4 || (tileType > 9 && tileType < 20))
                        {
                            ht = 200;
                        }
                    }
                    if (y == 200 || y == 300)
                    {
                        if (tileType == 1 || tileType == 3 || (tileType > 19 && tileType < 30))
                        {
                            ht = 300;
                        }
                    }

                }
                else
                {
                    if (tileType == 4)
                    {
                        ht = 100;
                    }
                }
            }

            int stairHt = stairData[xLower + 1, yLower];
            if (IgnoreStairSlideHeights == false && stairHt != 0 && y < stairHt)
            {
                ht = stairHt;
            }
            return ht;
        }

        /// <summary>
        /// Returns a grid point's stored height without bounds checks. The first index must be 0 to
        /// terrainWidth and the second 0 to terrainHeight, or the array access throws.
        /// </summary>
        public static float CellHt(int xCell, int yCell)
        {
            return ((float)heightMap[xCell, yCell]);
        }

        // determine intersection point of the two lines (a-b) (c-d) and store it into result vector
        public static bool TileLinesIntersection(Vector3 a, Vector3 b, Vector3 c, Vector3 d, ref Vector3 result)
        {
            // The lines are treated as infinite and only X and Y are used. ua is the fraction
            // along a-to-b where they cross, and Z is interpolated with that same fraction.
            // Parallel lines make deno zero, so the double divisions yield infinity or NaN and
            // these reach result. The method returns true in every case.
            double deno = (double)((b.X - a.X) * (d.Y - c.Y) - (b.Y - a.Y) * (d.X - c.X));
            double ua_num = (double)((a.Y - c.Y) * (d.X - c.X) - (a.X - c.X) * (d.Y - c.Y));
            double ua = ua_num / deno;
            double ub_num = (double)((a.Y - c.Y) * (b.X - a.X) - (a.X - c.X) * (b.Y - a.Y));
            double ub = ub_num / deno;

            // Example from LandscapeHeight1: a = (0, 1, 100), b = (0, 0, 100), c = (1, 0, 0), d =
            // (0.5, 0.25). deno = -0.5 and ua_num = -0.25, so ua = 0.5 and result = (0, 0.5, 100).
            result.X = (float)(a.X + ua * (b.X - a.X));
            result.Y = (float)(a.Y + ua * (b.Y - a.Y));
            result.Z = (float)(a.Z + ua * (b.Z - a.Z));


            return true;
        }

        /// <summary>
        /// Level 1 mesh: every cell is a sloped tile built from its four surrounding grid heights.
        /// There are no walls, so the arrays hold exactly six vertices per tile.
        /// </summary>
        private static void BuildLandscape1()
        {
            vertices = new VertexPositionNormalTexture[terrainWidth * terrainHeight * 6];
            indices = new short[terrainWidth * terrainHeight * 6];
            for (int x = 0; x < terrainWidth; x++)
            {
                for (int y = 0; y < terrainHeight; y++)
                {
                    // Grid to world: X = x * 100, Y = height, Z = -y * 100. Tile (2, 3) has ul at
                    // (200, h[2,3], -300) and lr at (300, h[3,4], -400).
                    Vector3 ul = new Vector3(x*100, heightMap[x, y], -y * 100);
                    Vector3 ur = new Vector3(x * 100, heightMap[x, y + 1], -(y + 1) * 100);
                    Vector3 ll = new Vector3((x + 1) * 100, heightMap[x + 1, y], -y * 100);
                    Vector3 lr = new Vector3((x + 1) * 100, heightMap[x + 1, y + 1], -(y + 1) * 100);
                    AddATile(x, y, ul, ur, ll, lr);
                }
            }
            myVertexDeclaration = VertexPositionNormalTexture.VertexDeclaration;
        }

        /// <summary>
        /// The arrays are three times the grid size, so up to twice as many wall quads as tiles fit
        /// after the tiles. Border and corner cells are sloped. Interior cells are flat at
        /// heightMap[x, y], which leaves vertical gaps between neighbours, and the second pass
        /// fills those gaps with wall quads.
        /// </summary>
        private static void BuildLandscape2()
        {
            vertices = new VertexPositionNormalTexture[terrainWidth * terrainHeight * 6*3];
            indices = new short[terrainWidth * terrainHeight * 6*3];
            for (int x = 0; x < terrainWidth; x++)
            {
                for (int y = 0; y < terrainHeight; y++)
                {
                    // The sloped region is the outer two-cell ring, the lower-left 4 by 4 area,
                    // and the upper-right area beyond (terrainWidth - 6, terrainHeight - 7).
                    if (x < 2 || x > terrainWidth - 2 || y < 2 || y > terrainHeight - 2 ||
                        ((x < 4 && y < 4) ||                 // bottom left corner is control room
                        (x > terrainWidth - 6 && y > terrainHeight - 7)))     // top right corner is boot
                    {
                        Vector3 ul = new Vector3(x * 100, heightMap[x, y], -y * 100);
                        Vector3 ur = new Vector3(x * 100, heightMap[x, y + 1], -(y + 1) * 100);
                        Vector3 ll = new Vector3((x + 1) * 100, heightMap[x + 1, y], -y * 100);
                        Vector3 lr = new Vector3((x + 1) * 100, heightMap[x + 1, y + 1], -(y + 1) * 100);
                        AddATile(x, y, ul, ur, ll, lr);
                    }
                    else if (x < 2 || x > terrainWidth - 3 || y < 2 || y > terrainHeight - 3)
                    {
                        Vector3 ul = new Vector3(x * 100, heightMap[x, y], -y * 100);
                        Vector3 ur = new Vector3(x * 100, heightMap[x, y], -(y + 1) * 100);
                        Vector3 ll = new Vector3((x + 1) * 100, heightMap[x, y], -y * 100);
                        Vector3 lr = new Vector3((x + 1) * 100, heightMap[x, y], -(y + 1) * 100);
                        AddATile(x, y, ul, ur, ll, lr);
                    }
                    else
                    {
                        Vector3 ul = new Vector3(x * 100, heightMap[x, y], -y * 100);
                        Vector3 ur = new Vector3(x * 100, heightMap[x, y], -(y + 1) * 100);
                        Vector3 ll = new Vector3((x + 1) * 100, heightMap[x, y], -y * 100);
                        Vector3 lr = new Vector3((x + 1) * 100, heightMap[x, y], -(y + 1) * 100);
                        AddATile(x, y, ul, ur, ll, lr);
                    }
                }
            }
            // Walls read corner heights back out of vertices through tileCorner, so this pass must
            // run after the tile pass has written every cell. Resetting the counter makes the
            // walls fill their slots from the start of the wall area.
            VerticalTileCount = 0;
            for (int x = 0; x < terrainWidth; x++)
            {
                for (int y = 0; y < terrainHeight; y++)
                {
                    // Walls are only built between interior flat cells. This skips the ring, the
                    // lower-left area, and the upper-right area, which is limited here by
                    // terrainWidth - 4 and terrainHeight - 5.
                    if( x >= 2 && x <= (terrainWidth-2) && y >= 2 && y <= (terrainHeight-2))
                    {
                        if( x >= 4 || y >= 4)
                        {
                            if ((x < (terrainWidth - 4)) || (y < (terrainHeight-5)))
                            {


                                // Corner 2 (ll) of tile (x - 1, y) and corner 0 (ul) of tile (x,
                                // y) lie at the same world X and Z. Different heights there mean a
                                // step along the edge the two tiles share.
                                if (tileCorner(x - 1, y, 2).Y != tileCorner(x, y, 0).Y)
                                {
                                    // These locals hide the static corner fields of the same
                                    // names, so building walls does not change what the height
                                    // queries left in them.
                                    Vector3 cornerLL;
                                    Vector3 cornerUL = tileCorner(x - 1, y, 2);
                                    Vector3 cornerLR;
                                    Vector3 cornerUR = tileCorner(x - 1, y, 5);
                                    cornerLR = tileCorner(x, y, 1);
                                    cornerLL = tileCorner(x, y, 0);
                                    int yTop = (int)tileCorner(x - 1, y, 2).Y;
                                    int yBot = (int)tileCorner(x, y, 0).Y;
                                    // Walls are stacked in 100-unit pieces between the two
                                    // heights. Rising from 0 to 300 gives i = 0, 100, 200: three
                                    // quads with orientation 1. Falling from 300 to 0 gives i =
                                    // 300, 200, 100 with orientation 2. A difference of 50 still
                                    // produces one quad that is 100 units tall.
                                    if (yTop < yBot)
                                    {
                                        for (int i = yTop; i < yBot; i += 100)
                                        {
                                            cornerUL.Y = i;
                                            cornerUR.Y = i;
                                            cornerLR.Y = i + 100;
                                            cornerLL.Y = i + 100;
                                            AddAVerticalTile(terrainWidth, VerticalTileCount, cornerLL, cornerUL, cornerLR, cornerUR, 1);

                                        }
                                    }
                                    else
                                    {
                                        for (int i = yTop; i > yBot; i -= 100)
                                        {
                                            {
                                                cornerUL.Y = i;
                                                cornerUR.Y = i;
                                                cornerLR.Y = i - 100;
                                                cornerLL.Y = i - 100;
                                                AddAVerticalTile(terrainWidth, VerticalTileCount, cornerLL, cornerUL, cornerLR, cornerUR, 2);
                                            }
                                        }
                                    }


                                }
                                // The second check compares against tile (x, y - 1), whose corner
                                // 1 (ur) meets this tile's corner 0 along the edge at world Z = -y
                                // * 100. It uses orientations 3 and 4.
                                if (tileCorner(x, y - 1, 1).Y != tileCorner(x, y, 0).Y)
                                {
                                    Vector3 cornerLL;
                                    Vector3 cornerUL = tileCorner(x, y - 1, 5);
                                    Vector3 cornerLR;
                                    Vector3 cornerUR = tileCorner(x, y - 1, 1);
                                    cornerLR = tileCorner(x, y, 0);
                                    cornerLL = tileCorner(x, y, 2);
                                    int yTop = (int)tileCorner(x, y - 1, 2).Y;
                                    int yBot = (int)tileCorner(x, y, 0).Y;

                                    if (yTop < yBot)
                                    {
                                        for (int i = yTop; i < yBot; i += 100)
                                        {
                                            cornerUL.Y = i;
                                            cornerUR.Y = i;
                                            cornerLR.Y = i + 100;
                                            cornerLL.Y = i + 100;
                                            AddAVerticalTile(terrainWidth, VerticalTileCount, cornerLL, cornerUL, cornerLR, cornerUR, 3);
                                        }
                                    }
                                    else
                                    {
                                        for (int i = yTop; i > yBot; i -= 100)
                                        {
                                            cornerUL.Y = i;
                                            cornerUR.Y = i;
                                            cornerLR.Y = i - 100;
                                            cornerLL.Y = i - 100;
                                            AddAVerticalTile(terrainWidth, VerticalTileCount, cornerLL, cornerUL, cornerLR, cornerUR, 4);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            myVertexDeclaration = VertexPositionNormalTexture.VertexDeclaration;
        }

        /// <summary>
        /// Level 3 mesh: every cell is sloped and textured by AddATile3 for 50-unit steps. There is
        /// no wall pass, so the extra two thirds of the arrays keep their default values and are
        /// still uploaded and drawn.
        /// </summary>
        private static void BuildLandscape3()
        {
            vertices = new VertexPositionNormalTexture[terrainWidth * terrainHeight * 6*3];
            indices = new short[terrainWidth * terrainHeight * 6*3];
            for (int x = 0; x < terrainWidth; x++)
            {
                for (int y = 0; y < terrainHeight; y++)
                {
                    Vector3 ul = new Vector3(x * 100, heightMap[x, y], -y * 100);
                    Vector3 ur = new Vector3(x * 100, heightMap[x, y + 1], -(y + 1) * 100);
                    Vector3 ll = new Vector3((x + 1) * 100, heightMap[x + 1, y], -y * 100);
                    Vector3 lr = new Vector3((x + 1) * 100, heightMap[x + 1, y + 1], -(y + 1) * 100);
                    AddATile3(x, y, ul, ur, ll, lr);
                }
            }
            myVertexDeclaration = VertexPositionNormalTexture.VertexDeclaration;
        }

        /// <summary>
        /// Level 4 mesh: the level 2 layout, except that interior flat cells go through AddATile4
        /// for per-tile texture codes, and the wall pass marks the highest piece of each stack with
        /// topBlock.
        /// </summary>
        private static void BuildLandscape4()
        {
            vertices = new VertexPositionNormalTexture[terrainWidth * terrainHeight * 6*3];
            indices = new short[terrainWidth * terrainHeight * 6*3];
            for (int x = 0; x < terrainWidth; x++)
            {
                for (int y = 0; y < terrainHeight; y++)
                {
                    if (x < 2 || x > terrainWidth - 2 || y < 2 || y > terrainHeight - 2 ||
                        ((x < 4 && y < 4) ||
                        (x > terrainWidth - 6 && y > terrainHeight - 7)))
                    {
                        Vector3 ul = new Vector3(x * 100, heightMap[x, y], -y * 100);
                        Vector3 ur = new Vector3(x * 100, heightMap[x, y + 1], -(y + 1) * 100);
                        Vector3 ll = new Vector3((x + 1) * 100, heightMap[x + 1, y], -y * 100);
                        Vector3 lr = new Vector3((x + 1) * 100, heightMap[x + 1, y + 1], -(y + 1) * 100);
                        AddATile(x, y, ul, ur, ll, lr);
                    }
                    else if (x < 2 || x > terrainWidth - 3 || y < 2 || y > terrainHeight - 3)
                    {
                        Vector3 ul = new Vector3(x * 100, heightMap[x, y], -y * 100);
                        Vector3 ur = new Vector3(x * 100, heightMap[x, y], -(y + 1) * 100);
                        Vector3 ll = new Vector3((x + 1) * 100, heightMap[x, y], -y * 100);
                        Vector3 lr = new Vector3((x + 1) * 100, heightMap[x, y], -(y + 1) * 100);
                        AddATile(x, y, ul, ur, ll, lr);
                    }
                    else
                    {
                        Vector3 ul = new Vector3(x * 100, heightMap[x, y], -y * 100);
                        Vector3 ur = new Vector3(x * 100, heightMap[x, y], -(y + 1) * 100);
                        Vector3 ll = new Vector3((x + 1) * 100, heightMap[x, y], -y * 100);
                        Vector3 lr = new Vector3((x + 1) * 100, heightMap[x, y], -(y + 1) * 100);
                        AddATile4(x, y, ul, ur, ll, lr);
                    }
                }
            }
            VerticalTileCount = 0;
            for (int x = 0; x < terrainWidth; x++)
            {
                for (int y = 0; y < terrainHeight; y++)
                {
                    if (x >= 2 && x <= (terrainWidth - 2) && y >= 2 && y <= (terrainHeight - 2))
                    {
                        if (x >= 4 || y >= 4)
                        {
                            if ((x < (terrainWidth - 4)) || (y < (terrainHeight-5)))
                            {

                                if (tileCorner(x - 1, y, 2).Y != tileCorner(x, y, 0).Y)
                                {
                                    Vector3 cornerLL;
                                    Vector3 cornerUL = tileCorner(x - 1, y, 2);
                                    Vector3 cornerLR;
                                    Vector3 cornerUR = tileCorner(x - 1, y, 5);
                                    cornerLR = tileCorner(x, y, 1);
                                    cornerLL = tileCorner(x, y, 0);
                                    int yTop = (int)tileCorner(x - 1, y, 2).Y;
                                    int yBot = (int)tileCorner(x, y, 0).Y;
                                    if (yTop < yBot)
                                    {
                                        for (int i = yTop; i < yBot; i += 100)
                                        {
                                            // In a rising stack from 0 to 300, topBlock is true
                                            // only for i = 200, the highest piece. In a falling
                                            // stack, the first piece (i = yTop) is the highest.
                                            // The flag keeps its last value after the loops, so
                                            // later level 4 AddAVerticalTile calls, such as those
                                            // from AddABlock, still see it.
                                            topBlock = i == (yBot - 100);
                                            cornerUL.Y = i;
                                            cornerUR.Y = i;
                                            cornerLR.Y = i + 100;
                                            cornerLL.Y = i + 100;
                                            AddAVerticalTile(terrainWidth, VerticalTileCount, cornerLL, cornerUL, cornerLR, cornerUR, 1);

                                        }
                                    }
                                    else
                                    {
                                        for (int i = yTop; i > yBot; i -= 100)
                                        {
                                            topBlock = i == (yTop);
                                            {
                                                cornerUL.Y = i;
                                                cornerUR.Y = i;
                                                cornerLR.Y = i - 100;
                                                cornerLL.Y = i - 100;
                                                AddAVerticalTile(terrainWidth, VerticalTileCount, cornerLL, cornerUL, cornerLR, cornerUR, 2);
                                            }
                                        }
                                    }


                                }
                                if (tileCorner(x, y - 1, 1).Y != tileCorner(x, y, 0).Y)
                                {
                                    Vector3 cornerLL;
                                    Vector3 cornerUL = tileCorner(x, y - 1, 5);
                                    Vector3 cornerLR;
                                    Vector3 cornerUR = tileCorner(x, y - 1, 1);
                                    cornerLR = tileCorner(x, y, 0);
                                    cornerLL = tileCorner(x, y, 2);
                                    int yTop = (int)tileCorner(x, y - 1, 2).Y;
                                    int yBot = (int)tileCorner(x, y, 0).Y;

                                    if (yTop < yBot)
                                    {
                                        for (int i = yTop; i < yBot; i += 100)
                                        {
                                            topBlock = i == (yBot - 100);
                                            cornerUL.Y = i;
                                            cornerUR.Y = i;
                                            cornerLR.Y = i + 100;
                                            cornerLL.Y = i + 100;
                                            AddAVerticalTile(terrainWidth, VerticalTileCount, cornerLL, cornerUL, cornerLR, cornerUR, 3);
                                        }
                                    }
                                    else
                                    {
                                        for (int i = yTop; i > yBot; i -= 100)
                                        {
                                            topBlock = i == (yTop);
                                            cornerUL.Y = i;
                                            cornerUR.Y = i;
                                            cornerLR.Y = i - 100;
                                            cornerLL.Y = i - 100;
                                            AddAVerticalTile(terrainWidth, VerticalTileCount, cornerLL, cornerUL, cornerLR, cornerUR, 4);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            myVertexDeclaration = VertexPositionNormalTexture.VertexDeclaration;
        }

        /// <summary>
        /// Level 5 mesh: the sloped border is only one cell wide, plus an upper-right area beyond
        /// (terrainWidth - 4, terrainHeight - 4). Interior cells go through AddATile4. The wall
        /// pass uses the same limits as level 2.
        /// </summary>
        private static void BuildLandscape5()
        {
            vertices = new VertexPositionNormalTexture[terrainWidth * terrainHeight * 6*3];
            indices = new short[terrainWidth * terrainHeight * 6*3];
            for (int x = 0; x < terrainWidth; x++)
            {
                for (int y = 0; y < terrainHeight; y++)
                {
                    // (x < 1 && y < 1) is already covered by x < 1, so the lower-left area adds
                    // nothing to the ring here.
                    if (x < 1 || x > terrainWidth - 2 || y < 1 || y > terrainHeight - 2 ||
                        ((x < 1 && y < 1) ||                 // bottom left corner is control room
                        (x > terrainWidth - 4 && y > terrainHeight - 4)))     // top right corner is boot
                    {
                        Vector3 ul = new Vector3(x * 100, heightMap[x, y], -y * 100);
                        Vector3 ur = new Vector3(x * 100, heightMap[x, y + 1], -(y + 1) * 100);
                        Vector3 ll = new Vector3((x + 1) * 100, heightMap[x + 1, y], -y * 100);
                        Vector3 lr = new Vector3((x + 1) * 100, heightMap[x + 1, y + 1], -(y + 1) * 100);
                        AddATile(x, y, ul, ur, ll, lr);
                    }
                    else if (x < 1 || x > terrainWidth - 3 || y < 1 || y > terrainHeight - 3)
                    {
                        Vector3 ul = new Vector3(x * 100, heightMap[x, y], -y * 100);
                        Vector3 ur = new Vector3(x * 100, heightMap[x, y], -(y + 1) * 100);
                        Vector3 ll = new Vector3((x + 1) * 100, heightMap[x, y], -y * 100);
                        Vector3 lr = new Vector3((x + 1) * 100, heightMap[x, y], -(y + 1) * 100);
                        AddATile(x, y, ul, ur, ll, lr);
                    }
                    else
                    {
                        Vector3 ul = new Vector3(x * 100, heightMap[x, y], -y * 100);
                        Vector3 ur = new Vector3(x * 100, heightMap[x, y], -(y + 1) * 100);
                        Vector3 ll = new Vector3((x + 1) * 100, heightMap[x, y], -y * 100);
                        Vector3 lr = new Vector3((x + 1) * 100, heightMap[x, y], -(y + 1) * 100);
                        AddATile4(x, y, ul, ur, ll, lr);
                    }
                }
            }
            VerticalTileCount = 0;
            for (int x = 0; x < terrainWidth; x++)
            {
                for (int y = 0; y < terrainHeight; y++)
                {
                    if (x >= 2 && x <= (terrainWidth - 2) && y >= 2 && y <= (terrainHeight - 2))
                    {
                        if (x >= 4 || y >= 4)
                        {
                            if ((x < (terrainWidth - 4)) || (y < (terrainHeight - 5)))
                            {

                                if (tileCorner(x - 1, y, 2).Y != tileCorner(x, y, 0).Y)
                                {
                                    Vector3 cornerLL;
                                    Vector3 cornerUL = tileCorner(x - 1, y, 2);
                                    Vector3 cornerLR;
                                    Vector3 cornerUR = tileCorner(x - 1, y, 5);
                                    cornerLR = tileCorner(x, y, 1);
                                    cornerLL = tileCorner(x, y, 0);
                                    int yTop = (int)tileCorner(x - 1, y, 2).Y;
                                    int yBot = (int)tileCorner(x, y, 0).Y;
                                    if (yTop < yBot)
                                    {
                                        for (int i = yTop; i < yBot; i += 100)
                                        {
                                            cornerUL.Y = i;
                                            cornerUR.Y = i;
                                            cornerLR.Y = i + 100;
                                            cornerLL.Y = i + 100;
                                            AddAVerticalTile(terrainWidth, VerticalTileCount, cornerLL, cornerUL, cornerLR, cornerUR, 1);

                                        }
                                    }
                                    else
                                    {
                                        for (int i = yTop; i > yBot; i -= 100)
                                        {
                                            {
                                                cornerUL.Y = i;
                                                cornerUR.Y = i;
                                                cornerLR.Y = i - 100;
                                                cornerLL.Y = i - 100;
                                                AddAVerticalTile(terrainWidth, VerticalTileCount, cornerLL, cornerUL, cornerLR, cornerUR, 2);
                                            }
                                        }
                                    }


                                }
                                if (tileCorner(x, y - 1, 1).Y != tileCorner(x, y, 0).Y)
                                {
                                    Vector3 cornerLL;
                                    Vector3 cornerUL = tileCorner(x, y - 1, 5);
                                    Vector3 cornerLR;
                                    Vector3 cornerUR = tileCorner(x, y - 1, 1);
                                    cornerLR = tileCorner(x, y, 0);
                                    cornerLL = tileCorner(x, y, 2);
                                    int yTop = (int)tileCorner(x, y - 1, 2).Y;
                                    int yBot = (int)tileCorner(x, y, 0).Y;

                                    if (yTop < yBot)
                                    {
                                        for (int i = yTop; i < yBot; i += 100)
                                        {
                                            cornerUL.Y = i;
                                            cornerUR.Y = i;
                                            cornerLR.Y = i + 100;
                                            cornerLL.Y = i + 100;
                                            AddAVerticalTile(terrainWidth, VerticalTileCount, cornerLL, cornerUL, cornerLR, cornerUR, 3);
                                        }
                                    }
                                    else
                                    {
                                        for (int i = yTop; i > yBot; i -= 100)
                                        {
                                            cornerUL.Y = i;
                                            cornerUR.Y = i;
                                            cornerLR.Y = i - 100;
                                            cornerLL.Y = i - 100;
                                            AddAVerticalTile(terrainWidth, VerticalTileCount, cornerLL, cornerUL, cornerLR, cornerUR, 4);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            myVertexDeclaration = VertexPositionNormalTexture.VertexDeclaration;
        }


        /// <summary>
        /// Reads a built tile's vertex position, with corners 0 = ul, 1 = ur, 2 and 3 = ll, 4 = ur
        /// and 5 = lr. A slot not yet written in the current arrays returns the zero vector.
        /// </summary>
        private static Vector3 tileCorner(int tileX, int tileY, int corner)
        {
            int baseVertex = (tileX * terrainWidth + tileY) * 6;
            return (vertices[baseVertex + corner].Position);
        }

        /// <summary>
        /// Converts grid coordinates with height in Z into world coordinates: (3, 4, 200) becomes
        /// (300, 200, -400).
        /// </summary>
        public static Vector3 TileToActual(Vector3 vec)
        {
            Vector3 retVal = new Vector3(vec.X * 100, vec.Z, -vec.Y * 100);
            return (retVal);
        }

        /// <summary>
        /// Writes one ground tile for levels 1, 2, 4 and 5 (border cells only on 4 and 5). Each
        /// triangle picks an atlas column by itself, so a cell can show two textures.
        /// </summary>
        private static void AddATile(int tileX, int tileY,
            Vector3 ul, Vector3 ur, Vector3 ll, Vector3 lr)
        {
            const float fixForSeams = 0.0f;
            int baseVertex = (tileX * terrainWidth + tileY) * 6;


            // Width of one atlas column in texture coordinates, from the integer count of
            // 128-pixel columns. A width of 2048 gives 16 columns and 0.0625. A width of 2000
            // gives 15 columns and about 0.0667, so columns stop matching 128 pixels. Widths below
            // 128 make the count 0, and the float division gives infinity.
            float currWorldTextX1 = (1.0f/ (worldTexture.Width / 128));
            float currWorldTextX2 = 1.0f* currWorldTextX1;
            float currWorldTextY1 = 1.0f;
            float currWorldTextY2 = 0.0f;
            int addToColor = 0;
            // From level 4 on, ground uses the top half of the atlas (v from 0 to 0.5), and every
            // column moves 10 places right.
            if (Global.LevelInx >=4)
            {
                currWorldTextY1 = 0.5f;
                addToColor = 10;
            }
            HorizontalTileCount++;
            float textN = 4;
            // A flat triangle takes column height / 100 (plus 10): height 300 on level 2 is column
            // 3, u from 0.1875 to 0.25 in a 16-column atlas. Any slope uses column 4, or 14 from
            // level 4 on. A height of 50 gives column 0.5, starting halfway across the first
            // column.
            if( ul.Y == ur.Y && ul.Y == ll.Y)
            {
                currWorldTextX2 = currWorldTextX1 * ((ul.Y / 100) + addToColor);
            }
            else
            {
                currWorldTextX2 = currWorldTextX1 * ( textN + addToColor);
            }
            
            // UV layout: ul (u0, 0), ur (u1, 0), ll (u0, v1), then for the second triangle ll (u0,
            // v1), ur (u1, 0), lr (u1, v1). Each triangle's image fills the whole atlas cell.
            vertices[baseVertex].Position = ul;
            vertices[baseVertex].TextureCoordinate.X = currWorldTextX2 + fixForSeams;
            vertices[baseVertex].TextureCoordinate.Y = currWorldTextY2;

            vertices[baseVertex + 1].Position = ur;
            vertices[baseVertex + 1].TextureCoordinate.X = currWorldTextX2 + currWorldTextX1;
            vertices[baseVertex + 1].TextureCoordinate.Y = currWorldTextY2;

            vertices[baseVertex + 2].Position = ll;
            vertices[baseVertex + 2].TextureCoordinate.X = currWorldTextX2 + fixForSeams;
            vertices[baseVertex + 2].TextureCoordinate.Y = currWorldTextY1;


            // The normal is computed from the positions just stored, so the three positions of
            // each triangle must be set before this call.
            AddNormalsForTriangle(baseVertex);

            if (ll.Y == ur.Y && ll.Y == lr.Y)
            {
                currWorldTextX2 = currWorldTextX1 * ((ll.Y / 100) + addToColor);
            }
            else
            {
                currWorldTextX2 = currWorldTextX1 * (textN + addToColor);
            }
            vertices[baseVertex + 3].Position = ll;
            vertices[baseVertex + 3].TextureCoordinate.X = currWorldTextX2 + fixForSeams;
            vertices[baseVertex + 3].TextureCoordinate.Y = currWorldTextY1;

            vertices[baseVertex + 4].Position = ur;
            vertices[baseVertex + 4].TextureCoordinate.X = currWorldTextX2 + currWorldTextX1;
            vertices[baseVertex + 4].TextureCoordinate.Y = currWorldTextY2;

            vertices[baseVertex + 5].Position = lr;
            vertices[baseVertex + 5].TextureCoordinate.X = currWorldTextX2 + currWorldTextX1;
            vertices[baseVertex + 5].TextureCoordinate.Y = currWorldTextY1;

            AddNormalsForTriangle(baseVertex + 3);


            // The short cast keeps indices correct only while every slot number stays at or below
            // 32767. For the tripled arrays this allows terrainWidth * terrainHeight up to 1820,
            // for example 42 by 42 (31752 slots), but not 43 by 43 (33282).
            for (int i = 0; i < 6; i++)
                indices[baseVertex + i] = (short)(baseVertex + i);
        }


        /// <summary>
        /// Gives all three vertices the same flat-shading normal: the normalised cross product of
        /// (v1 - v0) and (v0 - v2). For ul (0,0,0), ur (0,0,-100) and ll (100,0,0), the vectors are
        /// (0,0,-100) and (-100,0,0), whose cross product is (0,10000,0), normalised to (0,1,0),
        /// pointing up. If two vertices coincide, the cross product is zero and has no unit
        /// direction.
        /// </summary>
        private static void AddNormalsForTriangle(int offset)
        {
            // set normal the the cross product of two vectors in the plane.
            Vector3 Normal = vertices[offset + 1].Position - vertices[offset + 0].Position;
            Vector3 Normal2 = vertices[offset + 0].Position - vertices[offset + 2].Position;

            Vector3 Normal3 = Vector3.Cross(Normal, Normal2);
            Normal3.Normalize();
            vertices[offset + 0].Normal = Normal3;
            vertices[offset + 1].Normal = Normal3;
            vertices[offset + 2].Normal = Normal3;
        }

        /// <summary>
        /// Writes interior ground tiles for levels 4 and 5. The height chooses the default atlas
        /// column, and the tile's creation-order code can redirect it to a special column.
        /// </summary>
        private static void AddATile4(int tileX, int tileY,
    Vector3 ul, Vector3 ur, Vector3 ll, Vector3 lr)
        {
            int baseVertex = (tileX * terrainWidth + tileY) * 6;

            float textureSize = (1.0f/(worldTexture.Width / 128));
            float xo = textureSize;
            float yo = textureSize;
            // 1 for level 4
            float currWorldTextY1 = 1.0f;
            // adjust for level 5 ( is 1 OR 0.5)
            currWorldTextY1 = 0.5f;

            float currWorldTextY2 = 0.0f;
            bool extraDetail = false;
            HorizontalTileCount++;
            float textN = 4;
            if (ul.Y == ur.Y && ul.Y == ll.Y)
            {
                {
                    // A flat tile defaults to column height / 100 in the top half of the atlas,
                    // from v 0 to 0.5.
                    xo = textureSize * (ul.Y / 100);
                    yo = textureSize * (ul.Y / 100);
                    if (Global.LevelInx == 4)
                    {
                        // On level 4, height 400 selects column 12 in the bottom half of the
                        // atlas, from v 0.5 to 1.
                        if (ul.Y == 4 * 100)
                        {
                            currWorldTextY1 = 1.0f;
                            currWorldTextY2 = 0.5f;
                            xo = textureSize * 12;
                            yo = textureSize * 12;
                        }

                        // The code is a1[count / 30] followed by a2[count % 30]. Count 35 gives
                        // 'b' then 'F', "bF". From count 900 on, the code is two spaces, which
                        // none of the lists contain, so such tiles keep their default column.
                        string a1 = "abcdefghijklmnopqrstuvwxyz@$^*";
                        string a2 = "ABCDEFGHIJKLMNOPQRSTUVWXYZ#%&+";
                        string alpha = "  ";
                        if (HorizontalTileCount < 30 * 30)
                        {
                            alpha = a1.Substring(HorizontalTileCount / 30, 1) + a2.Substring(HorizontalTileCount % 30, 1);
                        }
                        string[] test = new string[12];
                        test[0] = "sGsHsIsJsKsLsOsPsQsRsSsTsUsVsWsXsYsZs#";
                        test[1] = "rGrHrIrJrKrLrMrNrQrRrSrTrUrVrWrXrYrZr#";
                        test[2] = "fOgOhOiOjOkOlOmOnOoOpOqOtMuMvMwM";
                        test[3] = "fPgPhPiPjPkPlPmPnPoPpPqPtNuNvNwN";
                        test[4] = "rO";
                        test[5] = "rP";
                        test[6] = "sM";
                        test[7] = "sN";
                        test[8] = "rFeO";
                        test[9] = "r%eP";
                        test[10] = "s%xN";
                        test[11] = "sFxM";

                        // On level 4, the first list that contains the code sets column ix (0 to
                        // 11) in the bottom half, replacing the height-based choice. Every code is
                        // an a1 character followed by an a2 character, and the two alphabets share
                        // no characters. So a match cannot straddle the boundary between two codes
                        // written in that form.
                        for (int ix = 0; ix < 12; ix++)
                        {
                            if (test[ix].Contains(alpha))
                            {
                                currWorldTextY1 = 1;
                                currWorldTextY2 = 0.5f;
                                xo = textureSize * ix;
                                yo = textureSize * ix;
                                break;
                            }
                        }
                    }
                    bool includeTile = false;

                    // On level 5, a code found anywhere in the combined string selects column 11
                    // in the top half of the atlas.
                    if (Global.LevelInx == 5)
                    {
                        if (ul.Y == 4 * 100)
                        {
                            currWorldTextY1 = 1.0f;
                            currWorldTextY2 = 0.5f;
                            xo = textureSize * 12;
                            yo = textureSize * 12;
                        }

                        string a1 = "abcdefghijklmnopqrstuvwxyz@$^*";
                        string a2 = "ABCDEFGHIJKLMNOPQRSTUVWXYZ#%&+";
                        string alpha = "  ";
                        if (HorizontalTileCount < 30 * 30)
                        {
                            alpha = a1.Substring(HorizontalTileCount / 30, 1) + a2.Substring(HorizontalTileCount % 30, 1);
                        }
                        string test = "";
                        test += "@D@E@F@G@H@I@J@K@L@M@N@O@P@Q@R@S@T@U@V@W@X@Y@Z@#@%";
                        test += "cDcEcFcGcHcIcJcKcLcMcNcOcPcQcRcScTcUcVcWcXcYcZc#c%";
                        test += "dDcDeDfDgDhDiDjDkDlDmDnDoDpDqDrDsDtDuDvDwDxDyDzD";
                        test += "d%c%e%f%g%h%i%j%k%l%m%n%o%p%q%r%s%t%u%v%w%x%y%z%";
                        test += "e#eHdHzGzMzS";
                        test += "eLeMeVeW";
                        test += "fJfKfLfMfNfOfPfQfRfSfTfUfVfWfXfY";
                        test += "iGiHiIiJiKiLiMiNiOiPiQiRiSiTiUiViWiXiY";
                        test += "gJhJhMgMgPhPgShSgVhVgYhY";
                        test += "lGlHlIlJlKlLlMlNlOlPlQlRlSlTlUlVlWlXlY";
                        test += "pGpHpIpJpKpLpMpNpOpPpQpRpSpTpUpVpWpXpY";
                        test += "uGuHuIuJuKuLuMuNuOuPuQuRuSuTuUuVuWuXuY";
                        test += "xGxHxIxJxKxLxMxNxOxPxQxRxSxVxWxXxY";
                        test += "wGtGsGrGqGmGnGoGkG";
                        test += "wMtMsMrMqMmMnMoMkM";
                        test += "wStSsSrSqSmSnSoSkS";
                        test += "wVtVsVrVqVmVnVoVkV";
                        test += "wYtYsYrYqYmYnYoYkY";
                        test += "tJsJrJqJmJnJoJ";
                        test += "tPsPrPqPmPnPoP";
                        test += "vVvYjSjVjY";

                        {
                            includeTile = false;
                            if (test.Contains(alpha))
                            {
                                int ix = 11;
                                {
                                    currWorldTextY1 = 0.5f;
                                    currWorldTextY2 = 0.0f;
                                    xo = textureSize * ix;
                                    yo = textureSize * ix;
                                    includeTile = true;
                                }
                            }
                        }
                    }
                    if (extraDetail && !includeTile)
                    {
                        int xoff = HorizontalTileCount % 30;
                        int yoff = HorizontalTileCount / 30;
                        xo = textureSize * (xoff + 10);
                        yo = textureSize * (yoff + 10);
                    }
                }
            }
            else
            {
                // A sloped tile uses column 4 in the top half of the atlas.
                currWorldTextY2 = 0.0f;
                currWorldTextY1 = 0.5f;
                xo = textureSize * textN;
                yo = textureSize * textN;
            }

            // Same UV layout as AddATile, with xo setting the first triangle's column and yo the
            // second's.
            vertices[baseVertex].Position = ul;
            vertices[baseVertex].TextureCoordinate.X = xo + 0;
            vertices[baseVertex].TextureCoordinate.Y = currWorldTextY2;

            vertices[baseVertex + 1].Position = ur;
            vertices[baseVertex + 1].TextureCoordinate.X = xo + textureSize;
            vertices[baseVertex + 1].TextureCoordinate.Y = currWorldTextY2;

            vertices[baseVertex + 2].Position = ll;
            vertices[baseVertex + 2].TextureCoordinate.X = xo + 0;
            vertices[baseVertex + 2].TextureCoordinate.Y = currWorldTextY1;


            AddNormalsForTriangle(baseVertex);

            vertices[baseVertex + 3].Position = ll;
            vertices[baseVertex + 3].TextureCoordinate.X = yo + 0;
            vertices[baseVertex + 3].TextureCoordinate.Y = currWorldTextY1;

            vertices[baseVertex + 4].Position = ur;
            vertices[baseVertex + 4].TextureCoordinate.X = yo + textureSize;
            vertices[baseVertex + 4].TextureCoordinate.Y = currWorldTextY2;

            vertices[baseVertex + 5].Position = lr;
            vertices[baseVertex + 5].TextureCoordinate.X = yo + textureSize;
            vertices[baseVertex + 5].TextureCoordinate.Y = currWorldTextY1;

            AddNormalsForTriangle(baseVertex + 3);


            for (int i = 0; i < 6; i++)
                indices[baseVertex + i] = (short)(baseVertex + i);
        }

        /// <summary>
        /// Writes level 3 ground tiles, where heights step by 50. Normal tiles use the top half of
        /// the atlas, and tiles marked in darkSquare use the bottom half.
        /// </summary>
        private static void AddATile3(int tileX, int tileY,
            Vector3 ul, Vector3 ur, Vector3 ll, Vector3 lr)
        {
            const float fixForSeams = 0.0f;
            int baseVertex = (tileX * terrainWidth + tileY) * 6;


            float currWorldTextX1 = (1.0f / (worldTexture.Width / 128));
            float currWorldTextX2 = 1.0f*currWorldTextX1;
            
            float currWorldTextY1 = 0.0f;
            float currWorldTextY2 = 0.5f;
            // Each triangle picks its column separately. A flat triangle uses height / 50. A
            // triangle rising by exactly 50 uses its lower height / 50: heights 100, 150, 100 give
            // column 2. Any other slope uses column 11.
            if (darkSquare[tileX + 1, tileY + 1]) // add one to allow for box around mesh
            {
                currWorldTextY1 = 0.5f;
                currWorldTextY2 = 1.0f;
            }

            float textN = 11;
            float maxht = Math.Max(Math.Max(ul.Y, ur.Y), ll.Y);
            float minht = Math.Min(Math.Min(ul.Y, ur.Y), ll.Y);
            if (ul.Y == ur.Y && ul.Y == ll.Y)
            {
                currWorldTextX2 = currWorldTextX1 * (ul.Y / 50);
            }
            else if((maxht - minht) == 50)
            {
                currWorldTextX2 = currWorldTextX1 * (minht / 50);
            }
            else
            {
                currWorldTextX2 = currWorldTextX1 * (textN);
            }

            vertices[baseVertex].Position = ul;
            vertices[baseVertex].TextureCoordinate.X = currWorldTextX2 + fixForSeams;
            vertices[baseVertex].TextureCoordinate.Y = currWorldTextY1;

            vertices[baseVertex + 1].Position = ur;
            vertices[baseVertex + 1].TextureCoordinate.X = currWorldTextX2 + currWorldTextX1;
            vertices[baseVertex + 1].TextureCoordinate.Y = currWorldTextY1;

            vertices[baseVertex + 2].Position = ll;
            vertices[baseVertex + 2].TextureCoordinate.X = currWorldTextX2 + fixForSeams;
            vertices[baseVertex + 2].TextureCoordinate.Y = currWorldTextY2;


            AddNormalsForTriangle(baseVertex);

            maxht = Math.Max(ur.Y, Math.Max(ll.Y, lr.Y));
            minht = Math.Min(ur.Y, Math.Min(ll.Y, lr.Y));
            if (ll.Y == ur.Y && ll.Y == lr.Y)
            {
                currWorldTextX2 = currWorldTextX1 * (ll.Y / 50);
            }
            else if((maxht - minht) == 50)
            {
                currWorldTextX2 = currWorldTextX1 * (minht / 50);
            }
            else
            {
                currWorldTextX2 = currWorldTextX1 * (textN);
            }
            vertices[baseVertex + 3].Position = ll;
            vertices[baseVertex + 3].TextureCoordinate.X = currWorldTextX2 + fixForSeams;
            vertices[baseVertex + 3].TextureCoordinate.Y = currWorldTextY2;

            vertices[baseVertex + 4].Position = ur;
            vertices[baseVertex + 4].TextureCoordinate.X = currWorldTextX2 + currWorldTextX1;
            vertices[baseVertex + 4].TextureCoordinate.Y = currWorldTextY1;

            vertices[baseVertex + 5].Position = lr;
            vertices[baseVertex + 5].TextureCoordinate.X = currWorldTextX2 + currWorldTextX1;
            vertices[baseVertex + 5].TextureCoordinate.Y = currWorldTextY2;

            AddNormalsForTriangle(baseVertex + 3);


            for (int i = 0; i < 6; i++)
                indices[baseVertex + i] = (short)(baseVertex + i);
        }

        /// <summary>
        /// Writes one quad into the next wall slot. The parameters fill vertex slots 0, 1, 2 and 5,
        /// forming triangles (ul, ur, ll) and (ll, ur, lr). Callers pass corners in their own
        /// order, so the names do not describe where the points are.
        /// </summary>
        private static void AddAVerticalTile(int tileX, int tileY,
            Vector3 ul, Vector3 ur, Vector3 ll, Vector3 lr, int orientation )
        {
            // The slot comes from the tileY value the caller passed, which is the count before
            // this increment. The texture code uses the count after it, so the first wall quad's
            // code is built from 1, giving "aB".
            VerticalTileCount++;
            float[] tile1Array = new float[6];
            float[] tile2Array = new float[6];
            // UV pairs (u, v) for the six vertices inside one atlas cell. Orientations 1 and 3
            // share a mapping. Orientations 2 and 4 share the same mapping turned half a turn,
            // with u and v both flipped.
            switch( orientation )
            {
                case 1:
                {
                    tile1Array = new float[] { 1.0f, 0.0f, 1.0f, 1.0f, 0.0f, 0.0f };
                    tile2Array = new float[] { 0.0f, 0.0f, 1.0f, 1.0f, 0.0f, 1.0f };
                    break;
                }
                case 2:
                {
                    tile1Array = new float[] { 0.0f, 1.0f, 0.0f, 0.0f, 1.0f, 1.0f };
                    tile2Array = new float[] { 1.0f, 1.0f, 0.0f, 0.0f, 1.0f, 0.0f };
                    break;
                }

                case 3:
                {
                    tile1Array = new float[] { 1.0f, 0.0f, 1.0f, 1.0f, 0.0f, 0.0f };
                    tile2Array = new float[] { 0.0f, 0.0f, 1.0f, 1.0f, 0.0f, 1.0f };
                    break;
                }
                case 4:
                {
                    tile1Array = new float[] { 0.0f, 1.0f, 0.0f, 0.0f, 1.0f, 1.0f };
                    tile2Array = new float[] { 1.0f, 1.0f, 0.0f, 0.0f, 1.0f, 0.0f };
                    break;
                }
            }

            // With tileX = terrainWidth, this evaluates to (terrainWidth * terrainWidth + tileY) *
            // 6, the slot after the grid tiles.
            int baseVertex = (tileX * terrainWidth + tileY) * 6;

            float xo = (1.0f / (worldTexture.Width / 128));
            float yo = 1.0f * xo;
            // The v values from the arrays are scaled to the full atlas height below level 4 and
            // to the top half from level 4 on.
            float currWorldTextY1 = 1.0f;
            if (Global.LevelInx >= 4)
            {
                currWorldTextY1 = 0.5f;
            }
            // Same two-character code scheme as AddATile4, based on the wall count.
            string a1 = "abcdefghijklmnopqrstuvwxyz@$^*";
            string a2 = "ABCDEFGHIJKLMNOPQRSTUVWXYZ#%&+";
            string alpha = "  ";
            if (VerticalTileCount < 30 * 30)
            {
                alpha = a1.Substring(VerticalTileCount / 30, 1) + a2.Substring(VerticalTileCount % 30, 1);
            }
            bool includeTile = false;
            string depthTile1a = "";
            string slopeTile1 = "";
            string slopeTile3 = "";
            string slopeTile5 = "";
            string slopeTile7 = "";
            // Per-level lists of wall codes that get special columns: 5 for depthTile1a, and 6, 7,
            // 8 and 9 for the slopeTile lists.
            if (Global.LevelInx == 2)
            {
                // level 2
                depthTile1a = "jZqTqVlJkAqZkDs#iNiWi&kJlQmSoNp&rBrZtLtIuKcKdUeFoEoHpEoK";
                slopeTile1 = "vGvJvMvSxdTcLeM";
                slopeTile3 = "wWuYtRr&sDwBCdAcMeK";
                slopeTile5 = "gOjKjOjSfEfGcJcNeG";
                slopeTile7 = "cAb#bVeTeZd+cHdBeI";
            }
            else if (Global.LevelInx == 4)
            {
                // On level 4 every wall quad gets a forced column of 5, 7 or 6, replacing any
                // value the caller set, including AddABlock's top-face setting.
                if (bottomBlock)
                {
                    forceTexTile = 5;
                }
                else if (topBlock)
                {
                    forceTexTile = 7;
                }
                else
                {
                    forceTexTile = 6;
                }
                // level 4
                depthTile1a = "pImZiIeScFrQrAzQqTwHs%qGoYnDk+i&f&qHsSsOsKsFr+rXoZpCoInJmLkGjFi+fEeKdIbZiAyY$UyV@EwY+r^U^#*C*I$G@&@BnRm#";
                slopeTile1 = "";
                slopeTile3 = "";
                slopeTile5 = "$Mz+$KvZz#jX";
                slopeTile3 = slopeTile3 + "jWiSiOiPiTjYiViWlUj#iXhKhLgThGg&hFg%hChBiKiJkYnUm&";
                slopeTile7 = "$N@AyN$LvYyMzZkX";
            }
        
            // The default column is 4. A nonzero forceTexTile replaces it, and a matching code
            // list replaces both. The lists are checked in order, so the first match wins.
            int texTile1 = 4;
            int texTile2 = 4;

            if (forceTexTile != 0)
            {
                texTile1 = forceTexTile;
                texTile2 = forceTexTile;
            }

            if (depthTile1a.Contains(alpha))
            {
                texTile1 = 5;
                texTile2 = 5;
            }
            else if (slopeTile1.Contains(alpha))
            {
                texTile1 = 6;
                texTile2 = 6;
            }
            else if (slopeTile3.Contains(alpha))
            {
                texTile1 = 7;
                texTile2 = 7;
            }
            else if (slopeTile5.Contains(alpha))
            {
                texTile1 = 8;
                texTile2 = 8;
            }
            else if (slopeTile7.Contains(alpha))
            {
                texTile1 = 9;
                texTile2 = 9;
            }
            else if (includeTile)
            {
                if( orientation == 1 || orientation == 3 )
                {
                    texTile2 = VerticalTileCount / 30 + 10;
                    texTile1 = VerticalTileCount % 30 + 10;
                }
                else
                {
                    texTile1 = VerticalTileCount / 30 + 10;
                    texTile2 = VerticalTileCount % 30 + 10;
                }
            }

            // Column offset plus the array's 0 or 1 gives u at the left or right edge of the
            // chosen column: column 5 in a 16-column atlas spans u 0.3125 to 0.375.
            xo = (1.0f / (worldTexture.Width / 128)) * texTile1;
            vertices[baseVertex].Position = ul;
            vertices[baseVertex].TextureCoordinate.X = xo + (1.0f / (worldTexture.Width / 128)) * tile1Array[0];
            vertices[baseVertex].TextureCoordinate.Y = tile1Array[1] * currWorldTextY1;

            vertices[baseVertex + 1].Position = ur;
            vertices[baseVertex + 1].TextureCoordinate.X = xo + (1.0f / (worldTexture.Width / 128)) * tile1Array[2];
            vertices[baseVertex + 1].TextureCoordinate.Y = tile1Array[3] * currWorldTextY1;

            vertices[baseVertex + 2].Position = ll;
            vertices[baseVertex + 2].TextureCoordinate.X = xo + (1.0f / (worldTexture.Width / 128)) * tile1Array[4];
            vertices[baseVertex + 2].TextureCoordinate.Y = tile1Array[5] * currWorldTextY1;


            AddNormalsForTriangle(baseVertex);


            yo = (1.0f / (worldTexture.Width / 128)) * texTile2;
            vertices[baseVertex + 3].Position = ll;
            vertices[baseVertex + 3].TextureCoordinate.X = yo + (1.0f / (worldTexture.Width / 128)) * tile2Array[0];
            vertices[baseVertex + 3].TextureCoordinate.Y = tile2Array[1] * currWorldTextY1;

            vertices[baseVertex + 4].Position = ur;
            vertices[baseVertex + 4].TextureCoordinate.X = yo + (1.0f / (worldTexture.Width / 128)) * tile2Array[2];
            vertices[baseVertex + 4].TextureCoordinate.Y = tile2Array[3] * currWorldTextY1;

            vertices[baseVertex + 5].Position = lr;
            vertices[baseVertex + 5].TextureCoordinate.X = yo + (1.0f / (worldTexture.Width / 128)) * tile2Array[4];
            vertices[baseVertex + 5].TextureCoordinate.Y = tile2Array[5] * currWorldTextY1;

            AddNormalsForTriangle(baseVertex + 3);


            for (int i = 0; i < 6; i++)
                indices[baseVertex + i] = (short)(baseVertex + i);
        }

        /// <summary>
        /// Uploads the whole vertex and index arrays, including unused wall slots. Changes made to
        /// vertices later are not drawn unless SetData runs again, as DrawLandscape does while
        /// flattening.
        /// </summary>
        public static void CopyToBuffers()
        {
            myVertexBuffer = new VertexBuffer(device, VertexPositionNormalTexture.VertexDeclaration, vertices.Length, BufferUsage.WriteOnly);
            myVertexBuffer.SetData(vertices);

            myIndexBuffer = new IndexBuffer(device, IndexElementSize.SixteenBits, indices.Length, BufferUsage.WriteOnly);
            myIndexBuffer.SetData(indices);
            ThereIsStuffInTheLandscapeBuffers = true;
        }

        /// <summary>
        /// Relies on CopyToBuffers having created both buffers, since it calls Dispose on them
        /// without checking.
        /// </summary>
        public static void DisposeBuffers()
        {
            myVertexBuffer.Dispose();
            myIndexBuffer.Dispose();
            ThereIsStuffInTheLandscapeBuffers = false;
        }

        /// <summary>
        /// Draws the uploaded mesh with the level texture through the effect's first pass. While
        /// flattening, it lowers vertices and re-uploads them before each draw.
        /// </summary>
        public static void DrawLandscape(Effect effect,Level level)
        {
            // skip drawing this if we're using dynamic landscape
            if (Global.ShowLandscapeHeights)
            {
                return;
            }

            // The effect must have an "xTexture" parameter. The pass is applied before the buffers
            // are bound.
            effect.Parameters["xTexture"].SetValue(worldTexture);
            effect.CurrentTechnique.Passes[0].Apply();

            device.Indices = myIndexBuffer;

            if (FlattenLandScape)
            {
                bool morePointsToLower = false;
                for (int i = 0; i < vertices.Length; i++)
                {
                    Vector3 vec = vertices[i].Position;
                    // Lowers vertices inside world X 0 to 3000 and Z -3000 to 0 (the first 30 by
                    // 30 tiles) by FlattenIncrement per draw, stopping at 0.1. A vertex at 300
                    // with an increment of 1 reaches 1 after 299 draws and is clamped to 0.1 on
                    // the 300th. From then on the > 0.1 test skips it, which is what lets the loop
                    // end.
                    if (vec.X > 0 && vec.X < 3000 &&
                        vec.Z < 0 && vec.Z > -3000 && vec.Y != 0 &&
                        vec.Y > 0.1f)
                    {
                        vec.Y -= FlattenIncrement;
                        if (vec.Y < 0.1)
                        {
                            vec.Y = 0.1f;
                        }
                        vertices[i].Position.Y = vec.Y;
                        morePointsToLower = true;
                    }
                }

                // When no vertex moved, flattening ends, static models are hidden, and from level
                // 3 on, apple tree, tree top and tree trunk parts are made invisible.
                if (morePointsToLower == false)
                {
                    FlattenLandScape = false;
                    level.hideStaticModels = true;
                    if( Global.LevelInx >=3)
                    {
                        foreach( GamePart gp in level.GameParts )
                        {
                            if( gp.type == pt.appleTree || gp.type == pt.treeTop || gp.type == pt.treeTrunk )
                            {
                                gp.visible = false;
                            }
                        }
                    }
                }

                // On the first flattening draw, heightMap is zeroed at once, apart from row 0,
                // column 0 and the last row and column. From then on the stepped height queries
                // report 0 while the visible ground is still sinking.
                if (HeightMapFlattened == false)
                {
                    for (int y = 1; y < terrainHeight; y++)
                    {
                        for (int x = 1; x < terrainWidth; x++)
                        {
                            heightMap[y, x] = 0;
                        }
                    }
                    HeightMapFlattened = true;
                }

                // Copies the lowered positions into the existing buffer so this frame draws them.
                myVertexBuffer.SetData(vertices);
            }
            device.SetVertexBuffer(myVertexBuffer);
            // Draws indices.Length / 3 triangles, covering every slot, including unused wall slots
            // left at default positions.
            device.DrawIndexedPrimitives(PrimitiveType.TriangleList,
                0, 0, indices.Length / 3);

        }

        /// <summary>
        /// Prints one cell's four corners, in grid and world coordinates, to the console. Like the
        /// height queries, it overwrites the static corner fields, using the lower grid point's
        /// height for all four.
        /// </summary>
        internal static void OutputCellInfo(int xCell, int yCell)
        {
            Console.WriteLine(" ");
            Console.WriteLine(xCell.ToString() + " " + yCell.ToString());
            int xLower = xCell;
            int xUpper = xLower + 1;
            int yLower = yCell;
            int yUpper = yLower + 1;

            cornerLL = new Vector3(xUpper, yLower, (float)heightMap[xLower, yLower]);
            cornerUR = new Vector3(xLower, yUpper, (float)heightMap[xLower, yLower]);
            cornerUL = new Vector3(xLower, yLower, (float)heightMap[xLower, yLower]);
            cornerLR = new Vector3(xUpper, yUpper, (float)heightMap[xLower, yLower]);

            Console.WriteLine("cornerUL " + cornerUL.ToString() + "  " + Landscape.TileToActual(cornerUL).ToString());
            Console.WriteLine("cornerUR " + cornerUR.ToString() + "  " + Landscape.TileToActual(cornerUR).ToString());
            Console.WriteLine("cornerLL " + cornerLL.ToString() + "  " + Landscape.TileToActual(cornerLL).ToString());
            Console.WriteLine("cornerLR " + cornerLR.ToString() + "  " + Landscape.TileToActual(cornerLR).ToString());
        }

        /// <summary>
        /// Turns each pixel of a colour-coded image into a block code: 1 to 4 for the first four
        /// colours, 10 to 13 and 20 to 23 for the two colour groups. These ranges fall in the 10 to
        /// 19 and 20 to 29 ranges that the height queries raise to 200 and 300. White and any
        /// colour not listed give 0.
        /// </summary>
        public static void CollectBlockDataFromBMP(Texture2D colorCodedData)
        {
            Color[] textureColors = new Color[colorCodedData.Width*colorCodedData.Height];
            colorCodedData.GetData<Color>(textureColors); 
            blockDataWidth = colorCodedData.Width;
            blockDataHeight = colorCodedData.Height;
            blockData = new int[blockDataWidth, blockDataHeight];
            Color blue = new Color(0, 0, 255, 255);
            Color red = new Color(255, 0, 0);
            Color purple = new Color(255, 0, 255);
            Color brown = new Color(171, 60, 57);
            Color colorRed2 = new Color(93, 106, 4);
            Color colorGreen2 = new Color(140, 160, 6);
            Color colorYellow2 = new Color(160, 188, 4);
            Color colorYellow3 = new Color(218, 250, 0);
            Color colorGreen3 = new Color(2, 118, 108);
            Color colorGreen4 = new Color(2, 190, 175);
            Color colorGreen5 = new Color(38, 254, 236);
            Color colorGreen6 = new Color(170, 252, 245);
            
            // The first and last image rows are not read, so their cells keep the array default of
            // 0.
            for (int j = 1; j < colorCodedData.Height-1; j++)
            {
                for (int i = 0; i < colorCodedData.Width; i++)
                {
                    int arrayOffset = j * colorCodedData.Width + i;
                    Color c = textureColors[arrayOffset];
                    int tilenum = 0;
                    if (c == blue)
                    {
                        tilenum = 1;
                    }
                    else if (c == red)
                    {
                        tilenum = 2;
                    }
                    else if (c ==purple)
                    {
                        tilenum = 3;
                    }
                    else if (c == brown)
                    {
                        tilenum = 4;
                    }
                    else if (c == colorRed2)
                    {
                        tilenum = 10;
                    }
                    else if (c == colorGreen2)
                    {
                        tilenum = 11;
                    }
                    else if (c == colorYellow2)
                    {
                        tilenum = 12;
                    }
                    else if (c == colorYellow3)
                    {
                        tilenum = 13;
                    }
                    else if (c == colorGreen3)
                    {
                        tilenum = 20;
                    }
                    else if (c == colorGreen4)
                    {
                        tilenum = 21;
                    }
                    else if (c == colorGreen5)
                    {
                        tilenum = 22;
                    }
                    else if (c == colorGreen6)
                    {
                        tilenum = 23;
                    }
                    else if (c == new Color(255, 255, 255))  // end wall
                    {
                    }
                    else
                    {
                    }               
                    blockData[ j, i] = tilenum;        
                }
            }
        }

        /// <summary>
        /// Same scan as CollectBlockDataFromBMP, mapping six colours to codes 1 to 6 in
        /// collisionData. The first and last rows stay 0.
        /// </summary>
        public static void CollectTreeDataFromBMP(Texture2D colorCodedData)
        {
            Color[] textureColors = new Color[colorCodedData.Width * colorCodedData.Height];
            colorCodedData.GetData<Color>(textureColors);
            collisionDataWidth = colorCodedData.Width;
            collisionDataHeight = colorCodedData.Height;
            collisionData = new int[collisionDataWidth, collisionDataHeight];
            Color red = new Color(255, 0, 0);
            Color colorGreen = new Color(17, 136, 8);
            Color colorBlue = new Color(29, 199, 255);
            Color colorMagenta = new Color(246, 0, 110);
            Color colorCyan = new Color(64, 255, 255);
            Color colorOrange = new Color(255, 184, 15);

            for (int j = 1; j < colorCodedData.Height - 1; j++)
            {
                for (int i = 0; i < colorCodedData.Width; i++)
                {
                    int arrayOffset = j * colorCodedData.Width + i;
                    Color c = textureColors[arrayOffset];
                    int tilenum = 0;
                    if (c == red)
                    {
                        tilenum = 1;
                    }
                    else if (c == colorGreen)
                    {
                        tilenum = 2;
                    }
                    else if (c == colorBlue)
                    {
                        tilenum = 3;
                    }
                    else if (c == colorMagenta)
                    {
                        tilenum = 4;
                    }
                    else if (c == colorCyan)
                    {
                        tilenum = 5;
                    }
                    else if (c == colorOrange)
                    {
                        tilenum = 6;
                    }
                    collisionData[j, i] = tilenum;
                }
            }
        }

        /// <summary>
        /// Adds 100 to the stepped ground height when the flag is set. Otherwise it returns the
        /// same value as the one-argument form.
        /// </summary>
        internal static float LandscapeHeight2(Vector3 test, bool NewOnBridgeOrSlide)
        {
            if (NewOnBridgeOrSlide)
            {
                return (LandscapeHeight2(test) + 100);
            }
            else
            {
                return (LandscapeHeight2(test));
            }            
        }

        /// <summary>
        /// Appends a one-tile block, 100 units tall and starting at height ht, as wall quads after
        /// the grid. Each face used takes one wall slot and counts against the wall capacity. Faces
        /// use orientation 3, and a top face uses forced column 2 when ht is 100 and 3 otherwise.
        /// This only shows if the block is added before CopyToBuffers.
        /// </summary>
        internal static void AddABlock(int x, int y,float ht, int blockStyle, bool doTop, bool doBottom, bool doUpper, bool doLower, bool doRight, bool doLeft)
        {
            //+ 0.5 offset comes in LandscapeHeight2 call
            Vector3 ul = tileCorner((x - 1), (y + 1), 0);
            Vector3 ur = ul;
            ur.Z = ur.Z + 100;
            Vector3 ll = ul;
            ll.X = ll.X + 100;
            Vector3 lr = ul;
            lr.Z = ur.Z;
            lr.X = ll.X;
            // The four base points sit at ht. uu, ll2, lr2 and ur2 are the points 100 above ul,
            // ur, ll and lr.
            ur.Y = ht;
            ul.Y = ht;
            ll.Y = ht;
            lr.Y = ht;
            Vector3 uu;
            Vector3 ll2 = ur;
            ll2.Y = ll2.Y + 100;
            uu = ul;
            uu.Y = uu.Y + 100;
            Vector3 lr2 = ll;
            lr2.Y = lr2.Y + 100;
            Vector3 ur2 = lr;
            ur2.Y = ur2.Y + 100;

            // Style -1 is a box where each face is optional. Styles 0 to 3 each add one quad that
            // joins a bottom edge to the opposite top edge, forming a ramp. Their side faces
            // become triangles because a point is passed twice, which collapses one of the quad's
            // two triangles.
            switch (blockStyle)
            {
                case -1:
                    if (doUpper)
                    {
                        AddAVerticalTile(terrainWidth, VerticalTileCount, ll2, ur, uu, ul, 3);
                    }
                    if (doLeft)
                    {
                        AddAVerticalTile(terrainWidth, VerticalTileCount, ur2, lr, ll2, ur, 3);
                    }
                    if (doRight)
                    {
                        AddAVerticalTile(terrainWidth, VerticalTileCount, uu, ul, lr2, ll, 3);
                    }
                    if (doLower)
                    {
                        AddAVerticalTile(terrainWidth, VerticalTileCount, lr2, ll, ur2, lr, 3);
                    }
                    if (doTop)
                    {
                        if (ht == 100)
                        {
                            forceTexTile = 2;
                        }
                        else
                        {
                            forceTexTile = 3;
                        }
                        AddAVerticalTile(terrainWidth, VerticalTileCount, uu, lr2, ll2, ur2, 3);
                        forceTexTile = 0;
                    }
                    if (doBottom)
                    {
                        AddAVerticalTile(terrainWidth, VerticalTileCount, ll, ul, lr, ur, 3);
                    }
                    break;
                case 0:
                    if (doLeft)
                    {
                        AddAVerticalTile(terrainWidth, VerticalTileCount, ur2, lr, ll2, ll2, 3);
                    }
                    if (doRight)
                    {
                        AddAVerticalTile(terrainWidth, VerticalTileCount, uu, uu, lr2, ll, 3);
                    }
                    AddAVerticalTile(terrainWidth, VerticalTileCount, lr2, ll, ur2, lr, 3);
                    if (doTop)
                    {
                        if (ht == 100)
                        {
                            forceTexTile = 2;
                        }
                        else
                        {
                            forceTexTile = 3;
                        }
                        AddAVerticalTile(terrainWidth, VerticalTileCount, uu, lr2, ll2, ur2, 3);
                        forceTexTile = 0;
                    }
                    AddAVerticalTile(terrainWidth, VerticalTileCount, ll, uu, lr, ll2, 3);
                    break;
                case 1:
                    if (doUpper)
                    {
                        AddAVerticalTile(terrainWidth, VerticalTileCount, ll2, ur, uu, uu, 3);
                    }
                    AddAVerticalTile(terrainWidth, VerticalTileCount, ur2, lr, ll2, ur, 3);
                    if (doLower)
                    {
                        AddAVerticalTile(terrainWidth, VerticalTileCount, lr2, lr2, ur2, lr, 3);
                    }
                    if (doTop)
                    {
                        if (ht == 100)
                        {
                            forceTexTile = 2;
                        }
                        else
                        {
                            forceTexTile = 3;
                        }
                        AddAVerticalTile(terrainWidth, VerticalTileCount, uu, lr2, ll2, ur2, 3);
                        forceTexTile = 0;
                    }
                    AddAVerticalTile(terrainWidth, VerticalTileCount, lr2, uu, lr, ur, 3);
                    break;
                case 2:
                    AddAVerticalTile(terrainWidth, VerticalTileCount, ll2, ur, uu, ul, 3);
                    if (doLeft)
                    {
                        AddAVerticalTile(terrainWidth, VerticalTileCount, ur2, ur2, ll2, ur, 3);
                    }
                    if (doRight)
                    {
                        AddAVerticalTile(terrainWidth, VerticalTileCount, uu, ul, lr2, lr2, 3);
                    }
                    if (doTop)
                    {
                        if (ht == 100)
                        {
                            forceTexTile = 2;
                        }
                        else
                        {
                            forceTexTile = 3;
                        }
                        AddAVerticalTile(terrainWidth, VerticalTileCount, uu, lr2, ll2, ur2, 3);
                        forceTexTile = 0;
                    }
                    AddAVerticalTile(terrainWidth, VerticalTileCount, lr2, ul, ur2, ur, 3);
                    break;
                case 3:
                    if (doUpper)
                    {
                        AddAVerticalTile(terrainWidth, VerticalTileCount, ll2, ll2, uu, ul, 3);
                    }
                    AddAVerticalTile(terrainWidth, VerticalTileCount, uu, ul, lr2, ll, 3);
                    if (doLower)
                    {
                        AddAVerticalTile(terrainWidth, VerticalTileCount, lr2, ll, ur2, ur2, 3);
                    }
                    if (doTop)
                    {
                        if (ht == 100)
                        {
                            forceTexTile = 2;
                        }
                        else
                        {
                            forceTexTile = 3;
                        }
                        AddAVerticalTile(terrainWidth, VerticalTileCount, uu, lr2, ll2, ur2, 3);
                        forceTexTile = 0;
                    }
                    AddAVerticalTile(terrainWidth, VerticalTileCount, ll, ul, ur2, ll2, 3);
                    break;
            }
        }

        /// <summary>
        /// Returns true when the triangle under the point rises by at most 50 across its three grid
        /// heights: heights 0, 50, 50 pass, while 0 and 100 fail. It uses the same triangle choice
        /// as LandscapeHeight1 and local corners, so the static corner fields are untouched. There
        /// is no bounds check.
        /// </summary>
        internal static bool TestForOKSlope(Vector3 camPos)
        {
            float xp = camPos.X / 100.0f;
            float yp; 
            float mxHt;
            float mnHt;
            int xLower = (int)xp;
            int xUpper = xLower + 1;
            yp = -camPos.Z / 100.0f;
            int yLower = (int)yp;
            int yUpper = yLower + 1;

            Vector3 cornerLL = new Vector3(xUpper, yLower, (float)heightMap[xUpper, yLower]);
            Vector3 cornerUR = new Vector3(xLower, yUpper, (float)heightMap[xLower, yUpper]);
            Vector3 cornerUL = new Vector3(xLower, yLower, (float)heightMap[xLower, yLower]);
            Vector3 cornerLR = new Vector3(xUpper, yUpper, (float)heightMap[xUpper, yUpper]);
            
            float slope = (yp - cornerLL.Y) / (xp - cornerLL.X);
            if (slope > -1) 
            {
                mxHt = Math.Max(Math.Max(cornerUL.Z , cornerUR.Z ), cornerLL.Z );
                mnHt = Math.Min(Math.Min(cornerUL.Z , cornerUR.Z ), cornerLL.Z );
            }
            else
            {
                mxHt = Math.Max(cornerUR.Z, Math.Max(cornerLL.Z, cornerLR.Z));
                mnHt = Math.Min(cornerUR.Z, Math.Min(cornerLL.Z, cornerLR.Z));
            }
            return ((mxHt - mnHt) <= 50);
        }

        /// <summary>
        /// Maps two colours to cSimpleStair and cSimpleSlide, with every other colour giving
        /// cNothing. The output parameters hide the static fields of the same names, so the results
        /// go only where the caller directs them. The first and last rows stay 0.
        /// </summary>
        internal static void CollectStairDataFromBMP(Texture2D colorCodedData, out int[,] stairData, out int stairDataWidth, out int stairDataHeight)
        {
            Color[] textureColors = new Color[colorCodedData.Width * colorCodedData.Height];
            colorCodedData.GetData<Color>(textureColors);
            stairDataWidth = colorCodedData.Width;
            stairDataHeight = colorCodedData.Height;
            stairData = new int[stairDataWidth, stairDataHeight];
            Color colorBlue1 = new Color(82, 246, 225);
            Color colorBlue2 = new Color(110, 254, 134);


            for (int j = 1; j < colorCodedData.Height - 1; j++)
            {
                for (int i = 0; i < colorCodedData.Width; i++)
                {
                    int arrayOffset = j * colorCodedData.Width + i;
                    Color c = textureColors[arrayOffset];
                    int tilenum = 0;
                    if (c == colorBlue1)
                    {
                        tilenum = cSimpleStair;
                    }
                    else if (c == colorBlue2)
                    {
                        tilenum = cSimpleSlide;
                    }
                    else if (c == new Color(255, 255, 255))  // end wall
                    {
                    }
                    else
                    {
                    } 
                    stairData[j, i] = tilenum;
                }
            }
        }
    }    
}
