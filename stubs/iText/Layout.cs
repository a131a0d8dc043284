// Stand-in for the iText 7 API used by src/Service/ToPdf.cs, handing on to MigraDocCore.
// Layout part: the document (A4, margins, rendered and written on Close), styles, borders and
// the property values. Elements are turned into MigraDocCore objects as they are added.
using iText.Kernel.Colors;
using iText.Kernel.Font;
using iText.Kernel.Pdf;
using iText.Kernel.Pdf.Canvas;
using iText.Layout.Element;
using MigraDocCore.Rendering;
using MD = MigraDocCore.DocumentObjectModel;

namespace iText.Layout
{
    public class Document
    {
        private readonly PdfDocument pdf;
        private readonly MD.Document doc = new MD.Document();
        private readonly MD.Section section;

        public Document(PdfDocument pdfDoc)
        {
            pdf = pdfDoc;
            section = doc.AddSection();
            section.PageSetup.PageWidth = MD.Unit.FromPoint(595);
            section.PageSetup.PageHeight = MD.Unit.FromPoint(842);
            SetMargins(36, 36, 36, 36);
        }

        public void SetMargins(float topMargin, float rightMargin, float bottomMargin, float leftMargin)
        {
            section.PageSetup.TopMargin = MD.Unit.FromPoint(topMargin);
            section.PageSetup.RightMargin = MD.Unit.FromPoint(rightMargin);
            section.PageSetup.BottomMargin = MD.Unit.FromPoint(bottomMargin);
            section.PageSetup.LeftMargin = MD.Unit.FromPoint(leftMargin);
        }

        public Document Add(Paragraph element)
        {
            section.Add(element.Build(TextProps.Root));
            return this;
        }

        public Document Add(Table element)
        {
            MD.PageSetup page = section.PageSetup;
            section.Add(element.Build(page.PageWidth.Point - page.LeftMargin.Point - page.RightMargin.Point));
            return this;
        }

        /// <summary>Lays out the pages and writes the file given to the PdfWriter.</summary>
        public void Close()
        {
            PdfDocumentRenderer renderer = new PdfDocumentRenderer(true);
            renderer.Document = doc;
            renderer.RenderDocument();
            renderer.PdfDocument.Save(pdf.Writer.Path);
        }
    }

    public class Style
    {
        internal readonly TextProps Props = new TextProps();

        public Style SetFont(PdfFont font)
        {
            Props.Font = font;
            return this;
        }

        public Style SetFontSize(float fontSize)
        {
            Props.Size = fontSize;
            return this;
        }

        public Style SetTextRenderingMode(int textRenderingMode)
        {
            Props.Mode = textRenderingMode;
            return this;
        }

        /// <summary>FILL_STROKE text is drawn with the bold face, so the stroke adds nothing more.</summary>
        public Style SetStrokeWidth(float strokeWidth)
        {
            return this;
        }

        /// <summary>As with the width: the bold face is drawn in the text colour, black.</summary>
        public Style SetStrokeColor(Color strokeColor)
        {
            return this;
        }
    }

    /// <summary>
    /// Inherited text properties: an element's own value wins, else its parent's (text, paragraph,
    /// cell, document), else the defaults: the first loaded font, 12 pt, filled glyphs. FILL_STROKE
    /// (iText's faux bold) is drawn with the bold face.
    /// </summary>
    internal class TextProps
    {
        internal static readonly TextProps Root = new TextProps { Size = 12, Mode = 0 };
        internal PdfFont Font;
        internal float? Size;
        internal int? Mode;

        internal TextProps Over(TextProps parent)
        {
            return new TextProps { Font = Font ?? parent.Font, Size = Size ?? parent.Size, Mode = Mode ?? parent.Mode };
        }

        internal void ApplyTo(MD.Font font)
        {
            font.Name = Font != null ? Font.Family : FontFiles.Default;
            font.Size = MD.Unit.FromPoint(Size.Value);
            font.Bold = (Font != null && Font.Bold) || Mode == PdfCanvasConstants.TextRenderingMode.FILL_STROKE;
        }
    }
}

namespace iText.Layout.Borders
{
    public abstract class Border
    {
        public static readonly Border NO_BORDER = null;
        internal readonly float Width;

        protected Border(float width)
        {
            Width = width;
        }
    }

    public class SolidBorder : Border
    {
        public SolidBorder(float width) : base(width)
        {
        }
    }
}

namespace iText.Layout.Properties
{
    public enum TextAlignment
    {
        LEFT,
        CENTER,
        RIGHT
    }

    public enum HorizontalAlignment
    {
        LEFT
    }

    public class UnitValue
    {
        internal readonly float Percent;

        private UnitValue(float percent)
        {
            Percent = percent;
        }

        public static UnitValue CreatePercentValue(float value)
        {
            return new UnitValue(value);
        }
    }
}
