/*
 * Keeps a shared table of 50 textures, each picked by one character of a key string, and
 * re-textures a polyhedron part's model by moving a marker through that part's '/'-separated list
 * of patterns. PopulateGardenTextures must run first. It stores the graphics device that
 * GenerateTexture needs to build plain 16x16 color textures, loads the image textures, and fills
 * both the key and the table. IncrementTexture then reads the key and the table to turn each
 * character of the selected pattern into a texture for one BasicEffect. FigurePolyLevel is a
 * separate lookup from a type index to a small whole number.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace PolyWobble
{
    internal static class TextureMgmt
    {
        /// <summary>
        /// The character at position n names GardenTextures[n]. It stays empty until
        /// PopulateGardenTextures sets it, so IncrementTexture can resolve no character before
        /// then.
        /// </summary>
        private static string GardenTexturesKey = "";
        /// <summary>
        /// Fixed at 50 slots, one for each key character; PopulateGardenTextures assigns every
        /// slot.
        /// </summary>
        private static Texture2D[] GardenTextures = new Texture2D[50];
        /// <summary>
        /// Set by PopulateGardenTextures and read by GenerateTexture, so it must be assigned before
        /// any texture is generated.
        /// </summary>
        private static GraphicsDevice device;


        /// <summary>
        /// Moves the part's current-pattern marker one entry forward (increment 1) or back (-1),
        /// wrapping at either end, or keeps it in place for any other value. It then sets the
        /// texture of every BasicEffect in the part's model from the characters of the newly
        /// selected entry. The part at partListInx must be a Polyhedra or the cast throws.
        /// </summary>
        public static void IncrementTexture(int increment, int partListInx, Level level)
        {
            Polyhedra part1 = (Polyhedra)level.GameParts[partListInx];
            ModelData md1 = level.ModelList[part1.modelInx];

            // texturePatterns holds entries separated by '/', and the current entry carries a
            // leading '*'. If the string has no '*' at all, one is prefixed so that the first
            // entry becomes current.
            string patt = part1.texturePatterns;
            string swap = "";
            if (!patt.Contains("*")) patt = "*" + patt;
            string[] stuff = patt.Split('/');
            for (int i=0; i < stuff.Length; i++)
            {
                if (!stuff[i].StartsWith("*")) continue;
                stuff[i] = stuff[i].Substring(1);
                if (increment == 1)
                {
                    if (i == stuff.Length - 1)
                    {
                        swap = stuff[0];
                        stuff[0] = "*" + stuff[0];
                        break;
                    }
                    else
                    {
                        swap = stuff[i + 1];
                        stuff[i + 1] = "*" + stuff[i + 1];
                        break;
                    }
                }
                else if (increment == -1)
                {
                    if (i == 0)
                    {
                        swap = stuff[stuff.Length - 1];
                        stuff[stuff.Length - 1] = "*" + stuff[stuff.Length - 1];
                        break;
                    }
                    else
                    {
                        swap = stuff[i - 1];
                        stuff[i - 1] = "*" + stuff[i - 1];
                        break;
                    }
                }
                else
                {
                    // For any increment other than 1 or -1, the same entry is marked again. The
                    // pattern string comes out unchanged, and the model is re-textured from the
                    // current entry.
                    swap = stuff[i];
                    stuff[i] = "*" + stuff[i];
                    break;
                }
            }
            // Rebuilds the string with '/' between entries and none after the last, keeping the
            // moved '*' marker.
            string tmp1 = "";
            for (int i = 0; i < stuff.Length; i++)
            {
                tmp1 += stuff[i];
                if (i < stuff.Length - 1) tmp1 += "/";
            }
            part1.texturePatterns = tmp1;
            // 'z' is the key character of GardenTextures[49]. The flag is set only when the whole
            // new entry is exactly "z", and nothing here clears it.
            if (swap == "z") part1.transGray = true;

            // Effects are visited in mesh order, then effect order, and each takes the next
            // character of swap. When the characters run out, tmpg is held at the last index, so
            // every later effect repeats the last character. Example: swap "GO" over three effects
            // gives G, O, O, which is GardenTextures[1], [2], [2].
            int tmpg = -1;
            foreach (ModelMesh mesh in md1.model.Meshes)
                foreach (BasicEffect effect in mesh.Effects)
                {
                    tmpg++;
                    if (tmpg >= swap.Length) tmpg--;
                    string tmp0 = swap.Substring(tmpg % swap.Length, 1);
                    // Each character of swap must appear in GardenTexturesKey, and its position
                    // there is the texture slot used.
                    int newInx = GardenTexturesKey.IndexOf(tmp0);
                    effect.Texture = GardenTextures[newInx];
                }

            // Stores md1 back in the part's ModelList slot after its effects are changed.
            level.ModelList[part1.modelInx] = md1;
        } // END IncrementTexture


        /// <summary>
        /// Must run before IncrementTexture. device is stored first because the GenerateTexture
        /// calls below read it.
        /// </summary>
        public static void PopulateGardenTextures(ContentManager Content, GraphicsDevice pDevice)
        {
            device = pDevice;
            // Seven loaded textures fill GizmoPart.RedNumbers slots 0 to 6.
            GizmoPart.RedNumbers[0] = Content.Load<Texture2D>("Models\\keyRed");
            GizmoPart.RedNumbers[1] = Content.Load<Texture2D>("Models\\Num1R");
            GizmoPart.RedNumbers[2] = Content.Load<Texture2D>("Models\\Num2R");
            GizmoPart.RedNumbers[3] = Content.Load<Texture2D>("Models\\Num3R");
            GizmoPart.RedNumbers[4] = Content.Load<Texture2D>("Models\\Num1G");
            GizmoPart.RedNumbers[5] = Content.Load<Texture2D>("Models\\Num2G");
            GizmoPart.RedNumbers[6] = Content.Load<Texture2D>("Models\\Num3G");
            // Fifty characters, one per GardenTextures slot, in the same order as the assignments
            // below. For example, 'B' at position 0 selects the blue texture in slot 0, and 'z' at
            // position 49 selects grayTrans2.
            GardenTexturesKey = "BGOPRYXW1234567890SQEFJHNCDUVabcdefghijklmnopqrsyz";
            // Slots mix plain colors built at run time with loaded image textures. Purple and
            // Yellow each fill two slots, so two different key characters give the same color.
            GardenTextures[0] = GenerateTexture(Color.Blue);
            GardenTextures[1] = GenerateTexture(Color.Green);
            GardenTextures[2] = GenerateTexture(Color.Orange);
            GardenTextures[3] = GenerateTexture(Color.Purple);
            GardenTextures[4] = GenerateTexture(Color.Red);
            GardenTextures[5] = GenerateTexture(Color.Yellow);
            GardenTextures[6] = GenerateTexture(Color.Black);
            GardenTextures[7] = GenerateTexture(Color.White);
            GardenTextures[8] = Content.Load<Texture2D>("PolyNew\\penCircles");
            GardenTextures[9] = Content.Load<Texture2D>("PolyNew\\penCosmos");
            GardenTextures[10] = Content.Load<Texture2D>("PolyNew\\sqDials");
            GardenTextures[11] = Content.Load<Texture2D>("PolyNew\\sqEarth");
            GardenTextures[12] = Content.Load<Texture2D>("PolyNew\\sqVine");
            GardenTextures[13] = Content.Load<Texture2D>("PolyNew\\triDual");
            GardenTextures[14] = Content.Load<Texture2D>("PolyNew\\triFish");
            GardenTextures[15] = Content.Load<Texture2D>("PolyNew\\triDStars");
            GardenTextures[16] = Content.Load<Texture2D>("PolyNew\\triFire");
            GardenTextures[17] = Content.Load<Texture2D>("PolyNew\\triVine");
            GardenTextures[18] = Content.Load<Texture2D>("PolyNew\\triSky");
            GardenTextures[19] = Content.Load<Texture2D>("PolyNew\\sqDual");
            GardenTextures[20] = Content.Load<Texture2D>("PolyNew\\triLace");
            GardenTextures[21] = Content.Load<Texture2D>("PolyNew\\sqLace");
            GardenTextures[22] = Content.Load<Texture2D>("PolyNew\\triGold");
            GardenTextures[23] = Content.Load<Texture2D>("PolyNew\\sqGold");
            GardenTextures[24] = Content.Load<Texture2D>("PolyNew\\penDual");
            GardenTextures[25] = Content.Load<Texture2D>("PolyNew\\penDual1");
            GardenTextures[26] = Content.Load<Texture2D>("PolyNew\\penDual2");
            GardenTextures[27] = Content.Load<Texture2D>("PolyNew\\triDual1");
            GardenTextures[28] = Content.Load<Texture2D>("PolyNew\\triDual2");
            GardenTextures[29] = GenerateTexture(Color.HotPink);
            GardenTextures[30] = GenerateTexture(Color.MediumOrchid);
            GardenTextures[31] = GenerateTexture(Color.Pink);
            GardenTextures[32] = GenerateTexture(Color.Violet);
            GardenTextures[33] = GenerateTexture(Color.DeepPink);
            GardenTextures[34] = GenerateTexture(Color.Purple);
            GardenTextures[35] = GenerateTexture(Color.Yellow);
            GardenTextures[36] = GenerateTexture(Color.Sienna);
            GardenTextures[37] = GenerateTexture(Color.Goldenrod);
            GardenTextures[38] = GenerateTexture(Color.Gold);
            GardenTextures[39] = GenerateTexture(Color.Peru);
            GardenTextures[40] = GenerateTexture(Color.LightGoldenrodYellow);
            GardenTextures[41] = GenerateTexture(Color.IndianRed);
            GardenTextures[42] = GenerateTexture(Color.SeaGreen);
            GardenTextures[43] = GenerateTexture(Color.CadetBlue);
            GardenTextures[44] = GenerateTexture(Color.Firebrick);
            GardenTextures[45] = GenerateTexture(Color.ForestGreen);
            GardenTextures[46] = GenerateTexture(Color.SteelBlue);
            GardenTextures[47] = Content.Load<Texture2D>("PolyNew\\leaf");
            GardenTextures[48] = Content.Load<Texture2D>("PolyNew\\grayTrans1");
            GardenTextures[49] = Content.Load<Texture2D>("PolyNew\\grayTrans2");
        } // END PopulateGardenTextures


        /// <summary>
        /// Builds a 16x16 texture with a single mip level, filled with one color. The static device
        /// must already be set by PopulateGardenTextures.
        /// </summary>
        private static Texture2D GenerateTexture(Color color)
        {
            int textureSize = 16;
            Texture2D texture;
            Color[] data = new Color[textureSize * textureSize];
            texture = new Texture2D(device, textureSize, textureSize, false, SurfaceFormat.Color);
            // Fills row by row: pixel is the row and pixel2 the column, so all 256 entries of data
            // hold the color before the single SetData upload.
            for (int pixel = 0; pixel < textureSize; pixel++)
                for (int pixel2 = 0; pixel2 < textureSize; pixel2++)
                    data[pixel * textureSize + pixel2] = color;
            texture.SetData(data);
            return texture;
        } // END GenerateTexture


        /// <summary>
        /// Maps typeInx to a signed value and returns its absolute value, so the result is always
        /// between 0 and 4. typeInx 1, and any value outside 1 to 45, gives 0. Example: 11 maps to
        /// -4 and 18 maps to 4, and both return 4; 2 maps to -2 and 31 maps to 2, and both return
        /// 2.
        /// </summary>
        public static int FigurePolyLevel(int typeInx)
        {
            int decrement = 0;
            switch (typeInx)
            {
            case 1:
                decrement = 0;
                break;
            case 2:
                decrement = -2;
                break;
            case 3:
                decrement = -3;
                break;
            case 4:
                decrement = -4;
                break;
            case 5:
                decrement = -2;
                break;
            case 6:
                decrement = -1;
                break;
            case 7:
                decrement = -1;
                break;
            case 8:
                decrement = -1;
                break;
            case 9:
                decrement = -1;
                break;
            case 10:
                decrement = -2;
                break;
            case 11:
                decrement = -4;
                break;
            case 12:
                decrement = -3;
                break;
            case 13:
                decrement = -3;
                break;
            case 14:
                decrement = -3;
                break;
            case 15:
                decrement = -2;
                break;
            case 16:
                decrement = -3;
                break;
            case 17:
                decrement = -4;
                break;
            case 18:
                decrement = 4;
                break;
            case 19:
                decrement = 4;
                break;
            case 20:
                decrement = 4;
                break;
            case 21:
                decrement = 4;
                break;
            case 22:
                decrement = -4;
                break;
            case 23:
                decrement = -1;
                break;
            case 24:
                decrement = -2;
                break;
            case 25:
                decrement = 3;
                break;
            case 26:
                decrement = 3;
                break;
            case 27:
                decrement = 3;
                break;
            case 28:
                decrement = 3;
                break;
            case 29:
                decrement = -2;
                break;
            case 30:
                decrement = -3;
                break;
            case 31:
                decrement = 2;
                break;
            case 32:
                decrement = 2;
                break;
            case 33:
                decrement = 2;
                break;
            case 34:
                decrement = 2;
                break;
            case 35:
                decrement = -4;
                break;
            case 36:
                decrement = 2;
                break;
            case 37:
                decrement = -4;
                break;
            case 38:
                decrement = -1;
                break;
            case 39:
                decrement = 1;
                break;
            case 40:
                decrement = 1;
                break;
            case 41:
                decrement = 1;
                break;
            case 42:
                decrement = 1;
                break;
            case 43:
                decrement = 1;
                break;
            case 44:
                decrement = -4;
                break;
            case 45:
                decrement = -4;
                break;
            }
            // The sign is discarded here, so callers see only the size of the value, never its
            // direction.
            return (Math.Abs(decrement));
        } // END FigurePolyLevel

    } // END class TextureMgmt
}
