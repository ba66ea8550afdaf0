/*
 * Tests how sectionElementalAnalysis turns an outline and a bar table into a grid of cells. One
 * bool array marks cells inside the outline, and another marks each cell as concrete (true) or
 * steel (false). The tests parse the manual text formats with loadAndProduce_int, check that a
 * rotation moves the bars with the outline, and check pointInPolygon on a non-convex shape.
 */
using System;
using MineRel;
using Xunit;

namespace beamAnalyzer.Tests
{
    public class sectionTests
    {
        private static sectionElementalAnalysis manualSection(string outlineText, string barText, int angle)
        {
            // as getMomentCurvature_Click reads the manual definition text boxes
            sectionElementalAnalysis section = new sectionElementalAnalysis();
            section.processSectionLayoutAndReinforcement(stringToArrayOfDoubles.loadAndProduce_int(outlineText), stringToArrayOfDoubles.loadAndProduce_int(barText), angle);
            return section;
        }

        [Fact]
        public void manualDefinitionRowsSeparatedBySemicolonOrNewLineGiveTheSameGrid()
        {
            // the text boxes' default content
            string barText = "80,80,25; 620,80,25; 100,520,16; 280,520,16; 470,520,16; 650,520,16";
            sectionElementalAnalysis section = manualSection("0,0; 0,600; 700,600; 700,0", barText, 0);
            sectionElementalAnalysis typedOnLines = manualSection("0,0\n0,600\n700,600\n700,0", barText, 0);

            Assert.Equal(700, section.maximumXMM);
            Assert.Equal(600, section.maximumYMM);
            Assert.Equal(section.elementTrueOrFalse, typedOnLines.elementTrueOrFalse);
            Assert.Equal(section.boolElementMaterialConcreteSteel, typedOnLines.boolElementMaterialConcreteSteel);
            // The letter O in the second row must throw rather than be read as a number.
            Assert.Throws<FormatException>(() => stringToArrayOfDoubles.loadAndProduce_int("0,0; 0,6OO; 700,600; 700,0"));

            // every cell lies inside the rectangle; bar centres and cells within the radius are steel
            foreach (bool inside in section.elementTrueOrFalse)
            {
                Assert.True(inside);
            }
            // The third column is the radius, half the typed diameter rounded down: 25 gives 12,
            // 16 gives 8.
            int[,] bars = { { 80, 80, 12 }, { 620, 80, 12 }, { 100, 520, 8 }, { 280, 520, 8 }, { 470, 520, 8 }, { 650, 520, 8 } };
            int steelCells = 0;
            for (int i = 0; i < bars.GetLength(0); i++)
            {
                // The centre and the cell exactly one radius to the right are steel; the next cell
                // out is concrete.
                Assert.False(section.boolElementMaterialConcreteSteel[bars[i, 0], bars[i, 1]]);
                Assert.False(section.boolElementMaterialConcreteSteel[bars[i, 0] + bars[i, 2], bars[i, 1]]);
                Assert.True(section.boolElementMaterialConcreteSteel[bars[i, 0] + bars[i, 2] + 1, bars[i, 1]]);
                // The expected steel count is the circle's area for each bar, e.g. π·12² ≈ 452
                // cells for a 25 mm bar.
                steelCells += (int)Math.Round(Math.PI * bars[i, 2] * bars[i, 2]);
            }
            int counted = 0;
            foreach (bool concrete in section.boolElementMaterialConcreteSteel)
            {
                counted += concrete ? 0 : 1;
            }
            // Circles drawn on whole cells differ from π r², hence the 5 percent band.
            Assert.InRange(counted, 0.95 * steelCells, 1.05 * steelCells);
            Assert.True(section.boolElementMaterialConcreteSteel[350, 300]);
        }

        [Fact]
        public void rotationTurnsOutlineAndBarsTogether()
        {
            // a 300 wide, 500 high rectangle with one bar near its lower left corner, turned by 90 degrees
            int[,] outline = { { 0, 0 }, { 0, 500 }, { 300, 500 }, { 300, 0 } };
            int[,] bars = { { 50, 60, 20 } };
            sectionElementalAnalysis section = new sectionElementalAnalysis();
            // The call rewrites bars in place, so the asserts below read the turned coordinates.
            section.processSectionLayoutAndReinforcement(outline, bars, 90);

            // Turning by 90 degrees swaps width and height; a one-unit band allows for rounding.
            Assert.InRange(section.maximumXMM, 499, 501);
            Assert.InRange(section.maximumYMM, 299, 301);
            // (50, 60) turns to (-60, 50) and shifts by the outline's lowest x, -500
            Assert.InRange(bars[0, 0], 439, 441);
            Assert.InRange(bars[0, 1], 49, 51);
            Assert.False(section.boolElementMaterialConcreteSteel[bars[0, 0], bars[0, 1]]);
            Assert.True(section.elementTrueOrFalse[bars[0, 0], bars[0, 1]]);
        }

        [Fact]
        public void pointInPolygonKeepsTheNotchOfAnLShapeOutside()
        {
            // Six vertices: the filled legs run x 0 to 100 up to y 400 and y 0 to 100 out to x
            // 300, so the notch above and to the right of (100, 100) stays empty.
            int[,] lShape = { { 0, 0 }, { 0, 400 }, { 100, 400 }, { 100, 100 }, { 300, 100 }, { 300, 0 } };

            Assert.True(pointInPolygon.pointCheckMM(6, lShape, 50, 350));
            Assert.True(pointInPolygon.pointCheckMM(6, lShape, 250, 50));
            // (200, 200) lies in the notch, inside the bounding box but outside the shape.
            Assert.False(pointInPolygon.pointCheckMM(6, lShape, 200, 200));
            Assert.False(pointInPolygon.pointCheckMM(6, lShape, 350, 50));
        }
    }
}
