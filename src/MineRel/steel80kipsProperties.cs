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
    class steel80kipsProperties
    {
        /// <summary>
        /// The strain's magnitude is looked up, so -ε and ε give the same stress. At exactly 0.200
        /// the last row's 620528317.8097833 is returned, while at 0.25 no test matches and the
        /// result stays 0. For 0.001 the result is 0.5 × 551580726.94 ≈ 275790363.47.
        /// </summary>
        public double getSteel80kipsStressAtStrain(double strainInput)
        {
            double StressOutput = 0.0;

            double[,] presetSteelStrengthStressStrain60kips = new double[,]{
                { 0.0, 0.0 },
                { 551580726.9420295, 0.002 },
                { 551580726.9420295, 0.005 },
                { 599844040.5494572, 0.010 },
                { 620528317.8097833, 0.200 },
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

                    // The last-row test short-circuits, so the [i + 1] read stays inside the table
                    // when i is the final row.
                    if (strainInput < presetSteelStrengthStressStrain60kips[(presetSteelStrengthStressStrain60kips.Length / 2) - 1, 1] && strainInput > presetSteelStrengthStressStrain60kips[i, 1] && strainInput < presetSteelStrengthStressStrain60kips[i + 1, 1])
                    { StressOutput = ((strainInput - presetSteelStrengthStressStrain60kips[i, 1]) / (presetSteelStrengthStressStrain60kips[i + 1, 1] - presetSteelStrengthStressStrain60kips[i, 1])) *
                        (presetSteelStrengthStressStrain60kips[i + 1, 0] - presetSteelStrengthStressStrain60kips[i, 0]) + presetSteelStrengthStressStrain60kips[i, 0]; }
                }
            }

            return StressOutput;
        }
    }
}
