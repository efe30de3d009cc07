/*
 * Finds DataGrid rows and cells by index or selection, coping with virtualization. When a
 * container isn't generated yet, GetRow and GetCell scroll to it and ask again. GetCell reaches
 * cells through the DataGridCellsPresenter that GetVisualChild finds inside a row, so callers
 * usually pass it a row obtained from GetRow.
 */
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;

namespace PairTradeAnalyser.Models
{
    public static class DataGridHelper
    {
        /// <summary>
        /// Searches depth first and returns the first descendant of type T, or null if there is
        /// none; a match nested under the first child wins over a direct match at the second child.
        /// </summary>
        public static T GetVisualChild<T>(Visual parent) where T : Visual
        {
            T child = default(T);

            int numVisuals = VisualTreeHelper.GetChildrenCount(parent);
            for (int i = 0; i < numVisuals; i++)
            {
                Visual v = (Visual)VisualTreeHelper.GetChild(parent, i);
                child = v as T;
                if (child == null)
                {
                    child = GetVisualChild<T>(v);
                }
                if (child != null)
                {
                    break;
                }
            }
            return child;
        }

        public static DataGridRow GetSelectedRow(this DataGrid grid)
        {
            return (DataGridRow)grid.ItemContainerGenerator.ContainerFromItem(grid.SelectedItem);
        }
        /// <summary>
        /// Does the same lookup as GetSelectedRow: one row for the single SelectedItem, null when
        /// that item's container isn't generated.
        /// </summary>
        public static DataGridRow GetSelectedRows(this DataGrid grid)
        {
            return (DataGridRow)grid.ItemContainerGenerator.ContainerFromItem(grid.SelectedItem);
        }

        public static DataGridRow GetRow(this DataGrid grid, int index)
        {
            // -1 is the no-selection index of WPF selectors, so it short-circuits to null without
            // touching the generator.
            if (index == -1)
            {
                return null;
            }
            DataGridRow row = (DataGridRow)grid.ItemContainerGenerator.ContainerFromIndex(index);
            if (row == null)
            {
                // UpdateLayout runs before ScrollIntoView so the grid has measured its rows; index
                // must be a valid item index from here on.
                grid.UpdateLayout();
                grid.ScrollIntoView(grid.Items[index]);
                row = (DataGridRow)grid.ItemContainerGenerator.ContainerFromIndex(index);
            }
            return row;
        }

        public static DataGridCell GetCell(this DataGrid grid, DataGridRow row, int column)
        {
            if (row != null)
            {
                DataGridCellsPresenter presenter = GetVisualChild<DataGridCellsPresenter>(row);

                // The presenter exists only once the row template is applied; scrolling to the
                // row's item realizes it.
                if (presenter == null)
                {
                    grid.ScrollIntoView(row.Item, grid.Columns[column]);
                    presenter = GetVisualChild<DataGridCellsPresenter>(row);
                }

                // Null while the presenter is still not realized after scrolling.
                if (presenter == null)
                    return null;
                DataGridCell cell = (DataGridCell)presenter.ItemContainerGenerator.ContainerFromIndex(column);
                return cell;
            }
            return null;
        }
    }
}
