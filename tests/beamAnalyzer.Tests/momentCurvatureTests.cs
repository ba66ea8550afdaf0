using System;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using MineRel;
using Xunit;

namespace beamAnalyzer.Tests
{
    public class momentCurvatureTests
    {
        // The outline and bars as getMomentCurvature_Click builds them for the simplified input.
        internal static sectionElementalAnalysis simplifiedSection(int height, int width, int numberOfBottom, int bottomDiameter, int bottomCover, int numberOfUpper, int upperDiameter, int upperCover)
        {
            int[,] sectionLayout = { { 0, 0 }, { 0, height }, { width, height }, { width, 0 } };
            int[,] sectionReinforcement = new int[numberOfBottom + numberOfUpper, 3];
            for (int i = 0; i < numberOfBottom; i++)
            {
                sectionReinforcement[i, 0] = width / (numberOfBottom + 1) * (i + 1);
                sectionReinforcement[i, 1] = bottomCover;
                sectionReinforcement[i, 2] = bottomDiameter;
            }
            for (int i = 0; i < numberOfUpper; i++)
            {
                sectionReinforcement[i + numberOfBottom, 0] = width / (numberOfUpper + 1) * (i + 1);
                sectionReinforcement[i + numberOfBottom, 1] = height - upperCover;
                sectionReinforcement[i + numberOfBottom, 2] = upperDiameter;
            }
            sectionElementalAnalysis section = new sectionElementalAnalysis();
            section.processSectionLayoutAndReinforcement(sectionLayout, sectionReinforcement, 0);
            return section;
        }

        // As BackgroundWorker_DoWork hands the section to the calculation: bottom strains from
        // 0,0001 by 0,001 up to 0,01, neutral axis searched in 1 mm steps.
        internal static double[,] run(sectionElementalAnalysis section, bool concretePreset, bool steelPreset, int concreteStrength, int steelStrength, double[,] concreteData, double[,] steelData)
        {
            return sectionProcessorTPL.getMomentCurvature(section.maximumXMM, section.maximumYMM, section.elementTrueOrFalse, section.elementLocationMM, section.boolElementMaterialConcreteSteel,
                concretePreset, steelPreset, concreteStrength, steelStrength, concreteData, steelData, 0.001f, 0.01f, 1, new BackgroundWorker(), new DoWorkEventArgs(null));
        }

        private static double[][] rowsByBottomStrain(double[,] result)
        {
            return Enumerable.Range(0, result.GetLength(0)).Select(i => Enumerable.Range(0, 7).Select(j => result[i, j]).ToArray()).OrderBy(r => r[2]).ToArray();
        }

        [Fact]
        public void calculateWithPresetMaterialsGivesConsistentRowsAndTheHandEstimatedPeakMoment()
        {
            // 300 x 200 section, 3 bars of 16 mm at 40 mm from the bottom, 2 of 12 mm at 40 mm from the top.
            sectionElementalAnalysis section = simplifiedSection(300, 200, 3, 16, 40, 2, 12, 40);
            double[][] rows = rowsByBottomStrain(run(section, true, true, 30, 420, null, null));

            Assert.Equal(9, rows.Length);
            foreach (double[] row in rows)
            {
                double neutralAxisLine = section.maximumYMM - row[4];
                // curvature (1/m) = bottom strain over the axis height in mm, times 1000
                Assert.Equal(row[2] / neutralAxisLine * 1000, row[1], 12);
                // the top row's strain follows the same straight line, in compression
                Assert.Equal(-(section.maximumYMM - 1 - neutralAxisLine) / neutralAxisLine * row[2], row[3], 12);
                // the steel flag is set once the lowest steel row (40 - 8 mm) strains past 0,002
                Assert.Equal(row[2] * (neutralAxisLine - 32) / neutralAxisLine > 0.002 ? 1 : 0, row[6]);
            }

            // As * fy * (d - a / 2) in N.m, with a from 0,85 * fc * b * a = As * fy
            double steelForce = 3 * Math.PI * 16 * 16 / 4 * 420;
            double a = steelForce / (0.85 * 30 * 200);
            double handMoment = steelForce * (260 - a / 2) / 1e6 * 1e3;
            double peakMoment = rows.Max(r => r[0]);
            Assert.InRange(peakMoment, 0.9 * handMoment, 1.1 * handMoment);
            // the moment grows from the first, uncracked point to the peak
            Assert.True(rows[0][0] < 0.1 * peakMoment);
        }

