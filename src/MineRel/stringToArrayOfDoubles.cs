/*
 * Parses delimited text into 2D arrays. Records are split on newline or semicolon, fields on
 * comma, and each field is parsed as a decimal in the invariant culture. The column count comes
 * from the first record, so a wider later record overruns the array.
 */
using System;


namespace MineRel
{
    static class stringToArrayOfDoubles
    {
        //this function is solely created to load the text file into the form
        //its worth having it put as a utility
        /// <summary>
        /// stringToArrayOfDoubles.loadAndProduce(input string)
        /// </summary>
        public static double[,] loadAndProduce(string stringInput)
        {
            string[] stringRecords;
            string[] stringFields;

            //assuming we have biggest rows at teh top

            stringRecords = stringInput.Split('\n', ';');
            stringFields = stringRecords[0].Split(',');

            double[,] d=new double[stringRecords.Length, stringFields.Length];


            for (int i=0;i<stringRecords.Length;i++)
            {
                // Records shorter than two characters are skipped but still take a row, which
                // stays zero. For example, "1,2;3.5,4\n" gives a 3×2 array with an empty last row.
                if (stringRecords[i].Length > 1)
                {
                    string[] singleRecord = stringRecords[i].Split(',');

                    for (int j = 0; j < singleRecord.Length; j++)
                    {
                        // Trailing whitespace, including the \r left by CRLF line ends, is
                        // accepted. An empty field, as in "1,,2", throws FormatException.
                        decimal d2 = decimal.Parse(singleRecord[j], System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture);

                        d[i, j] = (double)d2;
                    }
                }


            }

            return d;
        }

        public static int[,] loadAndProduce_int(string stringInput)
        {
            string[] stringRecords;
            string[] stringFields;

            //assuming we have biggest rows at teh top

            stringRecords = stringInput.Split('\n', ';');
            stringFields = stringRecords[0].Split(',');

            int[,] d = new int[stringRecords.Length, stringFields.Length];


            for (int i = 0; i < stringRecords.Length; i++)
            {
                if (stringRecords[i].Length > 1)
                {
                    string[] singleRecord = stringRecords[i].Split(',');

                    for (int j = 0; j < singleRecord.Length; j++)
                    {
                        decimal d2 = decimal.Parse(singleRecord[j], System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture);

                        // Casting a decimal to int truncates toward zero, so 3.7 becomes 3 and
                        // -3.7 becomes -3.
                        d[i, j] = (int)d2;
                    }
                }
            }

            return d;
        }
    }
}
