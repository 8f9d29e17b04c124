using System.Windows.Forms;

namespace Misc.GUI
{
	/// <summary>
	/// Grows a TableLayoutPanel by copies of one of its rows or columns: each new cell gets the
	/// control the factory makes from the template row's (or column's) control, laid out as it.
	/// </summary>
	public class TableLayoutTemplate
	{
		/// <summary>
		/// Adds rowsToAdd copies of the template row after it, each after a spacer row of rowStyle (none when
		/// it is null); a copy has the template row's style and in each cell the control the factory makes,
		/// laid out as the template's (CopyLayout). Returns the controls of the template row and its copies,
		/// [copy, column] (copy r in table row templateRow + 2r with spacers, + r without).
		/// </summary>
		public Control[,] ExtendTableRows(TableLayoutPanel table, int rowsToAdd, int templateRow, ITemplateControlFactory factory, RowStyle rowStyle = null)
		{
			table.SuspendLayout();
			Control[,] cells = new Control[rowsToAdd + 1, table.ColumnCount];
			for (int column = 0; column < table.ColumnCount; column++)
				cells[0, column] = table.GetControlFromPosition(column, templateRow);
			RowStyle templateStyle = templateRow < table.RowStyles.Count ? table.RowStyles[templateRow] : new RowStyle();
			int row = templateRow;
			for (int r = 1; r <= rowsToAdd; r++)
			{
				if (rowStyle != null)
				{
					table.RowCount++;
					table.RowStyles.Insert(System.Math.Min(++row, table.RowStyles.Count), new RowStyle(rowStyle.SizeType, rowStyle.Height));
				}
				table.RowCount++;
				table.RowStyles.Insert(System.Math.Min(++row, table.RowStyles.Count), new RowStyle(templateStyle.SizeType, templateStyle.Height));
				for (int column = 0; column < table.ColumnCount; column++)
				{
					Control template = cells[0, column];
					Control ctrl = template == null ? null : factory.NewControl(r, column, template);
					if (ctrl != null)
					{
						CopyLayout(template, ctrl);
						table.Controls.Add(ctrl, column, row);
					}
					cells[r, column] = ctrl;
				}
			}
			table.ResumeLayout();
			return cells;
		}

		/// <summary>
		/// Adds columnsToAdd copies of the template column after it, as ExtendTableRows does rows; returns
		/// the controls of the template column and its copies, [row, copy].
		/// </summary>
		public Control[,] ExtendTableColumns(TableLayoutPanel table, int columnsToAdd, int templateColumn, ITemplateControlFactory factory, ColumnStyle columnStyle = null)
		{
			table.SuspendLayout();
			Control[,] cells = new Control[table.RowCount, columnsToAdd + 1];
			for (int row = 0; row < table.RowCount; row++)
				cells[row, 0] = table.GetControlFromPosition(templateColumn, row);
			ColumnStyle templateStyle = templateColumn < table.ColumnStyles.Count ? table.ColumnStyles[templateColumn] : new ColumnStyle();
			int column = templateColumn;
			for (int c = 1; c <= columnsToAdd; c++)
			{
				if (columnStyle != null)
				{
					table.ColumnCount++;
					table.ColumnStyles.Insert(System.Math.Min(++column, table.ColumnStyles.Count), new ColumnStyle(columnStyle.SizeType, columnStyle.Width));
				}
				table.ColumnCount++;
				table.ColumnStyles.Insert(System.Math.Min(++column, table.ColumnStyles.Count), new ColumnStyle(templateStyle.SizeType, templateStyle.Width));
				for (int row = 0; row < cells.GetLength(0); row++)
				{
					Control template = cells[row, 0];
					Control ctrl = template == null ? null : factory.NewControl(row, c, template);
					if (ctrl != null)
					{
						CopyLayout(template, ctrl);
						table.Controls.Add(ctrl, column, row);
					}
					cells[row, c] = ctrl;
				}
			}
			table.ResumeLayout();
			return cells;
		}

		/// <summary>A new cell's control is sized, placed and lettered as its template.</summary>
		private static void CopyLayout(Control template, Control ctrl)
		{
			ctrl.Font = template.Font;
			ctrl.ForeColor = template.ForeColor;
			ctrl.Anchor = template.Anchor;
			ctrl.Dock = template.Dock;
			ctrl.Margin = template.Margin;
			ctrl.Padding = template.Padding;
			ctrl.MinimumSize = template.MinimumSize;
			ctrl.MaximumSize = template.MaximumSize;
			ctrl.Size = template.Size;
			ctrl.AutoSize = template.AutoSize;
		}
	}
}
