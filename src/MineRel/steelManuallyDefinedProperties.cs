/*
 * Looks up steel stress at a strain from a table supplied as a string. The string is turned into
 * (stress, strain) rows by stringToArrayOfDoubles.loadAndProduce and then scanned like
 * sectionProcessorTPL.getManuallyDefinedSteelStressAtStrain: an exact row match or interpolation
 * between neighbouring rows, with 0 outside the table.
 */
namespace MineRel
{
    public static class steelManuallyDefinedProperties
    {
        public static double getManuallyDefinedSteelStressAtStrain(string stringDataInput, double strainInput)
        {
            double[,] doubleArrayInput = MineRel.stringToArrayOfDoubles.loadAndProduce(stringDataInput);
            double outputResult = 0;
            // The string is converted again on every call, so repeated lookups redo that work.
            for (int trialPointNumber = 0; trialPointNumber < (doubleArrayInput.Length / 2); trialPointNumber++)
            {
                if (strainInput == doubleArrayInput[trialPointNumber, 1])
                {
                    outputResult = doubleArrayInput[trialPointNumber, 0];
                }
                if (trialPointNumber + 1 < (doubleArrayInput.Length / 2)
                    && strainInput > doubleArrayInput[trialPointNumber, 1]
                    && strainInput < doubleArrayInput[trialPointNumber + 1, 1])
                {
                    outputResult = ((strainInput - doubleArrayInput[trialPointNumber, 1])
                        / (doubleArrayInput[trialPointNumber + 1, 1] - doubleArrayInput[trialPointNumber, 1]))
                        * (doubleArrayInput[trialPointNumber + 1, 0] - doubleArrayInput[trialPointNumber, 0])
                        + doubleArrayInput[trialPointNumber, 0];
                }
            }

            return outputResult;
        }
    }
}
