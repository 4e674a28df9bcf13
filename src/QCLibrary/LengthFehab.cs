using System;
using System.Collections;

namespace QCLibrary
{
    public static class LengthFehab
    {
        /// <summary>
        /// The sum of the sides in whole centimetres, e.g. 2.35 m gives 235.
        /// </summary>
        public static double CalculateLength(Hashtable attributes)
        {
            return Math.Round(LengthSumSides.CalculateLengthSumSides(attributes) * 100);
        }

        /// <summary>
        /// The mark code: diameter in millimetres (given in metres), shape and length in centimetres,
        /// joined by "-"; (0.013, "10", 235) gives "13-10-235".
        /// </summary>
        public static string CodigoFehab(double diameter, string shape, double length)
        {
            return string.Join("-", Math.Round(diameter * 1000, 1), shape, length);
        }
    }
}
