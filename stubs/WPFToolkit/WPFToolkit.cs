// Stand-in for the WPF Toolkit (assembly WPFToolkit, namespace Microsoft.Windows.Controls; not served), which
// 003_LogViewer names in MainView.xaml, MainView.xaml.cs and dateRange.xaml.cs. It hands on to the DataGrid and
// DatePicker built into .NET 4.x: DataGrid and DatePicker derive from them, and the row, cell and event-argument
// types wrap the built-in ones with the members the program uses.
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using Wpf = System.Windows.Controls;

namespace Microsoft.Windows.Controls
{
    public class DataGrid : Wpf.DataGrid
    {
        public DataGrid()
        {
            base.CellEditEnding += (s, e) => { CellEditEnding?.Invoke(s, new DataGridCellEditEndingEventArgs(e)); };
            base.LoadingRow += (s, e) => { LoadingRow?.Invoke(s, new DataGridRowEventArgs(e)); };
            base.UnloadingRow += (s, e) => { UnloadingRow?.Invoke(s, new DataGridRowEventArgs(e)); };
        }

        public new event EventHandler<DataGridCellEditEndingEventArgs> CellEditEnding;
        public new event EventHandler<DataGridRowEventArgs> LoadingRow;
        public new event EventHandler<DataGridRowEventArgs> UnloadingRow;
    }

    public class DatePicker : Wpf.DatePicker
    {
    }

    /// <summary>
    /// Unlike the WPF Toolkit's DataGridRow, which is itself a control, this is a plain wrapper
    /// around the built-in row that exposes only Item and GetIndex.
    /// </summary>
    public class DataGridRow
    {
        public DataGridRow(Wpf.DataGridRow row)
        {
            Row = row;
        }

        public Wpf.DataGridRow Row { get; private set; }
        public object Item { get { return Row.Item; } }
        public int GetIndex() { return Row.GetIndex(); }
    }

    /// <summary>
    /// The toolkit's DataGridCell is a content control; this wrapper passes on only a few of the
    /// built-in cell's members.
    /// </summary>
    public class DataGridCell
    {
        public DataGridCell(Wpf.DataGridCell cell)
        {
            Cell = cell;
        }

        public Wpf.DataGridCell Cell { get; private set; }
        public object Content { get { return Cell.Content; } }
        public bool IsReadOnly { get { return Cell.IsReadOnly; } }
        public Brush Background { get { return Cell.Background; } set { Cell.Background = value; } }
        public Brush Foreground { get { return Cell.Foreground; } set { Cell.Foreground = value; } }

        public event TextCompositionEventHandler PreviewTextInput
        {
            add { Cell.PreviewTextInput += value; }
            remove { Cell.PreviewTextInput -= value; }
        }
    }

    public class DataGridRowEventArgs : EventArgs
    {
        public DataGridRowEventArgs(Wpf.DataGridRowEventArgs e)
        {
            Row = new DataGridRow(e.Row);
        }

        public DataGridRow Row { get; private set; }
    }

    public class DataGridCellEditEndingEventArgs : EventArgs
    {
        private readonly Wpf.DataGridCellEditEndingEventArgs inner;

        public DataGridCellEditEndingEventArgs(Wpf.DataGridCellEditEndingEventArgs e)
        {
            inner = e;
            Row = new DataGridRow(e.Row);
        }

        public DataGridRow Row { get; private set; }
        public FrameworkElement EditingElement { get { return inner.EditingElement; } }
        public Wpf.DataGridColumn Column { get { return inner.Column; } }
        public bool Cancel { get { return inner.Cancel; } set { inner.Cancel = value; } }
    }
}
