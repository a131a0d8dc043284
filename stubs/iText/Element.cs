// Stand-in for the iText 7 API used by src/Service/ToPdf.cs, handing on to MigraDocCore.
// Element part: text runs, paragraphs, cells and tables, built into MigraDocCore objects.
using iText.Kernel.Colors;
using iText.Kernel.Font;
using iText.Layout.Borders;
using iText.Layout.Properties;
using System.Collections.Generic;
using System.Linq;
using MD = MigraDocCore.DocumentObjectModel;
using MDT = MigraDocCore.DocumentObjectModel.Tables;

namespace iText.Layout.Element
{
    public class Text
    {
        internal readonly string Value;
        internal Style Style;

        public Text(string text)
        {
            Value = text;
        }

        /// <summary>
        /// Replaces any style added before, unlike iText, where each added style's properties are
        /// applied in turn.
        /// </summary>
        public Text AddStyle(Style style)
        {
            Style = style;
            return this;
        }
    }

    public class Paragraph
    {
        private readonly List<Text> texts = new List<Text>();
        private readonly TextProps props = new TextProps();
        private float? leading;

        public Paragraph()
        {
        }

        public Paragraph(string text)
        {
            Add(text);
        }

        public Paragraph Add(string text)
        {
            return Add(new Text(text));
        }

        public Paragraph Add(Text element)
        {
            texts.Add(element);
            return this;
        }

        public Paragraph SetFont(PdfFont font)
        {
            props.Font = font;
            return this;
        }

        public Paragraph SetFontSize(float fontSize)
        {
            props.Size = fontSize;
            return this;
        }

        /// <summary>Distance between baselines, in points.</summary>
        public Paragraph SetFixedLeading(float leading)
        {
            this.leading = leading;
            return this;
        }

        public Paragraph SetTextRenderingMode(int textRenderingMode)
        {
            props.Mode = textRenderingMode;
            return this;
        }

        /// <summary>FILL_STROKE text is drawn with the bold face, so the stroke adds nothing more.</summary>
        public Paragraph SetStrokeWidth(float strokeWidth)
        {
            return this;
        }

        /// <summary>As with the width: the bold face is drawn in the text colour, black.</summary>
        public Paragraph SetStrokeColor(Color strokeColor)
        {
            return this;
        }

        internal MD.Paragraph Build(TextProps parent)
        {
            TextProps own = props.Over(parent);
            MD.Paragraph p = new MD.Paragraph();
            own.ApplyTo(p.Format.Font);
            float size = own.Size.Value;
            foreach (Text text in texts)
            {
                TextProps run = text.Style != null ? text.Style.Props.Over(own) : own;
                run.ApplyTo(p.AddFormattedText(text.Value ?? "").Font);
                size = System.Math.Max(size, run.Size.Value);
            }
            if (leading.HasValue)
            {
                // Never below the largest font size, so a line is not drawn over the one above.
                p.Format.LineSpacingRule = MD.LineSpacingRule.Exactly;
                // Unlike iText, which keeps a fixed leading even below the font size and lets
                // lines overlap.
                p.Format.LineSpacing = MD.Unit.FromPoint(System.Math.Max(leading.Value, size));
            }
            return p;
        }
    }

    public class Cell
    {
        private readonly List<Paragraph> paragraphs = new List<Paragraph>();
        private readonly TextProps props = new TextProps();
        // iText's default cell border: 0.5 pt solid on every side.
        private Border top = new SolidBorder(0.5f), right = new SolidBorder(0.5f),
            bottom = new SolidBorder(0.5f), left = new SolidBorder(0.5f);
        private TextAlignment? textAlignment;
        private HorizontalAlignment? horizontalAlignment;

        public Cell Add(Paragraph element)
        {
            paragraphs.Add(element);
            return this;
        }

        public Cell SetFontSize(float fontSize)
        {
            props.Size = fontSize;
            return this;
        }

