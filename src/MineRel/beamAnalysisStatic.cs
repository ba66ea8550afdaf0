/*
 * Stores a beam section's dimensions, bar counts and sizes, and strengths, then turns them into
 * moment figures. inputData must run first; before that every field is zero and both calculations
 * return 0. The positive and negative calculations share the same lever term and differ only in
 * the bar layer: bottom bars for positive, upper bars for negative.
 */
using System;
using System.Linq;

namespace MineRel
{
    class beamAnalysisStatic
    {
        int depthOfSection;
        int widthOfSection;
        int numberOfUpperReinforcement;
        int sizeOfUpperReinforcement;
        int distanceToTop;
        int numberOfBottomReinforcement;
        int sizeOfBottomReinforcement;
        int distanceToBottom;
        int concreteStrength;
        int steelYieldStrength;
        Boolean positiveMomentOverreinforcedStatus;
        Boolean negativeMomentOverreinforcedStatus;

        public void inputData(int depthOfSectionInput, int widthOfSectionInput, int numberOfUpperReinforcementInput, int sizeOfUpperReinforcementInput, int distanceToTopInput, int numberOfBottomReinforcementInput, int sizeOfBottomReinforcementInput, int distanceToBottomInput, int concreteStrengthInput, int steelYieldStrengthInput )
        {
            depthOfSection = depthOfSectionInput;
            widthOfSection= widthOfSectionInput;
            numberOfUpperReinforcement= numberOfUpperReinforcementInput;
            sizeOfUpperReinforcement= sizeOfUpperReinforcementInput;
            distanceToTop= distanceToTopInput;
            numberOfBottomReinforcement= numberOfBottomReinforcementInput;
            sizeOfBottomReinforcement= sizeOfBottomReinforcementInput;
            distanceToBottom= distanceToBottomInput;
            concreteStrength= concreteStrengthInput;
            steelYieldStrength= steelYieldStrengthInput;

            //from here we are going to initialize this member variables
            positiveMomentOverreinforcedStatus = true;
            // Within this class only inputData sets these flags, so the getters return true after
            // any call to it.
            negativeMomentOverreinforcedStatus = true;            
        }

        public double calculatePositiveMoment()
        {
            // 0.785 is about π/4, so 0.785·size² is the area of one bar of diameter size. For
            // example, depth 500, covers 50 and 50, 3 bars of size 20 and yield 400 give 400 × 3 ×
            // 314 × 400 = 150,720,000.
            double posMoment =  (depthOfSection - distanceToTop - distanceToBottom) * numberOfBottomReinforcement * (0.785 * sizeOfBottomReinforcement * sizeOfBottomReinforcement) * steelYieldStrength;
            return posMoment;
        }

        public double calculateNegativeMoment()
        {
            double negMoment =(depthOfSection - distanceToTop - distanceToBottom) * numberOfUpperReinforcement * (0.785 * sizeOfUpperReinforcement * sizeOfUpperReinforcement) * steelYieldStrength;
            return negMoment;
        }

        public Boolean getPositiveMomentOverreinforcedStatus()
        {
                return positiveMomentOverreinforcedStatus;
        }

        public Boolean getNegativeMomentOverreinforcedStatus()
        {
            return negativeMomentOverreinforcedStatus;
        }
    }
}
