/*
 * A DocumentViewer that opens two zoom steps smaller and, instead of printing, stores 1 under the
 * app_printPreviewIsClosed key in the application's properties.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Annotations;
using System.Windows.Annotations.Storage;
using System.Windows.Ink;
using System.Printing;
using Chart2DControl.Models;

namespace Chart2DControl.ViewModels
{
    public class ChartDocumentViewer: DocumentViewer
    {
        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);
            DecreaseZoom();
            DecreaseZoom();
        }

        protected override void OnPrintCommand()
        {
            // Replaces the base print behaviour, so no print dialog opens from this viewer.
            Application.Current.Properties[Chart2DControl.Models.AppArguments.app_printPreviewIsClosed] = 1;
        }
    }
}
