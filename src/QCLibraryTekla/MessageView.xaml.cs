using System.Windows;

namespace QCLibraryTekla
{
    /// <summary>
    /// A small dialog with a title, a message and an OK button that closes it.
    /// </summary>
    public partial class MessageView : Window
    {
        public MessageView(string title, string message)
        {
            InitializeComponent();
            Title = title;
            MessageText.Text = message;
        }

        private void OkClick(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
