namespace Misc.Layout
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// A table of text cells (rows of the same columns) that WrappedListDisplay flows into
    /// columns on a page. Each cell keeps its measured text size; its padding is in tenths of an em.
    /// </summary>
    public class FlowTable
    {
        /// <summary>The fraction of an em that one unit of a cell's Padding_em stands for.</summary>
        public const float PaddingScale = 0.1f;

        public class CellInfo
        {
            public string Text;
            public FontStyle Style = FontStyle.Regular;
            public StringAlignment Alignment = StringAlignment.Near;
            public Padding Padding_em = Padding.Empty;
            public bool Measured;
            public SizeF TextSize;

            /// <summary>The measured text size with the padding, at emScale pixels per em.</summary>
            public SizeF GetTotalSize(float emScale)
            {
                float pad = emScale * PaddingScale;
                return new SizeF(TextSize.Width + pad * (Padding_em.Left + Padding_em.Right),
                                 TextSize.Height + pad * (Padding_em.Top + Padding_em.Bottom));
            }
        }

        public class RowInfo
        {
            public CellInfo[] Cells;

            /// <summary>The widths of the cells added up, the tallest cell's height.</summary>
            public SizeF GetTotalSize(float emScale)
            {
                float w = 0, h = 0;
                foreach (CellInfo cell in Cells)
                {
                    SizeF s = cell.GetTotalSize(emScale);
                    w += s.Width;
                    h = Math.Max(h, s.Height);
                }
                return new SizeF(w, h);
            }

            public float GetHeight(float emScale)
            {
                return GetTotalSize(emScale).Height;
            }
        }

        private readonly List<RowInfo> m_rows;
        private readonly int m_columnCount;

        private FlowTable(List<RowInfo> rows, int columnCount)
        {
            m_rows = rows;
            m_columnCount = columnCount;
        }

        public int RowCount { get { return m_rows.Count; } }
        public int ColumnCount { get { return m_columnCount; } }
        public RowInfo Row(int ndx) { return m_rows[ndx]; }

        /// <summary>Builds a table row by row, with alignments and paddings by column.</summary>
        public class Builder
        {
            private readonly List<RowInfo> m_rows = new List<RowInfo>();
            private StringAlignment[] m_alignments = new StringAlignment[0];
            private Padding[] m_paddings = new Padding[0];
            private int m_columnCount;

            public void SetColumnAlignments(params StringAlignment[] alignments) { m_alignments = alignments; }
            public void SetEmPaddings(params Padding[] paddings) { m_paddings = paddings; }

            public void AddRow(params string[] texts)
            {
                var cells = new CellInfo[texts.Length];
                for (int i = 0; i < texts.Length; i++)
                {
                    cells[i] = new CellInfo
                    {
                        Text = texts[i] ?? "",
                        Alignment = i < m_alignments.Length ? m_alignments[i] : StringAlignment.Near,
                        Padding_em = i < m_paddings.Length ? m_paddings[i] : Padding.Empty,
                    };
                }
                m_columnCount = Math.Max(m_columnCount, texts.Length);
                m_rows.Add(new RowInfo { Cells = cells });
            }

            public FlowTable ToTable()
            {
                return new FlowTable(new List<RowInfo>(m_rows), m_columnCount);
            }
        }
    }
}
