/*
 * Helpers that bridge the WPF data grid's generated containers to the Microsoft.Windows.Controls
 * row and cell wrappers. GetDataGridRows wraps the rows the grid has built, and GetCell finds a
 * cell by searching the row's visual tree for its cells presenter.
 */
using System.Collections.Generic;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using Wpf = System.Windows.Controls;

namespace LogViewer.Views
{
    /// <summary>
    /// The rows the data grid has made containers for, and a cell of a row by column index.
    /// </summary>
    public static class DataGridHelper
    {
        public static IEnumerable<Microsoft.Windows.Controls.DataGridRow> GetDataGridRows(Microsoft.Windows.Controls.DataGrid grid)
        {
            // Items with no generated container, such as rows virtualized out of view, are
            // skipped, so fewer rows than Items can be returned.
            foreach (object item in grid.Items)
            {
                Wpf.DataGridRow row = grid.ItemContainerGenerator.ContainerFromItem(item) as Wpf.DataGridRow;
                if (row != null)
                {
                    yield return new Microsoft.Windows.Controls.DataGridRow(row);
                }
            }
        }

        public static Microsoft.Windows.Controls.DataGridCell GetCell(Microsoft.Windows.Controls.DataGrid grid, Microsoft.Windows.Controls.DataGridRow row, int column)
        {
            // The presenter is missing until the row's template has been built; scrolling the row
            // and column into view asks the grid to build it, and the search is then repeated.
            DataGridCellsPresenter presenter = FindChild<DataGridCellsPresenter>(row.Row);
            if (presenter == null)
            {
                grid.ScrollIntoView(row.Item, grid.Columns[column]);
                presenter = FindChild<DataGridCellsPresenter>(row.Row);
            }
            if (presenter == null)
            {
                // Still missing after scrolling gives null rather than an exception.
                return null;
            }
            Wpf.DataGridCell cell = presenter.ItemContainerGenerator.ContainerFromIndex(column) as Wpf.DataGridCell;
            return cell == null ? null : new Microsoft.Windows.Controls.DataGridCell(cell);
        }

        /// <summary>
        /// Depth-first search in child order that returns the first visual of type T below parent,
        /// or null when there is none.
        /// </summary>
        private static T FindChild<T>(Visual parent) where T : Visual
        {
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(parent); i++)
            {
                Visual child = (Visual)VisualTreeHelper.GetChild(parent, i);
                T found = child as T ?? FindChild<T>(child);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }
    }
}
