using System.Windows.Forms;

namespace Misc.GUI
{
	/// <summary>
	/// Grows a TableLayoutPanel by copies of one of its rows or columns: each new cell gets the
	/// control the factory makes from the template row's (or column's) control, made like it
	/// (ControlHelper.ApplyControlTemplate2).
	/// </summary>
	public class TableLayoutTemplate
	{
		/// <summary>
		/// Adds rowsToAdd rows after the template row, each of the template row's style and, given a
		/// spacer row style, after an empty spacer row of that style; returns the controls of the
		/// template row and the new rows, [row, column]. With -1 rows to add (no item) the template
		/// row's controls are hidden and no row is returned.
		/// </summary>
		public Control[,] ExtendTableRows(TableLayoutPanel table, int rowsToAdd, int templateRow, ITemplateControlFactory factory, RowStyle spacerRowStyle = null)
		{
			table.SuspendLayout();
			Control[,] cells = new Control[System.Math.Max(rowsToAdd + 1, 0), table.ColumnCount];
			for (int column = 0; column < table.ColumnCount; column++)
			{
				Control template = table.GetControlFromPosition(column, templateRow);
				if (rowsToAdd >= 0)
					cells[0, column] = template;
				else if (template != null)
					template.Visible = false;
			}
			RowStyle templateStyle = table.RowStyles[templateRow];
			for (int r = 1; r <= rowsToAdd; r++)
			{
				int row = templateRow + (spacerRowStyle != null ? 2 * r : r);
				if (spacerRowStyle != null)
				{
					table.RowCount++;
					table.RowStyles.Insert(row - 1, new RowStyle(spacerRowStyle.SizeType, spacerRowStyle.Height));
				}
				table.RowCount++;
				table.RowStyles.Insert(row, new RowStyle(templateStyle.SizeType, templateStyle.Height));
				for (int column = 0; column < table.ColumnCount; column++)
				{
					Control template = cells[0, column];
					Control ctrl = template == null ? null : factory.NewControl(r, column, template);
					if (ctrl != null)
					{
						table.Controls.Add(ctrl, column, row);
						// The new control takes the template's looks (size, font, colours …).
						ControlHelper.ApplyControlTemplate2(template, ctrl);
					}
					cells[r, column] = ctrl;
				}
			}
			table.ResumeLayout();
			return cells;
		}

		/// <summary>
		/// Adds columnsToAdd columns after the template column; returns the controls of the template
		/// column and the new columns, [row, column].
		/// </summary>
		public Control[,] ExtendTableColumns(TableLayoutPanel table, int columnsToAdd, int templateColumn, ITemplateControlFactory factory, ColumnStyle columnStyle = null)
		{
			table.SuspendLayout();
			Control[,] cells = new Control[table.RowCount, columnsToAdd + 1];
			for (int row = 0; row < table.RowCount; row++)
				cells[row, 0] = table.GetControlFromPosition(templateColumn, row);
			for (int c = 1; c <= columnsToAdd; c++)
			{
				int column = templateColumn + c;
				table.ColumnCount++;
				table.ColumnStyles.Insert(column, columnStyle != null ? new ColumnStyle(columnStyle.SizeType, columnStyle.Width) : new ColumnStyle(table.ColumnStyles[templateColumn].SizeType, table.ColumnStyles[templateColumn].Width));
				for (int row = 0; row < table.RowCount; row++)
				{
					Control template = cells[row, 0];
					Control ctrl = template == null ? null : factory.NewControl(row, c, template);
					if (ctrl != null)
					{
						table.Controls.Add(ctrl, column, row);
						ControlHelper.ApplyControlTemplate2(template, ctrl);
					}
					cells[row, c] = ctrl;
				}
			}
			table.ResumeLayout();
			return cells;
		}
	}
}
