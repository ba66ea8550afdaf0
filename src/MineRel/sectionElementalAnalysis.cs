/*
 * Turns a polygonal cross-section and its round bars into a grid of 1 mm elements.
 * processSectionLayoutAndReinforcement rotates both inputs about the origin and shifts them so the
 * smallest vertex x and y become 0. It then marks the cells that pointInPolygon.pointCheckMM
 * accepts and labels each cell concrete unless it lies within a bar's circle. The other fields
 * carry material choices, preset steel curve objects and analysis settings kept alongside the
 * grid.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using Microsoft.Win32;
using System.Drawing.Printing;
using System.Drawing.Drawing2D;
using System.Drawing.Design;


namespace MineRel
{
    class sectionElementalAnalysis
    {
        /// <summary>
        /// Filled per grid cell: [i, j, 0] holds i and [i, j, 1] holds j, so each cell's location
        /// in mm equals its indices.
        /// </summary>
        public int[,,] elementLocationMM;  //[element number, X or Y, location in mm]
        /// <summary>
        /// Allocated per grid cell with a last dimension of 2. processSectionLayoutAndReinforcement
        /// leaves every entry at 0.
        /// </summary>
        public double[,,] elementStressStrain;   //[element number, axial or curvature, stress or strain]
        public materialConcreteOrSteelEnum[,] elementMaterialConcreteOrSteel;  //[element number, concrete or steel]
        /// <summary>
        /// Indexed [x, y] like the grid: true for concrete, false for cells within any bar circle.
        /// </summary>
        public bool[,] boolElementMaterialConcreteSteel;  //[false material is steel true is concrete]
        public string concreteManuallyDefinedStringData;
        public int concretePresetStrength;
        public double concreteManuallyDefinedCrushStrain;
        public int concretePresetStrengthType;
        public string steelManuallyDefinedStringData;
        public int steelPresetStrengthType;

        public bool useMultiThreading;
        public int numberOfCores;
        public int precisionNeutralAxisIncrementMM;

        /// <summary>
        /// Grid extent in mm after the shift. These values are only ever raised, so a second call
        /// on the same instance keeps any larger extent from an earlier call.
        /// </summary>
        public int maximumXMM;
        public int maximumYMM;

        public bool[,] elementTrueOrFalse;

        public double upperReinforcementToTopFiberSI;
        public double bottomReinforcementToBottomFiberSI;

        public double upperReinforcementToTopFiberMM;
        public double bottomReinforcementToBottomFiberMM;

        public List<double[]> positiveMomentCurvaturePoints = new List<double[]>();

        public concretePropertiesPresetOrManualEnum concretePropertiesPresetOrManual = concretePropertiesPresetOrManualEnum.preset;
        public double concretePresetCrushStrain = -3.0 / 1000.0;

        public steelPropertiesPresetOrManualEnum steelPropertiesPresetOrManual = steelPropertiesPresetOrManualEnum.preset;
        public steelPresetStrengthEnum steelPresetStrength = steelPresetStrengthEnum.FourHundredTwentyMPa;

        /// <summary>
        /// Each preset steel object returns stress for a strain by piecewise-linear lookup in its
        /// own five-row table.
        /// </summary>
        public concretePresetProperties concretePresetPropertiesInstance = new concretePresetProperties();
        public steel420MPaProperties steel420MPaPropertiesInstance = new steel420MPaProperties();
        public steel520MPaProperties steel520MPaPropertiesInstance = new steel520MPaProperties();
        public steel80kipsProperties steel80kipsPropertiesInstance = new steel80kipsProperties();
        public steel75kipsProperties steel75kipsPropertiesInstance = new steel75kipsProperties();
        public steel60kipsProperties steel60kipsPropertiesInstance = new steel60kipsProperties();

        public int numberOfBottomStrainCompleted = 2;

        public enum concretePropertiesPresetOrManualEnum : byte
        {
            preset = 21,
            manuallyDefined = 22,            
        }
        
        public enum concretePresetStrengthEnum : int
        {
            thirtyMPa = 23,
            fourtyMPa = 24,
            fourThousandKips = 25,
            fiveThousandKips = 26,            
        }

        public enum materialConcreteOrSteelEnum : int
        {
            concrete = 0,
            steel = 1,
        }

        public enum steelPropertiesPresetOrManualEnum : int
        {
            preset = 51,
            manuallyDefined = 52,
        }

        public enum steelPresetStrengthEnum : int
        {
            FourHundredTwentyMPa = 53,
            FiveHundredTwentyMPa = 54,
            SixtyKips = 55,
            SeventyFiveKips = 56,
            EightyKips = 57,
        }

        private long[,] reinforcementData;
        private string reinforcementDataString;
        private double[,] resultOrientationAxialMoment;

        /// <summary>
        /// Both input arrays are changed in place, so the caller gets back rotated and shifted
        /// vertices and bars. Vertex rows are [x, y]. Reinforcement rows are [x, y, d], and d is
        /// halved by integer division to give the radius.
        /// </summary>
        public void processSectionLayoutAndReinforcement(int[,] verticesDataMMInput, int[,] reinforcementDataMMInput, int angleOfRotation)
        {

            double x2MM;
            double y2MM;

            for (int i = 0; i < verticesDataMMInput.Length / 2; i++)
            {
                x2MM = verticesDataMMInput[i, 0];
                y2MM = verticesDataMMInput[i, 1];

                // Dividing by 57.295 converts degrees to radians, giving a counterclockwise
                // rotation about the origin for positive angles. The original values are copied
                // first because [i, 0] is overwritten before [i, 1] is computed. The int cast
                // truncates toward zero, so -3.7 becomes -3.
                verticesDataMMInput[i, 0] = (int)(Math.Cos(angleOfRotation/57.295) * x2MM - Math.Sin(angleOfRotation / 57.295) * y2MM);
                verticesDataMMInput[i, 1] = (int)(Math.Sin(angleOfRotation/57.295) * x2MM + Math.Cos(angleOfRotation/57.295) * y2MM);
            }

            double x2RMM;
            double y2RMM;

            for (int i = 0; i < reinforcementDataMMInput.Length / 3; i++)
            {
                x2RMM = reinforcementDataMMInput[i,0];
                y2RMM = reinforcementDataMMInput[i,1];
                reinforcementDataMMInput[i, 0] = (int)(Math.Cos(angleOfRotation / 57.295) * x2RMM - Math.Sin(angleOfRotation / 57.295) * y2RMM);
                reinforcementDataMMInput[i, 1] = (int)(Math.Sin(angleOfRotation / 57.295) * x2RMM + Math.Cos(angleOfRotation / 57.295) * y2RMM);
            }

            //find bounding box
            double[] xBounding = new double[verticesDataMMInput.Length / 2];
            double[] yBounding = new double[verticesDataMMInput.Length / 2];

            for (int i = 0; i < verticesDataMMInput.Length / 2; i++)
            {
                xBounding[i] = verticesDataMMInput[i, 0];
                yBounding[i] = verticesDataMMInput[i, 1];
            }

            // The bars are shifted by the same vertex minima as the outline, so they keep their
            // position relative to it.
            int LowerLeftX = (int)xBounding.Min();
            int LowerLeftY = (int)yBounding.Min();

            for (int i = 0; i < verticesDataMMInput.Length / 2; i++)
            {
                verticesDataMMInput[i, 0] -= LowerLeftX;
                verticesDataMMInput[i, 1] -= LowerLeftY;
            }


            for (int i = 0; i < reinforcementDataMMInput.Length / 3; i++)
            {
                reinforcementDataMMInput[i, 0] -= LowerLeftX;
                reinforcementDataMMInput[i, 1] -= LowerLeftY;
            }

            int number_of_cross_section_vertices = (verticesDataMMInput.Length / 2);

            // The maxima start from the current field values, which are 0 on a new instance. For
            // example, a square with corners at 0 and 300 gives a 300 × 300 grid over indices 0 to
            // 299. Cells at x = 300 or y = 300 therefore fall outside the arrays.
            for (int i = 0; i < (verticesDataMMInput.Length / 2); i++)
            {
                if (verticesDataMMInput[i, 0] > maximumXMM)
                {
                    maximumXMM = verticesDataMMInput[i, 0];
                }

                if (verticesDataMMInput[i, 1] > maximumYMM)
                {
                    maximumYMM = verticesDataMMInput[i, 1];
                }
            }

            elementTrueOrFalse = new bool[maximumXMM, maximumYMM];


            for (int i = 0; i < maximumXMM; i++)
            {
                for (int j = 0; j < maximumYMM; j++)
                {
                    // Each cell is tested at its integer point (i, j), one point per mm.
                    elementTrueOrFalse[i, j] = pointInPolygon.pointCheckMM(number_of_cross_section_vertices, verticesDataMMInput, i, j);
                }
            }

            boolElementMaterialConcreteSteel = new bool[maximumXMM,maximumYMM];
            elementStressStrain = new double[maximumXMM, maximumYMM,2];
            elementLocationMM = new int[maximumXMM, maximumYMM, 2];

            for (int i = 0; i < maximumXMM; i++)
            {
                for (int j = 0; j < maximumYMM; j++)
                {
                    elementLocationMM[i, j, 0] = i; //elementLocationMM[element location x,y]
                    elementLocationMM[i, j, 1] = j;
                }
            }


            for (int i = 0; i < maximumXMM; i++)
            {
                for (int j = 0; j < maximumYMM; j++)
                {
                    boolElementMaterialConcreteSteel[i, j] = true;   //Assuming concrete for all elements initially
                }
            }

            // A cell becomes steel when its squared distance to a bar centre is at most the
            // squared radius. For a bar at (100, 50) with d = 20 the radius is 10, and cell (106,
            // 58) gives 36 + 64 = 100 ≤ 100, so it is steel. With d = 25 the radius is 12, not
            // 12.5. The test ignores elementTrueOrFalse. The work grows as bars × X × Y.
            for (int i = 0; i < reinforcementDataMMInput.Length / 3; i++)
            {
                for (int j = 0; j < maximumXMM; j++)
                {
                    for (int k = 0; k < maximumYMM; k++)
                    {
                        if ((Math.Pow((elementLocationMM[j, k, 0] - reinforcementDataMMInput[i, 0]), 2.0) + Math.Pow((elementLocationMM[j, k, 1] - reinforcementDataMMInput[i, 1]), 2.0)) <= Math.Pow((reinforcementDataMMInput[i, 2] / 2), 2.0))
                        {
                            boolElementMaterialConcreteSteel[j, k] = false;
                        }
                    }
                }
            }
        }
    }
}
