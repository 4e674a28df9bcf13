/*
 * Static settings shared between the window and the marking code.
 */
namespace QC_RebarMark
{
    internal class ViewTools
    {
        public static int selOption { get; set; }

        public static bool fehabMark { get; set; }

        public static ViewMain viewMain { get; set; }


    }
}
