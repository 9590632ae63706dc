/*
 * Declares the print manager's settings and calls. Before each Print or PrintPreview,
 * Chart2DViewModel.ReadyPrint copies gridline, symbol, event and zoom state into these properties,
 * so the printout matches the chart at that moment.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Chart2DControl.ViewModels;

namespace Chart2DControl.Models
{
    /// <summary>
    /// Printing, print preview and image export of the chart (PrintManager).
    /// </summary>
    public interface IPrintManager
    {
        Window ParentWindow { get; set; }
        Legend Legend { get; set; }
        Boolean IsPrinting { get; }
        Boolean IsXGrid { get; set; }
        Boolean IsYGrid { get; set; }
        Boolean IsSymbol { get; set; }
        Boolean IsEvent { get; set; }
        Double PrintWidth { get; set; }
        Double PrintHeight { get; set; }
        Border PrintVisual { get; }
        /// <summary>
        /// ReadyPrint sets this to true when the zoom history is not empty.
        /// </summary>
        Boolean IsZoom { get; set; }
        ZoomRestoreEntry Zoom { get; set; }
        void Print(String filePath);
        void PrintPreview(String filePath);
    }
}
