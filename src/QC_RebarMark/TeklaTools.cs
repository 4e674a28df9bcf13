/*
 * Fills QC_ user properties on reinforcement bars in the open Tekla model. MarkRebars connects,
 * creating the shared model object on first use, picks either the selected objects or all model
 * objects according to ViewTools.selOption, and runs SetDimensionAndMark on each bar before one
 * final commit. SetDimensionAndMark reads report and integer properties. Unless QC_SHAPE_EDIT is
 * set, it clears and recopies shape and dimensions through DeleteDimensions and CopyDimension,
 * then writes length and weights, plus a mark when ViewTools.fehabMark is on. The static name
 * lists at the bottom feed every report-property read.
 */
using QC_RebarMark;
using System;
using System.Collections;
using Tekla.Structures.Model;
using Tekla.Structures.Model.UI;
using System.Windows;

namespace QC_RebarMark
{
    internal class TeklaTools
    {
    
        /// <summary>
        /// Shared model handle; ViewModel's constructor also creates it lazily, so whichever runs
        /// first creates it and later code reuses that instance.
        /// </summary>
        static public Tekla.Structures.Model.Model MyModel { get; set; }
        

        
        /// Check if model is connected
        static public bool IsModelConnected()
        {
            // Created only on the first call; later calls reuse the same instance and just
            // re-check the connection.
            if (MyModel == null)
            { MyModel = new Tekla.Structures.Model.Model(); }


            if (!MyModel.GetConnectionStatus())
                return false;
            else
                return true;

        }

        /// <summary>
        /// Marks the bars chosen by ViewTools.selOption (0: the selected ones, 1: all of the model's)
        /// and commits the model; false when no model is open.
        /// </summary>
        public static bool MarkRebars()
        {
            if (!IsModelConnected())
                return false;

            // Option 0 takes the user's current selection in the UI; any other value enumerates
            // every object in the model.
            ModelObjectEnumerator objects = ViewTools.selOption == 0
                ? new Tekla.Structures.Model.UI.ModelObjectSelector().GetSelectedObjects()
                : MyModel.GetModelObjectSelector().GetAllObjects();
            while (objects.MoveNext())
            {
                // Objects that are not reinforcement, such as parts or welds, are skipped
                // silently.
                if (objects.Current is Reinforcement rebar)
                    SetDimensionAndMark(rebar);
            }
            // A single commit after the loop applies all property writes at once; without it the
            // new values would not be committed to the model.
            MyModel.CommitChanges();
            return true;
        }

        public static void SetDimensionAndMark(Tekla.Structures.Model.Reinforcement rebar)
        {
            Hashtable rebarAttributes = new Hashtable();
            // Fills rebarAttributes with the report properties named in the three static lists
            // declared at the bottom of the class.
            rebar.GetAllReportProperties(arrayString, arrayDouble, arrayInteger, ref rebarAttributes);

            Hashtable integers = new Hashtable();
            rebar.GetIntegerUserProperties(ref integers);
            bool shapeEditTrue = QCLibraryTekla.AttributeReading.GetBoolValue(integers, "QC_SHAPE_EDIT");
            bool doblado = QCLibraryTekla.AttributeReading.GetBoolValue(integers, "QC_DOBLADO");


            // When QC_SHAPE_EDIT is set, the existing QC_ shape and dimension values are left
            // untouched rather than overwritten from the report.
            if (!shapeEditTrue)
            {

                CopyDimension(rebar, rebarAttributes, doblado);
                // Reads the report properties again after CopyDimension has written, so the
                // length, weight and mark below work from the updated values.
                rebar.GetAllReportProperties(arrayString, arrayDouble, arrayInteger, ref rebarAttributes);
            }

            double lengthSumSides = QCLibrary.LengthSumSides.CalculateLengthSumSides(rebarAttributes);

            // The sum of sides is stored scaled by 1000, while the weight below uses the unscaled
            // value.
            rebar.SetUserProperty("QC_LENGTH", lengthSumSides * 1000.0);


            // A missing NUMBER gives 0, which makes the total weight 0; a fractional value is
            // truncated by the cast.
            int number = (int)QCLibraryTekla.AttributeReading.GetDoubleValue(rebarAttributes, "NUMBER", 0);


            double nominalDiameter = Convert.ToDouble(rebarAttributes["DIAMETER_NOMINAL"]);

            double weigthForNomimal = ReturnValueUnitWeigthForNomimal(nominalDiameter);

            // Example: sum 2.5 with nominal diameter 13 gives 0.013 in the lookup, so 2.5 × 0.888
            // = 2.22; with NUMBER 4 the total is 8.88, which is not rounded again.
            double weight = Math.Round(lengthSumSides * weigthForNomimal, 2);



            double totalWeight = number * weight;
            rebar.SetUserProperty("QC_WEIGHT", weight);
            rebar.SetUserProperty("QC_TOTALWEIGHT", totalWeight);

            if (ViewTools.fehabMark)
            {


                // Read with a fallback of 1 and divided by 1000 before it is passed to
                // CodigoFehab.
                double diameter_nominal = QCLibraryTekla.AttributeReading.GetDoubleValue(rebarAttributes, "DIAMETER_NOMINAL", 1) / 1000.0;
                string shape = QCLibraryTekla.AttributeReading.GetStringValue(rebarAttributes, "QC_SHAPE");

                double length = QCLibrary.LengthFehab.CalculateLength(rebarAttributes);

                string markTARPOF = QCLibrary.LengthFehab.CodigoFehab(diameter_nominal, shape, length);

                rebar.SetUserProperty("QC_MARK", markTARPOF);
            }
        }