        [Fact]
        public void manuallyDefinedMaterialsTypedAsThePresetCurvesGiveThePresetRows()
        {
            CultureInfo.CurrentCulture = new CultureInfo("de-DE");
            // the 420 MPa steel curve and the 30 MPa concrete curve, typed as "stress,strain" rows in Pa
            string steelText = "-654275300,-0.05\n-651143500,-0.0461\n-643628300,-0.0404\n-632122400,-0.0356\n-614867400,-0.0299\n-590370900,-0.0241\n"
                + "-565889100,-0.0196\n-533379700,-0.015\n-494149600,-0.0108\n-462240800,-0.0082\n-420000000,-0.0055\n-420000000,-0.0022\n0,0\n"
                + "420000000,0.00221\n420000000,0.0055\n462241150,0.00819\n494149390,0.01082\n533379980,0.01502\n565889030,0.01964\n"
                + "590370760,0.02414\n614867680,0.02987\n632122540,0.03556\n643628230,0.04039\n651143850,0.04612\n654275510,0.05";
            string concreteText = "-21909309.261,-0.003558169\n-24970996.275,-0.003422734\n-27537347.208,-0.00327642\n-28753847.64,-0.003159982\n"
                + "-29522734.494,-0.003053481\n-29895724.68,-0.002974762\n-30000000,-0.002882263\n-29895724.68,-0.002793743\n"
                + "-29247727.287,-0.002637588\n-27921716.463,-0.002381859\n-23802892.623,-0.001876343\n-15986127.552,-0.001126619\n"
                + "-10287644.022,-0.000703691\n-4705729.2,-0.000289414\n0,0";
            sectionElementalAnalysis section = simplifiedSection(300, 200, 3, 16, 40, 2, 12, 40);

            double[][] preset = rowsByBottomStrain(run(section, true, true, 30, 420, null, null));
            double[][] manual = rowsByBottomStrain(run(section, false, false, 0, 0, stringToArrayOfDoubles.loadAndProduce(concreteText), stringToArrayOfDoubles.loadAndProduce(steelText)));

            Assert.Equal(preset.Length, manual.Length);
            // a typo in a table is reported, not read as 0
            Assert.Throws<FormatException>(() => stringToArrayOfDoubles.loadAndProduce("0,0\n420000000,0.0O22"));
            for (int i = 0; i < preset.Length; i++)
            {
                Assert.Equal(preset[i][4], manual[i][4]);
                Assert.Equal(preset[i][0], manual[i][0], 1e-6 * Math.Abs(preset[i][0]));
            }
        }

        [Fact]
        public void presetMaterialCurvesFollowTheirTablesAndUnits()
        {
            // below 30 MPa the first curve peaks at -0,0016; from 30 MPa on the second peaks at -0,002882263
            Assert.Equal(-25e6, sectionProcessorTPL.getPresetConcreteStressAtStrainAndStrength(-0.001598962, 25), 3);
            Assert.Equal(-30e6, sectionProcessorTPL.getPresetConcreteStressAtStrainAndStrength(-0.002882263, 30), 3);
            // concrete carries no tension, and nothing past its last compressive row
            Assert.Equal(0, sectionProcessorTPL.getPresetConcreteStressAtStrainAndStrength(0.001, 30));
            Assert.Equal(0, sectionProcessorTPL.getPresetConcreteStressAtStrainAndStrength(-0.005, 30));

            // steel is symmetric in tension and compression; ksi grades come back in Pa
            Assert.Equal(4.2e8, sectionProcessorTPL.getPresetSteelStressAtStrainAndStrength(0.003, 420), 3);
            Assert.Equal(-4.2e8, sectionProcessorTPL.getPresetSteelStressAtStrainAndStrength(-0.003, 420), 3);
            Assert.Equal(2.1e8, sectionProcessorTPL.getPresetSteelStressAtStrainAndStrength(0.001105, 420), 3);
            // grade 60 has yielded by 0,003 like 420 MPa, and keeps hardening up to 0,05
            Assert.Equal(-60 * 6.89475908677537e6, sectionProcessorTPL.getPresetSteelStressAtStrainAndStrength(-0.003, 60), 3);
            Assert.Equal(93.46793385 * 6.89475908677537e6, sectionProcessorTPL.getPresetSteelStressAtStrainAndStrength(0.05, 60), 3);
            Assert.Equal(0, sectionProcessorTPL.getPresetSteelStressAtStrainAndStrength(0.003, 80));
        }
    }
}
