/*
 * Writes an invoice to a PDF file at a given path using the iText layout API. SfPdf loads a font
 * into the static ltFont field and then lays the page out in order: title and number, dates, a
 * two-column seller/buyer table, a product table with totals, the amount in words and the
 * signature lines. Last, it closes the document. The cell helpers read ltFont, so they get a
 * usable font only after SfPdf has set it. Whether the company's Vat is blank decides if the
 * VAT-percent column and the net and VAT total rows appear.
 */
using iText.Kernel.Colors;
using iText.Kernel.Font;
using iText.Kernel.Pdf;
using iText.Kernel.Pdf.Canvas;
using iText.Layout;
using iText.Layout.Borders;
using iText.Layout.Element;
using iText.Layout.Properties;
using rensanor.Models;
using System.Collections.Generic;
using System.Linq;

namespace rensanor.Service
{
    class ToPdf
    {
        /// <summary>
        /// Font file path passed to PdfFontFactory. It is public and static, so it can be
        /// reassigned before SfPdf runs.
        /// </summary>
        public static string FONT = @"C:\Windows\Fonts\Arial.ttf";
        /// <summary>
        /// Shared by all calls. Each SfPdf call sets it anew, and getNormalCell and getGrayCells
        /// read it; before the first call it is null.
        /// </summary>
        private static PdfFont ltFont;
        public static void SfPdf(string path, Invoices invoices)
        {
            // The Identity-H encoding addresses glyphs by id, which lets Lithuanian letters such
            // as ą, ė and š in the labels be written with this font.
            ltFont = PdfFontFactory.CreateFont(FONT, "Identity-H", false);
            // PdfWriter writes to the file at path. Nothing is complete on disk until
            // document.Close() at the end.
            Document document = new Document(new PdfDocument(new PdfWriter(path)));
            // iText takes margins in the order top, right, bottom, left, so the top margin is 50
            // points and the others are 20.
            document.SetMargins(50, 20, 20, 20);
            float size = 11;
            int size2 = 10;

            // Fill-and-stroke rendering with a 0.3 point black outline thickens the regular font.
            // This style marks the filled-in values so they stand apart from the plain labels.
            Style style = new Style()
            .SetFont(ltFont)
            .SetFontSize(size)
            .SetTextRenderingMode(PdfCanvasConstants.TextRenderingMode.FILL_STROKE)
            .SetStrokeWidth(0.3f)
            .SetStrokeColor(DeviceGray.BLACK);
            PdfFont bold = PdfFontFactory.CreateFont("Helvetica-Bold");
            // The title is the Value of the first dictionary entry. If the dictionary is empty,
            // FirstOrDefault returns a default pair whose Value is null.
            Dictionary<int, string> list = Helper.GetInvoiceType(invoices.InType);

            document.Add(new Paragraph(list.FirstOrDefault().Value).SetFont(ltFont).SetFontSize(19));
            // A fixed leading of 1 point is set on the series/number line, unlike the date lines
            // below, which keep the default leading.
            document.Add(new Paragraph().Add("Serija ")
                .Add(new Text(invoices.InSeria).AddStyle(style))
                .Add(" Nr. ")
                .Add(new Text(invoices.InNr.ToString()).AddStyle(style))
                .SetFontSize(size)
                .SetFixedLeading(1));
            document.Add(new Paragraph()
                .Add("Sąskaitos data: ")
                .Add(new Text(invoices.InDate.ToShortDateString()).AddStyle(style))
                .SetFont(ltFont).SetFontSize(size));
            // The due date line is written only when InTermin holds a value; otherwise the line is
            // left out.
            if (invoices.InTermin.HasValue)
            {
                document.Add(new Paragraph()
                    .Add("Apmokėti iki: ")
                    .Add(new Text(invoices.InTermin.Value.ToShortDateString()).AddStyle(style))
                    .SetFont(ltFont).SetFontSize(size));
            }
            // Empty paragraphs serve only as vertical spacing between blocks.
            document.Add(new Paragraph(""));
            document.Add(new Paragraph(""));
            // Two columns of equal weight (12:12) stretched to full width. Cells fill left then
            // right, so every pair added below forms one row: seller on the left, buyer on the
            // right.
            Table table = new Table(new float[] { 12, 12 });
            table.SetWidth(UnitValue.CreatePercentValue(100));

            Cell cell = new Cell()
            .Add(new Paragraph().Add(new Text("Pardavėjas").AddStyle(style)))
            .SetFontSize(14);
            cell.SetBorder(Border.NO_BORDER);
            table.AddCell(cell);

            Cell cell2 = new Cell().Add(
                new Paragraph().Add(new Text("Pirkėjas").AddStyle(style))).SetFontSize(14);
            cell2.SetBorder(Border.NO_BORDER);
            table.AddCell(cell2);


            Cell cell3 = new Cell().Add(
                new Paragraph().Add(new Text(invoices.company.Name).AddStyle(style)));
            cell3.SetBorder(Border.NO_BORDER);
            table.AddCell(cell3);

            Cell cell4 = new Cell().Add(
                new Paragraph().Add(new Text(invoices.customer.Name).AddStyle(style)));
            cell4.SetBorder(Border.NO_BORDER);
            table.AddCell(cell4);


            // The label is dropped when the code is longer than 9 characters. For example,
            // "123456789" prints as "Įmonės kodas: 123456789", while an 11-character code prints
            // alone.
            string kodas = "Įmonės kodas: ";
            if (invoices.company.Code.Length > 9)
            {
                kodas = "";
            }
            Cell cell5 = new Cell().Add(
                new Paragraph().Add(kodas)
                .SetFont(ltFont)
                .Add(new Text(invoices.company.Code).AddStyle(style))
                .SetFixedLeading(10))
            .SetFontSize(size);
            cell5.SetBorder(Border.NO_BORDER);
            table.AddCell(cell5);

            // The label is reset because the seller block may have cleared it; the buyer's code
            // length is then checked on its own.
            kodas = "Įmonės kodas: ";
            if (invoices.customer.Code.Length > 9)
            {
                kodas = "";
            }
            Cell cell6 = new Cell().Add(
                 new Paragraph().Add(kodas)
                .SetFont(ltFont)
                .Add(new Text(invoices.customer.Code).AddStyle(style))
                .SetFixedLeading(10))
            .SetFontSize(size);
            cell6.SetBorder(Border.NO_BORDER);
            table.AddCell(cell6);


            // With a blank Vat, both label and value stay empty, but the cell is still added so
            // the row keeps its seller/buyer pairing.
            string pvm = "";
            string kodas1 = "";
            if (!string.IsNullOrWhiteSpace(invoices.company.Vat))
            {
                pvm = invoices.company.Vat;
                kodas1 = "PVM kodas: ";
            }
            Cell cell7 = new Cell().Add(
                 new Paragraph().Add(kodas1)
                .SetFont(ltFont)
                .Add(new Text(pvm).AddStyle(style))
                .SetFixedLeading(size2))
            .SetFontSize(size);
            cell7.SetBorder(Border.NO_BORDER);
            table.AddCell(cell7);


            // Both strings are cleared so the seller's VAT text cannot carry over into the buyer
            // cell.
            pvm = "";
            kodas1 = "";
            if (!string.IsNullOrWhiteSpace(invoices.customer.Vat))
            {
                pvm = invoices.customer.Vat;
                kodas1 = "PVM kodas: ";
            }
            Cell cell8 = new Cell().Add(
                new Paragraph().Add(kodas1)
                .SetFont(ltFont)
                .Add(new Text(pvm).AddStyle(style))
                .SetFixedLeading(size2))
                .SetFontSize(size);
            cell8.SetBorder(Border.NO_BORDER);
            table.AddCell(cell8);

            Cell cell9 = new Cell().Add(
                new Paragraph().Add("Adresas: ")
                .SetFont(ltFont)
                .Add(new Text(invoices.company.Address).AddStyle(style))
                .SetFixedLeading(size2))
                .SetFontSize(size);
            cell9.SetBorder(Border.NO_BORDER);
            table.AddCell(cell9);
            Cell cell10 = new Cell().Add(
                new Paragraph().Add("Adresas: ")
                .SetFont(ltFont)
                .Add(new Text(invoices.customer.Address).AddStyle(style))
                .SetFixedLeading(size2))
                .SetFontSize(size);
            cell10.SetBorder(Border.NO_BORDER);
            table.AddCell(cell10);

            Cell cell11 = new Cell().Add(
                new Paragraph().Add("Bankas: ")
                .SetFont(ltFont)
                .Add(new Text(invoices.company.Bank).AddStyle(style))
                .SetFixedLeading(size2))
                .SetFontSize(size);
            cell11.SetBorder(Border.NO_BORDER);
            table.AddCell(cell11);

            // Only the seller has a bank line. This empty cell fills the buyer column so the next
            // seller field starts a new row.
            Cell cell12 = new Cell().Add(
                new Paragraph().Add("").Add(new Text("").AddStyle(style)).SetFixedLeading(size2))
                .SetFontSize(size);
            cell12.SetBorder(Border.NO_BORDER);
            table.AddCell(cell12);


            Cell cell13 = new Cell().Add(
                new Paragraph().Add("Banko sąskaitos Nr.: ")
                .SetFont(ltFont)
                .Add(new Text(invoices.company.Account).AddStyle(style))
                .SetFixedLeading(size2))
                .SetFontSize(size);
            cell13.SetBorder(Border.NO_BORDER);
            table.AddCell(cell13);

            // Empty buyer-side cell that completes the account-number row.
            Cell cell14 = new Cell().Add(
                new Paragraph().Add("").Add(new Text("").AddStyle(style)))
                .SetFontSize(size);
            cell14.SetBorder(Border.NO_BORDER);
            table.AddCell(cell14);

            document.Add(table);

            document.Add(new Paragraph(""));
            document.Add(new Paragraph(""));

            // With VAT there are six columns: name, quantity, unit, price, VAT percent and sum.
            // Without VAT the VAT-percent column is removed, leaving five. Every header, body and
            // totals row below must add exactly this many cells.
            Table table2 = new Table(new float[] { 8, 4, 4, 4, 2, 3 });
            if (string.IsNullOrWhiteSpace(invoices.company.Vat))
            {
                table2 = new Table(new float[] { 8, 4, 4, 4, 3 });
            }
            table2.SetWidth(UnitValue.CreatePercentValue(100));
            // Header cells repeat at the top of each page if the table breaks across pages.
            table2.AddHeaderCell(getGrayCells("Prekės paslaugos pavadinimas", 11, TextAlignment.LEFT));
            table2.AddHeaderCell(getGrayCells("Kiekis", 11, TextAlignment.CENTER));
            table2.AddHeaderCell(getGrayCells("Mato vienetas", 11, TextAlignment.CENTER));
            table2.AddHeaderCell(getGrayCells("Kaina Eur", 11,TextAlignment.RIGHT));
            if (!string.IsNullOrWhiteSpace(invoices.company.Vat))
            {
                table2.AddHeaderCell(getGrayCells("PVM procentas", 11, TextAlignment.RIGHT));
            }
            table2.AddHeaderCell(getGrayCells("Suma Eur", 11, TextAlignment.RIGHT));
            // A null product list produces a table with only the header and totals rows.
            if (invoices.productList != null)
            {
                foreach (var item in invoices.productList)
                {
                    // A blank value, such as an empty Unit, makes getNormalCell return a bare
                    // default Cell. That cell lacks the hairline-only borders of the filled cells.
                    table2.AddCell(getNormalCell(item.ProductName, 9, TextAlignment.LEFT));
                    table2.AddCell(getNormalCell(item.Count.ToString(), 9, TextAlignment.CENTER));
                    table2.AddCell(getNormalCell(item.Unit, 9, TextAlignment.CENTER));
                    table2.AddCell(getNormalCell(item.Price.ToString(), 9, TextAlignment.RIGHT));
                    if (!string.IsNullOrWhiteSpace(invoices.company.Vat))
                    {
                        table2.AddCell(getNormalCell(item.VatPercent.ToString(), 9, TextAlignment.RIGHT));
                    }
                    // The sum is turned to text, parsed back with TryDouble and formatted by
                    // doubleToPrice. The total cells below use the same route.
                    table2.AddCell(getNormalCell(
                        Helper.doubleToPrice(Helper.TryDouble(item.Sum.ToString())), 9, TextAlignment.RIGHT));
                }
            }

            // A borderless filler cell used to push each totals label and amount into the last two
            // columns.
            Cell cell15 = new Cell().Add(new Paragraph("")
                .SetFixedLeading(1));
            cell15.SetBorder(Border.NO_BORDER);
            // With VAT, two extra rows are added: net sum and VAT amount. Each holds 4 fillers, a
            // label and a value, which makes 6 cells and matches the six-column table.
            if (!string.IsNullOrWhiteSpace(invoices.company.Vat)) {
                table2.AddCell(cell15);
                table2.AddCell(cell15);
                table2.AddCell(cell15);
                table2.AddCell(cell15);
                Cell cell16 = new Cell().Add(new Paragraph().Add(new Text("Suma Eur")))
                .SetFontSize(10);
                cell16.SetBorder(Border.NO_BORDER).SetTextAlignment(TextAlignment.RIGHT);
                table2.AddCell(cell16);
                Cell cell22 = new Cell().Add(new Paragraph().Add(new Text(Helper.doubleToPrice(Helper.TryDouble(invoices.Sum.ToString())))))
                .SetFontSize(10);
                cell22.SetBorder(Border.NO_BORDER).SetTextAlignment(TextAlignment.RIGHT);
                table2.AddCell(cell22);

                table2.AddCell(cell15);
                table2.AddCell(cell15);
                table2.AddCell(cell15);
                table2.AddCell(cell15);

                Cell cell24 = new Cell().Add(new Paragraph().Add(new Text("PVM"))
                .SetFixedLeading(1))
                .SetFontSize(10);
                cell24.SetBorder(Border.NO_BORDER).SetTextAlignment(TextAlignment.RIGHT);
                table2.AddCell(cell24);
                Cell cell23 = new Cell().Add(new Paragraph()
                .Add(new Text(Helper.doubleToPrice(Helper.TryDouble(invoices.Vat.ToString())))).SetFixedLeading(1))
                .SetFontSize(10);
                cell23.SetBorder(Border.NO_BORDER).SetTextAlignment(TextAlignment.RIGHT);
                table2.AddCell(cell23);
            }

            // The grand total row uses 3 fillers without VAT (3 + 2 = 5 columns) and 4 fillers
            // with VAT (4 + 2 = 6 columns).
            table2.AddCell(cell15);
            table2.AddCell(cell15);
            table2.AddCell(cell15);
            if (!string.IsNullOrWhiteSpace(invoices.company.Vat))
            {
                table2.AddCell(cell15);
            }
            Cell cell18 = new Cell().Add(new Paragraph().Add(new Text("Iš viso Eur").AddStyle(style)))
                .SetFontSize(10);
            cell18.SetBorder(Border.NO_BORDER).SetTextAlignment(TextAlignment.RIGHT);
            table2.AddCell(cell18);
            Cell cell19 = new Cell().Add(new Paragraph().Add(new Text(Helper.doubleToPrice(Helper.TryDouble(invoices.SumAndVat.ToString()))).AddStyle(style)))
                .SetFontSize(10);
            cell19.SetBorder(Border.NO_BORDER).SetTextAlignment(TextAlignment.RIGHT);
            table2.AddCell(cell19);


            document.Add(table2);

            // The amount in words is built from SumAndVat through the same parse as the figures,
            // so it matches the "Iš viso Eur" total.
            document.Add(new Paragraph().Add("Suma žodžiais: ")
                    .Add(new Text(Helper.doubleToWord(Helper.TryDouble(invoices.SumAndVat.ToString()))).AddStyle(style)
                ).SetFontSize(size));

            document.Add(new Paragraph().Add("Sąskaitą išrašė: ")
                .SetFont(ltFont)
                .Add(new Text(invoices.company.Sign).AddStyle(style))
                .SetFontSize(size));

            document.Add(new Paragraph().Add("Sąskaitą priėmė: ")
                .SetFont(ltFont)
                .Add(new Text(invoices.customer.Sign).AddStyle(style))
                .SetFontSize(size));

            // Closing the document flushes the layout and finishes the PDF file; without this step
            // the file is left incomplete.
            document.Close();
        }
        /// <summary>
        /// Builds a borderless left-aligned cell holding a plain paragraph. It sets no font or
        /// size, so the document defaults apply.
        /// </summary>
        private static Cell getNoBorderCell(string str)
        {
            Paragraph par = new Paragraph(str);
            Cell cell = new Cell().Add(par);
            cell.SetHorizontalAlignment(HorizontalAlignment.LEFT);
            cell.SetBorder(Border.NO_BORDER);
            return cell;
        }
        /// <summary>
        /// Builds a body cell for the product table in ltFont at the given size. Side borders are
        /// removed, leaving 0.1 point lines above and below, so rows look ruled.
        /// </summary>
        private static Cell getNormalCell(string str, float size, TextAlignment alignment)
        {
            if (string.IsNullOrWhiteSpace(str))
            {
                return new Cell();
            }
            // ltFont must already be set by SfPdf; otherwise the paragraph gets a null font.
            PdfFont arial = ltFont;
            Paragraph par = new Paragraph(str)
                 .SetFont(arial)
                 .SetFontSize(size);
            Cell cell = new Cell().Add(par);
            cell.SetHorizontalAlignment(HorizontalAlignment.LEFT);
            cell.SetTextAlignment(alignment);
            cell.SetBorder(Border.NO_BORDER);
            cell.SetBorderTop(new SolidBorder(0.1f));
            cell.SetBorderBottom(new SolidBorder(0.1f));
            return cell;
        }
        /// <summary>
        /// Builds a product-table header cell. It has the same hairline borders as getNormalCell,
        /// but its text is drawn fill-and-stroke to look bold. Blank text yields a default Cell.
        /// </summary>
        private static Cell getGrayCells(string str, float size, TextAlignment alignment)
        {
            if (string.IsNullOrWhiteSpace(str))
            {
                return new Cell();
            }
            PdfFont arial = ltFont;

            Paragraph par = new Paragraph(str)
                 .SetFontSize(size)
                 .SetTextRenderingMode(PdfCanvasConstants.TextRenderingMode.FILL_STROKE)
                 .SetStrokeWidth(0.3f)
                 .SetStrokeColor(DeviceGray.BLACK)
                 .SetFont(arial);
            Cell cell = new Cell().Add(par);
            cell.SetHorizontalAlignment(HorizontalAlignment.LEFT);
            cell.SetTextAlignment(alignment);
            cell.SetBorder(Border.NO_BORDER);
            cell.SetBorderTop(new SolidBorder(0.1f));
            cell.SetBorderBottom(new SolidBorder(0.1f));
            return cell;
        }
            
    }
}
