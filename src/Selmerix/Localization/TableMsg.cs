/*
 * Lays out messages in a grid and paints them with System.Drawing. Callers fill a TableMsg through
 * a cursor (Add, AddRow, AddSpan, NextRow), which stores each section under the cells it covers
 * and grows the row and column counts. Complete must then map the grid cells to the top-left cell
 * of the section covering them, because every cell lookup throws until it has run. A Formatter
 * bound to the table then runs TranslateTable to turn sections into display text, building one
 * nested Formatter per nested table. It next runs MeasureTable to size rows and columns in pixels,
 * and only then PaintTable or FindNavigationLinks, which walk the same grid with running x and y
 * offsets. Adding content later clears the resolved map, so the whole sequence has to run again.
 */
using System;
using System.Collections.Generic;
using System.Resources;
using System.Drawing;
using System.Windows.Forms;

namespace Selmerix.Localization
{
    /// <summary>
    /// A table is composed of cells, each of which contains content.
    /// The Add commands fill the table in left to right, top to bottom.
    /// Once the width is known, which happens when the table is added to another Msg, then it knows how many columns it has.  This is a bit circular & there is no mechanism to detect it (or fix).
    /// Rows also need to be padded.
    /// </summary>
    public class TableMsg : IMsg
    {
        /// <summary>
        /// Pairs a pixel rectangle with the LinkToken it activates. FindNavigationLinks builds
        /// these with coordinates relative to the origin of the table it was called on.
        /// </summary>
        public class NavigationLink
        {
            public readonly Rectangle Bounds;
            public readonly LinkToken Link;

            public NavigationLink(Rectangle bounds, LinkToken link)
            {
                Link = link;
                Bounds = bounds;
            }

            /// <summary>
            /// Joined links are reduced to a single instance covering the entire area they cover inclusively.
            /// [joined]joined                  becomes "joined joined
            /// join[ed] join[ed]                       "     "    "
            /// [join]ed jo[i]ne[d]         remains the same  
            /// </summary>
            /// <param name="links"></param>
            /// <returns></returns>
            public static List<NavigationLink> ReduceJoinedLinks(IList<NavigationLink> links)
            {
                // Tokens already handled are recorded here, so a token that appears in several
                // entries is emitted once, at the position of its first entry.
                List<LinkToken> processedLinks = new List<LinkToken>();
                // Reused for every distinct token: it collects all entries that carry that token,
                // in input order.
                List<NavigationLink> relatedLinks = new List<NavigationLink>();
                List<NavigationLink> returnLinks = new List<NavigationLink>(links.Count);
                foreach (NavigationLink link1 in links)
                {
                    LinkToken link21 = link1.Link;
                    if (!processedLinks.Contains(link21))
                    {
                        processedLinks.Add(link21);
                        relatedLinks.Clear();
                        bool joined = false;
                        // The inner scan covers the whole input for every new token, so the cost
                        // grows with the square of the number of entries.
                        foreach (NavigationLink link2 in links)
                        {
                            LinkToken token = link2.Link;
                            // Entries are grouped with the == operator on LinkToken. A single
                            // entry with Joint set is enough to make the whole group merge.
                            if (token == link21)
                            {
                                relatedLinks.Add(link2);
                                joined |= token.Joint;
                            }
                        }
                        // not joined, just add the interval on this line
                        if (joined)
                        {
                            // The merged rectangle is the smallest one enclosing all parts. For
                            // example, (0,0,50,10) and (0,10,30,10) union to (0,0,50,20), which
                            // also covers any gap between the parts.
                            Rectangle bounds = relatedLinks[0].Bounds;
                            for (int i = 1; i < relatedLinks.Count; i++)
                            {
                                bounds = Rectangle.Union(bounds, relatedLinks[i].Bounds);
                            }
                            NavigationLink link = new NavigationLink(bounds, link21);
                            returnLinks.Add(link);
                        }
                        else
                        {
                            // A group with no Joint entry keeps one rectangle per entry, in the
                            // order the entries were found.
                            returnLinks.AddRange(relatedLinks);
                        }
                    }
                }
                return returnLinks;
            }
        }

        /// <summary>
        /// Computes and holds the pixel layout of one TableMsg. A section holding a nested table
        /// points to its own Formatter; every other section points back to this one, and that
        /// reference test separates leaf content from nested tables throughout.
        /// </summary>
        public class Formatter
        {
            /// <summary>
            /// The table being laid out. Its Rows, Columns and cell contents are read by
            /// TranslateTable, MeasureTable and the line pass.
            /// </summary>
            readonly TableMsg m_target;
            /// <summary>
            /// Indexed [row, column] with one more column than the target. Only the top-left cell
            /// of each section holds a SectionInfo; cells covered by a span and the extra column
            /// stay null.
            /// </summary>
            SectionInfo[,] Sections;
            /// <summary>
            /// Row heights in pixels, filled by MeasureTable. RowInfo is a struct, so a changed
            /// copy has to be stored back into the array.
            /// </summary>
            RowInfo[] RowInfos;
            /// <summary>
            /// Has Columns + 1 entries. The last one starts at zero and takes any width a
            /// RemainingRow section needs beyond the real columns.
            /// </summary>
            ColumnInfo[] ColumnInfos;

            /// <summary>
            /// Set at the end of MeasureTable. This counts sections in this table whose message is
            /// an INavigationLink.
            /// </summary>
            int CountDirectNavigationLinks;
            /// <summary>
            /// The summed counts of nested tables, each measured before this table's counting pass.
            /// </summary>
            int CountContainedNavigationLinks;

            public int CountNavigationLinks
            {
                get
                {
                    return CountDirectNavigationLinks + CountContainedNavigationLinks;
                }
            }

            /// <summary>
            /// Set by MeasureTable as the sum of column widths and row heights. The outermost call
            /// adds one pixel to each dimension.
            /// </summary>
            public Size Size
            {
                get;
                private set;
            }

            public Int32 Width
            {
                get
                {
                    return Size.Width;
                }
            }

            public Int32 Height
            {
                get
                {
                    return Size.Height;
                }
            }

            public Formatter(TableMsg target)
            {
                m_target = target;
            }

            /// <summary>
            /// Merges joined links by default, so one link that wraps over several lines comes back
            /// as one rectangle.
            /// </summary>
            public List<NavigationLink> FindNavigationLinks()
            {
                return FindNavigationLinks(true);
            }


            public List<NavigationLink> FindNavigationLinks(bool combinedJoinedLinks)
            {
                // The capacity comes from the counts taken before merging, which is an upper bound
                // once joined entries are combined.
                List<NavigationLink> links = new List<NavigationLink>(CountNavigationLinks);
                // Starting at Point.Empty makes every rectangle relative to this table's own
                // top-left corner.
                FindNavigationLinks(Point.Empty, links);
                if (combinedJoinedLinks)
                {
                    links = NavigationLink.ReduceJoinedLinks(links);
                }
                return links;
            }

