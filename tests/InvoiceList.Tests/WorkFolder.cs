/*
 * Gives each test its own empty temporary folder as the current directory, so the program's JSON
 * files are saved to and read from there. Helpers build sample sellers and invoices and write them
 * through SaveGetFiles under paths made by Helper.GetMonthDayFolder. Dispose restores the previous
 * directory and then deletes the folder. The current directory is shared by the whole process, so
 * the assembly attribute runs tests one at a time.
 */
using rensanor.Models;
using rensanor.Service;
using System;
using System.Collections.Generic;
using System.IO;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace InvoiceList.Tests
{
    /// <summary>
    /// A temporary working folder made the current directory, with the program's own JSON files
    /// written into it through SaveGetFiles.
    /// </summary>
    public sealed class WorkFolder : IDisposable
    {
        /// <summary>
        /// Field initializers run before the constructor body, so this holds the directory in use
        /// before the switch.
        /// </summary>
        private readonly string old = Environment.CurrentDirectory;
        /// <summary>
        /// The "N" format is 32 hex digits without hyphens, so each instance gets a distinct folder
        /// name.
        /// </summary>
        public readonly string Dir = Path.Combine(Path.GetTempPath(), "inv_" + Guid.NewGuid().ToString("N"));

        public WorkFolder()
        {
            Directory.CreateDirectory(Dir);
            Environment.CurrentDirectory = Dir;
        }

        public static string CompanyFile { get { return Helper.GetMonthDayFolder(0) + "Company"; } }

        public static string MonthFile(DateTime date)
        {
            // The month is not zero-padded, so month 3 ends in "_3", not "_03".
            return Helper.GetMonthDayFolder(4) + date.Year + "_" + date.Month;
        }

        public static Company Seller(string vat = "LT100000000017")
        {
            return new Company
            {
                Name = "UAB Šilas", Code = "300000001", Vat = vat, Address = "Gedimino pr. 1, Vilnius",
                Bank = "Swedbank", Account = "LT017300010000000001", Sign = "Ona Ąžuolė",
                SfSerija = "SF", SfNumber = 10, ISfSerija = "ISF", ISfNumber = 5, inid = 100,
                incomeAccount = 5001, incomeAccountService = 5002, buyersDebtAccount = 2410, VATpayableAccount = 4492
            };
        }

        public static Invoices Invoice(int id, int type, string seria, int nr, DateTime date, string buyer, string code)
        {
            // Line sums 60 + 40 equal Sum 100, and 21% VAT gives 21. The due date is 14 days out,
            // matching the customer's Termin.
            return new Invoices
            {
                Id = id, InType = type, InSeria = seria, InNr = nr, InDate = date, InTermin = date.AddDays(14),
                Sum = 100m, Vat = 21m, SumAndVat = 121m, primeCost = 40m, company = Seller(),
                customer = new Customer { Name = buyer, Code = code, Vat = "LT200000000019", Address = "Laisvės al. 2, Kaunas", Termin = 14, CountryCode = "LT", Sign = "Jonas" },
                productList = new List<Servicep>
                {
                    new Servicep { Id = 1, ProductCode = "P1", ProductName = "Žaliavų tiekimas", Count = 2, Unit = "vnt", Price = 30m, VatPercent = 21, Sum = 60m, primeCost = 10m, IsService = false },
                    new Servicep { Id = 2, ProductCode = "S1", ProductName = "Konsultacija", Count = 1, Unit = "val", Price = 40m, VatPercent = 21, Sum = 40m, primeCost = 20m, IsService = true }
                }
            };
        }

        public static void SaveCompany(Company company)
        {
            SaveGetFiles.SaveFile<Company>(company, CompanyFile);
        }

        public static void SaveMonth(DateTime date, params Invoices[] invoices)
        {
            // With no invoices, an empty list is saved.
            SaveGetFiles.SaveFile<Invoices>(new List<Invoices>(invoices), MonthFile(date));
        }

        public void Dispose()
        {
            // Leaves the folder before deleting it, because deleting the current directory can
            // fail. A failed delete is ignored so cleanup never fails a test.
            Environment.CurrentDirectory = old;
            try { Directory.Delete(Dir, true); } catch (IOException) { }
        }
    }
}
