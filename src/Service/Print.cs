/*
 * Builds a sales invoice as a WPF FlowDocument and sends it straight to the printer held by a
 * PrintDialog. PrintSf is the only public entry point. It looks at the seller's VAT code and hands
 * the invoice to one of two private builders: one for a seller without VAT data, one for a seller
 * with it. Each builder creates a new document sized to the dialog's printable area and adds four
 * blocks in order: a table of seller and buyer details, a centred title line, a table of product
 * lines, and a table of totals and signature lines. It then prints the document through the
 * dialog's paginator. The builders share no state; all values come from the Invoices model and
 * Helper formatting calls.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using rensanor.Models;
using System.Linq;

namespace rensanor.Service
{
    /// <summary>
    /// Holds only static methods and no fields, so each call builds its own document from scratch
    /// and calls cannot affect one another.
    /// </summary>
    public class Print
    {
        /// <summary>
        /// Every path reads inv.company, inv.customer and inv.productList, so all three must be
        /// non-null or a NullReferenceException is thrown before anything prints. The dialog is
        /// used as passed and is never shown here, so the printer and page size are whatever it
        /// currently holds.
        /// </summary>
        public static void PrintSf(Invoices inv, PrintDialog printDialog)
        {
            // A VAT code that is null, empty or only whitespace (for example "  ") selects the
            // layout without VAT columns. Any other value, such as "LT123", selects the VAT
            // layout, which prints that code.
            if (!string.IsNullOrWhiteSpace(inv.company.Vat)) { printPvmSF(inv, printDialog); } else printSF(inv, printDialog);

        }


        /// <summary>
        /// Builds and prints the layout without VAT data: the product table has five columns, and
        /// the totals table shows one total, its wording and the amount due.
        /// </summary>
        private static void printSF(Invoices inv, PrintDialog printDialog)    //SF BE PVM DATOS
        {
           
            // The page size comes from the dialog, so the FlowDocument paginates to what the
            // printer can actually print rather than to its own default page.
            FlowDocument doc = new FlowDocument();
            doc.PageWidth = printDialog.PrintableAreaWidth;
            doc.PageHeight = printDialog.PrintableAreaHeight;
            // Thickness takes left, top, right, bottom, so the content gets a 50-unit top margin
            // and 20 units on the other sides.
            doc.PagePadding = new Thickness(20, 50, 20, 20);
            doc.TextAlignment = TextAlignment.Left;
            // FlowDocument splits a page into as many columns as fit this width. For example, a
            // usable width of 720 (760 printable minus 40 padding) holds only one 500-wide column,
            // so the invoice flows as a single column.
            doc.ColumnWidth = 500;


            // Zero cell spacing keeps adjacent cells touching, so the label and value pairs read
            // as continuous rows.
            Table t = new Table();
            t.CellSpacing = 0;
            // Each row below gets its own TableRowGroup. The rows print in the order their groups
            // are added to the table.
            TableRowGroup rg = new TableRowGroup();

            // The heading row has three cells: the seller heading, an empty spacer, and the buyer
            // heading. The buyer's name row below has the same three-cell shape, so the buyer's
            // name falls in the third cell under the buyer heading.
            TableRow tr1 = new TableRow();
            //APIBREZIMAS
            tr1.Cells.Add(new TableCell(new Paragraph(new Run("TIEKĖJAS (PARDAVĖJAS)"))));
            tr1.Cells[0].ColumnSpan = 4;
            tr1.Cells[0].FontWeight = FontWeights.Bold;
            // FontSize is set on the row, not the cell, so every assignment to tr1.FontSize
            // overwrites the previous one. Only the last value set on a row applies to all of its
            // cells that have no size of their own.
            tr1.FontSize = 13;
            tr1.Cells.Add(new TableCell(new Paragraph(new Run(""))));
            tr1.Cells[1].ColumnSpan = 4;
            tr1.Cells[1].FontWeight = FontWeights.Bold;
            tr1.FontSize = 13;
            tr1.Cells.Add(new TableCell(new Paragraph(new Run("PIRKĖJAS (MOKĖTOJAS)"))));
            tr1.Cells[2].ColumnSpan = 4;
            tr1.Cells[2].FontWeight = FontWeights.Bold;
            tr1.FontSize = 13;


            //Add the rows to row group. This is like the <tbody> tag in html table.
            rg.Rows.Add(tr1);
            //Lastly, add the row group to the table.
            t.RowGroups.Add(rg);


            // Second row: the seller name, a spacer, and the buyer name, all bold at row size 12.
            rg = new TableRowGroup();

            tr1 = new TableRow();

            tr1.Cells.Add(new TableCell(new Paragraph(new Run(inv.company.Name))));
            tr1.Cells[0].ColumnSpan = 4;
            tr1.Cells[0].FontWeight = FontWeights.Bold;
            tr1.FontSize = 12;
            tr1.Cells.Add(new TableCell(new Paragraph(new Run(""))));
            tr1.Cells[1].ColumnSpan = 4;
            tr1.Cells[1].FontWeight = FontWeights.Bold;
            tr1.FontSize = 12;

            tr1.Cells.Add(new TableCell(new Paragraph(new Run(inv.customer.Name))));
            tr1.Cells[2].ColumnSpan = 4;
            tr1.Cells[2].FontWeight = FontWeights.Bold;
            tr1.FontSize = 12;



            rg.Rows.Add(tr1);
            t.RowGroups.Add(rg);

            rg = new TableRowGroup();

            // From here the detail rows have four cells: the seller label and value, then the
            // buyer label and value. Labels are bold and values are not.
            tr1 = new TableRow();
            tr1.Cells.Add(new TableCell(new Paragraph(new Run("Adresas"))));
            tr1.Cells[0].ColumnSpan = 4;
            tr1.Cells[0].FontWeight = FontWeights.Bold;
            tr1.FontSize = 12;


            tr1.Cells.Add(new TableCell(new Paragraph(new Run(inv.company.Address))));
            tr1.Cells[1].ColumnSpan = 4;
            tr1.FontSize = 11;

            tr1.Cells.Add(new TableCell(new Paragraph(new Run("Adresas"))));
            tr1.Cells[2].ColumnSpan = 4;
            tr1.Cells[2].FontWeight = FontWeights.Bold;
            tr1.FontSize = 12;


            tr1.Cells.Add(new TableCell(new Paragraph(new Run(inv.customer.Address))));
            tr1.Cells[3].ColumnSpan = 4;
            // This row's size ends at 11. The 12 assigned after the label cells is overwritten, so
            // the bold labels print at 11 as well.
            tr1.FontSize = 11;

            rg.Rows.Add(tr1);
            t.RowGroups.Add(rg);


            rg = new TableRowGroup();

            tr1 = new TableRow();
            // Company code row: the seller's Code next to its label, then the buyer's Code next to
            // the same label.
            tr1.Cells.Add(new TableCell(new Paragraph(new Run("Įmonės kodas"))));
            tr1.Cells[0].ColumnSpan = 4;
            tr1.Cells[0].FontWeight = FontWeights.Bold;
            tr1.FontSize = 11;


            tr1.Cells.Add(new TableCell(new Paragraph(new Run(inv.company.Code))));
            tr1.Cells[1].ColumnSpan = 4;
            tr1.FontSize = 11;

            tr1.Cells.Add(new TableCell(new Paragraph(new Run("Įmonės kodas"))));
            tr1.Cells[2].ColumnSpan = 4;
            tr1.Cells[2].FontWeight = FontWeights.Bold;
            tr1.FontSize = 11;


            tr1.Cells.Add(new TableCell(new Paragraph(new Run(inv.customer.Code))));
            tr1.Cells[3].ColumnSpan = 4;
            tr1.FontSize = 11;

            rg.Rows.Add(tr1);
            t.RowGroups.Add(rg);

            rg = new TableRowGroup();

            tr1 = new TableRow();
            // In this layout the seller side of the VAT row is left empty, because this builder is
            // only reached when the seller has no VAT code. Only the buyer's Vat is printed.
            tr1.Cells.Add(new TableCell(new Paragraph(new Run(""))));

            tr1.Cells[0].ColumnSpan = 4;
            tr1.Cells[0].FontWeight = FontWeights.Bold;
            tr1.FontSize = 11;

            tr1.Cells.Add(new TableCell(new Paragraph(new Run(""))));
            tr1.Cells[1].ColumnSpan = 4;
            tr1.FontSize = 11;

            tr1.Cells.Add(new TableCell(new Paragraph(new Run("PVM kodas"))));
            tr1.Cells[2].ColumnSpan = 4;
            tr1.Cells[2].FontWeight = FontWeights.Bold;
            tr1.FontSize = 11;
            tr1.Cells.Add(new TableCell(new Paragraph(new Run(inv.customer.Vat))));
            tr1.Cells[3].ColumnSpan = 4;
            tr1.FontSize = 11;


            rg.Rows.Add(tr1);
            t.RowGroups.Add(rg);

            rg = new TableRowGroup();

            tr1 = new TableRow();

            // Bank and account rows fill only the seller side. The buyer cells are empty so the
            // four-cell shape stays the same as in the rows above.
            tr1.Cells.Add(new TableCell(new Paragraph(new Run("Banko kodas"))));
            tr1.Cells[0].ColumnSpan = 4;
            tr1.Cells[0].FontWeight = FontWeights.Bold;
            tr1.FontSize = 11;


            tr1.Cells.Add(new TableCell(new Paragraph(new Run(inv.company.Bank))));
            tr1.Cells[1].ColumnSpan = 4;
            tr1.FontSize = 11;

            tr1.Cells.Add(new TableCell(new Paragraph(new Run(""))));
            tr1.Cells[2].ColumnSpan = 4;
            tr1.Cells[2].FontWeight = FontWeights.Bold;
            tr1.FontSize = 11;
            tr1.Cells.Add(new TableCell(new Paragraph(new Run(""))));
            tr1.Cells[3].ColumnSpan = 4;
            tr1.FontSize = 11;

            rg.Rows.Add(tr1);
            t.RowGroups.Add(rg);

            rg = new TableRowGroup();

            tr1 = new TableRow();
            tr1.Cells.Add(new TableCell(new Paragraph(new Run("A.s."))));
            tr1.Cells[0].ColumnSpan = 4;
            tr1.Cells[0].FontWeight = FontWeights.Bold;
            tr1.FontSize = 11;


            tr1.Cells.Add(new TableCell(new Paragraph(new Run(inv.company.Account))));
            tr1.Cells[1].ColumnSpan = 4;
            tr1.FontSize = 11;

            tr1.Cells.Add(new TableCell(new Paragraph(new Run(""))));
            tr1.Cells[2].ColumnSpan = 4;
            tr1.Cells[2].FontWeight = FontWeights.Bold;
            tr1.FontSize = 11;
            tr1.Cells.Add(new TableCell(new Paragraph(new Run(""))));
            tr1.Cells[3].ColumnSpan = 4;
            tr1.FontSize = 11;

            rg.Rows.Add(tr1);
            t.RowGroups.Add(rg);

            rg = new TableRowGroup();

            tr1 = new TableRow();

            // A row of four empty cells that adds vertical space between the account details and
            // the document date.
            tr1.Cells.Add(new TableCell(new Paragraph(new Run(""))));
            tr1.Cells[0].ColumnSpan = 4;
            tr1.Cells[0].FontWeight = FontWeights.Bold;
            tr1.FontSize = 11;

            tr1.Cells.Add(new TableCell(new Paragraph(new Run(""))));
            tr1.Cells[1].ColumnSpan = 4;
            tr1.FontSize = 11;
            tr1.Cells.Add(new TableCell(new Paragraph(new Run(""))));
            tr1.Cells[2].ColumnSpan = 4;
            tr1.Cells[2].FontWeight = FontWeights.Bold;
            tr1.FontSize = 11;
            tr1.Cells.Add(new TableCell(new Paragraph(new Run(""))));
            // No FontSize follows the last cell, but the row already carries 11 from the earlier
            // assignments, so the row size is unchanged.
            tr1.Cells[3].ColumnSpan = 4;


            rg.Rows.Add(tr1);
            t.RowGroups.Add(rg);


            rg = new TableRowGroup();

            tr1 = new TableRow();

            // The document date sits on the buyer side, in the third and fourth cells, under the
            // buyer's details.
            tr1.Cells.Add(new TableCell(new Paragraph(new Run(""))));
            tr1.Cells[0].ColumnSpan = 4;
            tr1.Cells[0].FontWeight = FontWeights.Bold;
            tr1.FontSize = 11;

            tr1.Cells.Add(new TableCell(new Paragraph(new Run(""))));
            tr1.Cells[1].ColumnSpan = 4;
            tr1.FontSize = 11;
            tr1.Cells.Add(new TableCell(new Paragraph(new Run("Dok.data"))));
            tr1.Cells[2].ColumnSpan = 4;
            tr1.Cells[2].FontWeight = FontWeights.Bold;
            tr1.FontSize = 11;
            // ToShortDateString formats with the current culture, so the printed date pattern
            // depends on the machine's regional settings.
            tr1.Cells.Add(new TableCell(new Paragraph(new Run(inv.InDate.ToShortDateString()))));
            tr1.Cells[3].ColumnSpan = 4;
            tr1.FontSize = 11;


            rg.Rows.Add(tr1);
            t.RowGroups.Add(rg);







            for (int i = 0; i < inv.productList.Count; i++)
            {
                t.FontStyle = FontStyles.Normal;
                t.FontSize = 14;
                rg = new TableRowGroup();

                tr1 = new TableRow();

                rg.Rows.Add(tr1);
                t.RowGroups.Add(rg);
            }


            // Blocks print in the order they are added. The details table goes first, then the
            // title, the product table and the totals table.
            doc.Blocks.Add(t);
            // The invoice type word comes from Helper.GetInvoiceType. Only the Value of its first
            // entry is used.
            var word = Helper.GetInvoiceType(inv.InType);
            // The title joins the type word, the series and the number with single spaces. For
            // example, series "AB" and number 15 give the type word followed by " AB 15".
            Paragraph para = new Paragraph(new Run(word.FirstOrDefault().Value + " " + inv.InSeria + " " + inv.InNr.ToString()));
            para.FontStyle = FontStyles.Normal;
            para.FontWeight = FontWeights.Bold;
            para.FontSize = 14;
            para.TextAlignment = TextAlignment.Center;
            doc.Blocks.Add(para);

            // The product table is a separate Table. Its column spans are independent of the
            // details table above.
            var tg = new Table();
            rg = new TableRowGroup();

            tr1 = new TableRow();

            // Header spans are 20 for the name and 4 for each of the other four columns, 36 in
            // all. Each data row repeats the same spans so values line up under their headings.
            tr1.Cells.Add(new TableCell(new Paragraph(new Run("Pavadinimas"))));
            tr1.Cells[0].ColumnSpan = 20;
            tr1.Cells[0].FontWeight = FontWeights.Bold;
            // The green background is set on each header cell separately, so a new header cell
            // gets no colour unless it is set on that cell too.
            tr1.Cells[0].Background = Brushes.LightGreen;
            tr1.FontSize = 11;
            tr1.Cells.Add(new TableCell(new Paragraph(new Run("Mato vnt."))));
            tr1.Cells[1].ColumnSpan = 4;
            tr1.Cells[1].FontWeight = FontWeights.Bold;
            tr1.Cells[1].Background = Brushes.LightGreen;
            tr1.FontSize = 11;
            tr1.Cells.Add(new TableCell(new Paragraph(new Run("Kiekis"))));
            tr1.Cells[2].ColumnSpan = 4;
            tr1.Cells[2].FontWeight = FontWeights.Bold;
            tr1.Cells[2].Background = Brushes.LightGreen;
            tr1.FontSize = 11;
            tr1.Cells.Add(new TableCell(new Paragraph(new Run("Kaina Eur"))));
            tr1.Cells[3].ColumnSpan = 4;
            tr1.Cells[3].FontWeight = FontWeights.Bold;
            tr1.Cells[3].Background = Brushes.LightGreen;
            tr1.FontSize = 11;
            tr1.Cells.Add(new TableCell(new Paragraph(new Run("Suma Eur"))));
            tr1.Cells[4].ColumnSpan = 4;
            tr1.Cells[4].FontWeight = FontWeights.Bold;
            tr1.Cells[4].Background = Brushes.LightGreen;
            tr1.FontSize = 11;



            //Add the rows to row group. This is like the <tbody> tag in html table.
            rg.Rows.Add(tr1);
            //Lastly, add the row group to the table.
            tg.RowGroups.Add(rg);

            // One row group per product, in list order. An empty productList leaves the table with
            // only the header row.
            foreach (var item in inv.productList)
            {
                rg = new TableRowGroup();

                tr1 = new TableRow();
                // Name, unit, count, price and line sum appear in that order. The numbers are
                // printed with plain ToString, using the current culture's default format.
                tr1.Cells.Add(new TableCell(new Paragraph(new Run(item.ProductName))));
                tr1.Cells[0].ColumnSpan = 20;
                tr1.FontSize = 11;
                tr1.Cells.Add(new TableCell(new Paragraph(new Run(item.Unit))));
                tr1.Cells[1].ColumnSpan = 4;
                tr1.FontSize = 11;
                tr1.Cells.Add(new TableCell(new Paragraph(new Run(item.Count.ToString()))));
                tr1.Cells[2].ColumnSpan = 4;
                tr1.FontSize = 11;
                tr1.Cells.Add(new TableCell(new Paragraph(new Run(item.Price.ToString()))));
                tr1.Cells[3].ColumnSpan = 4;
                tr1.FontSize = 11;
                tr1.Cells.Add(new TableCell(new Paragraph(new Run(item.Sum.ToString()))));
                tr1.Cells[4].ColumnSpan = 4;
                tr1.FontSize = 11;



                //Add the rows to row group. This is like the <tbody> tag in html table.
                rg.Rows.Add(tr1);
                //Lastly, add the row group to the table.
                tg.RowGroups.Add(rg);
            }

            // The product table is added after the title, so it prints below the invoice number.
            doc.Blocks.Add(tg);


            // The totals and signature table uses four cells per row with spans 20, 10, 9 and 4.
            // The second cell is an empty spacer in the rows shown here.
            var bg = new Table();
            rg = new TableRowGroup();

            tr1 = new TableRow();

            tr1.Cells.Add(new TableCell(new Paragraph(new Run("Suma žodžiais:"))));
            tr1.Cells[0].ColumnSpan = 20;
            tr1.Cells[0].FontWeight = FontWeights.Bold;
            tr1.FontSize = 11;
            tr1.Cells.Add(new TableCell(new Paragraph(new Run(""))));
            tr1.Cells[1].ColumnSpan = 10;
            tr1.Cells[1].FontWeight = FontWeights.Bold;
            tr1.FontSize = 11;
            tr1.Cells.Add(new TableCell(new Paragraph(new Run("Iš viso"))));
            tr1.Cells[2].ColumnSpan = 9;
            tr1.Cells[2].FontWeight = FontWeights.Bold;
            tr1.FontSize = 11;
            // Here the total is printed with plain ToString of SumAndVat. The amount-due row
            // further down formats the same value through Helper.doubleToPrice.
            tr1.Cells.Add(new TableCell(new Paragraph(new Run(inv.SumAndVat.ToString()))));
            tr1.Cells[3].ColumnSpan = 4;
            tr1.Cells[3].FontWeight = FontWeights.Bold;
            tr1.FontSize = 11;


            //Add the rows to row group. This is like the <tbody> tag in html table.
            rg.Rows.Add(tr1);
            //Lastly, add the row group to the table.
            bg.RowGroups.Add(rg);
            rg = new TableRowGroup();

            tr1 = new TableRow();

            // The total is converted to its string form, passed through Helper.TryDouble, and the
            // result goes to Helper.doubleToWord. The wording prints in the row under the "Suma
            // žodžiais:" label.
            tr1.Cells.Add(new TableCell(new Paragraph(new Run(Helper.doubleToWord(Helper.TryDouble(inv.SumAndVat.ToString()))))));
            tr1.Cells[0].ColumnSpan = 20;
            tr1.Cells[0].FontWeight = FontWeights.Bold;
            tr1.FontSize = 11;




            //Add the rows to row group. This is like the <tbody> tag in html table.
            rg.Rows.Add(tr1);
            //Lastly, add the row group to the table.
            bg.RowGroups.Add(rg);


            // An empty one-cell row that separates the written amount from the signature area.
            rg = new TableRowGroup();

            tr1 = new TableRow();

            tr1.Cells.Add(new TableCell(new Paragraph(new Run(""))));
            tr1.Cells[0].ColumnSpan = 20;
            tr1.Cells[0].FontWeight = FontWeights.Bold;
            tr1.FontSize = 11;



            //Add the rows to row group. This is like the <tbody> tag in html table.
            rg.Rows.Add(tr1);
            //Lastly, add the row group to the table.
            bg.RowGroups.Add(rg);


            // Another spacer row, this time with two empty cells.
            rg = new TableRowGroup();

            tr1 = new TableRow();

            tr1.Cells.Add(new TableCell(new Paragraph(new Run(""))));
            tr1.Cells[0].ColumnSpan = 20;
            tr1.Cells[0].FontWeight = FontWeights.Bold;
            tr1.FontSize = 11;
            tr1.Cells.Add(new TableCell(new Paragraph(new Run(""))));
            tr1.Cells[1].ColumnSpan = 10;
            tr1.Cells[1].FontWeight = FontWeights.Bold;
            tr1.FontSize = 11;





            //Add the rows to row group. This is like the <tbody> tag in html table.
            rg.Rows.Add(tr1);
            //Lastly, add the row group to the table.
            bg.RowGroups.Add(rg);


            // This row puts the issuer label on the left and the amount due on the right.
            rg = new TableRowGroup();

            tr1 = new TableRow();

            tr1.Cells.Add(new TableCell(new Paragraph(new Run("Sąskaitą išrašė:"))));
            tr1.Cells[0].ColumnSpan = 20;
            tr1.Cells[0].FontWeight = FontWeights.Bold;
            tr1.FontSize = 11;
            tr1.Cells.Add(new TableCell(new Paragraph(new Run(""))));
            tr1.Cells[1].ColumnSpan = 10;
            tr1.Cells[1].FontWeight = FontWeights.Bold;
            tr1.FontSize = 11;
            tr1.Cells.Add(new TableCell(new Paragraph(new Run("Suma apmokėti"))));
            tr1.Cells[2].ColumnSpan = 9;
            tr1.Cells[2].FontWeight = FontWeights.Bold;
            // The 12 set for the "Suma apmokėti" label is replaced by the 11 set after the next
            // cell, so the whole row prints at 11.
            tr1.FontSize = 12;
            // The amount due is SumAndVat passed through TryDouble and then doubleToPrice, the
            // same figure as the "Iš viso" cell above.
            tr1.Cells.Add(new TableCell(new Paragraph(new Run(Helper.doubleToPrice(Helper.TryDouble(inv.SumAndVat.ToString()))))));
            tr1.Cells[3].ColumnSpan = 4;
            tr1.Cells[3].FontWeight = FontWeights.Bold;
            tr1.FontSize = 11;





            //Add the rows to row group. This is like the <tbody> tag in html table.
            rg.Rows.Add(tr1);
            //Lastly, add the row group to the table.
            bg.RowGroups.Add(rg);

            // An empty four-cell row that leaves space between the issuer line and the receiver
            // line.
            rg = new TableRowGroup();

            tr1 = new TableRow();

            tr1.Cells.Add(new TableCell(new Paragraph(new Run(""))));
            tr1.Cells[0].ColumnSpan = 20;
            tr1.Cells[0].FontWeight = FontWeights.Bold;
            tr1.FontSize = 11;
            tr1.Cells.Add(new TableCell(new Paragraph(new Run(""))));
            tr1.Cells[1].ColumnSpan = 10;
            tr1.Cells[1].FontWeight = FontWeights.Bold;
            tr1.FontSize = 11;
            tr1.Cells.Add(new TableCell(new Paragraph(new Run(""))));
            tr1.Cells[2].ColumnSpan = 9;
            tr1.Cells[2].FontWeight = FontWeights.Bold;
            tr1.FontSize = 12;
            tr1.Cells.Add(new TableCell(new Paragraph(new Run(""))));
            tr1.Cells[3].ColumnSpan = 4;
            tr1.Cells[3].FontWeight = FontWeights.Bold;
            tr1.FontSize = 11;

            rg.Rows.Add(tr1);
            bg.RowGroups.Add(rg);

            rg = new TableRowGroup();

            tr1 = new TableRow();

            // The last row holds only the receiver label. Its remaining cells are empty, leaving
            // room beside it.
            tr1.Cells.Add(new TableCell(new Paragraph(new Run("Prekes/paslaugas gavo:"))));
            tr1.Cells[0].ColumnSpan = 20;
            tr1.Cells[0].FontWeight = FontWeights.Bold;
            tr1.FontSize = 11;
            tr1.Cells.Add(new TableCell(new Paragraph(new Run(""))));
            tr1.Cells[1].ColumnSpan = 10;
            tr1.Cells[1].FontWeight = FontWeights.Bold;
            tr1.FontSize = 11;
            tr1.Cells.Add(new TableCell(new Paragraph(new Run(""))));
            tr1.Cells[2].ColumnSpan = 9;
            tr1.Cells[2].FontWeight = FontWeights.Bold;
            tr1.FontSize = 12;
            tr1.Cells.Add(new TableCell(new Paragraph(new Run(""))));
            tr1.Cells[3].ColumnSpan = 4;
            tr1.Cells[3].FontWeight = FontWeights.Bold;
            tr1.FontSize = 11;





            //Add the rows to row group. This is like the <tbody> tag in html table.
            rg.Rows.Add(tr1);
            //Lastly, add the row group to the table.
            bg.RowGroups.Add(rg);


            //Add the table to FlowDocument.
            doc.Blocks.Add(bg);


            // FlowDocument implements IDocumentPaginatorSource, and PrintDocument needs its
            // paginator. The job is sent at once to the dialog's current printer with an empty job
            // description.
            printDialog.PrintDocument(((IDocumentPaginatorSource)doc).DocumentPaginator, "");

        }



        /// <summary>
        /// Builds and prints the layout with VAT data. It has the same structure as the other
        /// builder, but its VAT row is filled on both sides, the product table gains VAT rate and
        /// VAT amount columns, and the totals table adds a VAT breakdown.
        /// </summary>
        private static void printPvmSF(Invoices inv, PrintDialog printDialog)  //SF SU PVM DUOMENIMIS
        {
           
            // Page size, padding, alignment and column width are set exactly as in the other
            // builder, so both layouts share the same margins and single-column flow.
            FlowDocument doc = new FlowDocument();
            doc.PageWidth = printDialog.PrintableAreaWidth;
            doc.PageHeight = printDialog.PrintableAreaHeight;
            doc.PagePadding = new Thickness(20, 50, 20, 20);
            doc.TextAlignment = TextAlignment.Left;
            doc.ColumnWidth = 500;


            Table t = new Table();
            t.CellSpacing = 0;
            TableRowGroup rg = new TableRowGroup();

            // This heading row and the name row below use the same three-cell shape as the other
            // builder.
            TableRow tr1 = new TableRow();
            //APIBREZIMAS
            tr1.Cells.Add(new TableCell(new Paragraph(new Run("TIEKĖJAS (PARDAVĖJAS)"))));
            tr1.Cells[0].ColumnSpan = 4;
            tr1.Cells[0].FontWeight = FontWeights.Bold;
            tr1.FontSize = 13;
            tr1.Cells.Add(new TableCell(new Paragraph(new Run(""))));
            tr1.Cells[1].ColumnSpan = 4;
            tr1.Cells[1].FontWeight = FontWeights.Bold;
            tr1.FontSize = 13;
            tr1.Cells.Add(new TableCell(new Paragraph(new Run("PIRKĖJAS (MOKĖTOJAS)"))));
            tr1.Cells[2].ColumnSpan = 4;
            tr1.Cells[2].FontWeight = FontWeights.Bold;
            tr1.FontSize = 13;


            //Add the rows to row group. This is like the <tbody> tag in html table.
            rg.Rows.Add(tr1);
            //Lastly, add the row group to the table.
            t.RowGroups.Add(rg);


            rg = new TableRowGroup();

            tr1 = new TableRow();

            tr1.Cells.Add(new TableCell(new Paragraph(new Run(inv.company.Name))));
            tr1.Cells[0].ColumnSpan = 4;
            tr1.Cells[0].FontWeight = FontWeights.Bold;
            tr1.FontSize = 12;
            tr1.Cells.Add(new TableCell(new Paragraph(new Run(""))));
            tr1.Cells[1].ColumnSpan = 4;
            tr1.Cells[1].FontWeight = FontWeights.Bold;
            tr1.FontSize = 12;

            tr1.Cells.Add(new TableCell(new Paragraph(new Run(inv.customer.Name))));
            tr1.Cells[2].ColumnSpan = 4;
            tr1.Cells[2].FontWeight = FontWeights.Bold;
            tr1.FontSize = 12;



            rg.Rows.Add(tr1);
            t.RowGroups.Add(rg);

            rg = new TableRowGroup();

            tr1 = new TableRow();
            // Address and company code rows repeat the four-cell label and value shape, with the
            // row size ending at 11.
            tr1.Cells.Add(new TableCell(new Paragraph(new Run("Adresas"))));
            tr1.Cells[0].ColumnSpan = 4;
            tr1.Cells[0].FontWeight = FontWeights.Bold;
            tr1.FontSize = 12;


            tr1.Cells.Add(new TableCell(new Paragraph(new Run(inv.company.Address))));
            tr1.Cells[1].ColumnSpan = 4;
            tr1.FontSize = 11;

            tr1.Cells.Add(new TableCell(new Paragraph(new Run("Adresas"))));
            tr1.Cells[2].ColumnSpan = 4;
            tr1.Cells[2].FontWeight = FontWeights.Bold;
            tr1.FontSize = 12;


            tr1.Cells.Add(new TableCell(new Paragraph(new Run(inv.customer.Address))));
            tr1.Cells[3].ColumnSpan = 4;
            tr1.FontSize = 11;

            rg.Rows.Add(tr1);
            t.RowGroups.Add(rg);


            rg = new TableRowGroup();

            tr1 = new TableRow();
            tr1.Cells.Add(new TableCell(new Paragraph(new Run("Įmonės kodas"))));
            tr1.Cells[0].ColumnSpan = 4;
            tr1.Cells[0].FontWeight = FontWeights.Bold;
            tr1.FontSize = 11;


            tr1.Cells.Add(new TableCell(new Paragraph(new Run(inv.company.Code))));
            tr1.Cells[1].ColumnSpan = 4;
            tr1.FontSize = 11;

            tr1.Cells.Add(new TableCell(new Paragraph(new Run("Įmonės kodas"))));
            tr1.Cells[2].ColumnSpan = 4;
            tr1.Cells[2].FontWeight = FontWeights.Bold;
            tr1.FontSize = 11;


            tr1.Cells.Add(new TableCell(new Paragraph(new Run(inv.customer.Code))));
            tr1.Cells[3].ColumnSpan = 4;
            tr1.FontSize = 11;

            rg.Rows.Add(tr1);
            t.RowGroups.Add(rg);


            rg = new TableRowGroup();

            tr1 = new TableRow();

            // Unlike the other layout, both sides of the VAT row are filled. The seller's Vat is
            // non-blank here because PrintSf only routes to this method when it is.
            tr1.Cells.Add(new TableCell(new Paragraph(new Run("PVM kodas"))));
            tr1.Cells[0].ColumnSpan = 4;
            tr1.Cells[0].FontWeight = FontWeights.Bold;
            tr1.FontSize = 11;


            tr1.Cells.Add(new TableCell(new Paragraph(new Run(inv.company.Vat))));
            tr1.Cells[1].ColumnSpan = 4;
            tr1.FontSize = 11;

            tr1.Cells.Add(new TableCell(new Paragraph(new Run("PVM kodas"))));
            tr1.Cells[2].ColumnSpan = 4;
            tr1.Cells[2].FontWeight = FontWeights.Bold;
            tr1.FontSize = 11;
            tr1.Cells.Add(new TableCell(new Paragraph(new Run(inv.customer.Vat))));
            tr1.Cells[3].ColumnSpan = 4;
            tr1.FontSize = 11;


            rg.Rows.Add(tr1);
            t.RowGroups.Add(rg);

            rg = new TableRowGroup();

            tr1 = new TableRow();

            // Bank and account details fill only the seller side, with the buyer cells left empty.
            tr1.Cells.Add(new TableCell(new Paragraph(new Run("Banko kodas"))));
            tr1.Cells[0].ColumnSpan = 4;
            tr1.Cells[0].FontWeight = FontWeights.Bold;
            tr1.FontSize = 11;


            tr1.Cells.Add(new TableCell(new Paragraph(new Run(inv.company.Bank))));
            tr1.Cells[1].ColumnSpan = 4;
            tr1.FontSize = 11;

            tr1.Cells.Add(new TableCell(new Paragraph(new Run(""))));
            tr1.Cells[2].ColumnSpan = 4;
            tr1.Cells[2].FontWeight = FontWeights.Bold;
            tr1.FontSize = 11;
            tr1.Cells.Add(new TableCell(new Paragraph(new Run(""))));
            tr1.Cells[3].ColumnSpan = 4;
            tr1.FontSize = 11;

            rg.Rows.Add(tr1);
            t.RowGroups.Add(rg);
            rg = new TableRowGroup();

            tr1 = new TableRow();
            tr1.Cells.Add(new TableCell(new Paragraph(new Run("A.s."))));
            tr1.Cells[0].ColumnSpan = 4;
            tr1.Cells[0].FontWeight = FontWeights.Bold;
            tr1.FontSize = 11;


            tr1.Cells.Add(new TableCell(new Paragraph(new Run(inv.company.Account))));
            tr1.Cells[1].ColumnSpan = 4;
            tr1.FontSize = 11;

            tr1.Cells.Add(new TableCell(new Paragraph(new Run(""))));
            tr1.Cells[2].ColumnSpan = 4;
            tr1.Cells[2].FontWeight = FontWeights.Bold;
            tr1.FontSize = 11;
            tr1.Cells.Add(new TableCell(new Paragraph(new Run(""))));
            tr1.Cells[3].ColumnSpan = 4;
            tr1.FontSize = 11;

            rg.Rows.Add(tr1);
            t.RowGroups.Add(rg);

            // Two empty four-cell rows give vertical space before the date row.
            rg = new TableRowGroup();

            tr1 = new TableRow();

            tr1.Cells.Add(new TableCell(new Paragraph(new Run(""))));
            tr1.Cells[0].ColumnSpan = 4;
            tr1.Cells[0].FontWeight = FontWeights.Bold;
            tr1.FontSize = 11;

            tr1.Cells.Add(new TableCell(new Paragraph(new Run(""))));
            tr1.Cells[1].ColumnSpan = 4;
            tr1.FontSize = 11;
            tr1.Cells.Add(new TableCell(new Paragraph(new Run(""))));
            tr1.Cells[2].ColumnSpan = 4;
            tr1.Cells[2].FontWeight = FontWeights.Bold;
            tr1.FontSize = 11;
            tr1.Cells.Add(new TableCell(new Paragraph(new Run(""))));
            tr1.Cells[3].ColumnSpan = 4;


            rg.Rows.Add(tr1);
            t.RowGroups.Add(rg);


            rg = new TableRowGroup();

            tr1 = new TableRow();

            tr1.Cells.Add(new TableCell(new Paragraph(new Run(""))));
            tr1.Cells[0].ColumnSpan = 4;
            tr1.Cells[0].FontWeight = FontWeights.Bold;
            tr1.FontSize = 11;

            tr1.Cells.Add(new TableCell(new Paragraph(new Run(""))));
            tr1.Cells[1].ColumnSpan = 4;
            tr1.FontSize = 11;
            tr1.Cells.Add(new TableCell(new Paragraph(new Run(""))));
            tr1.Cells[2].ColumnSpan = 4;
            tr1.Cells[2].FontWeight = FontWeights.Bold;
            tr1.FontSize = 11;
            tr1.Cells.Add(new TableCell(new Paragraph(new Run(""))));
            tr1.Cells[3].ColumnSpan = 4;
            tr1.FontSize = 11;

            rg.Rows.Add(tr1);
            t.RowGroups.Add(rg);


            rg = new TableRowGroup();

            tr1 = new TableRow();

            tr1.Cells.Add(new TableCell(new Paragraph(new Run(""))));
            tr1.Cells[0].ColumnSpan = 4;
            tr1.Cells[0].FontWeight = FontWeights.Bold;
            tr1.FontSize = 11;

            tr1.Cells.Add(new TableCell(new Paragraph(new Run(""))));
            tr1.Cells[1].ColumnSpan = 4;
            tr1.FontSize = 11;
            // The document date is on the buyer side and formatted by the current culture, as in
            // the other layout.
            tr1.Cells.Add(new TableCell(new Paragraph(new Run("Dok.data"))));
            tr1.Cells[2].ColumnSpan = 4;
            tr1.Cells[2].FontWeight = FontWeights.Bold;
            tr1.FontSize = 11;
            tr1.Cells.Add(new TableCell(new Paragraph(new Run(inv.InDate.ToShortDateString()))));
            tr1.Cells[3].ColumnSpan = 4;
            tr1.FontSize = 11;


            rg.Rows.Add(tr1);
            t.RowGroups.Add(rg);






            for (int i = 0; i < inv.productList.Count; i++)
            {
                t.FontStyle = FontStyles.Normal;
                t.FontSize = 14;
                rg = new TableRowGroup();

                tr1 = new TableRow();

                rg.Rows.Add(tr1);
                t.RowGroups.Add(rg);
            }


            doc.Blocks.Add(t);
            // The title uses the same type word, series and number format as the other layout.
            var word = Helper.GetInvoiceType(inv.InType);
            Paragraph para = new Paragraph(new Run(word.FirstOrDefault().Value + " " + inv.InSeria + " " + inv.InNr.ToString()));
            para.FontStyle = FontStyles.Normal;
            para.FontWeight = FontWeights.Bold;
            para.FontSize = 14;
            para.TextAlignment = TextAlignment.Center;
            doc.Blocks.Add(para);

            // The product header spans are 20, 4, 4, 4, 2, 4, 4 (42 in all). The two extra columns
            // are the VAT rate and the VAT amount.
            var tg = new Table();
            rg = new TableRowGroup();

            tr1 = new TableRow();

            tr1.Cells.Add(new TableCell(new Paragraph(new Run("Pavadinimas"))));
            tr1.Cells[0].ColumnSpan = 20;
            tr1.Cells[0].FontWeight = FontWeights.Bold;
            tr1.Cells[0].Background = Brushes.LightGreen;
            tr1.FontSize = 11;
            tr1.Cells.Add(new TableCell(new Paragraph(new Run("Mato vnt."))));
            tr1.Cells[1].ColumnSpan = 4;
            tr1.Cells[1].FontWeight = FontWeights.Bold;
            tr1.Cells[1].Background = Brushes.LightGreen;
            tr1.FontSize = 11;
            tr1.Cells.Add(new TableCell(new Paragraph(new Run("Kiekis"))));
            tr1.Cells[2].ColumnSpan = 4;
            tr1.Cells[2].FontWeight = FontWeights.Bold;
            tr1.Cells[2].Background = Brushes.LightGreen;
            tr1.FontSize = 11;
            tr1.Cells.Add(new TableCell(new Paragraph(new Run("Kaina Eur"))));
            tr1.Cells[3].ColumnSpan = 4;
            tr1.Cells[3].FontWeight = FontWeights.Bold;
            tr1.Cells[3].Background = Brushes.LightGreen;
            tr1.FontSize = 11;
            // The VAT percent column is the narrowest, with a span of 2, since it holds only the
            // rate.
            tr1.Cells.Add(new TableCell(new Paragraph(new Run("PVM %"))));
            tr1.Cells[4].ColumnSpan = 2;
            tr1.Cells[4].FontWeight = FontWeights.Bold;
            tr1.Cells[4].Background = Brushes.LightGreen;
            tr1.FontSize = 11;
            tr1.Cells.Add(new TableCell(new Paragraph(new Run("PVM suma,Eur"))));
            tr1.Cells[5].ColumnSpan = 4;
            tr1.Cells[5].FontWeight = FontWeights.Bold;
            tr1.Cells[5].Background = Brushes.LightGreen;
            tr1.FontSize = 11;
            tr1.Cells.Add(new TableCell(new Paragraph(new Run("Suma Eur"))));
            tr1.Cells[6].ColumnSpan = 4;
            tr1.Cells[6].FontWeight = FontWeights.Bold;
            tr1.Cells[6].Background = Brushes.LightGreen;
            tr1.FontSize = 11;



            //Add the rows to row group. This is like the <tbody> tag in html table.
            rg.Rows.Add(tr1);
            //Lastly, add the row group to the table.
            tg.RowGroups.Add(rg);

            // One row per product, in list order. An empty list leaves only the header row, as in
            // the other layout.
            foreach (var item in inv.productList)
            {
                rg = new TableRowGroup();

                tr1 = new TableRow();
                tr1.Cells.Add(new TableCell(new Paragraph(new Run(item.ProductName))));
                tr1.Cells[0].ColumnSpan = 20;
                tr1.FontSize = 11;
                tr1.Cells.Add(new TableCell(new Paragraph(new Run(item.Unit))));
                tr1.Cells[1].ColumnSpan = 4;
                tr1.FontSize = 11;
                tr1.Cells.Add(new TableCell(new Paragraph(new Run(item.Count.ToString()))));
                tr1.Cells[2].ColumnSpan = 4;
                tr1.FontSize = 11;
                tr1.Cells.Add(new TableCell(new Paragraph(new Run(item.Price.ToString()))));
                tr1.Cells[3].ColumnSpan = 4;
                tr1.FontSize = 11;
                // The rate prints as the raw VatPercent value, with no percent sign added.
                tr1.Cells.Add(new TableCell(new Paragraph(new Run(item.VatPercent.ToString()))));
                tr1.Cells[4].ColumnSpan = 2;
                tr1.FontSize = 11;
                // The line's VAT amount is the line sum divided by 100 and then multiplied by the
                // rate. For example, Sum 200 and VatPercent 21 give 2 × 21 = 42. The result prints
                // with plain ToString.
                tr1.Cells.Add(new TableCell(new Paragraph(new Run(((item.Sum / 100) * item.VatPercent).ToString()))));
                tr1.Cells[5].ColumnSpan = 4;
                tr1.FontSize = 11;
                // The line sum is printed as stored. The VAT amount is shown in its own column and
                // is not added to it here.
                tr1.Cells.Add(new TableCell(new Paragraph(new Run(item.Sum.ToString()))));
                tr1.Cells[6].ColumnSpan = 4;
                tr1.FontSize = 11;



                //Add the rows to row group. This is like the <tbody> tag in html table.
                rg.Rows.Add(tr1);
                //Lastly, add the row group to the table.
                tg.RowGroups.Add(rg);
            }

            doc.Blocks.Add(tg);


            // The totals table keeps the 20, 10, 9, 4 spans used by the other layout's totals
            // table.
            var bg = new Table();
            rg = new TableRowGroup();

            tr1 = new TableRow();

            tr1.Cells.Add(new TableCell(new Paragraph(new Run("Suma žodžiais:"))));
            tr1.Cells[0].ColumnSpan = 20;
            tr1.Cells[0].FontWeight = FontWeights.Bold;
            tr1.FontSize = 11;
            tr1.Cells.Add(new TableCell(new Paragraph(new Run(""))));
            tr1.Cells[1].ColumnSpan = 10;
            tr1.Cells[1].FontWeight = FontWeights.Bold;
            tr1.FontSize = 11;
            tr1.Cells.Add(new TableCell(new Paragraph(new Run("Iš viso"))));
            tr1.Cells[2].ColumnSpan = 9;
            tr1.Cells[2].FontWeight = FontWeights.Bold;
            tr1.FontSize = 11;
            // In this layout "Iš viso" shows inv.Sum. SumAndVat is kept for the written amount and
            // the amount due, and inv.Vat for the VAT rows.
            tr1.Cells.Add(new TableCell(new Paragraph(new Run(inv.Sum.ToString()))));
            tr1.Cells[3].ColumnSpan = 4;
            tr1.Cells[3].FontWeight = FontWeights.Bold;
            tr1.FontSize = 11;


            //Add the rows to row group. This is like the <tbody> tag in html table.
            rg.Rows.Add(tr1);
            //Lastly, add the row group to the table.
            bg.RowGroups.Add(rg);
            rg = new TableRowGroup();

            tr1 = new TableRow();

            // The written amount still uses SumAndVat. The other three cells in this row act as
            // headings for the VAT breakdown in the next row.
            tr1.Cells.Add(new TableCell(new Paragraph(new Run(Helper.doubleToWord(Helper.TryDouble(inv.SumAndVat.ToString()))))));
            tr1.Cells[0].ColumnSpan = 20;
            tr1.Cells[0].FontWeight = FontWeights.Bold;
            tr1.FontSize = 11;
            tr1.Cells.Add(new TableCell(new Paragraph(new Run("Apmokestinama PVM"))));
            tr1.Cells[1].ColumnSpan = 10;
            tr1.Cells[1].FontWeight = FontWeights.Bold;
            tr1.FontSize = 11;
            tr1.Cells.Add(new TableCell(new Paragraph(new Run("Nuo sumos"))));
            tr1.Cells[2].ColumnSpan = 9;
            tr1.Cells[2].FontWeight = FontWeights.Bold;
            tr1.FontSize = 11;
            tr1.Cells.Add(new TableCell(new Paragraph(new Run("PVM suma"))));
            tr1.Cells[3].ColumnSpan = 4;
            tr1.Cells[3].FontWeight = FontWeights.Bold;
            tr1.FontSize = 11;


            //Add the rows to row group. This is like the <tbody> tag in html table.
            rg.Rows.Add(tr1);
            //Lastly, add the row group to the table.
            bg.RowGroups.Add(rg);


            rg = new TableRowGroup();

            tr1 = new TableRow();

            tr1.Cells.Add(new TableCell(new Paragraph(new Run(""))));
            tr1.Cells[0].ColumnSpan = 20;
            tr1.Cells[0].FontWeight = FontWeights.Bold;
            tr1.FontSize = 11;
            // Four cells, spanning 20, 10, 9 and 4 like the rows around it, so the sum falls under
            // "Nuo sumos" and the VAT amount under "PVM suma".
            tr1.Cells.Add(new TableCell(new Paragraph(new Run(""))));
            tr1.Cells[1].ColumnSpan = 10;
            // The amount the VAT is charged on is inv.Sum, passed through TryDouble and
            // doubleToPrice so it matches the amount-due formatting.
            tr1.Cells.Add(new TableCell(new Paragraph(new Run(Helper.doubleToPrice(Helper.TryDouble(inv.Sum.ToString()))))));
            tr1.Cells[2].ColumnSpan = 9;
            tr1.Cells[2].FontWeight = FontWeights.Bold;
            tr1.FontSize = 11;
            // The VAT amount shown here is the invoice-level inv.Vat, not a total of the per-line
            // amounts computed in the product table.
            tr1.Cells.Add(new TableCell(new Paragraph(new Run(Helper.doubleToPrice(Helper.TryDouble(inv.Vat.ToString()))))));
            tr1.Cells[3].ColumnSpan = 4;
            tr1.Cells[3].FontWeight = FontWeights.Bold;
            tr1.FontSize = 11;




            //Add the rows to row group. This is like the <tbody> tag in html table.
            rg.Rows.Add(tr1);
            //Lastly, add the row group to the table.
            bg.RowGroups.Add(rg);


            rg = new TableRowGroup();

            tr1 = new TableRow();

            tr1.Cells.Add(new TableCell(new Paragraph(new Run(""))));
            tr1.Cells[0].ColumnSpan = 20;
            tr1.Cells[0].FontWeight = FontWeights.Bold;
            tr1.FontSize = 11;
            tr1.Cells.Add(new TableCell(new Paragraph(new Run(""))));
            tr1.Cells[1].ColumnSpan = 10;
            tr1.Cells[1].FontWeight = FontWeights.Bold;
            tr1.FontSize = 11;
            // The VAT total is printed again under its own label. It is the same inv.Vat value and
            // formatting as in the breakdown row.
            tr1.Cells.Add(new TableCell(new Paragraph(new Run("Iš viso PVM"))));
            tr1.Cells[2].ColumnSpan = 9;
            tr1.Cells[2].FontWeight = FontWeights.Bold;
            tr1.FontSize = 11;
            tr1.Cells.Add(new TableCell(new Paragraph(new Run(Helper.doubleToPrice(Helper.TryDouble(inv.Vat.ToString()))))));
            tr1.Cells[3].ColumnSpan = 4;
            tr1.Cells[3].FontWeight = FontWeights.Bold;
            tr1.FontSize = 11;


            //Add the rows to row group. This is like the <tbody> tag in html table.
            rg.Rows.Add(tr1);
            //Lastly, add the row group to the table.
            bg.RowGroups.Add(rg);




            rg = new TableRowGroup();

            tr1 = new TableRow();

            tr1.Cells.Add(new TableCell(new Paragraph(new Run("Sąskaitą išrašė:"))));
            tr1.Cells[0].ColumnSpan = 20;
            tr1.Cells[0].FontWeight = FontWeights.Bold;
            tr1.FontSize = 11;
            tr1.Cells.Add(new TableCell(new Paragraph(new Run(""))));
            tr1.Cells[1].ColumnSpan = 10;
            tr1.Cells[1].FontWeight = FontWeights.Bold;
            tr1.FontSize = 11;
            tr1.Cells.Add(new TableCell(new Paragraph(new Run("Suma apmokėti"))));
            tr1.Cells[2].ColumnSpan = 9;
            tr1.Cells[2].FontWeight = FontWeights.Bold;
            tr1.FontSize = 12;
            // The amount due is SumAndVat formatted through doubleToPrice. It is the same as in
            // the other layout, but here it follows the VAT-exclusive "Iš viso" figure.
            tr1.Cells.Add(new TableCell(new Paragraph(new Run(Helper.doubleToPrice(Helper.TryDouble(inv.SumAndVat.ToString()))))));
            tr1.Cells[3].ColumnSpan = 4;
            tr1.Cells[3].FontWeight = FontWeights.Bold;
            tr1.FontSize = 11;





            //Add the rows to row group. This is like the <tbody> tag in html table.
            rg.Rows.Add(tr1);
            //Lastly, add the row group to the table.
            bg.RowGroups.Add(rg);

            rg = new TableRowGroup();

            tr1 = new TableRow();

            tr1.Cells.Add(new TableCell(new Paragraph(new Run(""))));
            tr1.Cells[0].ColumnSpan = 20;
            tr1.Cells[0].FontWeight = FontWeights.Bold;
            tr1.FontSize = 11;
            tr1.Cells.Add(new TableCell(new Paragraph(new Run(""))));
            tr1.Cells[1].ColumnSpan = 10;
            tr1.Cells[1].FontWeight = FontWeights.Bold;
            tr1.FontSize = 11;
            tr1.Cells.Add(new TableCell(new Paragraph(new Run(""))));
            tr1.Cells[2].ColumnSpan = 9;
            tr1.Cells[2].FontWeight = FontWeights.Bold;
            tr1.FontSize = 12;
            tr1.Cells.Add(new TableCell(new Paragraph(new Run(""))));
            tr1.Cells[3].ColumnSpan = 4;
            tr1.Cells[3].FontWeight = FontWeights.Bold;
            tr1.FontSize = 11;

            rg.Rows.Add(tr1);
            bg.RowGroups.Add(rg);

            rg = new TableRowGroup();

            tr1 = new TableRow();

            // The receiver label closes the document with empty cells beside it, matching the
            // other layout.
            tr1.Cells.Add(new TableCell(new Paragraph(new Run("Prekes/paslaugas gavo:"))));
            tr1.Cells[0].ColumnSpan = 20;
            tr1.Cells[0].FontWeight = FontWeights.Bold;
            tr1.FontSize = 11;
            tr1.Cells.Add(new TableCell(new Paragraph(new Run(""))));
            tr1.Cells[1].ColumnSpan = 10;
            tr1.Cells[1].FontWeight = FontWeights.Bold;
            tr1.FontSize = 11;
            tr1.Cells.Add(new TableCell(new Paragraph(new Run(""))));
            tr1.Cells[2].ColumnSpan = 9;
            tr1.Cells[2].FontWeight = FontWeights.Bold;
            tr1.FontSize = 12;
            tr1.Cells.Add(new TableCell(new Paragraph(new Run(""))));
            tr1.Cells[3].ColumnSpan = 4;
            tr1.Cells[3].FontWeight = FontWeights.Bold;
            tr1.FontSize = 11;





            //Add the rows to row group. This is like the <tbody> tag in html table.
            rg.Rows.Add(tr1);
            //Lastly, add the row group to the table.
            bg.RowGroups.Add(rg);


            //Add the table to FlowDocument.
            doc.Blocks.Add(bg);

            // The document is built in full before this call. The job goes to the dialog's current
            // printer with an empty description, and nothing is returned or stored.
            printDialog.PrintDocument(((IDocumentPaginatorSource)doc).DocumentPaginator, "");

        }
    }
}