        public Cell SetBorder(Border border)
        {
            top = right = bottom = left = border;
            return this;
        }

        public Cell SetBorderTop(Border border)
        {
            top = border;
            return this;
        }

        public Cell SetBorderBottom(Border border)
        {
            bottom = border;
            return this;
        }

        public Cell SetTextAlignment(TextAlignment alignment)
        {
            textAlignment = alignment;
            return this;
        }

        /// <summary>A cell fills its column, so this lines up its content when no text alignment is set.</summary>
        public Cell SetHorizontalAlignment(HorizontalAlignment alignment)
        {
            horizontalAlignment = alignment;
            return this;
        }

        internal void Fill(MDT.Cell cell)
        {
            if (textAlignment.HasValue)
            {
                cell.Format.Alignment = Align(textAlignment.Value.ToString());
            }
            else if (horizontalAlignment.HasValue)
            {
                cell.Format.Alignment = Align(horizontalAlignment.Value.ToString());
            }
            Side(cell.Borders.Top, top);
            Side(cell.Borders.Right, right);
            Side(cell.Borders.Bottom, bottom);
            Side(cell.Borders.Left, left);
            TextProps own = props.Over(TextProps.Root);
            foreach (Paragraph paragraph in paragraphs)
            {
                cell.Add(paragraph.Build(own));
            }
        }

        /// <summary>
        /// JUSTIFIED and any other value fall back to left here, unlike iText, which justifies the
        /// text.
        /// </summary>
        private static MD.ParagraphAlignment Align(string alignment)
        {
            return alignment == "RIGHT" ? MD.ParagraphAlignment.Right
                : alignment == "CENTER" ? MD.ParagraphAlignment.Center : MD.ParagraphAlignment.Left;
        }

        private static void Side(MD.Border side, Border border)
        {
            side.Visible = border != null;
            if (border != null)
            {
                side.Style = MD.BorderStyle.Single;
                side.Width = MD.Unit.FromPoint(border.Width);
                // Every border becomes a single black line of its width, whatever its type or
                // colour, unlike iText, which draws both.
                side.Color = MD.Colors.Black;
            }
        }
    }

    public class Table
    {
        private readonly float[] columnWidths;
        private readonly List<Cell> headerCells = new List<Cell>();
        private readonly List<Cell> cells = new List<Cell>();
        private UnitValue width;

        /// <summary>Column widths, relative to each other once the table has a percent width.</summary>
        public Table(float[] pointColumnWidths)
        {
            columnWidths = pointColumnWidths;
        }

        public Table SetWidth(UnitValue width)
        {
            this.width = width;
            return this;
        }

        /// <summary>Header rows repeat at the top of every page the table runs onto.</summary>
        public Table AddHeaderCell(Cell headerCell)
        {
            headerCells.Add(headerCell);
            return this;
        }

        public Table AddCell(Cell cell)
        {
            cells.Add(cell);
            return this;
        }

        internal MDT.Table Build(double usableWidth)
        {
            MDT.Table table = new MDT.Table();
            table.Borders.Visible = false;
            table.TopPadding = table.BottomPadding = table.LeftPadding = table.RightPadding = MD.Unit.FromPoint(2);
            double scale = width == null ? 1 : usableWidth * width.Percent / 100 / columnWidths.Sum();
            foreach (float w in columnWidths)
            {
                table.AddColumn(MD.Unit.FromPoint(w * scale));
            }
            AddRows(table, headerCells, true);
            AddRows(table, cells, false);
            return table;
        }

        // Cells fill the rows left to right, a new row every columnWidths.Length cells.
        private void AddRows(MDT.Table table, List<Cell> list, bool heading)
        {
            MDT.Row row = null;
            for (int i = 0; i < list.Count; i++)
            {
                if (i % columnWidths.Length == 0)
                {
                    row = table.AddRow();
                    row.HeadingFormat = heading;
                }
                list[i].Fill(row.Cells[i % columnWidths.Length]);
            }
        }
    }
}
