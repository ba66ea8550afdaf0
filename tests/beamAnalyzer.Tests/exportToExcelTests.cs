/*
 * Checks that ExportToExcel writes a header of the element's property names and one row per
 * element in the current culture. It builds two elements from a seven-column result table, exports
 * them, reads the file back and compares it line by line.
 */
using System.Globalization;
using System.IO;
using Xunit;

namespace beamAnalyzer.Tests
{
    public class exportToExcelTests
    {
        [Fact]
        public void generateReportWritesAHeaderAndOneRowPerElementInTheUsersCulture()
        {
            // German settings make the separator a semicolon and the decimal mark a comma, so
            // 2033.5 is expected as 2033,5.
            CultureInfo.CurrentCulture = new CultureInfo("de-DE");
            double[,] result = { { 2033.5, 0.0005, 0.0001, -0.00005, 99, 0, 0 }, { 56606.25, 0.0194, 0.0041, -0.0017, 89, 1, 1 } };

            // as calculationDetailedResultWindow's constructor fills the grid's list
            calculationDetailedResultData data = new calculationDetailedResultData();
            // Length counts every cell, so 14 / 7 gives the two rows.
            for (int i = 0; i < result.Length / 7; i++)
            {
                calculationDetailedResultDataElement element = new calculationDetailedResultDataElement();
                element.moment = result[i, 0];
                element.curvature = result[i, 1];
                element.bottomStrain = result[i, 2];
                element.upperStrain = result[i, 3];
                element.depthOfCompressiveZone = result[i, 4];
                element.concreteCrushed = result[i, 5] == 1;
                element.steelYield = result[i, 6] == 1;
                data.Add(element);
            }

            ExportToExcel<calculationDetailedResultDataElement, calculationDetailedResultData> excelReport = new ExportToExcel<calculationDetailedResultDataElement, calculationDetailedResultData>();
            excelReport.dataToPrint = data;
            excelReport.GenerateReport();

            string[] lines = File.ReadAllLines("beamAnalyzerReport.csv");
            // The file is removed before asserting, so a failed comparison leaves none behind.
            File.Delete("beamAnalyzerReport.csv");
            Assert.Equal(new[]
            {
                "upperStrain;moment;curvature;bottomStrain;depthOfCompressiveZone;concreteCrushed;steelYield",
                "-5E-05;2033,5;0,0005;0,0001;99;False;False",
                "-0,0017;56606,25;0,0194;0,0041;89;True;True",
            }, lines);
        }
    }
}
