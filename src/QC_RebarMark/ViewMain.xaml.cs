/*
 * Starts a WPF application around this window. The Run button copies its two check boxes into the
 * static fields ViewTools.selOption and ViewTools.fehabMark, then calls TeklaTools.MarkRebars, so
 * the fields must be set first. The dialog reports success or a missing model from the bool that
 * call returns.
 */
using QCLibraryTekla;
using System;
using System.Windows;

namespace QC_RebarMark
{
    /// <summary>
    /// The main window and the program's start.
    /// </summary>
    public partial class ViewMain : Window
    {
        /// <summary>
        /// WPF windows need a single-threaded apartment thread.
        /// </summary>
        [STAThread]
        public static void Main()
        {
            new Application().Run(new ViewMain());
        }

        public ViewMain()
        {
            InitializeComponent();
            ViewTools.viewMain = this;
            DataContext = new ViewModel();
        }

        private void RunClick(object sender, RoutedEventArgs e)
        {
            // As the tests show, 1 marks every object in the model and 0 only the current
            // selection.
            ViewTools.selOption = AllRebars.IsChecked == true ? 1 : 0;
            ViewTools.fehabMark = FehabMark.IsChecked == true;

            MessageView messageView = TeklaTools.MarkRebars()
                ? new MessageView("Confirmation message", "The process has been successful")
                : new MessageView("Warning message", "No open tekla model was found");
            messageView.ShowDialog();
        }
    }
}
