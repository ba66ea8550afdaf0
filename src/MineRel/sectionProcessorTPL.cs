/*
 * Builds a moment-curvature relation for a section split into a grid of cells, using stress-strain
 * lookups driven by tables. Four lookups interpolate a (stress, strain) table sorted by rising
 * strain: preset concrete tables scaled by strength, preset steel tables chosen by grade code, and
 * caller-supplied concrete or steel tables. getMomentCurvature runs one parallel task per trial
 * bottom strain. Each task lowers a trial neutral axis until the summed cell forces turn negative,
 * then adds the moment, curvature and check flags for that strain to a shared list under a lock.
 * At the end, the list is copied into a seven-column array.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.ComponentModel;

namespace MineRel
{
    /// <summary>
    /// Holds no static fields, and each lookup builds its tables locally on every call, so the
    /// parallel tasks can call these methods at the same time.
    /// </summary>
    static class sectionProcessorTPL
    {
        /// <summary>
        /// A strain equal to a row's strain returns that row's stress, and a strain strictly
        /// between two rows is linearly interpolated. Anything outside the table, including any
        /// tension strain above 0, gives 0 before scaling. For example, strain -0.003 with strength
        /// 25 lies between -0.003454331 and -0.002765523: the fraction is 0.6596, the stress is
        /// -783942.74 + 0.6596 × -142403.74 ≈ -877872, and times 25 that is ≈ -2.195e7.
        /// </summary>
        public static double getPresetConcreteStressAtStrainAndStrength(double strainInput, int concretePresetStrengthMPaInput)
        {
            double outputResult = 0;

            // (stress, strain)
            double[,] soloStrength30MPa = new double[,] { { -642497.0908, -0.004 }, 
                                                          { -783942.7412, -0.003454331 }, 
                                                          { -926346.4851, -0.002765523 }, 
                                                          { -1e+06, -0.002131684 }, 
                                                          { -1e+06, -0.001598962 }, 
                                                          { -971207.0834, -0.001374855 }, 
                                                          { -902823.9421, -0.001155275 }, 
                                                          { -758859.359, -0.000836092 }, 
                                                          { -531110.2661, -0.000518458 }, 
                                                          { 0, 0}};

            // Used for strengths of 30 and above; its curve starts at strain -0.003558169, so any
            // strain more negative than that returns 0.
            double[,] soloStrengthAbove30MPa = new double[,] { { -730310.3087, -0.003558169 }, 
                                                               { -832366.5425, -0.003422734 }, 
                                                               { -917911.5736, -0.00327642 }, 
                                                               { -958461.588, -0.003159982 }, 
                                                               { -984091.1498, -0.003053481 },
                                                               { -996524.156, -0.002974762 },
                                                               { -1e+06, -0.002882263 },
                                                               { -996524.156, -0.002793743 },
                                                               { -974924.2429, -0.002637588 },
                                                               { -930723.8821, -0.002381859 },
                                                               { -793429.7541, -0.001876343 },
                                                               { -532870.9184, -0.001126619 },
                                                               { -342921.4674, -0.000703691 },
                                                               { -156857.64, -0.000289414 },
                                                               { 0, 0}};

            // The two strength ranges split at 30 and do not overlap, so exactly one table is
            // scanned.
            if (concretePresetStrengthMPaInput < 30)
            {
                for (int trialPointNumber = 0; trialPointNumber < (soloStrength30MPa.Length / 2); trialPointNumber++)
                {
                    // Both tests run for every row, but the intervals are open and the strains in
                    // each preset table are distinct, so at most one row or interval sets the
                    // result.
                    if (strainInput == soloStrength30MPa[trialPointNumber, 1])
                    {
                        outputResult = soloStrength30MPa[trialPointNumber, 0];
                    }
                    // The trialPointNumber + 1 bound stops the last row from reading past the end
                    // of the table.
                    if (trialPointNumber + 1 < (soloStrength30MPa.Length / 2)
                        && strainInput > soloStrength30MPa[trialPointNumber, 1]
                        && strainInput < soloStrength30MPa[trialPointNumber + 1, 1])
                    {
                        // Linear interpolation: the fraction of the way from row k's strain to row
                        // k+1's strain, times the difference in stress, plus row k's stress.
                        outputResult = ((strainInput - soloStrength30MPa[trialPointNumber, 1]) / (soloStrength30MPa[trialPointNumber + 1, 1] - soloStrength30MPa[trialPointNumber, 1]))
                            * (soloStrength30MPa[trialPointNumber + 1, 0] - soloStrength30MPa[trialPointNumber, 0])
                            + soloStrength30MPa[trialPointNumber, 0];
                    }
                }
            }

            if (concretePresetStrengthMPaInput >= 30)
            {
                for (int trialPointNumber = 0; trialPointNumber < (soloStrengthAbove30MPa.Length / 2); trialPointNumber++)
                {
                    if (strainInput == soloStrengthAbove30MPa[trialPointNumber, 1])
                    {
                        outputResult = soloStrengthAbove30MPa[trialPointNumber, 0];
                    }
                    if (trialPointNumber + 1 < (soloStrengthAbove30MPa.Length / 2)
                        && strainInput > soloStrengthAbove30MPa[trialPointNumber, 1]
                        && strainInput < soloStrengthAbove30MPa[trialPointNumber + 1, 1])
                    {
                        outputResult = ((strainInput - soloStrengthAbove30MPa[trialPointNumber, 1]) / (soloStrengthAbove30MPa[trialPointNumber + 1, 1] - soloStrengthAbove30MPa[trialPointNumber, 1]))
                            * (soloStrengthAbove30MPa[trialPointNumber + 1, 0] - soloStrengthAbove30MPa[trialPointNumber, 0])
                            + soloStrengthAbove30MPa[trialPointNumber, 0];
                    }
                }
            }

            // factored stress
            outputResult = outputResult * concretePresetStrengthMPaInput;

            // Returns 0 for any strain outside the chosen table, whatever the strength.
            return outputResult;
        }

        /// <summary>
        /// Uses the same scan as the preset tables but over caller data, with stress in column 0
        /// and strain in column 1. Rows must be in rising strain order for the interval test to
        /// match anything. Length / 2 counts rows only when the array has two columns. Strains
        /// outside the first and last rows, and an empty array, give 0.
        /// </summary>
        public static double getManuallyDefinedConcreteStressAtStrain(double[,] concreteStressStrainData, double strainInput)
        {
            double outputResult = 0;
            for (int trialPointNumber = 0; trialPointNumber < (concreteStressStrainData.Length / 2); trialPointNumber++)
            {
                // An exact strain match takes that row's stress directly; if the same strain
                // appears twice, the later row wins because the scan keeps going.
                if (strainInput == concreteStressStrainData[trialPointNumber, 1])
                {
                    outputResult = concreteStressStrainData[trialPointNumber, 0];
                }
                if (trialPointNumber + 1 < (concreteStressStrainData.Length / 2)
                    && strainInput > concreteStressStrainData[trialPointNumber, 1]
                    && strainInput < concreteStressStrainData[trialPointNumber + 1, 1])
                {
                    outputResult = ((strainInput - concreteStressStrainData[trialPointNumber, 1])
                        / (concreteStressStrainData[trialPointNumber + 1, 1] - concreteStressStrainData[trialPointNumber, 1]))
                        * (concreteStressStrainData[trialPointNumber + 1, 0] - concreteStressStrainData[trialPointNumber, 0])
                        + concreteStressStrainData[trialPointNumber, 0];
                }
            }

            return outputResult;
        }
        /// <summary>
        /// Picks a built-in curve by exact grade code. Tables 420 and 520 are already in Pa, while
        /// 40, 60 and 75 are in ksi and converted; any other code returns 0. Every table covers
        /// strains from -0.05 to 0.05, with its tension half closely mirroring its compression
        /// half, and gives 0 outside that range.
        /// </summary>
        public static double getPresetSteelStressAtStrainAndStrength(double strainInput, int strengthTypeInput)
        {
            if (strengthTypeInput == 420)
            {
                double outputResult = 0;
                // stress - strain relationship in Pa
                double[,] soloStrength420 = new double[,] { { -6.542753e+08, -0.05 },
                                                            { -6.511435e+08, -0.0461 },
                                                            { -6.436283e+08, -0.0404 },
                                                            { -6.321224e+08, -0.0356 },
                                                            { -6.148674e+08, -0.0299 },
                                                            { -5.903709e+08, -0.0241 },         
                                                            { -5.658891e+08, -0.0196 },
                                                            { -5.333797e+08, -0.015 },
                                                            { -4.941496e+08, -0.0108 },
                                                            { -4.622408e+08, -0.0082 },
                                                            { -4.2e+08, -0.0055 },
                                                            { -4.2e+08, -0.0022 },
                                                            { 0, 0 },
                                                            { 4.2e+08, 0.00221 },
                                                            { 4.2e+08, 0.0055 },
                                                            { 4.6224115e+08, 0.00819 },
                                                            { 4.9414939e+08, 0.01082 },
                                                            { 5.3337998e+08, 0.01502 },
                                                            { 5.6588903e+08, 0.01964 },
                                                            { 5.9037076e+08, 0.02414 },
                                                            { 6.1486768e+08, 0.02987 },
                                                            { 6.3212254e+08, 0.03556 },
                                                            { 6.4362823e+08, 0.04039 },
                                                            { 6.5114385e+08, 0.04612 },
                                                            { 6.5427551e+08, 0.05 } };

                // Uses the same match-or-interpolate scan as the concrete lookup. The flat rows at
                // ±4.2e8 hold the stress constant for strain magnitudes from about 0.0022 to
                // 0.0055.
                for (int trialPointNumber = 0; trialPointNumber < (soloStrength420.Length / 2); trialPointNumber++)
                {
                    if (strainInput == soloStrength420[trialPointNumber, 1])
                    {
                        outputResult = soloStrength420[trialPointNumber, 0];
                    }
                    if (trialPointNumber + 1 < (soloStrength420.Length / 2)
                        && strainInput > soloStrength420[trialPointNumber, 1]
                        && strainInput < soloStrength420[trialPointNumber + 1, 1])
                    {
                        outputResult = ((strainInput - soloStrength420[trialPointNumber, 1]) / (soloStrength420[trialPointNumber + 1, 1] - soloStrength420[trialPointNumber, 1]))
                            * (soloStrength420[trialPointNumber + 1, 0] - soloStrength420[trialPointNumber, 0])
                            + soloStrength420[trialPointNumber, 0];
                    }
                }
                // Each grade returns straight from its own block, so later blocks run only for
                // other codes.
                return outputResult;
            }

            if (strengthTypeInput == 520)
            {
                // This curve has no flat segment: it rises straight from 0 to about ±4.659e8 at a
                // strain near 0.0024, then keeps hardening to about ±7.667e8 at 0.05.
                double outputResult = 0;
                // stress - strain relationship in Pa
                double[,] soloStrength520 = new double[,] { { -7.666533333e+08, -0.05 },
                                                            { -7.638592e+08, -0.04525 },
                                                            { -7.393637333e+08, -0.03232 },
                                                            { -6.876514667e+08, -0.01919 },
                                                            { -6.147426133e+08, -0.0089 },
                                                            { -5.509829867e+08, -0.00454 },
                                                            { -5.094516267e+08, -0.00301 },
                                                            { -4.659123733e+08, -0.00241 },      
                                                            { 0, 0 },
                                                            { 4.659121653e+08, 0.002413 },
                                                            { 5.0945128e+08, 0.003013 },
                                                            { 5.5098264e+08, 0.004541 },
                                                            { 6.147428213e+08, 0.008904 },
                                                            { 6.87651328e+08, 0.019188 },
                                                            { 7.3936096e+08, 0.032322 },
                                                            { 7.638578133e+08, 0.045247 },
                                                            { 7.6665472e+08, 0.05 }};

                // Same scan as the other grades.
                for (int trialPointNumber = 0; trialPointNumber < (soloStrength520.Length / 2); trialPointNumber++)
                {
                    if (strainInput == soloStrength520[trialPointNumber, 1])
                    {
                        outputResult = soloStrength520[trialPointNumber, 0];
                    }
                    if (trialPointNumber + 1 < (soloStrength520.Length / 2)
                        && strainInput > soloStrength520[trialPointNumber, 1]
                        && strainInput < soloStrength520[trialPointNumber + 1, 1])
                    {
                        outputResult = ((strainInput - soloStrength520[trialPointNumber, 1]) / (soloStrength520[trialPointNumber + 1, 1] - soloStrength520[trialPointNumber, 1]))
                            * (soloStrength520[trialPointNumber + 1, 0] - soloStrength520[trialPointNumber, 0])
                            + soloStrength520[trialPointNumber, 0];
                    }
                }
                return outputResult;
            }

            // Grade 40 reaches its flat 40 ksi at strain 0.0017376 and stays there until about
            // 0.0124, after which it hardens.
            if (strengthTypeInput == 40)
            {
                double outputResult = 0;
                // stress - strain relationship in ksi
                double[,] soloStrength40 = new double[,] { { -69.19673966, -0.05 },
                                { -65.80533615, -0.03861512 },
                                { -61.45023044, -0.030984717 },
                                { -55.08458276, -0.022982951 },
                                { -47.93075722, -0.017021547 },
                                { -40, -0.012441063 },
                                { -40, -0.001737593 },
                                { 0, 0 },
                                { 40, 0.0017376 },
                                { 40, 0.0124411 },
                                { 47.93075722, 0.0170215 },
                                { 55.08458276, 0.022983 },
                                { 61.45023044, 0.0309847 },
                                { 65.80533615, 0.0386151 },
                                { 69.19673966, 0.05 }};

                for (int trialPointNumber = 0; trialPointNumber < (soloStrength40.Length / 2); trialPointNumber++)
                {
                    if (strainInput == soloStrength40[trialPointNumber, 1])
                    {
                        outputResult = soloStrength40[trialPointNumber, 0];
                    }
                    if (trialPointNumber + 1 < (soloStrength40.Length / 2)
                        && strainInput > soloStrength40[trialPointNumber, 1]
                        && strainInput < soloStrength40[trialPointNumber + 1, 1])
                    {
                        outputResult = ((strainInput - soloStrength40[trialPointNumber, 1]) / (soloStrength40[trialPointNumber + 1, 1] - soloStrength40[trialPointNumber, 1]))
                            * (soloStrength40[trialPointNumber + 1, 0] - soloStrength40[trialPointNumber, 0])
                            + soloStrength40[trialPointNumber, 0];
                    }
                }

                // The factor 6.89475908677537e6 converts ksi to Pa. For example, strain 0.001
                // interpolates to 0.001 / 0.0017376 × 40 ≈ 23.02 ksi, which is ≈ 1.587e8 Pa.
                outputResult = outputResult * 6.89475908677537 * 1e6;
                return outputResult;
            }

            // Grade 60 is flat at ±60 ksi for strain magnitudes from 0.00220926 to 0.00550194,
            // then hardens to 93.47 ksi at 0.05.
            if (strengthTypeInput == 60)
            {
                double outputResult = 0;
                // stress - strain relationship in ksi
                double[,] soloStrength60 = new double[,] { { -93.46793385, -0.05 },
                                { -93.02054724, -0.04611569 },
                                { -91.94688812, -0.04038692 },
                                { -90.30322361, -0.03556013 },
                                { -87.83824254, -0.0298699 },
                                { -84.33867992, -0.02414166 },
                                { -80.84129464, -0.01963534 },
                                { -76.19713737, -0.01501512 },
                                { -70.59277199, -0.01081941 },
                                { -66.03444785, -0.00819353 },
                                { -60, -0.00550194 },
                                { -60, -0.00220926 },
                                { 0, 0},
                                { 60, 0.00220926 },
                                { 60, 0.00550194 },
                                { 66.03444785, 0.00819353 },
                                { 70.59277199, 0.01081941},
                                { 76.19713737, 0.01501512 },
                                { 80.84129464, 0.01963534 },
                                { 84.33867992, 0.02414166 },
                                { 87.83824254, 0.0298699 },
                                { 90.30322361, 0.03556013 },
                                { 91.94688812, 0.04038692 },
                                { 93.02054724, 0.04611569 },
                                { 93.46793385, 0.05 }};

                for (int trialPointNumber = 0; trialPointNumber < (soloStrength60.Length / 2); trialPointNumber++)
                {
                    if (strainInput == soloStrength60[trialPointNumber, 1])
                    {
                        outputResult = soloStrength60[trialPointNumber, 0];
                    }
                    if (trialPointNumber + 1 < (soloStrength60.Length / 2)
                        && strainInput > soloStrength60[trialPointNumber, 1]
                        && strainInput < soloStrength60[trialPointNumber + 1, 1])
                    {
                        outputResult = ((strainInput - soloStrength60[trialPointNumber, 1]) / (soloStrength60[trialPointNumber + 1, 1] - soloStrength60[trialPointNumber, 1]))
                            * (soloStrength60[trialPointNumber + 1, 0] - soloStrength60[trialPointNumber, 0])
                            + soloStrength60[trialPointNumber, 0];
                    }
                }

                // Same conversion as grade 40; strain 0.001 gives 0.001 / 0.00220926 × 60 ≈ 27.16
                // ksi, which is ≈ 1.872e8 Pa.
                outputResult = outputResult * 6.89475908677537 * 1e6;
                return outputResult;
            }

            if (strengthTypeInput == 75)
            {
                double outputResult = 0;
                // stress - strain relationship in ksi
                double[,] soloStrength75 = new double[,] { { -110.5752004, -0.05 },
                                { -110.1718191, -0.045247035 },
                                { -106.6385649, -0.032321685 },
                                { -99.18047879, -0.019187576 },
                                { -88.66483057, -0.008904485 },
                                { -79.468652, -0.004541119 },
                                { -73.47855317, -0.003013136 },
                                { -67.19886778, -0.002412677 },
                                { 0, 0},
                                { 67.19886778, 0.002412677 },
                                { 73.47855317, 0.003013136 },
                                { 79.468652, 0.004541119 },
                                { 88.66483057, 0.008904485 },
                                { 99.18047879, 0.019187576 },
                                { 106.6385649, 0.032321685 },
                                { 110.1718191, 0.045247035 },
                                { 110.5752004, 0.05 }};

                for (int trialPointNumber = 0; trialPointNumber < (soloStrength75.Length / 2); trialPointNumber++)
                {
                    if (strainInput == soloStrength75[trialPointNumber, 1])
                    {
                        outputResult = soloStrength75[trialPointNumber, 0];
                    }
                    if (trialPointNumber + 1 < (soloStrength75.Length / 2)
                        && strainInput > soloStrength75[trialPointNumber, 1]
                        && strainInput < soloStrength75[trialPointNumber + 1, 1])
                    {
                        outputResult = ((strainInput - soloStrength75[trialPointNumber, 1]) / (soloStrength75[trialPointNumber + 1, 1] - soloStrength75[trialPointNumber, 1]))
                            * (soloStrength75[trialPointNumber + 1, 0] - soloStrength75[trialPointNumber, 0])
                            + soloStrength75[trialPointNumber, 0];
                    }
                }

                // Grade 75 uses the same ksi-to-Pa factor and, like the 520 table, has no flat
                // segment.
                outputResult = outputResult * 6.89475908677537 * 1e6;
                return outputResult;
            }

            // An unrecognised grade code falls through to 0 rather than throwing, so it yields
            // zero steel stress.
            return 0;
        }

        /// <summary>
        /// Mirrors the manual concrete lookup for steel data, with the same column layout, the same
        /// need for rising strain order and 0 outside the table.
        /// </summary>
        public static double getManuallyDefinedSteelStressAtStrain(double[,] steelStressStrainData, double strainInput)
        {
            double outputResult = 0;
            // Rows out of strain order can never satisfy the open-interval test, so strains
            // between them return 0.
            for (int trialPointNumber = 0; trialPointNumber < (steelStressStrainData.Length / 2); trialPointNumber++)
            {
                if (strainInput == steelStressStrainData[trialPointNumber, 1])
                {
                    outputResult = steelStressStrainData[trialPointNumber, 0];
                }
                if (trialPointNumber + 1 < (steelStressStrainData.Length / 2)
                    && strainInput > steelStressStrainData[trialPointNumber, 1]
                    && strainInput < steelStressStrainData[trialPointNumber + 1, 1])
                {
                    // Interpolated exactly as in the manual concrete lookup.
                    outputResult = ((strainInput - steelStressStrainData[trialPointNumber, 1])
                        / (steelStressStrainData[trialPointNumber + 1, 1] - steelStressStrainData[trialPointNumber, 1]))
                        * (steelStressStrainData[trialPointNumber + 1, 0] - steelStressStrainData[trialPointNumber, 0])
                        + steelStressStrainData[trialPointNumber, 0];
                }
            }

            // Stays 0 if the strain matched no row and fell in no interval.
            return outputResult;
        }

        // ---------------------------------------------------------------------
        // moment curvature relation
        // ---------------------------------------------- this process is doing calculation to generate moment - curvature relation -------------

        public static double[,] getMomentCurvature(

            int maximumXMM,
            int maximumYMM,
            bool[,] boolElementCounted,
            int[,,] elementLocationMM,

            bool[,] boolElementMaterialConcreteOrSteel,

            bool boolConcretePresetOrManual,
            bool boolSteelPresetOrManual,

            int concretePresetPropertyStrengthType,
            int steelPresetStrengthType,

            double[,] concretePropertiesManualDefinitionStressStrainData,
            double[,] steelPropertiesManualDefinitionStressStrainData,

            float bottomStrainIncrementInput,
            float bottomStrainEndTrialInput,
            int neutralAxisTrialIncrementInput,

            BackgroundWorker worker,
            DoWorkEventArgs e
            )
        {
            // The grid is indexed [x, y] over maximumXMM × maximumYMM. boolElementCounted marks
            // the cells that belong to the section, boolElementMaterialConcreteOrSteel is true for
            // concrete and false for steel, and elementLocationMM[x, y, 1] is the cell position
            // measured against the neutral axis.
            int steelElementNumberTotal = 0;
            for (int elementXNumberCounter = 0; elementXNumberCounter < maximumXMM; elementXNumberCounter++)
            {
                for (int elementYNumberCounter = 0; elementYNumberCounter < maximumYMM; elementYNumberCounter++)
                {
                    if (boolElementMaterialConcreteOrSteel[elementXNumberCounter, elementYNumberCounter] == false)
                    {
                        steelElementNumberTotal++;
                    }
                }
            }


            // Shared by the parallel tasks and touched only inside the lock below; rows arrive in
            // the order tasks finish, not in strain order.
            List<double[]> positiveMomentCurvaturePointsList = new List<double[]>();
            // Counts the trial bottom strains from 0.0001 up to the end value; the float result is
            // truncated. For example, end 0.0061 with increment 0.0005 gives about 12 steps, and
            // rounding may lose one. Zero steps produce an empty result, and a negative count
            // makes the array allocation below throw.
            int steps_Strain = (int)((bottomStrainEndTrialInput - 0.0001) / bottomStrainIncrementInput);
            double[] bottomStrainTrialStrains = new double[steps_Strain];
            for (int i = 0; i < steps_Strain; i++)
            {
                // The increment is truncated to five decimals first: 0.000123 becomes 0.00012,
                // giving trial strains 0.0001, 0.00022, 0.00034 and so on. An increment below
                // 0.00001 makes every trial 0.0001.
                bottomStrainTrialStrains[i] = 0.0001 + ((int)(bottomStrainIncrementInput * 100000) / 100000.0) * i;
            }

            // Each bottom strain is independent: every task allocates its own arrays and writes
            // only to its own locals until the locked Add.
            Parallel.ForEach(bottomStrainTrialStrains,

            bottomStrain =>
            {
                // Holds each cell's strain at index 1 and stress at index 0. It is allocated once
                // per bottom strain and reused across neutral-axis trials. Each trial rewrites
                // strains only for counted cells off the axis row, and stresses for every counted
                // cell; uncounted cells stay 0.
                double[,,] elementStrainStress = new double[maximumXMM, maximumYMM, 2];
                double compressiveResultantForce = 0;
                // The trial axis starts at maximumYMM - 1 and moves down by
                // neutralAxisTrialIncrementInput, which must be positive for the loop to end. Both
                // are integers, so the axis stays a whole number. For example, maximumYMM 300 with
                // increment 10 tries 299, 289, … 29, then stops before 19 because the loop needs a
                // value above 25.
                double neutralAxisLine = maximumYMM - 1; // should be bottom of the section
                while (neutralAxisLine > 25.00)
                {
                    compressiveResultantForce = 0;
                    // Per-row (stress, strain) pairs are rebuilt for each trial; this array ends
                    // up holding concrete stress and the copy holds steel stress, both for the
                    // same row strains.
                    double[,] elementStrainStressY = new double[maximumYMM, 2];
                    double[,] elementStrainStressYStoreCopy = new double[maximumYMM, 2];
                    for (int elementYNumberTrialCounter = 0; elementYNumberTrialCounter < maximumYMM; elementYNumberTrialCounter++)
                    {
                        // Row strain is read from the location in column 0, so every cell in a row
                        // is treated as sharing it. Below the axis, strain is positive: (axis - y)
                        // / axis × bottomStrain, reaching the full bottomStrain at y = 0. For
                        // example, axis 100, bottom strain 0.002 and y 40 give 0.0012.
                        if (elementLocationMM[0, elementYNumberTrialCounter, 1] < (int)neutralAxisLine)
                        {
                            // bottom, strain : plus,
                            elementStrainStressY[elementYNumberTrialCounter, 1]
                                = (neutralAxisLine - elementLocationMM[0, elementYNumberTrialCounter, 1])
                                / neutralAxisLine
                                * bottomStrain; // strain start

                            elementStrainStressYStoreCopy[elementYNumberTrialCounter, 1]
                                = (neutralAxisLine - elementLocationMM[0, elementYNumberTrialCounter, 1])
                                / neutralAxisLine
                                * bottomStrain; // strain start
                        }
                        // Above the axis, strain is negative: axis 100, bottom strain 0.002 and y
                        // 150 give -(150 - 100) / 100 × 0.002 = -0.001. A row whose location
                        // equals the truncated axis matches neither test and keeps strain 0.
                        if (elementLocationMM[0, elementYNumberTrialCounter, 1] > (int)neutralAxisLine)
                        {
                            // up, strain : minus, - 
                            elementStrainStressY[elementYNumberTrialCounter, 1]
                                = -(elementLocationMM[0, elementYNumberTrialCounter, 1] - (int)neutralAxisLine)
                                / neutralAxisLine
                                * bottomStrain;

                            elementStrainStressYStoreCopy[elementYNumberTrialCounter, 1]
                                = -1 * (elementLocationMM[0, elementYNumberTrialCounter, 1] - (int)neutralAxisLine)
                                / neutralAxisLine
                                * bottomStrain;
                        }
                    }

                    // single element
                    for (int elementXNumberTrialCounter = 0; elementXNumberTrialCounter < maximumXMM; elementXNumberTrialCounter++)
                    {
                        for (int elementYNumberTrialCounter = 0; elementYNumberTrialCounter < maximumYMM; elementYNumberTrialCounter++)
                        {
                            if (boolElementCounted[elementXNumberTrialCounter, elementYNumberTrialCounter])
                            {
                                if (elementLocationMM[elementXNumberTrialCounter, elementYNumberTrialCounter, 1] < (int)neutralAxisLine)
                                {
                                    // all y positions have same strain value
                                    elementStrainStress[elementXNumberTrialCounter, elementYNumberTrialCounter, 1]
                                        = elementStrainStressY[elementYNumberTrialCounter, 1];
                                }

                                if (elementLocationMM[elementXNumberTrialCounter, elementYNumberTrialCounter, 1] > (int)neutralAxisLine)
                                {
                                    // notice : elementStrainStressY[elementYNumberTrialCounter, 1] this value is already inversed, strain become negative
                                    elementStrainStress[elementXNumberTrialCounter, elementYNumberTrialCounter, 1]
                                        = elementStrainStressY[elementYNumberTrialCounter, 1];
                                }
                            }
                        }
                    }

                    // strength
                    for (int elementYNumberTrialCounter = 0; elementYNumberTrialCounter < maximumYMM; elementYNumberTrialCounter++)
                    {
                        // concrete stress : manually defined stress-strain data
                        if (boolConcretePresetOrManual == false)
                        {
                            // Concrete stress is looked up for every row whatever its cells are:
                            // the manual table is used when the preset flag is false, and the
                            // preset table, scaled by its strength, when it is true.
                            elementStrainStressY[elementYNumberTrialCounter, 0]
                                = getManuallyDefinedConcreteStressAtStrain(
                                concretePropertiesManualDefinitionStressStrainData,
                                elementStrainStressY[elementYNumberTrialCounter, 1]);
                        }
                        // concrete stress : preset stress-strain data
                        if (boolConcretePresetOrManual == true)
                        {
                            elementStrainStressY[elementYNumberTrialCounter, 0]
                                = getPresetConcreteStressAtStrainAndStrength(
                                elementStrainStressY[elementYNumberTrialCounter, 1],
                                concretePresetPropertyStrengthType);
                        }

                        // steel stress : preset stress-strain data
                        if (boolSteelPresetOrManual == true)
                        {
                            // Steel stress goes into the copy so that each row keeps the stresses
                            // of both materials; grade codes other than 420, 520, 40, 60 and 75
                            // give 0 here.
                            elementStrainStressYStoreCopy[elementYNumberTrialCounter, 0]
                                = getPresetSteelStressAtStrainAndStrength(
                                elementStrainStressYStoreCopy[elementYNumberTrialCounter, 1],
                                steelPresetStrengthType);

                        }

                        // steel stress : manually defined stress-strain data
                        if (boolSteelPresetOrManual == false)
                        {
                            elementStrainStressYStoreCopy[elementYNumberTrialCounter, 0]
                                = getManuallyDefinedSteelStressAtStrain(
                                steelPropertiesManualDefinitionStressStrainData,
                                elementStrainStressYStoreCopy[elementYNumberTrialCounter, 1]);
                        }
                    }
                    // Each counted cell takes its material's stress from its row and adds stress ×
                    // 0.001 × 0.001 to the sum, which turns Pa on a 1 mm × 1 mm cell into N.
                    // Tension adds positive force and compression negative, so the sum is the net
                    // of both.
                    for (int elementXNumberTrialCounter = 0; elementXNumberTrialCounter < maximumXMM; elementXNumberTrialCounter++)
                    {
                        for (int elementYNumberTrialCounter = 0; elementYNumberTrialCounter < maximumYMM; elementYNumberTrialCounter++)
                        {
                            if (boolElementCounted[elementXNumberTrialCounter, elementYNumberTrialCounter])
                            {
                                if (boolElementMaterialConcreteOrSteel[elementXNumberTrialCounter, elementYNumberTrialCounter])
                                {
                                    elementStrainStress[elementXNumberTrialCounter, elementYNumberTrialCounter, 0]
                                        = elementStrainStressY[elementYNumberTrialCounter, 0];

                                    compressiveResultantForce += elementStrainStress[elementXNumberTrialCounter, elementYNumberTrialCounter, 0]
                                        * 0.001 * 0.001;
                                }

                                // Steel cells read the stress taken from the steel table for the
                                // same row strain.
                                if (boolElementMaterialConcreteOrSteel[elementXNumberTrialCounter, elementYNumberTrialCounter] == false)
                                {
                                    elementStrainStress[elementXNumberTrialCounter, elementYNumberTrialCounter, 0]
                                        = elementStrainStressYStoreCopy[elementYNumberTrialCounter, 0];

                                    compressiveResultantForce += elementStrainStress[elementXNumberTrialCounter, elementYNumberTrialCounter, 0]
                                        * 0.001 * 0.001;
                                }
                            }
                        }
                    }

                    // The first trial axis at which compression outweighs tension is taken as the
                    // equilibrium position, accurate to one axis increment; if no trial above 25
                    // gets there, this bottom strain adds no row.
                    if (compressiveResultantForce < 0.00)
                    {
                        double positiveMomentResultantForce = 0;

                        for (int elementXNumberTrialCounter = 0; elementXNumberTrialCounter < maximumXMM; elementXNumberTrialCounter++)
                        {
                            for (int elementYNumberTrialCounter = 0; elementYNumberTrialCounter < maximumYMM; elementYNumberTrialCounter++)
                            {
                                // Moment about the axis is force × lever arm in mm / 1000. Below
                                // the axis, tension force and arm are both positive, so 100 N at
                                // 60 mm adds 6. This uses each cell's own location and the
                                // untruncated axis without checking boolElementCounted; uncounted
                                // cells add nothing because their stress stays 0.
                                if (elementLocationMM[elementXNumberTrialCounter, elementYNumberTrialCounter, 1] < neutralAxisLine)
                                {
                                    // element force * (neutral axis line - element Y location) == +Moment
                                    // element force N
                                    // mm
                                    positiveMomentResultantForce += elementStrainStress[elementXNumberTrialCounter, elementYNumberTrialCounter, 0]
                                        * 0.001 * 0.001
                                        * (neutralAxisLine - elementLocationMM[elementXNumberTrialCounter, elementYNumberTrialCounter, 1]) / 1000.0;
                                }

                                // Above the axis, compressive force is negative and the arm is y -
                                // axis, so the -1 makes the product positive: -50 N at 20 mm adds
                                // 1. A cell exactly on the axis adds nothing.
                                if (elementLocationMM[elementXNumberTrialCounter, elementYNumberTrialCounter, 1] > neutralAxisLine)
                                {
                                    // element force * (neutral axis line - element Y location) == +Moment
                                    // element force N
                                    // mm
                                    // minus - minus = plus
                                    positiveMomentResultantForce += -1 * elementStrainStress[elementXNumberTrialCounter, elementYNumberTrialCounter, 0]
                                       * 0.001 * 0.001
                                       * (elementLocationMM[elementXNumberTrialCounter, elementYNumberTrialCounter, 1] - neutralAxisLine) / 1000.0;
                                }
                            }
                        }

                        // Takes the strain of the first counted cell, scanning x upward, in the
                        // top row maximumYMM - 1; it stays 0 if that row has no counted cell.
                        double concreteExtremeFiberStrain = 0;
                        for (int elementXNumberTrial = 0; elementXNumberTrial < maximumXMM; elementXNumberTrial++)
                        {
                            if (boolElementCounted[elementXNumberTrial, maximumYMM - 1])
                            {
                                // The break keeps the lowest x, so changing the scan order would
                                // change which cell reports.
                                concreteExtremeFiberStrain = elementStrainStress[elementXNumberTrial, maximumYMM - 1, 1];
                                break;
                            }
                        }

                        // Flags are stored as 0 or 1 so they fit the numeric record.
                        int bottomFiberNoStress = 0;
                        int steelRupture = 0;
                        for (int elementXNumberTrial = 0; elementXNumberTrial < maximumXMM; elementXNumberTrial++)
                        {
                            for (int elementYNumberTrial = 0; elementYNumberTrial < maximumYMM; elementYNumberTrial++)
                            {
                                if (boolElementCounted[elementXNumberTrial, elementYNumberTrial])
                                {
                                    // Compares the row index, not the stored location, with axis +
                                    // 1. A counted concrete cell there whose stress is exactly 0,
                                    // as when its strain is 0 or falls outside the concrete table,
                                    // sets the flag.
                                    if (elementYNumberTrial > neutralAxisLine + 1)
                                    {
                                        if (boolElementMaterialConcreteOrSteel[elementXNumberTrial, elementYNumberTrial])
                                        {
                                            if (elementStrainStress[elementXNumberTrial, elementYNumberTrial, 0] == 0)
                                            {
                                                bottomFiberNoStress = 1;
                                            }
                                        }
                                    }

                                    if (boolElementMaterialConcreteOrSteel[elementXNumberTrial, elementYNumberTrial] == false)
                                    {
                                        // Positive strain means tension, so only steel stretched
                                        // beyond 0.002 sets this flag; compressed steel never
                                        // does.
                                        if (elementStrainStress[elementXNumberTrial, elementYNumberTrial, 1] > 0.0020)
                                        {
                                            steelRupture = 1;
                                        }
                                    }
                                }
                            }
                        }
                        // List<T>.Add is not thread-safe, so the parallel tasks take turns by
                        // locking the list itself.
                        lock (positiveMomentCurvaturePointsList)
                        {
                            // Curvature is bottomStrain / axis × 1000: bottom strain 0.002 at axis
                            // 200 gives 0.01, and with maximumYMM 500 the fifth value is 300.
                            positiveMomentCurvaturePointsList.Add(new double[] { positiveMomentResultantForce,
                                                                                   (bottomStrain / neutralAxisLine) * 1000,
                                                                                    bottomStrain,
                                                                                    concreteExtremeFiberStrain,
                                                                                    maximumYMM - neutralAxisLine,
                                                                                    bottomFiberNoStress,
                                                                                    steelRupture
                            // momentMax, curvatureMax, bottom strain, ECFS fiber, NA depth,
                            // if bottom fiber stress is o or not, steel exceeds 0,2 percent strain criteria 0 complete 1 failure
                            });
                        }

                        // Stops lowering the axis once a row is recorded, so each bottom strain
                        // adds at most one row.
                        break;

                    }
                    // Reached only while the net force is still zero or positive.
                    neutralAxisLine = neutralAxisLine - neutralAxisTrialIncrementInput;
                    
                }
            }
    );

            // Parallel.ForEach has returned, so no lock is needed here. The list is copied into a
            // fixed seven-column array in list order, which follows task completion rather than
            // bottom strain, so callers that need strain order must sort, for example by column 2.
            double[,] positiveMomentCurvaturePointsArray
                = new double[positiveMomentCurvaturePointsList.Count, 7];
            // momentMax, curvatureMax, bottom strain, ECFS fiber, NA depth, bottom fiber no stress, steel rupture
            for (int i = 0; i < positiveMomentCurvaturePointsList.Count; i++)
            {
                positiveMomentCurvaturePointsArray[i, 0] = positiveMomentCurvaturePointsList[i][0];
                positiveMomentCurvaturePointsArray[i, 1] = positiveMomentCurvaturePointsList[i][1];
                positiveMomentCurvaturePointsArray[i, 2] = positiveMomentCurvaturePointsList[i][2];
                positiveMomentCurvaturePointsArray[i, 3] = positiveMomentCurvaturePointsList[i][3];
                positiveMomentCurvaturePointsArray[i, 4] = positiveMomentCurvaturePointsList[i][4];
                positiveMomentCurvaturePointsArray[i, 5] = positiveMomentCurvaturePointsList[i][5];
                positiveMomentCurvaturePointsArray[i, 6] = positiveMomentCurvaturePointsList[i][6];
            }

            // Empty when no bottom strain reached a negative net force.
            return positiveMomentCurvaturePointsArray;

        }

        // ---------------------------------------------------------------------
        // end of moment curvature relation
        // ---------------------------------------------------------------------
    }
}
