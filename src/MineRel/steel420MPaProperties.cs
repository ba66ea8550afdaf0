/*
 * Returns steel stress in Pa for a strain by piecewise-linear lookup in a five-row table of
 * {stress, strain}, and gives the result the sign of the input strain.
 */
using System.Windows;
using System.Windows.Controls;
using Microsoft.Win32;
using System.Drawing.Printing;
using System.Drawing.Drawing2D;
using System.Drawing.Design;

namespace MineRel
{
    class steel420MPaProperties
    {
        /// <summary>
        /// The strain's magnitude is looked up. An exact table strain returns that row's stress, a
        /// strain strictly between two rows is interpolated, and a magnitude above 0.200 leaves the
        /// stress at 0. For -0.0075 the magnitude lies between 0.005 and 0.010: (0.0025 / 0.005) ×
        /// 30000000 + 420000000 = 435000000, returned as -435000000.
        /// </summary>
        public double getSteel420MPaStressAtStrain(double strainInput)
        {
            double StressOutput = 0.0;

            double[,] presetSteelStrengthStressStrain420MPa = new double[,]{         
                { 0.0, 0.0 },
                { 420000000.0, 0.002 },
                { 420000000.0, 0.005 },
                { 450000000.0, 0.010 },
                { 470000000.0, 0.200 },
            };

            // strainIsNegative must be set before the strain is made positive below. After that
            // point the original sign is gone.
            bool strainIsNegative = false;

            if (strainInput < 0.0)
            {
                strainIsNegative = true;   
            }

            if (strainInput > 0.0)
            {
                strainIsNegative = false;
            }

            if (strainInput < 0.0)
            {
                strainInput = -1.0 * strainInput;
            }

            if (strainInput >= 0.0)
            {
                for (int i = 0; i < (presetSteelStrengthStressStrain420MPa.Length / 2); i++)
                {
                    if (strainInput == presetSteelStrengthStressStrain420MPa[i, 1])
                    { StressOutput = presetSteelStrengthStressStrain420MPa[i, 0]; }

                    // The first test fails when i is the last row, so short-circuiting keeps the
                    // [i + 1] read inside the table.
                    if (strainInput < presetSteelStrengthStressStrain420MPa[(presetSteelStrengthStressStrain420MPa.Length / 2) - 1, 1] && strainInput > presetSteelStrengthStressStrain420MPa[i, 1] && strainInput < presetSteelStrengthStressStrain420MPa[i + 1, 1])
                    { StressOutput = ((strainInput - presetSteelStrengthStressStrain420MPa[i, 1]) / (presetSteelStrengthStressStrain420MPa[i + 1, 1] - presetSteelStrengthStressStrain420MPa[i, 1])) *
                        (presetSteelStrengthStressStrain420MPa[i + 1, 0] - presetSteelStrengthStressStrain420MPa[i, 0]) + presetSteelStrengthStressStrain420MPa[i, 0]; }
                }
            }

            // A strain of exactly 0 leaves strainIsNegative false and returns the table's 0.
            if (strainIsNegative)  //only for negative strains of steel component of strain
            {
                return -1.0 * StressOutput;
            }

            else if (strainIsNegative == false)
            {
                return StressOutput;
            }

            else
            {
                return 0.0;
            }
        }
    }
}