            void FindNavigationLinks(Point pt, List<NavigationLink> links)
            {
                // The counts stay zero until MeasureTable has run. A table whose subtree holds no
                // links is skipped without walking its grid.
                if (this.CountNavigationLinks == 0)
                {
                    return;
                }
                Int32 nRows = RowInfos.Length;
                Int32 nColumns = ColumnInfos.Length;
                Int32 y = pt.Y;
                for (Int32 row = 0; row < nRows; row++)
                {
                    Int32 x = pt.X;
                    for (Int32 column = 0; column < nColumns; column++)
                    {
                        SectionInfo info = Sections[row, column];
                        if (info != null)
                        {
                            // For a nested table, recurse with the cell's origin so its links get
                            // absolute offsets. This happens before checking the section's own
                            // link.
                            if (!object.ReferenceEquals(info.Formatter, this))
                            {
                                info.Formatter.FindNavigationLinks(new Point(x, y), links);
                            }
                            if (info.Section.Link != null)
                            {
                                Size size;
                                // Line separators in RunsThroughSelf mode span the whole table
                                // width. Other modes use the Width that MeasureTable's line pass
                                // computed.
                                if (info.Section.Msg is LineSeparatorMsg)
                                {
                                    LineSeparatorMsg line = (LineSeparatorMsg)info.Section.Msg;
                                    if (line.Mode == LineSeparatorMsg.EMode.RunsThroughSelf)
                                    {
                                        size = new Size(Width, info.Height);
                                    }
                                    else
                                    {
                                        size = new Size(info.Width, info.Height);
                                    }
                                }
                                else
                                {
                                    // Other sections cover every row and column they span, as
                                    // computed by GetSectionSize.
                                    size = GetSectionSize(info);
                                }
                                Rectangle bounds = new Rectangle(x, y, size.Width, size.Height);
                                links.Add(new NavigationLink(bounds, info.Section.Link));
                            }
                        }
                        // The offset advances for null cells too, since covered cells hold no
                        // SectionInfo but still take up their column's width.
                        x += ColumnInfos[column].Width;
                    }
                    y += RowInfos[row].Height;
                }
            }

            /// <summary>
            /// Adds up the heights and widths of the rows and columns a section covers, starting at
            /// its top-left cell. For example, an Explicit section at (1,2) spanning 2 columns and
            /// 3 rows sums the heights of rows 1 to 3 and the widths of columns 2 and 3.
            /// </summary>
            Size GetSectionSize(SectionInfo info)
            {
                if (info == null) return Size.Empty;
                TableMsg.Cell cell0 = info.Section.Cell0;
                Int32 row0 = cell0.Row;
                Int32 col0 = cell0.Column;
                int nColumnsTotal = m_target.Columns;
                Int32 nRows = 1;
                Int32 nColumns = 1;
                // CellOnly keeps the 1x1 default. RemainingRow runs to the end of ColumnInfos,
                // including the extra overflow column.
                if (info.Section.Extent == Extent.RemainingRow)
                {
                    nColumns = ColumnInfos.Length - col0;
                }
                if (info.Section.Extent == Extent.Explicit)
                {
                    nColumns = info.Section.ColumnExtent;
                    nRows = info.Section.RowExtent;
                }
                Int32 nRowMax = row0 + nRows;
                Int32 height = 0;
                for (Int32 row = row0; row < nRowMax; row++)
                {
                    height += RowInfos[row].Height;
                }

                Int32 nColMax = col0 + nColumns;
                Int32 width = 0;
                for (Int32 column = col0; column < nColMax; column++)
                {
                    width += ColumnInfos[column].Width;
                }
                return new Size(width, height);
            }


            /// <summary>
            /// Needs MeasureTable first, since it reads the row and column sizes and the measured
            /// text sizes. It walks the grid the same way FindNavigationLinks does, so painted
            /// areas and link rectangles line up.
            /// </summary>
            public void PaintTable(Point pt, Graphics g, Font font, PaintWhat paintWhat, Color forecolor)
            {
                Int32 nRows = RowInfos.Length;
                Int32 nColumns = ColumnInfos.Length;
                Int32 y = pt.Y;
                for (Int32 row = 0; row < nRows; row++)
                {
                    Int32 x = pt.X;
                    for (Int32 column = 0; column < nColumns; column++)
                    {
                        SectionInfo info = Sections[row, column];
                        if (info != null)
                        {
                            Size size;
                            // Uses the same size rule as FindNavigationLinks. Any change here has
                            // to be made there too, or links will stop matching what is painted.
                            if (info.Section.Msg is LineSeparatorMsg)
                            {
                                LineSeparatorMsg line = (LineSeparatorMsg)info.Section.Msg;
                                if (line.Mode == LineSeparatorMsg.EMode.RunsThroughSelf)
                                {
                                    size = new Size(Width, info.Height);
                                }
                                else
                                {
                                    size = new Size(info.Width, info.Height);
                                }
                            }
                            else
                            {
                                size = GetSectionSize(info);
                            }
                            Rectangle bounds = new Rectangle(x, y, size.Width, size.Height);
                            if ((paintWhat & PaintWhat.Text) == PaintWhat.Text)
                            {
                                // The section's Appearance.Color overrides forecolor for text and
                                // lines. Nested tables are painted with the caller's forecolor,
                                // and their own sections apply their own appearances.
                                Color color = info.Section.Appearance.Color ?? forecolor;
                                if (info.Section.Msg is LineSeparatorMsg)
                                {
                                    // The separator is drawn two pixels thick, through the
                                    // vertical middle of the section, from its left edge across
                                    // size.Width.
                                    Int32 yc = y + size.Height / 2;
                                    using (Pen pen = new Pen(color, 2))
                                    {
                                        g.DrawLine(pen, x, yc, x + size.Width, yc);
                                    }
                                }
                                else if (info.Section.Msg is TableMsg)
                                {
                                    info.Formatter.PaintTable(new Point(x, y), g, font, paintWhat, forecolor);
                                }
                                else if (info.TranslatedText != "")
                                {
                                    FontStyle fontStyle = info.Section.Appearance.FontStyle ?? font.Style;
                                    ContentAlignment align = info.Section.Appearance.Alignment ?? ContentAlignment.TopLeft;
                                    Int32 x0 = x;
                                    Int32 y0 = y;
                                    // The nine ContentAlignment values split into a horizontal
                                    // group and a vertical group. Left and top alignment keep the
                                    // cell's own x and y.
                                    Boolean centeringX = align == ContentAlignment.TopCenter || align == ContentAlignment.MiddleCenter || align == ContentAlignment.BottomCenter;
                                    Boolean rightJustification = align == ContentAlignment.TopRight || align == ContentAlignment.MiddleRight || align == ContentAlignment.BottomRight;
                                    Boolean centeringY = align == ContentAlignment.MiddleLeft || align == ContentAlignment.MiddleCenter || align == ContentAlignment.MiddleRight;
                                    Boolean bottomJustification = align == ContentAlignment.BottomLeft || align == ContentAlignment.BottomCenter || align == ContentAlignment.BottomRight;
                                    if (rightJustification)
                                    {
                                        // Right alignment example: a section 100 wide with text
                                        // measured at 37.4 rounds the text up to 38, so x0 = x +
                                        // 62.
                                        x0 = x + size.Width - (Int32)Math.Ceiling(info.TranslatedTextSize.Width);
                                    }
                                    else if (centeringX)
                                    {
                                        // Centering with the same numbers gives x0 = x + (100 -
                                        // 38) / 2 = x + 31. The integer division drops any odd
                                        // pixel.
                                        x0 = x + (size.Width - (Int32)Math.Ceiling(info.TranslatedTextSize.Width)) / 2;
                                    }
                                    if (bottomJustification)
                                    {
                                        y0 = y + size.Height - (Int32)Math.Ceiling(info.TranslatedTextSize.Height);
                                    }
                                    else if (centeringY)
                                    {
                                        // Vertical centering works the same way: a row 30 high
                                        // with text 17.2 high gives y0 = y + (30 - 18) / 2 = y +
                                        // 6.
                                        y0 = y + (size.Height - (Int32)Math.Ceiling(info.TranslatedTextSize.Height)) / 2;
                                    }
                                    // these values can become negative & paint out of the painting region; the whole
                                    // thing should be controlled by a clip region 
                                    using (Brush brush = new SolidBrush(color))
                                    using (Font font1 = new Font(font, fontStyle))
                                    {
                                        g.DrawString(info.TranslatedText, font1, brush, x0, y0);
                                    }
                                }
                            }
                            // Grid mode outlines the whole area the section covers, so a spanning
                            // section gets one rectangle rather than one per cell.
                            if ((paintWhat & PaintWhat.Grid) == PaintWhat.Grid)
                            {
                                g.DrawRectangle(Pens.Black, bounds);
                            }
                        }
                        x += ColumnInfos[column].Width;
                    }
                    y += RowInfos[row].Height;
                }
            }

