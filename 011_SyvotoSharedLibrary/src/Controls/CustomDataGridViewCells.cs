/*
 * Grid cells, one for images and one for text, that draw only the borders chosen when the cell is
 * created. The grid asks each cell for its border style through AdjustCellBorderStyle, and both
 * classes answer the same way: they keep the grid's style on each enabled side and set every other
 * side to None. With the default constructor all four flags are false, so the cell draws no border
 * at all.
 */
using System.Windows.Forms;

namespace Syvoto.SharedLibrary.Controls
{
	/// <summary>
	/// Image cell whose visible borders are fixed by four flags at construction.
	/// </summary>
	public class CustomDataGridViewImageCell : DataGridViewImageCell
	{
		private bool m_Left;
		private bool m_Top;
		private bool m_Right;
		private bool m_Bottom;

		/// <summary>
		/// Each flag enables one side; for example (left: true, bottom: true) keeps only the left
		/// and bottom borders.
		/// </summary>
		public CustomDataGridViewImageCell(bool left = false, bool top = false, bool right = false, bool bottom = false)
		{
            m_Left = left;
            m_Top = top;
            m_Right = right;
            m_Bottom = bottom;
		}

		/// <summary>
		/// Fills the placeholder the grid supplies and returns it, leaving the input style
		/// untouched; the flags alone decide, so firstVisibleColumn, firstVisibleRow and the
		/// single-border arguments have no effect.
		/// </summary>
		public override DataGridViewAdvancedBorderStyle AdjustCellBorderStyle(DataGridViewAdvancedBorderStyle dataGridViewAdvancedBorderStyleInput, DataGridViewAdvancedBorderStyle dataGridViewAdvancedBorderStylePlaceHolder, bool singleVerticalBorderAdded, bool singleHorizontalBorderAdded, bool firstVisibleColumn, bool firstVisibleRow)
		{
			dataGridViewAdvancedBorderStylePlaceHolder.Left = m_Left ? dataGridViewAdvancedBorderStyleInput.Left : DataGridViewAdvancedCellBorderStyle.None;
			dataGridViewAdvancedBorderStylePlaceHolder.Top = m_Top ? dataGridViewAdvancedBorderStyleInput.Top : DataGridViewAdvancedCellBorderStyle.None;
			dataGridViewAdvancedBorderStylePlaceHolder.Right = m_Right ? dataGridViewAdvancedBorderStyleInput.Right : DataGridViewAdvancedCellBorderStyle.None;
			dataGridViewAdvancedBorderStylePlaceHolder.Bottom = m_Bottom ? dataGridViewAdvancedBorderStyleInput.Bottom : DataGridViewAdvancedCellBorderStyle.None;

			return dataGridViewAdvancedBorderStylePlaceHolder;
		}
	}

	/// <summary>
	/// Text cell with the same four-flag border rule as CustomDataGridViewImageCell.
	/// </summary>
	public class CustomDataGridViewTextBoxCell : DataGridViewTextBoxCell
	{
		private bool m_Left;
		private bool m_Top;
		private bool m_Right;
		private bool m_Bottom;

		public CustomDataGridViewTextBoxCell(bool left = false, bool top = false, bool right = false, bool bottom = false)
		{
			m_Left = left;
			m_Top = top;
			m_Right = right;
			m_Bottom = bottom;
		}

		/// <summary>
		/// Same logic as the image cell: a disabled side becomes None whatever the grid's style for
		/// it is.
		/// </summary>
		public override DataGridViewAdvancedBorderStyle AdjustCellBorderStyle(DataGridViewAdvancedBorderStyle dataGridViewAdvancedBorderStyleInput, DataGridViewAdvancedBorderStyle dataGridViewAdvancedBorderStylePlaceHolder, bool singleVerticalBorderAdded, bool singleHorizontalBorderAdded, bool firstVisibleColumn, bool firstVisibleRow)
		{
			dataGridViewAdvancedBorderStylePlaceHolder.Left = m_Left ? dataGridViewAdvancedBorderStyleInput.Left : DataGridViewAdvancedCellBorderStyle.None;
			dataGridViewAdvancedBorderStylePlaceHolder.Top = m_Top ? dataGridViewAdvancedBorderStyleInput.Top : DataGridViewAdvancedCellBorderStyle.None;
			dataGridViewAdvancedBorderStylePlaceHolder.Right = m_Right ? dataGridViewAdvancedBorderStyleInput.Right : DataGridViewAdvancedCellBorderStyle.None;
			dataGridViewAdvancedBorderStylePlaceHolder.Bottom = m_Bottom ? dataGridViewAdvancedBorderStyleInput.Bottom : DataGridViewAdvancedCellBorderStyle.None;

			return dataGridViewAdvancedBorderStylePlaceHolder;
		}
	}
}
