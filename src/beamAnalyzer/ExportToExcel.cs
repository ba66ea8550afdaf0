using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace beamAnalyzer
{
    /// <summary>
    /// Writes a list to beamAnalyzerReport.csv in the working directory, a file that Excel opens:
    /// a header row of T's public property names, then one row per element. Fields are separated
    /// by the current culture's list separator and values are written in the current culture, so
    /// Excel reads them by the same regional settings.
    /// </summary>
    public class ExportToExcel<T, U> where U : List<T>
    {
        public U dataToPrint;

        public void GenerateReport()
        {
            string separator = CultureInfo.CurrentCulture.TextInfo.ListSeparator;
            PropertyInfo[] properties = typeof(T).GetProperties(BindingFlags.Public | BindingFlags.Instance);

            using (System.IO.StreamWriter w = new System.IO.StreamWriter("beamAnalyzerReport.csv"))
            {
                w.WriteLine(string.Join(separator, properties.Select(p => p.Name)));

                foreach (T element in dataToPrint)
                {
                    w.WriteLine(string.Join(separator, properties.Select(p => string.Format(CultureInfo.CurrentCulture, "{0}", p.GetValue(element)))));
                }
            }
        }
    }
}