            /// <summary>
            /// Public entry at nesting level 0, which adds the one-pixel margin. TranslateTable
            /// must have run on this Formatter first, because this reads Sections.
            /// </summary>
            public void MeasureTable(Graphics g, Font font, WordWrap wordWrap, int displayWidth_pix)
            {
                MeasureTable(g, font, wordWrap, displayWidth_pix, 0);
            }

            void MeasureTable(Graphics g, Font font, WordWrap wordWrap, int displayWidth_pix, int level)
            {
                // Font size in points times 4/3 is its size in pixels at 96 DPI. Em amounts are
                // multiplied by it, so a 12 pt font gives 16 pixels per em.
                Single p = font.SizeInPoints * (4f / 3f);
                // Rows and Columns are read from the target again, so the target must not gain
                // rows or columns between TranslateTable and this call.
                Int32 nRows = m_target.Rows;
                Int32 nColumns = m_target.Columns + 1;
                RowInfos = new RowInfo[nRows];
                ColumnInfos = new ColumnInfo[nColumns];
                List<SectionInfo> lines = new List<SectionInfo>();
                for (Int32 row = 0; row < nRows; row++)
                {
                    for (Int32 column = 0; column < nColumns; column++)
                    {
                        SectionInfo info = Sections[row, column];
                        if (info != null)
                        {
                            // Restoring the unwrapped text lets a new displayWidth_pix wrap from
                            // the original rather than from an earlier wrapped version. A Width of
                            // zero marks the section as unmeasured.
                            info.TranslatedText = info.TranslatedText0;
                            info.Width = 0;
                        }
                    }
                }
                for (Int32 row = 0; row < nRows; row++)
                {
                    for (Int32 column = 0; column < nColumns; column++)
                    {
                        SectionInfo info = Sections[row, column];
                        if (info != null && info.Width == 0)
                        {
                            GridSpacerMsg spacer = info.Section.Msg as GridSpacerMsg;
                            LineSeparatorMsg line = info.Section.Msg as LineSeparatorMsg;
                            SizeF size;
                            if (spacer != null)
                            {
                                // Example: with p = 16, a 1.5 em horizontal spacer is 24 pixels
                                // wide and 0 high; a vertical spacer is 0 wide and 24 high.
                                Single borderSpacing = spacer.Amount_em * p;
                                if (spacer.Kind == GridSpacerMsg.SKind.HSpacer)
                                {
                                    size = new SizeF(borderSpacing, 0);
                                }
                                else if (spacer.Kind == GridSpacerMsg.SKind.VSpacer)
                                {
                                    size = new SizeF(0, borderSpacing);
                                }
                                else
                                {
                                    size = SizeF.Empty;
                                }
                            }
                            else if (line != null)
                            {
                                // Separators get a fixed 5-pixel height now. Their width depends
                                // on the finished column widths, so they are set in the line pass
                                // near the end.
                                lines.Add(info);
                                Single thickness = 5f;
                                size = new SizeF(0, thickness);
                            }
                            else if (object.ReferenceEquals(info.Formatter, this))
                            {
                                FontStyle fontStyle = info.Section.Appearance.FontStyle ?? font.Style;
                                using (Font font1 = new Font(font, fontStyle))
                                {
                                    size = g.MeasureString(info.TranslatedText, font1);
                                    int maxWidth_pix = 0;
                                    // Automatic wrapping applies only when no MaxWidth_em is set,
                                    // and only to column 0 text that is a RemainingRow section or
                                    // sits in a one-column table and is wider than the display.
                                    if (info.Section.MaxWidth_em == 0)
                                    {
                                        if (column == 0)
                                        {
                                            if (info.Section.Extent == TableMsg.Extent.RemainingRow || m_target.Columns == 1)
                                            {
                                                if (size.Width > displayWidth_pix)
                                                {
                                                    maxWidth_pix = displayWidth_pix;
                                                }
                                            }
                                        }
                                    }
                                    if (info.Section.MaxWidth_em > 0 && Math.Ceiling(size.Width) > info.Section.MaxWidth_em)
                                    {
                                        // The em limit becomes whole pixels: with p = 16,
                                        // MaxWidth_em = 20 wraps at 320 pixels.
                                        maxWidth_pix = (Int32)Math.Floor(p * info.Section.MaxWidth_em);
                                    }
                                    if (maxWidth_pix > 0)
                                    {
                                        // The wrapped text replaces TranslatedText and is measured
                                        // again, so the stored size matches the lines that will be
                                        // painted.
                                        info.TranslatedText = wordWrap(g, info.TranslatedText, font1, maxWidth_pix);
                                        size = g.MeasureString(info.TranslatedText, font1);
                                    }
                                }
                                // The unrounded size is kept for alignment in PaintTable and for
                                // separator widths; Width and Height below hold it rounded up.
                                info.TranslatedTextSize = size;
                            }
                            else
                            {
                                // A nested table is measured recursively at level + 1, so it gets
                                // no margin, and its Size becomes this cell's size. This also sets
                                // its link counts before this table counts them.
                                info.Formatter.MeasureTable(g, font, wordWrap, displayWidth_pix, level + 1);
                                size = info.Formatter.Size;
                            }
                            info.Width = (Int32)Math.Ceiling(size.Width);
                            info.Height = (Int32)Math.Ceiling(size.Height);
                        }
                    }
                }

                // columnwise pass
                // for all rows in this column,
                // get the section, update the column width
                for (Int32 row = 0; row < nRows; row++)
                {
                    // First, only CellOnly sections set column widths and row heights, as maxima.
                    // Spanning sections are fitted afterwards, so their size is spread over their
                    // span instead of widening one column.
                    Int32 maxHeight = 0;
                    for (Int32 column = 0; column < nColumns; column++)
                    {
                        ColumnInfo columnInfo = ColumnInfos[column];
                        SectionInfo info = Sections[row, column];
                        if (info != null && info.Section.Extent == Extent.CellOnly)
                        {
                            if (info.Width > columnInfo.Width)
                            {
                                columnInfo.Width = info.Width;
                            }
                            if (info.Height > maxHeight)
                            {
                                maxHeight = info.Height;
                            }
                        }
                        ColumnInfos[column] = columnInfo;
                    }
                    RowInfo rowInfoRow = RowInfos[row];
                    rowInfoRow.Height = maxHeight;
                    RowInfos[row] = rowInfoRow;
                }
                // RemainingRow sections can raise their row's height. Any width they lack over
                // their columns goes to the extra last column. Example: columns 100, 80, 60 and 0
                // with a 300-wide section starting at column 1 gives 140 available, so the extra
                // column becomes 160.
                for (Int32 row = 0; row < nRows; row++)
                {
                    Int32 maxHeight = RowInfos[row].Height;
                    for (Int32 column = 0; column < nColumns; column++)
                    {
                        SectionInfo info = Sections[row, column];
                        if (info != null && info.Section.Extent == Extent.RemainingRow)
                        {
                            if (info.Height > maxHeight)
                            {
                                maxHeight = info.Height;
                            }
                            ColumnInfo columnInfo = ColumnInfos[column];
                            Int32 colWidth = 0;
                            for (Int32 column2 = column; column2 < nColumns; column2++)
                            {
                                colWidth += ColumnInfos[column2].Width;
                            }
                            Int32 diff = info.Width - colWidth;
                            if (diff > 0)
                            {
                                Int32 nLast = nColumns - 1;
                                ColumnInfo lastColumnInfo = ColumnInfos[nLast];
                                lastColumnInfo.Width += diff;
                                ColumnInfos[nLast] = lastColumnInfo;
                            }
                        }
                    }
                    RowInfo rowInfoRow = RowInfos[row];
                    rowInfoRow.Height = maxHeight;
                    RowInfos[row] = rowInfoRow;
                }
                // Explicit spans add any missing width or height evenly across the columns or rows
                // they cover, and the division remainder goes to the last one. A deficit of 10
                // over 3 columns adds 3, 3 and 4.
                for (Int32 row = 0; row < nRows; row++)
                {
                    Int32 maxHeight = RowInfos[row].Height;
                    for (Int32 column = 0; column < nColumns; column++)
                    {
                        SectionInfo info = Sections[row, column];
                        if (info != null && info.Section.Extent == Extent.Explicit)
                        {
                            Int32 rMax = row + info.Section.RowExtent;
                            Int32 cMax = column + info.Section.ColumnExtent;
                            Int32 colWidth = 0;
                            Int32 rowHeight = 0;
                            for (Int32 r = row; r < rMax; r++)
                            {
                                rowHeight += RowInfos[r].Height;
                            }
                            for (Int32 c = column; c < cMax; c++)
                            {
                                colWidth += ColumnInfos[c].Width;
                            }
                            Int32 diffX = info.Width - colWidth;
                            Int32 diffY = info.Height - rowHeight;
                            if (diffX > 0)
                            {
                                Int32 nSpanColumns = cMax - column;
                                Int32 lCol = diffX / nSpanColumns;
                                Int32 extraL = diffX - (lCol * nSpanColumns);
                                for (Int32 c = column; c < cMax; c++)
                                {
                                    ColumnInfo lastColumnInfo = ColumnInfos[c];
                                    lastColumnInfo.Width += lCol;
                                    if (c == cMax - 1)
                                    {
                                        lastColumnInfo.Width += extraL;
                                    }
                                    ColumnInfos[c] = lastColumnInfo;
                                }
                            }
                            if (diffY > 0)
                            {
                                Int32 nSpanRows = rMax - row;
                                Int32 lRow = diffY / nSpanRows;
                                Int32 extraL = diffY - (lRow * nSpanRows);
                                for (Int32 r = row; r < rMax; r++)
                                {
                                    RowInfo lastRowInfo = RowInfos[r];
                                    lastRowInfo.Height += lRow;
                                    if (r == rMax - 1)
                                    {
                                        lastRowInfo.Height += extraL;
                                    }
                                    RowInfos[r] = lastRowInfo;
                                }
                            }
                        }
                    }
                }

                // Each separator with ExtendToTextAbove or ExtendToTextBelow searches up or down
                // from its row for the nearest row holding text other than a separator. Its width
                // then becomes the span of that row's text.
                foreach (SectionInfo line1 in lines)
                {
                    LineSeparatorMsg line = (LineSeparatorMsg)line1.Section.Msg;
                    Section? found = null;
                    Int32 row = line1.Section.Cell0.Row;
                    Int32 ksignal = 0;
                    if (line.Mode == LineSeparatorMsg.EMode.ExtendToTextAbove) ksignal = -1;
                    else if (line.Mode == LineSeparatorMsg.EMode.ExtendToTextBelow) ksignal = 1;
                    if (ksignal != 0)
                    {
                        // The scan stops at the first row with a match or at the table edge, and
                        // takes the leftmost matching cell of that row.
                        for (Int32 k = row + ksignal; found == null && k >= 0 && k < nRows; k += ksignal)
                        {
                            for (Int32 column = 0; column < m_target.Columns; column++)
                            {
                                // A cell counts as content when it has a SectionInfo whose text is
                                // not empty and whose message is not another separator.
                                Boolean noRelevantContent = Sections[k, column] == null || Sections[k, column].TranslatedText == "";
                                if (noRelevantContent == false)
                                {
                                    Section section = m_target.GetCellContent(k, column);
                                    noRelevantContent = section.Msg is LineSeparatorMsg;
                                    if (noRelevantContent == false)
                                    {
                                        found = section;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                    if (found != null)
                    {
                        Cell _found = found.Value.Cell0;
                        Section section = found.Value;
                        Int32 lastRow = _found.Row;
                        // In the same row, the scan from the right finds the rightmost content
                        // cell after the leftmost one. If there is none, the leftmost one serves
                        // as both ends.
                        for (Int32 column = m_target.Columns - 1; column > _found.Column; column--)
                        {
                            Boolean noRelevantContent = Sections[lastRow, column] == null || Sections[lastRow, column].TranslatedText == "";
                            if (noRelevantContent == false)
                            {
                                Section section1 = m_target.GetCellContent(lastRow, column);
                                noRelevantContent = section1.Msg is LineSeparatorMsg;
                                if (noRelevantContent == false)
                                {
                                    section = section1;
                                    break;
                                }
                            }
                        }
                        Int32 colMin = _found.Column;
                        Int32 colMax = section.Cell0.Column;
                        // The width is the columns strictly between the two cells plus the two
                        // text widths, rounded up. For example, text 40.2 in column 1, a 50-wide
                        // column 2 and text 30 in column 3 give 41 + 50 + 30 = 121.
                        Int32 widthBetween = 0;
                        for (Int32 column = colMin + 1; column <= colMax - 1; column++)
                        {
                            widthBetween += ColumnInfos[column].Width;
                        }
                        SectionInfo sectionFound = Sections[found.Value.Cell0.Row, found.Value.Cell0.Column];
                        widthBetween += (Int32)Math.Ceiling(sectionFound.TranslatedTextSize.Width);
                        if (colMax != colMin)
                        {
                            sectionFound = Sections[section.Cell0.Row, section.Cell0.Column];
                            widthBetween += (Int32)Math.Ceiling(sectionFound.TranslatedTextSize.Width);
                        }
                        line1.Width = widthBetween;
                    }
                    else
                    {
                        // With no text found, or in a mode with no search direction, the width is
                        // zero. RunsThroughSelf separators are still drawn across the whole table,
                        // because painting uses the table width for that mode.
                        line1.Width = 0;
                    }
                }

                {
                    // The total size is the sum of all row heights and all column widths,
                    // including the extra overflow column.
                    Int32 height = 0;
                    for (Int32 row = 0; row < nRows; row++)
                    {
                        height += RowInfos[row].Height;
                    }
                    Int32 width = 0;
                    for (Int32 column = 0; column < nColumns; column++)
                    {
                        width += ColumnInfos[column].Width;
                    }
                    if (level == 0)
                    {
                        // extra margin at the right & bottom
                        Size = new Size(width + 1, height + 1);
                    }
                    else
                    {
                        Size = new Size(width, height);
                    }
                }
                
                // The counts are rebuilt on every measurement, so they reflect the sections
                // present when MeasureTable last ran.
                CountContainedNavigationLinks = 0;
                CountDirectNavigationLinks = 0;

                // take care of navigation links
                {
                    for (Int32 row = 0; row < nRows; row++)
                    {
                        for (Int32 column = 0; column < nColumns; column++)
                        {
                            SectionInfo info = Sections[row, column];
                            if (info != null)
                            {
                                if (info.Section.Msg is INavigationLink)
                                {
                                    CountDirectNavigationLinks++;
                                }
                                // Nested Formatters were measured earlier in this call, so their
                                // totals are current when added here.
                                if (object.ReferenceEquals(info.Formatter, this) == false)
                                {
                                    CountContainedNavigationLinks += info.Formatter.CountNavigationLinks;
                                }
                            }
                        }
                    }
                }
            }
            
            /// <summary>
            /// Returns the text to draw in place of the given text so it fits within maxWidth_pix,
            /// for example with line breaks added. MeasureTable measures the result again.
            /// </summary>
            public delegate string WordWrap(Graphics g, string text, Font font, int maxWidth_pix);


            /// <summary>
            /// this is where the plurals are chosen, for example.
            /// </summary>
            public void TranslateTable()
            {
                // Calls GetCellContent, which throws until Complete has run on the target; nested
                // tables must be completed too. Sections is rebuilt from scratch, dropping any
                // earlier measurement.
                Int32 nRows = m_target.Rows;
                Int32 nColumns = m_target.Columns;
                Sections = new SectionInfo[nRows, nColumns + 1];

                for (Int32 r = 0; r < nRows; r++)
                {
                    for (Int32 c = 0; c < nColumns; c++)
                    {
                        Cell cell0 = new Cell(r, c);
                        Section section = m_target.GetCellContent(r, c);
                        // Only a section's top-left cell gets a SectionInfo. Other cells covered
                        // by a span or a RemainingRow section stay null, so they are measured and
                        // painted once.
                        if (section.Cell0 == cell0)
                        {
                            SectionInfo info = new SectionInfo(section);
                            Sections[r, c] = info;
                            // Leaf sections point back to this Formatter. MeasureTable, PaintTable
                            // and FindNavigationLinks use that reference to tell them apart from
                            // nested tables.
                            Formatter formatter = this;
                            if (section.Msg is TableMsg)
                            {
                                formatter = new Formatter((TableMsg)section.Msg);
                                // A nested table is translated right away, so its Sections exist
                                // before this table is measured.
                                formatter.TranslateTable();
                            }
                            else
                            {
                                // A null message, as stored by Skip, becomes empty text, which
                                // takes no space and paints nothing.
                                String text = section.Msg == null ? "" : section.Msg.MakeHumanReadableString(Msg.Mode.Translated, LanguageTarget.Display);
                                info.TranslatedText0 = text;
                                info.TranslatedText = text; // can be word-wrapped later
                            }
                            info.Formatter = formatter;

                            
                        }
                    }
                }
            }
            /// <summary>
            /// Per-section layout state: the text before and after wrapping, its pixel size, and
            /// the Formatter that lays it out.
            /// </summary>
            class SectionInfo
            {
                public Section Section;
                /// <summary>
                /// Pixel sizes rounded up from the measurement. A separator's Width is replaced by
                /// the line pass in MeasureTable.
                /// </summary>
                public Int32 Width;
                public Int32 Height;
                public Formatter Formatter;

                // depending on the width, we might re-wrap the tex.
                public string TranslatedText0;

                public string TranslatedText;

                /// <summary>
                /// Set only for leaf text sections. Spacers, separators and nested tables keep the
                /// default empty size.
                /// </summary>
                public SizeF TranslatedTextSize;

                public SectionInfo(Section section)
                {
                    Section = section;
                }

                public override string ToString()
                {
                    return this.Section + " " + Width + "x" + Height + " " + this.TranslatedTextSize;
                }
            }
            /// <summary>
            /// A value type, so the loops in MeasureTable copy an entry, change it and store it
            /// back.
            /// </summary>
            struct RowInfo
            {
                public Int32 Height;

                public override string ToString()
                {
                    return "H:" + Height;
                }
            }

            struct ColumnInfo
            {
                public Int32 Width;

                public override string ToString()
                {
                    return "W:" + Width;
                }
            }

            /// <summary>
            /// Flags that can be combined, for example Text | Grid paints content and the cell
            /// outlines in one pass.
            /// </summary>
            [Flags]
            public enum PaintWhat
            {
                Text = 0x01,
                Grid = 0x02,
            }
        }

        /// <summary>
        /// Controls how a section's area is found: CellOnly is one cell, RemainingRow runs from its
        /// cell to the table's right edge, and Explicit uses RowExtent and ColumnExtent.
        /// </summary>
        enum Extent
        {
            /// <summary>
            /// the cell is the full extent of the SectionInfo
            /// </summary>
            CellOnly,
            /// <summary>
            /// it overflows to the right side of the table 
            /// </summary>
            RemainingRow,
            /// <summary>
            /// It has some specific extent
            /// </summary>
            Explicit,
        }

        /// <summary>
        /// Adds empty space only. MeasureTable turns Kind and Amount_em into a width or a height,
        /// and the text is empty, so nothing is painted.
        /// </summary>
        class GridSpacerMsg : IMsg
        {
            public enum SKind
            {
                HSpacer,
                VSpacer,
            }
            public SKind Kind;
            public float Amount_em;

            /// <summary>
            /// Returning empty text also makes separator searches treat spacer cells as having no
            /// content.
            /// </summary>
            string IMsg.MakeHumanReadableString(Msg.Mode mode)
            {
                return "";
            }

            string IMsg.MakeHumanReadableString(Msg.Mode mode, LanguageTarget ignored)
            {
                return ((IMsg)this).MakeHumanReadableString(mode);
            }

            /// <summary>
            /// Private, so spacers are made through VSpacer and HSpacer, which fix the kind.
            /// </summary>
            private GridSpacerMsg(SKind kind, float amout_em)
            {
                this.Kind = kind;
                this.Amount_em = amout_em;
            }

            public static GridSpacerMsg VSpacer(float amout_em)
            {
                return new GridSpacerMsg(SKind.VSpacer, amout_em);
            }

            public static GridSpacerMsg HSpacer(float amout_em)
            {
                return new GridSpacerMsg(SKind.HSpacer, amout_em);
            }
        }


        /// <summary>
        /// A grid coordinate used as the dictionary key for sections. The constructor takes the row
        /// first, although Column is declared first.
        /// </summary>
        struct Cell
        {
            public int Column;
            public int Row;

            public Cell(int row, int column)
            {
                this.Column = column;
                this.Row = row;
            }

            public override bool Equals(object obj)
            {
                return obj is Cell && this == (Cell)obj;
            }

            public override int GetHashCode()
            {
                // Example: row 2, column 3 gives 3 << 16 = 196608 plus 2, so 196610.
                return (Column << 16).GetHashCode() + Row.GetHashCode();
            }

            public static bool operator ==(Cell lhs, Cell rhs)
            {
                return lhs.Column == rhs.Column && lhs.Row == rhs.Row;
            }

            public static bool operator !=(Cell lhs, Cell rhs)
            {
                return !(lhs == rhs);
            }

            public override string ToString()
            {
                return "(" + Row + "," + Column + ")";
            }
        }

        /// <summary>
        /// The Cell is the upper left hand corner of the area encompassed by the msg.  Table.ColumnCount tells you the number of columns for a cell at a particular row.
        /// The cell doesn't specify the size of the message; that is stored in Table.ColumnCounts.  Instead, the end of a row always has Cells filled out covering the rest of the row.
        /// </summary>
        struct Section
        {
            /// <summary>
            /// the cell 0 is the start of the SectionInfo
            /// </summary>
            public Cell Cell0;
            /// <summary>
            /// the content as yet untranslated.  Often you can write a table without having to do translation, but if so you would want to override ToString on the SectionInfo to return the English, in some streamlined and consistent way that the section author is aware of, so that there is some method of debugging.
            /// </summary>
            public IMsg Msg;
            public MsgAppearance Appearance;

            /// <summary>
            /// Non-null only when the message implements INavigationLink. MeasureTable counts such
            /// sections and FindNavigationLinks reads their tokens.
            /// </summary>
            public LinkToken Link
            {
                get
                {
                    if (Msg is INavigationLink)
                    {
                        INavigationLink link = (INavigationLink)Msg;
                        return link.Link;
                    }
                    return null;
                }
            }

            public Extent Extent;
            public float MaxWidth_em;
            public int RowExtent;
            public int ColumnExtent;

            public override string ToString()
            {
                String s = "[" + Cell0 + "; " + Extent + "]";
                if (this.Extent == Extent.Explicit)
                {
                    s += " Rx:" + RowExtent + ", Cx:" + ColumnExtent;
                }

                if (Msg != null)
                {
                    var text = Msg.ToString();
                    if (text.Length > 20) text = text.Substring(0, 20) + "...";
                    s += text;
                }
                return s;
            }

            /// <summary>
            /// Single-cell or RemainingRow sections get a 1x1 extent and the default appearance.
            /// Only the Explicit constructor below sets a real span.
            /// </summary>
            public Section(Cell cell0, Extent extent, IMsg msg, float maxWidth_em)
            {
                this.Cell0 = cell0;
                this.Extent = extent;
                this.Msg = msg;
                this.MaxWidth_em = maxWidth_em;
                this.RowExtent = 1;
                this.ColumnExtent = 1;
                this.Appearance = MsgAppearance.Default;
            }

            /// <summary>
            /// Any section built this way is Explicit. Note the parameter order: the column count
            /// comes before the row count.
            /// </summary>
            public Section(Cell cell0, int nColumns, int nRows, IMsg msg, float maxWidth_em, MsgAppearance appearance)
            {
                this.Cell0 = cell0;
                this.RowExtent = nRows;
                this.ColumnExtent = nColumns;
                this.Msg = msg;
                this.MaxWidth_em = maxWidth_em;
                this.Appearance = appearance;
                this.Extent = Extent.Explicit;
            }

            /// <summary>
            /// Stands in for a grid cell that has no stored section, so GetCellContent can return a
            /// value for every cell.
            /// </summary>
            public static Section Empty(Cell cell0)
            {
                return new Section(cell0, Extent.CellOnly, SpacingMsg.Empty, 0);
            }
        }

        /// <summary>
        /// Maps each stored cell to the section covering it. Spans and RemainingRow sections are
        /// stored under every covered cell, each copy keeping Cell0 as the top-left.
        /// </summary>
        readonly Dictionary<Cell, Section> m_sectionByCell = new Dictionary<Cell, Section>();

        /// <summary>
        /// Built by Complete and set to null by any change. For each grid cell it holds the Cell0
        /// of the section that covers it.
        /// </summary>
        Cell[,] m_sectionStartByIndex;

        String m_name;
        /// <summary>
        /// Rows and Columns only grow, through ExtendRows and ExtendColumns, as sections are
        /// placed.
        /// </summary>
        public Int32 Rows { get; private set; }
        public Int32 Columns { get; private set; }
        /// <summary>
        /// The cursor for the Add methods. NextRow moves to column 0 of the following row.
        /// </summary>
        Int32 m_currentRow, m_currentColumn;

        public String Name
        {
            get
            {
                return m_name ?? "TableMsg";
            }
            set
            {
                m_name = value;
            }
        }

        /// <summary>
        /// A table counts as complete while the resolved map exists; every Add clears it.
        /// </summary>
        bool IsComplete
        {
            get
            {
                return m_sectionStartByIndex != null;
            }
        }

        public TableMsg()
        {
            
        }

        public TableMsg(string name)
        {
            m_name = name;
        }

        /// <summary>
        /// Throws for out-of-range indexes, or before Complete. It resolves the cell to its
        /// section's top-left cell and looks up the section stored there.
        /// </summary>
        Section GetCellContent(Int32 row, Int32 column)
        {
            if (row < 0 || row >= Rows)
            {
                throw new ArgumentOutOfRangeException("row passed: " + row + ", Rows: " + Rows);
            }
            if (column < 0 || column >= Columns)
            {
                throw new ArgumentOutOfRangeException("column passed: " + column + ", Columns: " + Columns);
            }
            if (!IsComplete)
            {
                throw new InvalidOperationException("You must call Complete() first");
            }
            Cell pt = m_sectionStartByIndex[row, column];
            if (this.m_sectionByCell.ContainsKey(pt))
            {
                return m_sectionByCell[pt];
            }
            else
            {
                // A cell never written gets an empty CellOnly section anchored at itself.
                return Section.Empty(pt);
            }
        }

        public static TableMsg CreateFrom(IMsg msg)
        {
            return CreateFrom(msg, default(MsgFormatting));
        }

        public static TableMsg CreateFrom(IMsg msg, MsgFormatting formatting)
        {
            return CreateFrom(msg, formatting, 0);
        }

        /// <summary>
        /// provides a default presentation for html
        /// </summary>
        /// <param name="msg"></param>
        /// <param name="formatting"></param>
        /// <returns></returns>
        public static TableMsg CreateFrom(IMsg msg, MsgFormatting formatting, float maxWidth_em)
        {
            // An item list becomes one row per item: title, an optional column spacer, then
            // description, with a vertical spacer row before each item that starts a paragraph.
            TableMsg table = new TableMsg();
            if (msg is MsgFList_ItemList)
            {
                MsgFList_ItemList itemList = (MsgFList_ItemList)msg;
                foreach (MsgFList_ItemList.Item itemMsg in itemList)
                {
                    if (itemMsg.IsNewParagraph)
                    {
                        table.AddRowSpacer(formatting.ParagraphSkip_em);
                    }
                    table.Add(itemMsg.Title, maxWidth_em, MsgAppearance.Default);
                    if (formatting.MinColumnSpacing_em > 0)
                    {
                        table.AddColumnSpacer(formatting.MinColumnSpacing_em);
                    }
                    table.Add(itemMsg.Description, maxWidth_em, MsgAppearance.Default);
                    table.NextRow();
                }
            }
            else if (msg is RecursiveMsgList)
            {
                RecursiveMsgList recursiveList = (RecursiveMsgList)msg;
                recursiveList.AddToTableMsg(table, formatting, maxWidth_em);
            }
            else
            {
                // Any other message becomes a single cell at (0,0).
                table.Add(msg, maxWidth_em, MsgAppearance.Default);
            }

            return table;
        }

        #region Adding Messages

        /// <summary>
        /// Places msg in the cursor's cell as a single cell and moves one column right.
        /// </summary>
        public void Add(IMsg msg)
        {
            Add(msg, Extent.CellOnly, 0, MsgAppearance.Default);
        }

        /// <summary>
        /// Skipped cells hold a null message, which still occupies the cell and renders as empty
        /// text.
        /// </summary>
        public void Skip()
        {
            Add(null);
        }

        public void Skip(int nSkip)
        {
            // A count of zero or less adds nothing.
            for (int i = 0; i < nSkip; i++)
            {
                Add(null);
            }
        }

        public void Add(IMsg msg, MsgAppearance appearance)
        {
            Add(msg, Extent.CellOnly, 0, appearance);
        }

        public void Add(IMsg msg, float maxWidth_em, MsgAppearance appearance)
        {
            Add(msg, Extent.CellOnly, maxWidth_em, appearance);
        }

        /// <summary>
        /// An item list is expanded: each item's title goes in a single cell and its description
        /// takes the requested extent, and each item ends its own row.
        /// </summary>
        void Add(IMsg msg, Extent extent, float maxWidth_em, MsgAppearance appearance)
        {
            if (msg is MsgFList_ItemList)
            {
                MsgFList_ItemList itemList = (MsgFList_ItemList)msg;
                foreach (var item in itemList)
                {
                    Add(item.Title, Extent.CellOnly, maxWidth_em, appearance);
                    Add(item.Description, extent, maxWidth_em, appearance);
                    this.NextRow();
                }
            }
            else
            {
                // Writing over an existing cell replaces its message, extent and appearance. An
                // existing entry keeps the MaxWidth_em it was first stored with.
                SetCellMsg(
                    m_currentRow,
                    m_currentColumn,
                    msg,
                    extent,
                    maxWidth_em,
                    appearance);
                m_currentColumn++;
            }
        }

        public void AddRow(IMsg msg)
        {
            AddRow(msg, 0, MsgAppearance.Default);
        }

        public void AddRow(IMsg msg, float maxWidth_em)
        {
            AddRow(msg, maxWidth_em, MsgAppearance.Default);
        }

        public void AddRow(IMsg msg, MsgAppearance appearance)
        {
            AddRow(msg, 0, appearance);
        }

        /// <summary>
        /// This will add a new row if this row is already started.  In the resulting grid though, this message will occupy an entire row.
        /// </summary>
        /// <param name="msg"></param>
        /// <param name="maxWidth_em">The preferred maximum width of the column.  If msg has no natural size, it will set the column width.</param>
        /// <param name="appearance">Color, boldness etc for the font.  This substantially overrides the Appearance properties of this msg.</param>
        public void AddRow(IMsg msg, float maxWidth_em, MsgAppearance appearance)
        {
            // If the current row already has content, the message starts on a fresh row; the
            // cursor then moves to the row after it.
            if (m_currentColumn > 0)
            {
                NextRow();
            }
            Add(msg, Extent.RemainingRow, maxWidth_em, appearance);
            NextRow();
        }

        public void AddRemainingRow(IMsg msg)
        {
            AddRemainingRow(msg, 0, MsgAppearance.Default);
        }

        public void AddRemainingRow(IMsg msg, float maxWidth_em)
        {
            AddRemainingRow(msg, maxWidth_em, MsgAppearance.Default);
        }

        public void AddRemainingRow(IMsg msg, float maxWidth_em, MsgAppearance appearance)
        {
            // Unlike AddRow, this fills from the cursor's current column to the right edge without
            // starting a new row first.
            Add(msg, Extent.RemainingRow, maxWidth_em, appearance);
            NextRow();
        }

        public void AddRowSpacer(float amount_em = 1f)
        {
            // A vertical spacer placed as a full row, so its height sets that row's height.
            AddRow(GridSpacerMsg.VSpacer(amount_em));
        }

        public void AddSpan(IMsg msg, int nColumSpan, int nRowSpan)
        {
            AddSpan(msg, nColumSpan, nRowSpan, 0, MsgAppearance.Default);
        }

        /// <summary>
        /// this msg is made bigger than a single auto-sized cell.  You have to do the auto-size calculations manually.
        /// </summary>
        /// <param name="msg"></param>
        /// <param name="nColumSpan"></param>
        /// <param name="nRowSpan"></param>
        /// <param name="appearance">Color, boldness, etc.  Overrides the fields in msg.Appearance.</param>
        public void AddSpan(IMsg msg, int nColumSpan, int nRowSpan, float maxWidth_em, MsgAppearance appearance)
        {
            // The cursor moves past the spanned columns on the current row only. It does not step
            // over the covered cells in the rows below.
            SetSpan(
                m_currentRow,
                m_currentColumn,
                nRowSpan,
                nColumSpan,
                msg,
                maxWidth_em,
                appearance);
            m_currentColumn += nColumSpan;
        }

        public void AddColumnSpacer(float amount_em = 1f)
        {
            Add(GridSpacerMsg.HSpacer(amount_em));
        }

        public void NextRow()
        {
            m_currentRow++;
            m_currentColumn = 0;
        }
        #endregion

        void ExtendColumns(Int32 newColumnCount)
        {
            // Only grows the count; a smaller or equal value is ignored.
            if (newColumnCount <= Columns)
            {
                return;
            }
            
            Columns = newColumnCount;
        }

        void ExtendRows(Int32 newRowCount)
        {
            if (newRowCount <= Rows)
            {
                return;
            }
            Rows = newRowCount;
        }

        void SetCellMsg(
            int row,
            int column,
            IMsg msg, Extent extent, float maxWidth_em, MsgAppearance appearance)
        {
            // Any change clears the resolved map, so Complete has to run again before lookups.
            Uncomplete();

            Cell pt = new Cell(row, column);
            
            if (!this.m_sectionByCell.ContainsKey(pt))
            {
                this.m_sectionByCell.Add(pt, new Section(pt, extent, msg, maxWidth_em));
            }
            Section section = this.m_sectionByCell[pt];

            // 3. Extend the Size of the CellWithS so that it at the new row/column, and set that row/column to the SectionInfo,
            //    and the rest of the row so that they point to this CellWithS.
            section.Cell0 = pt;
            section.Msg = msg;
            section.Extent = extent;
            section.Appearance = appearance;
            this.m_sectionByCell[pt] = section;
            // The RemainingRow section is also stored under the columns that exist now, replacing
            // what was there. Columns added later are still covered, because Complete fills each
            // RemainingRow section out to the final column count.
            if (extent == Extent.RemainingRow)
            {
                for (Int32 col = column + 1; col < Columns; col++)
                {
                    Cell pt2 = new Cell(row, col);
                    if (!this.m_sectionByCell.ContainsKey(pt2))
                    {
                        this.m_sectionByCell.Add(pt2, section);
                    }
                    else
                    {
                        this.m_sectionByCell[pt2] = section;
                    }
                }
            }
            // 5. Extend the Rows of Columns so they are at least the minimum row size
            if (row + 1 > Rows)
            {
                ExtendRows(row + 1);
            }
            if (column + 1 > Columns)
            {
                ExtendColumns(column + 1);
            }
        }

        void SetSpan(int row, int column, int nRows, int nColumns, IMsg msg, float maxWidth_em, MsgAppearance appearance)
        {
            Uncomplete();
            // The table grows before filling, so every covered cell is inside the grid.
            if (row + nRows > Rows)
            {
                ExtendRows(row + nRows);
            }
            if (column + nColumns > Columns)
            {
                ExtendColumns(column + nColumns);
            }
            Cell pt = new Cell(row, column);
            Section section = new Section(pt, nColumns, nRows, msg, maxWidth_em, appearance);
            // The same Explicit section, with Cell0 at the top-left, replaces whatever was stored
            // in every covered cell.
            for (Int32 col = column; col < column + nColumns; col++)
            {
                for (Int32 row1 = row; row1 < row + nRows; row1++)
                {
                    Cell pt2 = new Cell(row1, col);
                    if (!this.m_sectionByCell.ContainsKey(pt2))
                    {
                        this.m_sectionByCell.Add(pt2, section);
                    }
                    else
                    {
                        this.m_sectionByCell[pt2] = section;
                    }
                }
            }
        }

        void Uncomplete()
        {
            m_sectionStartByIndex = null;
        }

        /// <summary>
        /// Resolves the grid in three passes: single cells first, then RemainingRow sections, then
        /// Explicit spans. Overlaps that the passes detect throw InvalidOperationException. Calling
        /// it again without changes does nothing.
        /// </summary>
        public void Complete()
        {
            if (IsComplete)
            {
                return;
            }
            m_sectionStartByIndex = new Cell[Rows, Columns];
            Boolean[,] isChosen = new Boolean[Rows, Columns];
            for (int row = 0; row < Rows; row++)
            {
                for (Int32 col = 0; col < Columns; col++)
                {
                    Cell pt = new Cell(row, col);
                    // A CellOnly section claims its own cell and marks it chosen. A cell with no
                    // entry points to itself and resolves to an empty section.
                    if (this.m_sectionByCell.ContainsKey(pt))
                    {
                        Section section = this.m_sectionByCell[pt];
                        if (section.Extent == Extent.CellOnly)
                        {
                            // choose it, override anything else.
                            m_sectionStartByIndex[row, col] = section.Cell0;
                            isChosen[row, col] = true;
                        }
                        // else needs a previous CellWithS to point to it.
                    }
                    else
                    {
                        m_sectionStartByIndex[row, col] = pt;
                    }
                }
            }

            // For each row, the first RemainingRow entry from the left claims all columns up to
            // the right edge. It throws if any of them already holds a single-cell section.
            for (Int32 row = 0; row < Rows; row++)
            {
                for (Int32 col = 0; col < Columns; col++)
                {
                    Cell pt = new Cell(row, col);
                    if (this.m_sectionByCell.ContainsKey(pt))
                    {
                        Section section = this.m_sectionByCell[pt];
                        if (section.Extent == Extent.RemainingRow)
                        {
                            for (Int32 i = col; i < Columns; i++)
                            {
                                if (isChosen[row, i])
                                {
                                    throw new InvalidOperationException("The cell (" + row + "," + col + ") already has a value.");
                                }
                                m_sectionStartByIndex[row, i] = section.Cell0;
                            }
                            // Scanning that row stops there. The later entries hold the same
                            // section, and they are covered by the claim.
                            break;
                        }
                    }
                }
            }

            // Explicit spans are handled at their top-left cell, and the other cells they cover
            // are marked here so the scan skips them.
            bool[,] wereExplicitChosen = new Boolean[Rows, Columns];
            for (Int32 row = 0; row < Rows; row++)
            {
                for (Int32 col = 0; col < Columns; col++)
                {
                    if (!wereExplicitChosen[row, col])
                    {
                        Cell pt = new Cell(row, col);
                        if (this.m_sectionByCell.ContainsKey(pt))
                        {
                            Section section = this.m_sectionByCell[pt];
                            if (section.Extent == Extent.Explicit)
                            {
                                m_sectionStartByIndex[row, col] = section.Cell0;
                                isChosen[row, col] = true;
                                for (Int32 row1 = row; row1 < row + section.RowExtent; row1++)
                                {
                                    for (Int32 col1 = col; col1 < col + section.ColumnExtent; col1++)
                                    {
                                        if (col1 == col && row1 == row)
                                        {
                                            continue; // already done
                                        }
                                        // A covered cell that already holds a single-cell section
                                        // or another span's top-left makes the spans overlap, and
                                        // the call throws.
                                        if (isChosen[row1, col1])
                                        {
                                            throw new InvalidOperationException("The cell (" + row + "," + col + ") already has a value.");
                                        }
                                        m_sectionStartByIndex[row1, col1] = section.Cell0;
                                        wereExplicitChosen[row1, col1] = true;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Shows the name and the current row and column counts, for debugging.
        /// </summary>
        public override string ToString()
        {
            return Name + " (" + Rows + "x" + Columns + ")";
        }

        string IMsg.MakeHumanReadableString(Msg.Mode mode, LanguageTarget ignored)
        {
            return "NOT IMPL";
        }

        string IMsg.MakeHumanReadableString(Msg.Mode mode)
        {
            return ((IMsg)this).MakeHumanReadableString(mode, LanguageTarget.Display);
        }

    }
}
