/*
 * Runs the list's jobs (filtering, search, delete, copy, pro forma conversion and alerts) through
 * a shown MainForm over invoices and a company saved to files. Its internal helpers open the form,
 * find controls by name anywhere in the tree, read grid rows and select rows by the id in their
 * first cell; EditTests and CentasTests use them too. Assertions read the files back with
 * SaveGetFiles and compare them with the grid.
 */
using rensanor;
using rensanor.Models;
using rensanor.Service;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace InvoiceList.Tests
{
    /// <summary>
    /// The jobs of the invoice list, run through the real main form and _InvoiceList.
    /// </summary>
    public class ListTests
    {
        private static readonly DateTime Today = DateTime.Today;
        /// <summary>
        /// First day of the previous month, so seeded dates stay inside that month whatever today
        /// is; AddDays(1) below is still in it.
        /// </summary>
        private static readonly DateTime LastMonth = new DateTime(Today.Year, Today.Month, 1).AddMonths(-1);

        /// <summary>
        /// Show plus one DoEvents lets the form's load handlers build the list before a test looks
        /// for controls.
        /// </summary>
        internal static MainForm Open()
        {
            MainForm form = new MainForm();
            form.Show();
            Application.DoEvents();
            return form;
        }

        /// <summary>
        /// Searches all descendants and takes the first match; a missing name throws on the [0]
        /// index.
        /// </summary>
        internal static T Find<T>(Control root, string name) where T : Control
        {
            return (T)root.Controls.Find(name, true)[0];
        }

        internal static List<DataGridViewRow> Rows(Form form)
        {
            return Find<DataGridView>(form, "gwInvoices").Rows.Cast<DataGridViewRow>().ToList();
        }

        /// <summary>
        /// Replaces the selection with the rows whose first cell, cast to int, holds one of the
        /// ids; ids with no row are ignored.
        /// </summary>
        internal static void Select(Form form, params int[] ids)
        {
            DataGridView grid = Find<DataGridView>(form, "gwInvoices");
            grid.ClearSelection();
            foreach (DataGridViewRow row in grid.Rows.Cast<DataGridViewRow>().Where(r => ids.Contains((int)r.Cells[0].Value)))
            {
                row.Selected = true;
            }
        }

        /// <summary>
        /// Saves the company and four invoices: ids 1 (SF) and 2 (ISF, type 3) last month, 3 today
        /// and 4 two months back; the asserts expect id 4 never to appear in the grid.
        /// </summary>
        private static void SeedThreeInvoices()
        {
            WorkFolder.SaveCompany(WorkFolder.Seller());
            WorkFolder.SaveMonth(LastMonth,
                WorkFolder.Invoice(1, 1, "SF", 1, LastMonth, "UAB Alfa", "111"),
                WorkFolder.Invoice(2, 3, "ISF", 1, LastMonth.AddDays(1), "UAB Beta", "222"));
            WorkFolder.SaveMonth(Today, WorkFolder.Invoice(3, 2, "SF", 2, Today, "UAB Gama", "333"));
            WorkFolder.SaveMonth(LastMonth.AddMonths(-1), WorkFolder.Invoice(4, 1, "SF", 0, LastMonth.AddMonths(-1), "UAB Senas", "444"));
        }

        [Fact]
        public void StartShowsTheListAndReachesAbout()
        {
            using (new WorkFolder())
            using (MainForm form = Open())
            {
                Assert.Single(form.Controls.Find("_InvoiceList", true));
                Find<Button>(form, "btnAbout").PerformClick();
                // About replaces the list control rather than hiding it, so _InvoiceList can no
                // longer be found.
                Assert.Empty(form.Controls.Find("_InvoiceList", true));
                Assert.Equal(Environment.CurrentDirectory, Find<TextBox>(form, "textPatch").Text);
                Assert.Equal("Version " + Application.ProductVersion, Find<Label>(form, "labelVersia").Text);
            }
        }

        [Fact]
        public void ListKeepsThePickedDaysNewestFirstAndSearchesNameOrCode()
        {
            using (new WorkFolder())
            {
                SeedThreeInvoices();
                using (MainForm form = Open())
                {
                    Assert.Equal(new[] { 3, 2, 1 }, Rows(form).Select(r => (int)r.Cells[0].Value));
                    Assert.Equal("ISF", Rows(form)[1].Cells[1].Value);
                    // Moving the start one day past the first of last month drops id 1, which is
                    // dated on that first day.
                    Find<DateTimePicker>(form, "tpInvoiceDate").Value = LastMonth.AddDays(1);
                    Assert.Equal(new[] { 3, 2 }, Rows(form).Select(r => (int)r.Cells[0].Value));
                    _InvoiceList list = Find<_InvoiceList>(form, "_InvoiceList");
                    // Search is not live, so fillInvoices is called after each text change; "gama"
                    // matches a name in another case, and "222" matches the company code of id 2.
                    Find<TextBox>(form, "txtSearch").Text = "gama";
                    list.fillInvoices();
                    Assert.Equal(new[] { 3 }, Rows(form).Select(r => (int)r.Cells[0].Value));
                    Find<TextBox>(form, "txtSearch").Text = "222";
                    list.fillInvoices();
                    Assert.Equal(new[] { 2 }, Rows(form).Select(r => (int)r.Cells[0].Value));
                }
            }
        }

        [Fact]
        public void JanuaryIsReadFromItsOwnFileBesideOctoberToDecember()
        {
            using (new WorkFolder())
            {
                // January sits in this year's file while the October to December files, keyed to
                // this year, hold invoices dated the year before; a January range must show only
                // id 1.
                DateTime jan = new DateTime(Today.Year, 1, 10);
                WorkFolder.SaveMonth(jan, WorkFolder.Invoice(1, 1, "SF", 1, jan, "UAB Sausis", "111"));
                for (int month = 10; month <= 12; month++)
                {
                    DateTime date = new DateTime(Today.Year - 1, month, 10);
                    WorkFolder.SaveMonth(new DateTime(Today.Year, month, 1), WorkFolder.Invoice(month, 1, "SF", month, date, "UAB Kitas", "999"));
                }
                using (MainForm form = Open())
                {
                    Find<DateTimePicker>(form, "tpInvoiceDate").Value = new DateTime(Today.Year, 1, 1);
                    Find<DateTimePicker>(form, "tpInvoiceDateEnd").Value = new DateTime(Today.Year, 1, 31);
                    Assert.Equal(new[] { 1 }, Rows(form).Select(r => (int)r.Cells[0].Value));
                }
            }
        }

        [Fact]
        public void DeleteRemovesTheSelectedInvoicesFromTheirMonthFiles()
        {
            using (new WorkFolder())
            {
                SeedThreeInvoices();
                System.IO.File.Delete(WorkFolder.MonthFile(Today));
                WorkFolder.SaveMonth(Today, WorkFolder.Invoice(3, 2, "SF", 2, Today, "UAB Gama", "333"), WorkFolder.Invoice(5, 2, "SF", 3, Today, "UAB Delta", "555"));
                using (MainForm form = Open())
                {
                    // Ids 2 and 5 lie in different month files; each file loses only its own
                    // selected invoice, and the grid keeps 3 and 1.
                    Select(form, 2, 5);
                    Find<Button>(form, "btnRemove").PerformClick();
                    Assert.Equal(new[] { 1 }, SaveGetFiles.GetFile<Invoices>(WorkFolder.MonthFile(LastMonth)).Select(i => i.Id));
                    Assert.Equal(new[] { 3 }, SaveGetFiles.GetFile<Invoices>(WorkFolder.MonthFile(Today)).Select(i => i.Id));
                    Assert.Equal(new[] { 3, 1 }, Rows(form).Select(r => (int)r.Cells[0].Value));
                }
            }
        }

        [Fact]
        public void CopyTakesTodayTheNextNumbersAndIdsIntoTheCurrentMonth()
        {
            using (new WorkFolder())
            {
                SeedThreeInvoices();
                using (MainForm form = Open())
                {
                    Select(form, 1, 3);
                    Find<Button>(form, "btnCopy").PerformClick();
                    // Copies land in today's file after the original id 3, which Skip(1) drops;
                    // they take ids 101 and 102 and SF numbers 10 and 11, dated today in local
                    // time, and the company file then holds inid 102, the last id given out.
                    List<Invoices> copies = SaveGetFiles.GetFile<Invoices>(WorkFolder.MonthFile(Today)).Skip(1).OrderBy(i => i.Id).ToList();
                    Assert.Equal(new[] { 101, 102 }, copies.Select(i => i.Id));
                    Assert.Equal(new[] { 10, 11 }, copies.Select(i => i.InNr));
                    Assert.All(copies, i => Assert.Equal(new object[] { "SF", Today }, new object[] { i.InSeria, i.InDate.ToLocalTime().Date }));
                    Assert.Equal(new[] { "UAB Alfa", "UAB Gama" }, copies.Select(i => i.customer.Name).OrderBy(n => n));
                    Company company = SaveGetFiles.GetFileobj<Company>(WorkFolder.CompanyFile);
                    Assert.Equal(new[] { 12, 5, 102 }, new[] { company.SfNumber, company.ISfNumber, company.inid });
                    // Five rows: the three seeded rows in range plus the two copies.
                    Assert.Equal(5, Rows(form).Count);
                }
            }
        }

        [Fact]
        public void ProFormaBecomesAVatInvoiceFromTheVatSeriesWithAFreshId()
        {
            using (new WorkFolder())
            {
                SeedThreeInvoices();
                using (MainForm form = Open())
                {
                    Button toSf = Find<Button>(form, "btnIsfToSf");
                    // The row click handler is private, so it is called by reflection with null
                    // arguments; it sets whether btnIsfToSf shows for the selected row.
                    MethodInfo rowClick = typeof(_InvoiceList).GetMethod("gwInvoices_CellMouseClick", BindingFlags.NonPublic | BindingFlags.Instance);
                    Select(form, 1);
                    rowClick.Invoke(Find<_InvoiceList>(form, "_InvoiceList"), new object[] { null, null });
                    Assert.False(toSf.Visible);
                    // Copying id 3 first uses id 101 and SF number 10, so the conversion must take
                    // 102 and 11.
                    Select(form, 3);
                    Find<Button>(form, "btnCopy").PerformClick();
                    Select(form, 2);
                    rowClick.Invoke(Find<_InvoiceList>(form, "_InvoiceList"), new object[] { null, null });
                    Assert.True(toSf.Visible);
                    toSf.PerformClick();
                    List<Invoices> month = SaveGetFiles.GetFile<Invoices>(WorkFolder.MonthFile(Today));
                    Invoices vat = month.Single(i => i.customer.Name == "UAB Beta");
                    Assert.Equal(new object[] { 102, 1, "SF", 11 }, new object[] { vat.Id, vat.InType, vat.InSeria, vat.InNr });
                    // No id may repeat in today's file, and the pro forma invoice stays in last
                    // month's file as type 3.
                    Assert.Equal(month.Count, month.Select(i => i.Id).Distinct().Count());
                    Assert.Equal(102, SaveGetFiles.GetFileobj<Company>(WorkFolder.CompanyFile).inid);
                    Assert.Contains(SaveGetFiles.GetFile<Invoices>(WorkFolder.MonthFile(LastMonth)), i => i.Id == 2 && i.InType == 3);
                }
            }
        }

        [Fact]
        public void SavingAgainToOneFileReplacesWhatItHeld()
        {
            using (new WorkFolder())
            {
                WorkFolder.SaveMonth(Today, WorkFolder.Invoice(1, 1, "SF", 1, Today, "UAB Alfa", "111"));
                WorkFolder.SaveMonth(Today, WorkFolder.Invoice(2, 1, "SF", 2, Today, "UAB Beta", "222"));
                // SaveMonth and SaveCompany replace a file's content instead of adding to it.
                Assert.Equal(new[] { 2 }, SaveGetFiles.GetFile<Invoices>(WorkFolder.MonthFile(Today)).Select(i => i.Id));
                WorkFolder.SaveCompany(WorkFolder.Seller());
                WorkFolder.SaveCompany(new Company { inid = 7 });
                Assert.Equal(7, SaveGetFiles.GetFileobj<Company>(WorkFolder.CompanyFile).inid);
            }
        }

        [Fact]
        public void EveryJobWithNoRowSelectedShowsItsAlertInTheHeader()
        {
            using (new WorkFolder())
            using (MainForm form = Open())
            {
                Label header = Find<Label>(form, "labelHeader");
                // Each handler is invoked with a null sender and no selected row, and must write
                // an alert with the same prefix into the cleared header in an opaque colour.
                foreach (string button in new[] { "btnEdit", "btnPdf", "btnIsfToSf", "btnRemove", "btnCopy" })
                {
                    header.Text = "";
                    typeof(_InvoiceList).GetMethod(button + "_Click", BindingFlags.NonPublic | BindingFlags.Instance)
                        .Invoke(Find<_InvoiceList>(form, "_InvoiceList"), new object[] { null, EventArgs.Empty });
                    Assert.StartsWith("Pasirinkite ", header.Text);
                    Assert.Equal(255, header.ForeColor.A);
                }
            }
        }
    }
}
