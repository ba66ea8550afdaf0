namespace MineRel
{
    class concretePresetProperties
    {
        /*The concrete is designed for compression only:
         * this class should contain a function that takes the concrete strain 
         * and converts it into the concrete stress:
        */ 
        
        public double getconcreteStressAtStrainAndStrength(double strainInput,int concretePresetStrengthMPaInput)
        {
            double stressCalcValue = 0;

            // Each row is {stress factor, strain}, and the strains must increase from row to row
            // for the interpolation to work.
            double[,] concreteStressStrainRow = {
                                                    {0, 0.000000000},
                                                    {1000000,0.003}
                                                };
            if (strainInput > 0)//if this is in tension,, concrete does not matter to us...
            {
                return 0; //perhaps return zero in tensile side
            }
            else if (strainInput <= 0)
            {
                strainInput = strainInput * (-1);
            }


            for (int i = 0; i < concreteStressStrainRow.Length / 2; i++)
            {
                if (strainInput == concreteStressStrainRow[i, 1])
                {
                    stressCalcValue = concreteStressStrainRow[i, 0];
                    break;
                }
                else if (strainInput <= 0.003 && strainInput > concreteStressStrainRow[i, 1] && strainInput < concreteStressStrainRow[i + 1, 1])
                {
                    stressCalcValue = (strainInput - concreteStressStrainRow[i, 1]) / (concreteStressStrainRow[i + 1, 1] - concreteStressStrainRow[i, 1]) * (concreteStressStrainRow[i + 1, 0] - concreteStressStrainRow[i, 0]) + concreteStressStrainRow[i, 0];
                    break;
                }
            }

            //times by the strength
            stressCalcValue = stressCalcValue * concretePresetStrengthMPaInput;


            return (-1) * stressCalcValue; //compressive stress is returned as a negative value
        }
    }
}
