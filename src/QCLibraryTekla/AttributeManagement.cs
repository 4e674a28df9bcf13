using System.Collections;

namespace QCLibraryTekla
{
    /// <summary>
    /// The names read from a bar, by the type they are read as.
    /// </summary>
    public static class AttributeManagement
    {
        public static ArrayList ArrayString()
        {
            return new ArrayList { "SHAPE", "QC_SHAPE", "QC_DIM_A", "QC_DIM_B", "QC_DIM_C", "QC_DIM_D", "QC_DIM_E", "QC_DIM_F", "QC_DIM_G", "QC_DIM_H1", "QC_DIM_I" };
        }

        public static ArrayList ArrayDouble()
        {
            return new ArrayList { "DIM_TD", "DIM_R", "DIM_A", "DIM_B", "DIM_C", "DIM_D", "DIM_E", "DIM_F", "DIM_G", "DIM_H1", "DIM_I", "ANG_S", "ANG_T", "ANG_U", "LENGTH", "DIAMETER_NOMINAL" };
        }

        public static ArrayList ArrayInteger()
        {
            return new ArrayList { "NUMBER" };
        }
    }
}