        private static double ReturnValueUnitWeigthForNomimal(double diameterNominal)
        {
            // Rounding to four decimals keeps floating-point error from the division out of the
            // exact matches in the switch, e.g. 8.6 becomes 0.0086 and returns 0.395.
            diameterNominal = Math.Round(diameterNominal / 1000.0, 4);

            switch (diameterNominal)
            {
                case 0.0065:
                    return 0.222;

                case 0.0086:
                    return 0.395;

                case 0.0103:
                    return 0.56;

                case 0.013:
                    return 0.888;

                case 0.0137:
                    return 0.994;

                case 0.0173:
                    return 1.552;

                case 0.021:
                    return 2.235;

                case 0.0279:
                    return 3.973;

                case 0.0394:
                    return 7.907;
                // Any diameter not listed gives 0, so that bar's weight and total weight are
                // written as 0.
                default:
                    return 0;
            }
        }

        /// <summary>
        /// Copies the dimension.
        /// </summary>
        /// <param name="rebar">The rebar.</param>
        /// <param name="rebarAttributes">The rebar attributes.</param>
        /// <param name="doblado">if set to <c>true</c> [doblado].</param>
        public static void CopyDimension(Reinforcement rebar, Hashtable rebarAttributes, bool doblado)
        {
            // Clears every QC_ field first, so values left over from an earlier shape cannot
            // linger on the bar.
            DeleteDimensions(rebar);

            if (doblado)
            {
                // Without LENGTH the method returns with all fields already cleared.
                if (!rebarAttributes.ContainsKey("LENGTH"))
                {
                    return;
                }

                
                    // Example: LENGTH 2347 becomes 2.347, rounded to 2.35, and is written as text
                    // using the current culture's number format.
                    double latDoblado = Math.Round(Convert.ToDouble(rebarAttributes["LENGTH"]) / 1000, 2);
                    rebar.SetUserProperty("QC_SHAPE", "10");
                    rebar.SetUserProperty("QC_DIM_A", latDoblado.ToString());
                
            }

            else
            {
                // In the non-bent case, the Tekla shape code and each dimension and angle are
                // copied one to one, with 0 used when a value is absent.
                rebar.SetUserProperty("QC_SHAPE", QCLibraryTekla.AttributeReading.GetStringValue(rebarAttributes, "SHAPE"));
                rebar.SetUserProperty("QC_DIM_TD", QCLibraryTekla.AttributeReading.GetDoubleValueToString(rebarAttributes, "DIM_TD", 0));
                rebar.SetUserProperty("QC_DIM_R", QCLibraryTekla.AttributeReading.GetDoubleValueToString(rebarAttributes, "DIM_R", 0));

                rebar.SetUserProperty("QC_DIM_A", QCLibraryTekla.AttributeReading.GetDoubleValueToString(rebarAttributes, "DIM_A", 0));
                rebar.SetUserProperty("QC_DIM_B", QCLibraryTekla.AttributeReading.GetDoubleValueToString(rebarAttributes, "DIM_B", 0));
                rebar.SetUserProperty("QC_DIM_C", QCLibraryTekla.AttributeReading.GetDoubleValueToString(rebarAttributes, "DIM_C", 0));
                rebar.SetUserProperty("QC_DIM_D", QCLibraryTekla.AttributeReading.GetDoubleValueToString(rebarAttributes, "DIM_D", 0));
                rebar.SetUserProperty("QC_DIM_E", QCLibraryTekla.AttributeReading.GetDoubleValueToString(rebarAttributes, "DIM_E", 0));
                rebar.SetUserProperty("QC_DIM_F", QCLibraryTekla.AttributeReading.GetDoubleValueToString(rebarAttributes, "DIM_F", 0));
                rebar.SetUserProperty("QC_DIM_G", QCLibraryTekla.AttributeReading.GetDoubleValueToString(rebarAttributes, "DIM_G", 0));
                rebar.SetUserProperty("QC_DIM_H1", QCLibraryTekla.AttributeReading.GetDoubleValueToString(rebarAttributes, "DIM_H1", 0));
                rebar.SetUserProperty("QC_DIM_I", QCLibraryTekla.AttributeReading.GetDoubleValueToString(rebarAttributes, "DIM_I", 0));

                rebar.SetUserProperty("QC_ANG_S", QCLibraryTekla.AttributeReading.GetDoubleValueToString(rebarAttributes, "ANG_S", 0));
                rebar.SetUserProperty("QC_ANG_T", QCLibraryTekla.AttributeReading.GetDoubleValueToString(rebarAttributes, "ANG_T", 0));
                rebar.SetUserProperty("QC_ANG_U", QCLibraryTekla.AttributeReading.GetDoubleValueToString(rebarAttributes, "ANG_U", 0));
            }
          
        }

