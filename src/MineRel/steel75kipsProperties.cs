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
    class steel75kipsProperties
    {
        /// <summary>
        /// The sign of the strain is dropped before lookup. For 0.0075, halfway between 0.005 and
        /// 0.010, the result is 517106931.51 + 0.5 × 34473795.43 ≈ 534343829.23. A magnitude above
        /// 0.200 returns 0. A NaN strain matches no test and also returns 0.
        /// </summary>
        public double getSteel75kipsStressAtStrain(double strainInput)
        {
            double StressOutput = 0.0;

            double[,] presetSteelStrengthStressStrain60kips = new double[,]{
                { 0.0, 0.0 },
                { 517106931.50815266, 0.002 },
                { 517106931.50815266, 0.005 },
                { 551580726.9420295, 0.010 },
                { 565370245.1155803, 0.200 },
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

                    // The last-row test short-circuits, so [i + 1] is never read when i is the
                    // final row.
                    if (strainInput < presetSteelStrengthStressStrain60kips[(presetSteelStrengthStressStrain60kips.Length / 2) - 1, 1] && strainInput > presetSteelStrengthStressStrain60kips[i, 1] && strainInput < presetSteelStrengthStressStrain60kips[i + 1, 1])
                    { StressOutput = ((strainInput - presetSteelStrengthStressStrain60kips[i, 1]) / (presetSteelStrengthStressStrain60kips[i + 1, 1] - presetSteelStrengthStressStrain60kips[i, 1])) *
                        (presetSteelStrengthStressStrain60kips[i + 1, 0] - presetSteelStrengthStressStrain60kips[i, 0]) + presetSteelStrengthStressStrain60kips[i, 0]; }
                }
            }

            return StressOutput;
        }
    }
}
