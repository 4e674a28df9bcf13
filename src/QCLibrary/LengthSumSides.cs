using QCLibraryTekla;
using System;
using System.Collections;

namespace QCLibrary
{
    public static class LengthSumSides
    {
        private static readonly string[] Sides = { "QC_DIM_A", "QC_DIM_B", "QC_DIM_C", "QC_DIM_D", "QC_DIM_E", "QC_DIM_F", "QC_DIM_G", "QC_DIM_H1", "QC_DIM_I" };

        /// <summary>
        /// The sum of the bar's QC_DIM_* sides in metres, an empty or missing side counting 0, rounded
        /// to the 2 decimals the sides are written in.
        /// </summary>
        public static double CalculateLengthSumSides(Hashtable attributes)
        {
            double sum = 0;
            foreach (string side in Sides)
                sum += AttributeReading.GetDoubleValue(attributes, side, 0);
            return Math.Round(sum, 2);
        }
    }
}
