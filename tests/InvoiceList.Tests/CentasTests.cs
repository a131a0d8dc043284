/*
 * Runs the Centas XML export end to end: invoices are saved to month files, the main form's
 * btnCentasxml button is clicked, and a timer answers the modal save dialog that the click opens.
 * The written file is then read back with LINQ to XML and checked per document and per line. The
 * second test clicks the same button with nothing saved.
 */
using rensanor;
using rensanor.Models;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using Xunit;

namespace InvoiceList.Tests
{
    /// <summary>
    /// The Centas XML export through the list's button and Mono's managed save dialog.
    /// </summary>
    public class CentasTests
    {
        private static readonly DateTime Today = DateTime.Today;

        /// <summary>
        /// Depth-first walk of the control tree, parent before children, so dialog widgets are
        /// found without knowing their names.
        /// </summary>
        private static IEnumerable<Control> All(Control root)
        {
            return root.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));
        }

        [Fact]
        public void CentasWritesOneDocumentPerInvoiceAndOneLinePerProduct()
        {
            using (WorkFolder folder = new WorkFolder())
            {
                // This type-2 invoice gets one line sum changed and its SumAndVat and due date
                // cleared, which the asserts expect as dok_suma 100 and an empty apmok_iki.
                Invoices services = WorkFolder.Invoice(2, 2, "SF", 8, Today, "UAB \"Beta\"", "222");
                services.productList[1].Sum = 80m;
                services.Vat = 10.5m;
                services.SumAndVat = null;
                services.InTermin = null;
                WorkFolder.SaveMonth(Today, WorkFolder.Invoice(1, 1, "SF", 7, Today, "UAB Alfa", "111"), services,
                    WorkFolder.Invoice(3, 3, "ISF", 1, Today, "UAB Gama", "333"));
                string path = Path.Combine(folder.Dir, "centas.xml");
                using (MainForm form = ListTests.Open())
                {
                    // PerformClick below blocks in the dialog's own message loop, so this 200 ms
                    // UI-thread timer fills in the path and presses Save; it stops first so a
                    // later tick cannot act on the dialog twice.
                    Timer timer = new Timer { Interval = 200 };
                    timer.Tick += (s, e) =>
                    {
                        Form dialog = Application.OpenForms.Cast<Form>().ToList().FirstOrDefault(f => f != form);
                        if (dialog == null) return;
                        timer.Stop();
                        Control name = All(dialog).OfType<ComboBox>().First(c => c.Text.StartsWith("centas_UAB Šilas_"));
                        name.Text = path;
                        All(dialog).OfType<Button>().First(b => b.Text == "Save").PerformClick();
                    };
                    timer.Start();
                    ListTests.Find<Button>(form, "btnCentasxml").PerformClick();
                    timer.Dispose();
                    Assert.Equal("Failas sukurtas sėkmingai", ListTests.Find<Label>(form, "labelHeader").Text);
                }
                XElement[] docs = XDocument.Load(path).Root.Elements("dokumentas").ToArray();
                // Only the two SF invoices are exported, in number order; the type-3 ISF one is
                // left out.
                Assert.Equal(new[] { "SF7", "SF8" }, docs.Select(d => (string)d.Element("dok_num")));
                Assert.Equal(new[] { Today.AddDays(14).ToString("yyyy.MM.dd"), "" }, docs.Select(d => (string)d.Element("apmok_iki")));
                Assert.Equal(new[] { "121", "100" }, docs.Select(d => (string)d.Element("dok_suma")));
                Assert.Equal("10.5", (string)docs[1].Element("pvm_suma"));
                // Each double quote in the buyer name becomes a space, so the name keeps its
                // length.
                Assert.Equal("UAB  Beta ", (string)docs[1].Element("pirkejas"));
                // Type 1 maps to 5002 and type 2 to 5001, on the document and on each of its lines
                // alike.
                Assert.Equal(new[] { "5002", "5001" }, docs.Select(d => (string)d.Element("sask_pajamos")));
                Assert.Equal(new[] { "5002", "5001" }, docs[0].Elements("eilute").Select(l => (string)l.Element("sask_pajamos")));
                Assert.Equal(new[] { "P1", "S1" }, docs[1].Elements("eilute").Select(l => (string)l.Element("kodas")));
            }
        }

        [Fact]
        public void CentasWithNoInvoicesShowsAnAlert()
        {
            using (new WorkFolder())
            using (MainForm form = ListTests.Open())
            {
                ListTests.Find<Button>(form, "btnCentasxml").PerformClick();
                Label header = ListTests.Find<Label>(form, "labelHeader");
                Assert.NotEqual("", header.Text);
                // With no invoices the header must carry a non-empty alert drawn in red.
                Assert.Equal(Color.Red.ToArgb(), header.ForeColor.ToArgb());
            }
        }
    }
}
