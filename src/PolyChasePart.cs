/*
 * Restores a chase polyhedron from saved GamePartData and, each frame, either floats it or decides
 * whether it must render before handing it to the shared Polyhedra processing. init stores the
 * GameParts count at that moment as the index later passed to ProcessPolyDuringGame. The static
 * wobble routine raises, grows and spins a part by its typeInx. It shares one static current scale
 * across every part, and in case 5 it can advance the question status from 11 to 12.
 */
#region Using Statements

using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;

#endregion

namespace PolyWobble
{
    class PolyChasePart : Polyhedra
    {
        public static List<bool> HaveChasePoly = new List<bool>();
        public static float polyWobbleMaxScale = 1f;
        public static float polyWobbleMaxMaxScale = 20f;
        public static float polyWobbleEnlargeIncrement = 1.5f;
        /// <summary>
        /// Shared by all instances: it starts tiny, grows by 0.01 per wobble call and is clamped to
        /// polyWobbleMaxScale.
        /// </summary>
        public static float polyWobbleCurrentScale = 0.001f;
        public float polyWobbleScale;

        public bool initialPolyFloatComplete;

        public int currentPositionInx;

        public Vector3 polyBasePos,
            polyQuestionsPos,
            polySecondPos,
            polyThirdPos;

        public float polyScales1,
            polyScales2,
            polyScales3,
            polyScales4,
            polyScales5,
            
            polyFloatHeight1,
            polyFloatHeight2,
            polyFloatHeight3,
            polyFloatHeight4;

        private int gamePartsInx;

        public void init(GamePartData part, Level level)
        {
            // This is captured before initfrom runs, so it reflects the GameParts count before
            // anything that call does.
            gamePartsInx = GamePart.GameParts.Count;

            // Base fields are set first, and the chase-specific values below then overwrite any
            // that overlap, such as hitCount.
            initfrom(part, level);
            
            // PolyChase
            hitCount = part.hitCount;
            currentPositionInx = part.currentPositionInx;
            polyBasePos = part.polyBasePos;
            polyQuestionsPos = part.polyQuestionsPos;
            polySecondPos = part.polySecondPos;
            polyThirdPos = part.polyThirdPos;
            polyScales1 = part.polyScales1;
            polyScales2 = part.polyScales2;
            polyScales3 = part.polyScales3;
            polyScales4 = part.polyScales4;
            polyScales5 = part.polyScales5;
            initialPolyFloatComplete = part.initialPolyFloatComplete;
            polyFloating = part.polyFloating;
            polyFloatHeight1 = part.polyFloatHeight1;
            polyFloatHeight2 = part.polyFloatHeight2;
            polyFloatHeight3 = part.polyFloatHeight3;
            polyFloatHeight4 = part.polyFloatHeight4;
            polyFloatHeight = part.polyFloatHeight;
            polyWobbleScale = part.polyWobbleScale;
            polyName = part.polyName;
            polyRadius = part.polyRadius;
            texturePatterns = part.texturePatterns;
            texturePatterns2 = part.texturePatterns2;
            texturePatternsC = part.texturePatternsC;
            transGray = part.transGray;
            polySoundBankName = part.polySoundBankName;
            noCull = part.noCull;
        }

        public override void Update ( Matrix projectionMatrix )
		{
			// While floating, culling and ProcessPolyDuringGame are skipped entirely for this
			// frame.
			if ( polyFloating )
			{
				FloatThisPoly ( this , Global.currentLevel );

				return;
			}


			var mustRender = false;

			float dist = Vector3.Distance( Camera.oldCameraPosition , position1 );

			// The part is a render candidate only when the camera is less than 50 above it (any
			// camera below also passes) and closer than 80. Between 70 and 80 it must lie wholly
			// inside the frustum, while under 70 any overlap suffices.
			if ( ( Camera.oldCameraPosition.Y - position1.Y < 50 ) && ( dist < 80 ) )
			{
				// The test sphere is raised by floorHeight and shrunk to 0.8 of polyRadius, so a
				// radius of 10 gives 8.
				ContainmentType res = Global.currentLevel.ViewFrustrum.Contains( new BoundingSphere( new Vector3( position1.X , position1.Y + floorHeight , position1.Z ) , polyRadius * 0.8f ) );
				if ( dist < 70 )
					mustRender = ( res != ContainmentType.Disjoint );
				else
					mustRender = ( res == ContainmentType.Contains );
			}


			// This is still called when mustRender is false, so per-frame processing happens for
			// culled parts too.
			Polyhedra.ProcessPolyDuringGame( gamePartsInx , projectionMatrix , this , mustRender , Global.currentLevel );
		}

		public static void FigurePolywobbleRotationAndScale( PolyChasePart part)
		{          
            float polyWobbleIncrement = 0.0133f;
            float x = 300f;
			
            // The part climbs 1 unit per call until Y reaches 300.
            if (part.position1.Y < x)
                part.position1.Y += 1f;
            // From 0.001 it reaches 1 after about 100 calls. The else branch then assigns
            // polyWobbleMaxScale exactly, which the equality test in case 5 depends on.
            if (polyWobbleCurrentScale < polyWobbleMaxScale)
                polyWobbleCurrentScale += 0.01f;
            else
                polyWobbleCurrentScale = polyWobbleMaxScale;
            // Taking the Max means the scale never shrinks, even while the shared current scale is
            // still small.
            part.scale1.X = Math.Max(part.polyWobbleScale * polyWobbleCurrentScale, part.scale1.X);
            part.scale1.Y = part.scale1.X;
            part.scale1.Z = part.scale1.X;



            // typeInx picks the sign pattern of the spin. Any value outside 1 to 5 leaves rotation
            // unchanged.
            switch (part.typeInx)
            {
                case 1:
                    part.rotation1.X += polyWobbleIncrement;
                    part.rotation1.Y -= polyWobbleIncrement;
                    part.rotation1.Z += polyWobbleIncrement;
                    break;
                case 2:
                    part.rotation1.X -= polyWobbleIncrement;
                    part.rotation1.Y -= polyWobbleIncrement;
                    part.rotation1.Z += polyWobbleIncrement;
                    break;
                case 3:      
                    part.rotation1.X += polyWobbleIncrement;
                    part.rotation1.Y -= polyWobbleIncrement;
                    part.rotation1.Z -= polyWobbleIncrement;
                    break;
                case 4:
                    part.rotation1.X += polyWobbleIncrement;
                    part.rotation1.Y += polyWobbleIncrement;
                    part.rotation1.Z -= polyWobbleIncrement;
                    break;
                case 5:
                    part.rotation1.X -= polyWobbleIncrement;
                    part.rotation1.Y -= polyWobbleIncrement;
                    part.rotation1.Z -= polyWobbleIncrement;

                    
                    // This holds only once the clamp has set the current scale to exactly 20, that
                    // is, when polyWobbleMaxScale equals polyWobbleMaxMaxScale.
                    if (polyWobbleCurrentScale == polyWobbleMaxMaxScale)
                        if (LevelQuestions.QuestionStatus == 11) 
                        {
                            // Moving the status to 12 makes this block run at most once per time
                            // the status is 11.
                            LevelQuestions.QuestionStatus = 12;

                            // The cast result replaces only the local parameter, and the caller's
                            // reference is unaffected.
                            part = (PolyChasePart)Geometric.CreateOrientedBoundingBox(Global.currentLevel.ModelList[part.modelInx].model, part);

                            ScreenPrinter.ShowTextBox(Global.currentLevel, "Polywobble");

                        }
                    break;
            }
        }
    }
}
