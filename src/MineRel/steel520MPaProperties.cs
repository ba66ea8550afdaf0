/*
 * Returns steel stress in Pa for a strain by piecewise-linear lookup in a five-row {stress,
 * strain} table shared by all instances.
 */
using System.Windows;
using System.Windows.Controls;
using Microsoft.Win32;
using System.Drawing.Printing;
using System.Drawing.Drawing2D;
using System.Drawing.Design;

namespace MineRel
{
    class steel520MPaProperties
    {
        /// <summary>
        /// Static, so every instance reads one table. Rows must stay in rising strain order for the
        /// between-rows test to find a segment.
        /// </summary>
        private static double[,] presetSteelStrengthStressStrain520MPa = new double[,]{
                { 0.0, 0.0 },
                { 520000000.0, 0.002 },
                { 520000000.00, 0.005 },
                { 550000000.0, 0.010 },
                { 570000000.0, 0.200 },
            };

        /// <summary>
        /// Works on the strain's magnitude, so -ε and ε give the same positive stress. For 0.03,
        /// which lies between 0.010 and 0.200: (0.02 / 0.19) × 20000000 + 550000000 ≈ 552105263. A
        /// magnitude above 0.200 returns 0.
        /// </summary>
        public double getSteel520MPaStressAtStrain(double strainInput)
        {
            double StressOutput = 0.0;

            if (strainInput < 0.0)
            {
                strainInput = -1.0 * strainInput;
            }

            if (strainInput >= 0.0)
            {
                for (int i = 0; i < (presetSteelStrengthStressStrain520MPa.Length / 2); i++)
                {
                    if (strainInput == presetSteelStrengthStressStrain520MPa[i, 1])
                    { StressOutput = presetSteelStrengthStressStrain520MPa[i, 0]; }

                    // Short-circuiting on the last-row test keeps the [i + 1] read inside the
                    // table when i is the final row.
                    if (strainInput < presetSteelStrengthStressStrain520MPa[(presetSteelStrengthStressStrain520MPa.Length / 2) - 1, 1] && strainInput > presetSteelStrengthStressStrain520MPa[i, 1] && strainInput < presetSteelStrengthStressStrain520MPa[i + 1, 1])
                    { StressOutput = ((strainInput - presetSteelStrengthStressStrain520MPa[i, 1]) / (presetSteelStrengthStressStrain520MPa[i + 1, 1] - presetSteelStrengthStressStrain520MPa[i, 1])) *
                        (presetSteelStrengthStressStrain520MPa[i + 1, 0] - presetSteelStrengthStressStrain520MPa[i, 0]) + presetSteelStrengthStressStrain520MPa[i, 0]; }
                }
            }

            return StressOutput;
        }
    }
}
