using System;
using System.Windows.Forms;

namespace DaldaTra.Controls.sbDataGridView
{
    /// <summary>
    /// A DataGridView that can size its columns to their contents up to a maximum width.
    /// </summary>
    public class sbDataGridView : DataGridView
    {
        public sbDataGridView()
        {
        }

        /// <summary>
        /// Sizes the column at columnIndex, or every column when it is -1, to its header and cells,
        /// then cuts any width above maxWidth down to maxWidth.
        /// </summary>
        public void usrAutoSizeCols(int columnIndex, int maxWidth)
        {
            foreach (DataGridViewColumn col in this.Columns)
            {
                if (columnIndex != -1 && col.Index != columnIndex) continue;

                this.AutoResizeColumn(col.Index, DataGridViewAutoSizeColumnMode.AllCells);
                // A width below the column's minimum would throw.
                if (col.Width > maxWidth) col.Width = Math.Max(maxWidth, col.MinimumWidth);
            }
        }
    }
}
