/*
 * Returns steel stress in Pa for a strain by piecewise-linear lookup in a five-row {stress,
 * strain} table, using the strain's magnitude.
 */
using System.Windows;
using System.Windows.Controls;
using Microsoft.Win32;
using System.Drawing.Printing;
using System.Drawing.Drawing2D;
using System.Drawing.Design;

namespace MineRel
{
    class steel60kipsProperties
    {
        /// <summary>
        /// The method declares a local array with the same name and values, and inside the method
        /// that local hides this field.
        /// </summary>
        private static double[,] presetSteelStrengthStressStrain60kips = new double[,]{
                { 0                 , 0.0 },
                { 413685545.20652217, 0.002 },
                { 413685545.20652217, 0.005 },
                { 448159340.64039904, 0.010 },
                { 461948858.81394976, 0.200 },
            };

        /// <summary>
        /// An exact table strain returns its row's stress, a strain strictly between rows is
        /// interpolated, and a magnitude above 0.200 returns 0. For -0.004 the magnitude lies on
        /// the flat segment from 0.002 to 0.005, so the result is 413685545.20652217. For 0.001 the
        /// result is 0.5 × 413685545.2 ≈ 206842772.6.
        /// </summary>
        public double getSteel60kipsStressAtStrain(double strainInput)
        {
            double StressOutput = 0.0;
            double[,] presetSteelStrengthStressStrain60kips = new double[,]{

                { 0                 , 0.0 },
                { 413685545.20652217, 0.002 },
                { 413685545.20652217, 0.005 },
                { 448159340.64039904, 0.010 },
                { 461948858.81394976, 0.200 },

            };

            if (strainInput < 0.0)
            {
                strainInput = -1.0 * strainInput;                                  
            }

            if (strainInput >= 0.0)
            {
                for (int i = 0; i < (presetSteelStrengthStressStrain60kips.Length / 2); i++)
                {
                    if (strainInput == presetSteelStrengthStressStrain60kips[i, 1])
                    { StressOutput = presetSteelStrengthStressStrain60kips[i, 0]; }

                    // Because the first test fails on the last row, [i + 1] is never read past the
                    // end of the table.
                    if (strainInput < presetSteelStrengthStressStrain60kips[(presetSteelStrengthStressStrain60kips.Length / 2) - 1, 1] && strainInput > presetSteelStrengthStressStrain60kips[i, 1] && strainInput < presetSteelStrengthStressStrain60kips[i + 1, 1])
                    { StressOutput = ((strainInput - presetSteelStrengthStressStrain60kips[i, 1]) / (presetSteelStrengthStressStrain60kips[i + 1, 1] - presetSteelStrengthStressStrain60kips[i, 1])) *
                        (presetSteelStrengthStressStrain60kips[i + 1, 0] - presetSteelStrengthStressStrain60kips[i, 0]) + presetSteelStrengthStressStrain60kips[i, 0]; }
                }
            }

            return StressOutput;
        }
    }
}