        /// <summary>
        /// Deletes the dimensions.
        /// </summary>
        /// <param name="rebar">The rebar.</param>
        public static void DeleteDimensions(Reinforcement rebar)
        {
            rebar.SetUserProperty("QC_SHAPE", string.Empty);
            rebar.SetUserProperty("QC_DIM_TD", string.Empty);
            rebar.SetUserProperty("QC_DIM_R", string.Empty);
            rebar.SetUserProperty("QC_DIM_A", string.Empty);
            rebar.SetUserProperty("QC_DIM_B", string.Empty);
            rebar.SetUserProperty("QC_DIM_C", string.Empty);
            rebar.SetUserProperty("QC_DIM_D", string.Empty);
            rebar.SetUserProperty("QC_DIM_E", string.Empty);
            rebar.SetUserProperty("QC_DIM_F", string.Empty);
            rebar.SetUserProperty("QC_DIM_G", string.Empty);
            rebar.SetUserProperty("QC_DIM_H1", string.Empty);
            rebar.SetUserProperty("QC_DIM_I", string.Empty);
            rebar.SetUserProperty("QC_ANG_S", string.Empty);
            rebar.SetUserProperty("QC_ANG_T", string.Empty);
            rebar.SetUserProperty("QC_ANG_U", string.Empty);
            // QC_MARK is cleared only in the mode where SetDimensionAndMark rewrites it, so
            // existing marks are kept when that mode is off.
            if (ViewTools.fehabMark)
            {
                rebar.SetUserProperty("QC_MARK", string.Empty);
            }

        }


        /// <summary>
        /// Property-name lists are built once and shared by every GetAllReportProperties call in
        /// the class.
        /// </summary>
        public static ArrayList arrayString = QCLibraryTekla.AttributeManagement.ArrayString();
        public static ArrayList arrayDouble = QCLibraryTekla.AttributeManagement.ArrayDouble();
        public static ArrayList arrayInteger = QCLibraryTekla.AttributeManagement.ArrayInteger();

    }
}
