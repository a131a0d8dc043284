/*
 * Renders invoices with ToPdf.SfPdf, turns the PDF back into text with the external pdftotext
 * tool, and checks heads, parties, product lines and totals, with and without a VAT-registered
 * seller. Amounts are matched through Helper's price and words formatters, which the third test
 * checks directly, also under two thread cultures.
 */
using rensanor.Models;
using rensanor.Service;
using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using Xunit;

namespace InvoiceList.Tests
{
    public class PdfTests
    {
        private static string PdfText(Invoices inv)
        {
            // The font file must exist on the machine running the tests.
            ToPdf.FONT = "/usr/share/fonts/truetype/liberation/LiberationSans-Regular.ttf";
            string pdf = Path.Combine(Environment.CurrentDirectory, "sf.pdf");
            ToPdf.SfPdf(pdf, inv);
            // -layout keeps table columns on shared text lines, which the regexes with \s+ between
            // headings rely on; "-" sends text to standard output, read as UTF-8 so Lithuanian
            // letters survive.
            ProcessStartInfo psi = new ProcessStartInfo("pdftotext", "-layout \"" + pdf + "\" -")
            {
                UseShellExecute = false, RedirectStandardOutput = true, StandardOutputEncoding = Encoding.UTF8
            };
            using (Process p = Process.Start(psi))
            {
                // Reading all output before WaitForExit keeps a full pipe from stalling the child
                // process.
                string text = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                return text;
            }
        }

        [Fact]
        public void VatInvoiceShowsHeadPartiesLinesAndTotals()
        {
            using (new WorkFolder())
            {
                Invoices inv = WorkFolder.Invoice(1, 1, "SF", 10, new DateTime(2026, 3, 5), "UAB Ąžuolynas", "300000002");
                string text = PdfText(inv);
                Assert.Contains(Helper.GetInvoiceType(1)[1], text);
                Assert.Matches(@"Serija SF Nr\. 10", text);
                Assert.Contains("Sąskaitos data: " + inv.InDate.ToShortDateString(), text);
                Assert.Contains("Apmokėti iki: " + inv.InTermin.Value.ToShortDateString(), text);
                foreach (string s in new[] { "Pardavėjas", "Pirkėjas", "UAB Šilas", "UAB Ąžuolynas",
                    "Įmonės kodas: 300000001", "Įmonės kodas: 300000002", "PVM kodas: LT100000000017",
                    "PVM kodas: LT200000000019", "Adresas: Gedimino pr. 1, Vilnius", "Adresas: Laisvės al. 2, Kaunas",
                    "Bankas: Swedbank", "Banko sąskaitos Nr.: LT017300010000000001", "procentas",
                    "Žaliavų tiekimas", "Konsultacija", "Sąskaitą išrašė: Ona Ąžuolė", "Sąskaitą priėmė: Jonas" })
                {
                    Assert.Contains(s, text);
                }
                // Narrow last columns: "Suma Eur" and "Iš viso Eur" wrap after their first word.
                Assert.Matches(@"Kaina Eur\s+PVM\s+Suma Eur", text);
                // Net 100 plus 21 VAT gives 121; the optional " Eur" allows for wrapped labels,
                // and the (?m)^ anchor picks the VAT total row rather than the PVM column heading.
                Assert.Matches(@"Suma( Eur)?\s+" + Helper.doubleToPrice(100), text);
                Assert.Matches(@"(?m)^\s+PVM\s+" + Helper.doubleToPrice(21), text);
                Assert.Matches(@"Iš viso( Eur)?\s+" + Helper.doubleToPrice(121), text);
                Assert.Contains("Suma žodžiais: " + Helper.doubleToWord(121), text);
            }
        }

        [Fact]
        public void SellerWithoutVatGetsFiveColumnsAndOnlyTheGrandTotal()
        {
            using (new WorkFolder())
            {
                Invoices inv = WorkFolder.Invoice(2, 2, "SF", 11, new DateTime(2026, 3, 6), "UAB Pirkėjas", "300000003");
                // With the seller rebuilt from an empty argument, the asserts expect the VAT
                // column, the seller's VAT code and the VAT total row to vanish, leaving one "Suma
                // Eur" heading.
                inv.company = WorkFolder.Seller("");
                string text = PdfText(inv);
                Assert.Matches(@"Prekės paslaugos pavadinimas\s+Kiekis\s+Mato vienetas\s+Kaina Eur\s+Suma Eur\s*\n", text);
                Assert.DoesNotContain("PVM procentas", text);
                Assert.DoesNotContain("PVM kodas: LT1", text);
                Assert.Single(Regex.Matches(text, "Suma Eur"));
                Assert.DoesNotMatch(@"(?m)^\s*PVM\s+21,00", text);
                Assert.Matches(@"Iš viso Eur\s+121,00", text);
            }
        }

        [Fact]
        public void AmountsInWordsAndPrices()
        {
            Assert.Equal("du tūkstančiai penki šimtai keturiasdešimt penki Eur 00 ct", Helper.doubleToWord(2545));
            Assert.Equal("dvylika tūkstančių Eur 00 ct", Helper.doubleToWord(12000));
            Assert.Equal("vienas šimtas dvidešimt vienas Eur 00 ct", Helper.doubleToWord(121));
            System.Globalization.CultureInfo culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            foreach (string name in new[] { "lt-LT", "" })
            {
                // The empty name is the invariant culture, so the words for 121.5 are checked
                // under both a comma and a dot decimal separator.
                System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo(name);
                Assert.Equal("vienas šimtas dvidešimt vienas Eur 50 ct", Helper.doubleToWord(121.5));
            }
            System.Threading.Thread.CurrentThread.CurrentCulture = culture;
            // Prices come with two decimals and a comma separator, even below one.
            Assert.Equal("121,50", Helper.doubleToPrice(121.5));
            Assert.Equal("2545,00", Helper.doubleToPrice(2545));
            Assert.Equal("0,05", Helper.doubleToPrice(0.05));
        }
    }
}
