/*
 * Runs a title scene: a fixed camera looks at five overlapping models that slowly grow and spin,
 * with a title image and credit and start prompts shown after timed delays. SetupSplashScreen
 * caches the screen size, places the camera and loads the sprite batch and title texture.
 * AddModelsToList builds the parts, then moves them out of the level into a private list. Each
 * frame, UpdateGame advances the shared scale and spin for every part and rebuilds its world
 * matrix, and DrawParts renders the models with the title texture drawn over them. Both setup
 * methods must run before UpdateGame, DrawParts or DrawMenuTitle, or the list, batch or texture
 * will be null.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using System;
using System.Collections.Generic;

namespace PolyWobble
{
    internal static class SplashScreen
    {
        /// <summary>
        /// Stored as each part's floorHeight, which UpdateGame adds to the translation's Y, so
        /// every model sits 23 units above its stored position.
        /// </summary>
        private const float cPolyHeight = 23f;
        /// <summary>
        /// Shared growth factor for every part. It rises by 0.0003 on each FigureEndTimeRotation
        /// call, and that method runs once per part, so with five parts it rises 0.0015 per frame.
        /// Going from 0.001 to 3.4 takes about 11330 calls, roughly 2266 frames.
        /// </summary>
        public static float EndScale = 0.001f;
        public static float endScaleMax = 3.4f;
        /// <summary>
        /// Pixel Y of the top edge of the title image drawn by DrawMenuTitle.
        /// </summary>
        public static float MenuPolytextureY = 0f;
        /// <summary>
        /// Set when the title delay passes; DrawParts shows the title texture only while this is
        /// true.
        /// </summary>
        public static bool titleUp = false;
        private static float SplashTime = -2000f;
        private static bool HankUp = false;

        /// <summary>
        /// When true, the timed text reveal is skipped and the spin speed decays instead.
        /// </summary>
        public static bool menuTime = false;

        /// <summary>
        /// Radians added to or subtracted from each rotation axis of each part on every update
        /// call.
        /// </summary>
        public static float rotInc = 0.0133f;

        /// <summary>
        /// Compared against the title and credit delays but never advanced in this class, so the
        /// caller must increase it.
        /// </summary>
        public static float elapsedTime = 0f;
        private static List<GamePart> SplashParts;
        private static int ScreenWidth;
        private static int ScreenHeight;

        private static SpriteBatch spriteBatch;
        private static Texture2D pollyWobbleTex;

        /// <summary>
        /// The camera pose puts the camera at (2310, 35, -581), near the parts' shared position of
        /// (2400, 0, -600).
        /// </summary>
        public static void SetupSplashScreen(Level level, GraphicsDevice pDevice, GraphicsDeviceManager pGraphics, ContentManager pContent)
        {
            ScreenWidth = pGraphics.GraphicsDevice.Viewport.Width;
            ScreenHeight = pGraphics.GraphicsDevice.Viewport.Height;

            Camera.cameraPosition.X = 2310f;
            Camera.setCameraPosY(35f);
            Camera.cameraPosition.Z = -581f;

            Camera.leftrightRot = 4.9f;
            Camera.updownRot = 6.185f;
            Camera.UpdateViewMatrix(); 

            spriteBatch = new SpriteBatch(pDevice);
            pollyWobbleTex = pContent.Load<Texture2D>("Menues\\polywobble");        
        }
        /// <summary>
        /// Every part gets the same position, so the five models overlap into one cluster. Their
        /// scale1 values are overwritten on the first update, because scale is then set to a fixed
        /// multiplier times EndScale.
        /// </summary>
        public static void AddModelsToList(Level level, string levelName)
        {
            GamePartData level2;
            level.GameParts.Clear();
            level.name = levelName;

            // These static PolyChasePart settings are set before any part is added.
            PolyChasePart.polyWobbleMaxMaxScale = 20;
            float[] pWobbleScale = { 12, 10, 10, 8, 9 };
            PolyChasePart.polyWobbleEnlargeIncrement = 1.5f;

            level2 = new GamePartData();
            level2.name = "CHASEPOLY1";
            level2.xFile = "T";
            level2.polyWobbleScale = pWobbleScale[0];
            level2.texturePatterns = "*RGYB";
            level2.position1 = new Vector3(2400, 0, -600);
            level2.rotation1 = new Vector3(0f, 0f, 0f);	     // Pitch, yaw, roll.
            level2.scale1 = new Vector3(8, 8, 8);
            level2.floorHeight = cPolyHeight;
            level.AddAGamePart(level2);

            level2 = new GamePartData();
            level2.name = "CHASEPOLY2";
            level2.xFile = "C";
            level2.polyWobbleScale = pWobbleScale[1];
            level2.texturePatterns = "*BRY";
            level2.position1 = new Vector3(2400, 0, -600);
            level2.rotation1 = new Vector3(0f, 0f, 0f);	     // Pitch, yaw, roll.
            level2.scale1 = new Vector3(9.5f, 9.5f, 9.5f);
            level2.floorHeight = cPolyHeight;
            level.AddAGamePart(level2);

            level2 = new GamePartData();
            level2.name = "CHASEPOLY3";
            level2.xFile = "O";
            level2.polyWobbleScale = pWobbleScale[2];
            level2.texturePatterns = "*BYR";
            level2.position1 = new Vector3(2400, 0, -600);
            level2.rotation1 = new Vector3(0f, 0f, 0f);	     // Pitch, yaw, roll.
            level2.scale1 = new Vector3(9.5f, 9.5f, 9.5f);
            level2.floorHeight = cPolyHeight;
            level.AddAGamePart(level2);

            level2 = new GamePartData();
            level2.name = "CHASEPOLY4";
            level2.xFile = "D";
            level2.polyWobbleScale = pWobbleScale[3];
            level2.texturePatterns = "*RYBGPO";
            level2.position1 = new Vector3(2400, 0, -600);
            level2.rotation1 = new Vector3(0f, 0f, 0f);	     // Pitch, yaw, roll.
            level2.scale1 = new Vector3(9, 9, 9);
            level2.floorHeight = cPolyHeight;
            level.AddAGamePart(level2);

            level2 = new GamePartData();
            level2.name = "CHASEPOLY5";
            level2.xFile = "I";
            level2.polyWobbleScale = pWobbleScale[4];
            level2.texturePatterns = "*YRB";
            level2.position1 = new Vector3(2400, 0, -600);
            level2.rotation1 = new Vector3(0f, 0f, 0f); // Pitch, yaw, roll.
            level2.scale1 = new Vector3(7.5f, 7.5f, 7.5f);
            level2.floorHeight = cPolyHeight;
            level.AddAGamePart(level2);


            // The built parts are taken from the level, and the level gets a new empty list, so
            // the level itself no longer holds these parts.
            SplashParts = level.GameParts;
            level.GameParts = null;
            level.GameParts = new List<GamePart>();
        }
        public static void UpdateGame(Matrix projectionMatrix, Level level, GamePadState gamePadState, bool TrialVersion)
        {
            // The splash parts live only in SplashParts, so they must be updated here rather than
            // through the level.
            BoundingSphere playerSphere = new BoundingSphere(Camera.cameraPosition, 3f);

            Sounds.PlayQueuedComments();

            for (int partInx = 0; partInx < SplashParts.Count; ++partInx)
            {
                GamePart part = SplashParts[partInx];

                FigureEndTimeRotation(part, TrialVersion);

                // With XNA row vectors, scale * rot * position scales first, then rotates about
                // the model's own origin (X, then Y, then Z), then translates to the raised
                // position.
                Matrix scale = Matrix.CreateScale(part.scale1);
                Matrix position = Matrix.CreateTranslation(part.position1.X, part.position1.Y + part.floorHeight, part.position1.Z);
                Matrix rot = Matrix.CreateRotationX(part.rotation1.X) * Matrix.CreateRotationY(part.rotation1.Y) * Matrix.CreateRotationZ(part.rotation1.Z);
                part.worldMatrix = scale * rot * position;
            }

            // Rebuilds the view from the camera pose after the parts are updated.
            Camera.UpdateViewMatrix();
        }
        /// <summary>
        /// Advances shared state (EndScale, rotInc and the reveal flags) and then applies it to one
        /// part. Because it runs once per part, each shared change happens up to five times per
        /// frame.
        /// </summary>
        private static void FigureEndTimeRotation(GamePart part, bool TrialVersion)
        {
            // The title appears once the elapsed value passes 14, and the credit text once it
            // passes 23/10 + 14 = 16.3.
            float titleWaitTime = 14;
            float HankWaitTime = 23 / 10f + titleWaitTime;

            if (Global.WindowsGame && Inputs.gamePadConnected)
            {
                // In a Windows build with a connected gamepad, both delays are 0, so the title
                // appears on the first call where the elapsed value is above 0.
                titleWaitTime = 0;
                HankWaitTime = 0;
            }

            float eTime = SplashScreen.elapsedTime;

            // The clamp makes EndScale exactly equal to endScaleMax, which is what allows the
            // equality test below to hold.
            if (EndScale < endScaleMax)
            {
                EndScale += 0.0003f;
            }
            else
            {
                EndScale = endScaleMax;
            }

            if (EndScale == endScaleMax)
            {
                // Once full size is reached, the spin drops to a slow 0.0001 per call.
                rotInc = 0.0001f;
            }


            if (menuTime == false)
            {
                if (titleUp == false && eTime > titleWaitTime)
                {
                    titleUp = true;
                    SplashTime = SplashScreen.elapsedTime;
                }
                else if (HankUp == false && eTime > HankWaitTime)
                {
                    // Setting the flag first makes this text block run only once.
                    HankUp = true;
                    ScreenPrinter.saveList = true;
                    ScreenPrinter.DrawGrayBackground = false;
                    ScreenPrinter.fontSize = 1.0f;

                    if (Global.MakingMovie == false)
                    {
                        // Wide screens such as 1280x720 (ratio 1.78) place the credit at 65% of
                        // the height; narrower ones such as 4:3 (ratio 1.33) place it at 60%.
                        if ((Global.windowWidth / (float)Global.windowHeight) > 1.5f)
                            ScreenPrinter.PrintRelative(0.5f, 0.65f, "A GAME BY HANK SYRIVIA", Color.White);
                        else
                            ScreenPrinter.PrintRelative(0.5f, 0.60f, "A GAME BY HANK SYRIVIA", Color.White);

                        if (TrialVersion == true)
                        {
                            ScreenPrinter.PrintRelative(0.5f, 0.75f, "Trial Version", Color.White);
                        }
                        // The prompt depends on the platform and, on Windows, on whether a gamepad
                        // is connected.
                        if (Global.WindowsGame == false)
                            ScreenPrinter.PrintRelative(0.5f, 0.85f, "Press START to play", Color.Yellow);
                        else
                        {
                            if (Inputs.gamePadConnected == true)
                            {
                                ScreenPrinter.PrintRelative(0.5f, 0.8f, "Press Start on controller to play with GamePad.", Color.Yellow);
                                ScreenPrinter.PrintRelative(0.5f, 0.87f, "Press Enter key to play with Mouse and Keyboard.", Color.Yellow);
                            }
                            else
                            {
                                ScreenPrinter.PrintRelative(0.5f, 0.85f, "Press ENTER on keyboard to play", Color.Yellow);
                            }

                        }
                    }
                    else
                    {
                        // In movie mode, a larger promotional message replaces the credit and
                        // prompts.
                        ScreenPrinter.fontSize = 1.35f;

                        ScreenPrinter.PrintRelative(0.5f, 0.6f, "Coming soon to", Color.White);
                        ScreenPrinter.PrintRelative(0.5f, 0.67f, "XBox Indy Games", Color.White);
                        ScreenPrinter.PrintRelative(0.5f, 0.8f, "Visit Polywobble.example", Color.White);
                    }
                }
            }
            else
            {
                // In menu mode, the spin slows by 0.00001 per call until it is no longer above
                // 0.0001. Starting from 0.0133, this takes about 1320 calls.
                if (rotInc > .0001)
                {
                    rotInc -= .00001f;
                }

            }


            // typeInx 1 to 5 selects a size multiplier (12, 10, 10, 8 or 9) and a spin direction
            // per axis. Any other value leaves the part's scale and rotation unchanged.
            switch (part.typeInx)
            {
                case 1:
                    part.scale1.X = 12 * EndScale;
                    part.scale1.Y = part.scale1.X;
                    part.scale1.Z = part.scale1.X;
                    part.rotation1.X += rotInc;
                    part.rotation1.Y -= rotInc;
                    part.rotation1.Z += rotInc;
                    break;
                case 2:
                    part.scale1.X = 10 * EndScale;
                    part.scale1.Y = part.scale1.X;
                    part.scale1.Z = part.scale1.X;
                    part.rotation1.X -= rotInc;
                    part.rotation1.Y -= rotInc;
                    part.rotation1.Z += rotInc;
                    break;
                case 3:
                    part.scale1.X = 10 * EndScale;
                    part.scale1.Y = part.scale1.X;
                    part.scale1.Z = part.scale1.X;
                    part.rotation1.X += rotInc;
                    part.rotation1.Y -= rotInc;
                    part.rotation1.Z -= rotInc;
                    break;
                case 4:
                    part.scale1.X = 8 * EndScale;
                    part.scale1.Y = part.scale1.X;
                    part.scale1.Z = part.scale1.X;
                    part.rotation1.X += rotInc;
                    part.rotation1.Y += rotInc;
                    part.rotation1.Z -= rotInc;
                    break;
                case 5:
                    part.scale1.X = 9 * EndScale;
                    part.scale1.Y = part.scale1.X;
                    part.scale1.Z = part.scale1.X;
                    part.rotation1.X -= rotInc;
                    part.rotation1.Y -= rotInc;
                    part.rotation1.Z -= rotInc;
                    break;
            }
        }
        /// <summary>
        /// Each part's model and cached bone array come from level.ModelList at the part's
        /// modelInx. The foreach casts every mesh effect to BasicEffect, which throws if a mesh
        /// uses another effect type.
        /// </summary>
        public static void DrawParts(Level level, Matrix projectionMatrix, GraphicsDevice device)
        {
            for (Int32 partInx = 0; partInx < SplashParts.Count; ++partInx)
            {
                GamePart part = SplashParts[partInx];

                Model model = level.ModelList[part.modelInx].model;
                Matrix[] modelTransforms = level.ModelList[part.modelInx].modelTransforms;

                Matrix worldMatrix = part.worldMatrix;
                model.CopyAbsoluteBoneTransformsTo(modelTransforms);


                foreach (ModelMesh mesh in model.Meshes)
                {
                    foreach (BasicEffect be in mesh.Effects)
                    {
                        be.EnableDefaultLighting();
                        // The bone transform is applied before the part's world matrix, so each
                        // mesh keeps its placement inside the model.
                        be.World = modelTransforms[mesh.ParentBone.Index] * worldMatrix;
                        be.View = Camera.viewMatrix;
                        be.Projection = projectionMatrix;
                    }
                    mesh.Draw();
                }
            }


            // The title is drawn in its own sprite batch after the models, so it appears on top of
            // them.
            spriteBatch.Begin();

            if (titleUp)
            {
                float iWidth = pollyWobbleTex.Width;
                float ar = (float)pollyWobbleTex.Height / (float)(pollyWobbleTex.Width);
                // The title spans 80% of the screen width, is centred, and keeps the texture's
                // aspect ratio. For example, a 1024x256 texture on a 1280x720 screen gives a ratio
                // of 0.25, a 1024x256 rectangle, left 128 and top 216.
                float dWidth = ScreenWidth * .8f;
                float dHeight = dWidth * ar;
                float left = (ScreenWidth - dWidth) / 2;
                float top = ScreenHeight * .3f;

                // The source rectangle covers the whole texture; its height is rebuilt from width
                // times ratio.
                Rectangle sRect = new Rectangle(0, 0, (int)iWidth, (int)(iWidth * ar));
                Rectangle rect = new Rectangle((int)left, (int)top, (int)dWidth, (int)dHeight);

                spriteBatch.Draw(pollyWobbleTex, rect, sRect, Color.White);
            }
            spriteBatch.End();
        }

        /// <summary>
        /// The menu title is sized from the screen height rather than the width, shifted 5 pixels
        /// right of centre, and placed at MenuPolytextureY. On a 1280x720 screen it is 468 pixels
        /// wide with its left edge at 411.
        /// </summary>
        internal static void DrawMenuTitle()
        {
            spriteBatch.Begin();
            float iWidth = pollyWobbleTex.Width;
            float ar = (float)pollyWobbleTex.Height / (float)(pollyWobbleTex.Width);
            float dWidth = ScreenHeight * .65f;
            float dHeight = dWidth * ar;
            float left = (ScreenWidth - dWidth) / 2 + 5;

            Rectangle sRect = new Rectangle(0, 0, (int)iWidth, (int)(iWidth * ar));
            Rectangle rect = new Rectangle((int)left, (int)MenuPolytextureY, (int)dWidth, (int)dHeight);

            spriteBatch.Draw(pollyWobbleTex, rect, sRect, Color.White);
            spriteBatch.End();
        }
    }
}
