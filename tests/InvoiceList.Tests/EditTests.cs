/*
 * Edits saved invoices through the InvoiceNew form and then reads the month files back. One test
 * goes through the list's edit button, where a timer works the modal form; the other two open the
 * form directly for one invoice. The checks cover recomputed totals, moving an invoice to another
 * month's file, and refusing an empty date without writing anything.
 */
using rensanor;
using rensanor.Models;
using rensanor.Service;
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static InvoiceList.Tests.ListTests;

namespace InvoiceList.Tests
{
    /// <summary>
    /// Issue 4: editing an invoice through InvoiceNew, opened by the list or directly.
    /// </summary>
    public class EditTests
    {
        /// <summary>
        /// Builds the form from a view holding only the id and the date as short-date text, then
        /// shows it and pumps messages once so its load handlers run before fields are touched.
        /// </summary>
        private static InvoiceNew Open(int id, DateTime date)
        {
            InvoiceNew form = new InvoiceNew(new InvoicesView { Id = id, InDate = date.ToShortDateString() }, null, null);
            form.Show();
            Application.DoEvents();
            return form;
        }

        [Fact]
        public void EditFromListSavesSeriesAndRecomputedTotals()
        {
            using (new WorkFolder())
            {
                DateTime day = DateTime.Today;
                WorkFolder.SaveMonth(day, WorkFolder.Invoice(7, 1, "SF", 3, day, "UAB Rytas", "111"));
                MainForm list = ListTests.Open();
                DataGridView grid = Find<DataGridView>(list, "gwInvoices");
                ListTests.Select(list, 7);
                // btnEdit opens the form modally, so the timer edits it from inside that loop and
                // closes it if saving left it open, letting the click return.
                Timer timer = new Timer { Interval = 200 };
                timer.Tick += (s, e) =>
                {
                    InvoiceNew form = Application.OpenForms.OfType<InvoiceNew>().FirstOrDefault();
                    if (form == null) return;
                    timer.Stop();
                    DataGridView lines = Find<DataGridView>(form, "gwProducts");
                    // Three at 25 gives a line sum of 75; with the other line the asserts expect
                    // 115 net, 24.15 VAT (115 × 0.21) and 139.15 in all.
                    lines.Rows[0].Cells[(int)ProductCells.Count].Value = "3";
                    lines.Rows[0].Cells[(int)ProductCells.Price].Value = "25";
                    Find<TextBox>(form, "txtSeria").Text = "AA";
                    Find<Button>(form, "btnSave").PerformClick();
                    if (form.Visible) form.Close();
                };
                timer.Start();
                Find<Button>(list, "btnEdit").PerformClick();

                Invoices saved = SaveGetFiles.GetFile<Invoices>(WorkFolder.MonthFile(day)).Single();
                Assert.Equal("AA", saved.InSeria);
                Assert.Equal(75m, saved.productList[0].Sum);
                Assert.Equal(115m, saved.Sum);
                Assert.Equal(24.15m, saved.Vat);
                Assert.Equal(139.15m, saved.SumAndVat);
                Assert.Equal(50m, saved.primeCost);
                // The list row is refreshed as well: its third cell shows the new series.
                Assert.Equal("AA", grid.Rows[0].Cells[2].Value);
                list.Dispose();
            }
        }

        [Fact]
        public void DateInAnotherMonthMovesInvoiceToThatMonthFile()
        {
            using (new WorkFolder())
            {
                DateTime day = new DateTime(2026, 12, 5), moved = new DateTime(2026, 10, 20);
                WorkFolder.SaveMonth(day, WorkFolder.Invoice(7, 1, "SF", 3, day, "UAB Rytas", "111"), WorkFolder.Invoice(8, 3, "ISF", 1, day, "UAB Vakaras", "222"));
                using (InvoiceNew form = Open(7, day))
                {
                    // A date in another month: the invoice must leave its old month's file, which
                    // then holds only id 8, and become the only entry of the new month's file.
                    Find<TextBox>(form, "txtDate").Text = moved.ToShortDateString();
                    Find<Button>(form, "btnSave").PerformClick();
                    Assert.Equal(DialogResult.OK, form.DialogResult);
                }
                Assert.Equal(new[] { 8 }, SaveGetFiles.GetFile<Invoices>(WorkFolder.MonthFile(day)).Select(it => it.Id));
                Invoices saved = SaveGetFiles.GetFile<Invoices>(WorkFolder.MonthFile(moved)).Single();
                Assert.Equal(7, saved.Id);
                Assert.Equal(moved, saved.InDate.Date);
            }
        }

        [Fact]
        public void EmptyDateIsRefusedAndNothingSaved()
        {
            using (new WorkFolder())
            {
                DateTime day = new DateTime(2026, 12, 5);
                WorkFolder.SaveMonth(day, WorkFolder.Invoice(7, 1, "SF", 3, day, "UAB Rytas", "111"));
                string before = File.ReadAllText(WorkFolder.MonthFile(day));
                using (InvoiceNew form = Open(7, day))
                {
                    Find<TextBox>(form, "txtSeria").Text = "ZZ";
                    // An empty date must be refused even though the series changed: the message
                    // shows, the form stays open with no dialog result, and the month file stays
                    // identical to the text read before.
                    Find<TextBox>(form, "txtDate").Text = "";
                    Find<Button>(form, "btnSave").PerformClick();
                    Label msg = Find<Label>(form, "labelMsg");
                    Assert.Equal("Neteisinga sąskaitos data", msg.Text);
                    Assert.True(msg.Visible && form.Visible);
                    Assert.Equal(DialogResult.None, form.DialogResult);
                }
                Assert.Equal(before, File.ReadAllText(WorkFolder.MonthFile(day)));
            }
        }
    }
}
