/*
 * Shows a paginated document in a viewer window, using the document as the data context and hiding
 * the viewer's find toolbar once the window has loaded.
 */
using Chart2DControl.ViewModels;
using System;
using System.IO.Packaging;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;

namespace Chart2DControl.Views
{
    /// <summary>
    /// PrintPreviewWindow.xaml 的交互逻辑
    /// </summary>
    public partial class PrintPreviewWindow : Window
    {
        public PrintPreviewWindow()
        {
            InitializeComponent();
        }

        public PrintPreviewWindow(IDocumentPaginatorSource document)
        {
            InitializeComponent();
            // Bindings without an explicit source resolve against this document; the parameterless
            // constructor sets none.
            DataContext = document;
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Any exception here is swallowed, so the window still opens and the toolbar stays
            // visible.
            try
            {
                // If the template has no part by this name, or it is not a ContentControl, nothing
                // is hidden.
                if (docViewer.Template.FindName("PART_FindToolBarHost", docViewer) is ContentControl contentControl)
                {
                    contentControl.Visibility = Visibility.Collapsed;
                }
            }
            catch (Exception)
            {                
                
            }                   
        }

    }
}
