/*
 * Sets up the data behind the view. The constructor ensures the shared Tekla model object exists
 * and shows a warning dialog when no model is connected, then construction continues anyway.
 * SheetDetails holds checkable drawing entries, each carrying its Tekla drawing.
 */
using QC_RebarMark;
using QCLibraryTekla;
using System.Collections.Generic;
using Tekla.Structures.Drawing;

namespace QC_RebarMark
{
    public class ViewModel
    {

        private List<EntityDrawing> _SheetDetails;
        public ViewModel()
        {
            if (TeklaTools.MyModel == null)
            { TeklaTools.MyModel = new Tekla.Structures.Model.Model(); }


            if (!TeklaTools.MyModel.GetConnectionStatus())
            {
                MessageView messageView = new MessageView("Warning message", "No open tekla model was found");
                messageView.ShowDialog();
            }
        }
        public List<EntityDrawing> SheetDetails
        {
            get { return _SheetDetails; }
            set { _SheetDetails = value; }
        }
        public class EntityDrawing
        {
            public int Id { get; set; }
            public string Name { get; set; }
            /// <summary>
            /// Nullable, so an entry can be checked, unchecked or left undetermined.
            /// </summary>
            public bool? IsChecked { get; set; }
            public Tekla.Structures.Drawing.Drawing drawing { get; set; }
        }
    }
}
