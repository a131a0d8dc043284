/*
 * Exports a list of invoices to one of two XML formats at a path the user picks in a save dialog,
 * and reports the outcome as an InfoMsg. CreateCentasXml maps each invoice and its product lines
 * into Root, Dokumentas and Eilute objects and writes them with XmlSerializer. CreateIsaf builds
 * an iSAF 1.2 document node by node, with a header from the saved Company settings, a customer
 * list and a sales invoice list, then saves it and reads the saved file back against the schema.
 * Validation errors reach the result through the static validationResult field, which CreateIsaf
 * seeds before reading and booksSettingsValidationEventHandler replaces on each error.
 */
using rensanor.Models;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace rensanor.Service
{
    class ToXml
    {
        /// <summary>
        /// Builds one Dokumentas per invoice, asks for a file name and serializes the Root there.
        /// Amounts are rounded to two places, written in the current culture and have any comma
        /// swapped for a point, so 12.346 becomes "12.35" in a comma culture. If the user cancels,
        /// the InfoMsg created at the start is returned; any exception along the way becomes an
        /// Alert carrying the exception's message.
        /// </summary>
        public static InfoMsg CreateCentasXml(List<Invoices> inv, DateTime StartDate, DateTime EndDate)
        {
            InfoMsg result = new InfoMsg();
            try
            {
                Root bk = new Root();
                if (inv.Count > 0)
                {

                    
                    List<Dokumentas> doklist = new List<Dokumentas>();

                    foreach (Invoices item in inv)
                    {
                        // Whichever of the service and product line totals is larger picks the
                        // document's income account. Services above products use incomeAccount,
                        // while equal totals or more products use incomeAccountService; for
                        // example, services 300 and products 200 give incomeAccount.
                        decimal? sumService = item.productList.Where(x => x.IsService == true).Sum(x => x.Sum);
                        decimal? sumProduct = item.productList.Where(x => x.IsService != true).Sum(x => x.Sum);
                        int pajamos = item.company.incomeAccountService;
                        if (sumService > sumProduct)
                        {
                            pajamos = item.company.incomeAccount;
                        }

                        List<Eilute> detelist = new List<Eilute>();
                        foreach (Servicep prodserv in item.productList)
                        {
                            // Each line carries its own income account by the same split as the
                            // document: service lines get incomeAccount and other lines get
                            // incomeAccountService. Price, count and VAT percent are rounded to
                            // two places.
                            Eilute d3 = new Eilute
                            {
                                Kodas = prodserv.ProductCode,
                                Kaina =
                              Math.Round(prodserv.Price, 2).ToString().Replace(",", "."),
                                Kiekis = Math.Round(prodserv.Count, 2).ToString().Replace(",", "."),
                                Matovnt = prodserv.Unit,
                                Pavadinimas = prodserv.ProductName,
                                Pvmtar = Math.Round(prodserv.VatPercent, 2).ToString().Replace(",", "."),
                                Sask_pajamos = prodserv.IsService != true ? item.company.incomeAccountService.ToString() : item.company.incomeAccount.ToString()
                            };
                            detelist.Add(d3);
                        }

                        // Optional fields have fixed fallbacks: no payment term gives an empty
                        // Apmok_iki, no SumAndVat puts the net sum in Dok_suma, no esType or
                        // primeCost gives "0", and no Vat gives an empty Pvm_suma. Dates use
                        // yyyy.MM.dd, Dok_num joins series and number so AB and 15 give AB15, and
                        // double quotes in the buyer name become spaces. The Intrs_ fields and
                        // Isaf are always empty.
                        Dokumentas d2 = new Dokumentas
                        {
                            Apmok_iki = item.InTermin == null ? "" : item.InTermin.Value.ToString("yyyy.MM.dd"),
                            Bepvm_suma = Math.Round(item.Sum, 2).ToString().Replace(",", "."),
                            Data = item.InDate.ToString("yyyy.MM.dd"),
                            Dok_num = item.InSeria + item.InNr.ToString(),
                            Dok_suma = item.SumAndVat == null ? Math.Round(item.Sum, 2).ToString().Replace(",", ".") : Math.Round(item.SumAndVat.Value, 2).ToString().Replace(",", "."),
                            Eilute = detelist,
                            Email = item.customer.Email,
                            Estipas = item.customer.esType == null ? "0" : item.customer.esType.Value.ToString(),
                            Grupe = item.customer.Group,
                            Im_kodas = item.customer.Code,
                            Israse_asmuo = item.customer.Sign,
                            Pirkejas = item.customer.Name.Replace("\"", " "),
                            Pvm_kodas = item.customer.Vat,
                            Pvm_suma = item.Vat == null ? "" : Math.Round(item.Vat.Value, 2).ToString().Replace(",", "."),
                            Salis = item.customer.Country,
                            Sask_moketpvm = item.company.VATpayableAccount.ToString(),
                            Sask_pajamos = pajamos.ToString(),
                            Sask_pirkskol = item.company.buyersDebtAccount.ToString(),
                            Savikaina = item.primeCost == null ? "0" : Math.Round(item.primeCost.Value, 2).ToString().Replace(",", "."),
                            Intrs_apskritis = "",
                            Intrs_eusalis = "",
                            Intrs_pristsal = "",
                            Intrs_sandoris = "",
                            Intrs_transprusis = "",
                            Isaf = "",
                            Adresas = item.customer.Address
                        };
                        doklist.Add(d2);
                    }
                    // Root is replaced only when there is at least one invoice; with none, bk
                    // stays the empty Root created above.
                    bk = new Root
                    {
                        Dokumentas = doklist
                    };
                }


                // This is the WinForms dialog, so its result is compared with DialogResult.OK. The
                // suggested name joins the first invoice's company name, with quotes turned into
                // underscores, and both dates as yyyy_MM_dd.
                SaveFileDialog dlg = new SaveFileDialog
                {
                    RestoreDirectory = true,
                    FileName = "centas_"+inv.FirstOrDefault().company.Name.Replace("\"", "_")+"_" + StartDate.ToString("yyyy_MM_dd") + "_" + EndDate.ToString("yyyy_MM_dd"),
                    DefaultExt = ".xml",
                    Filter = "Text documents (.xml)|*.xml"
                };

                if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {

                    // XmlSerializer writes Root using the element names its class defines;
                    // File.Create overwrites any file already at that path.
                    XmlSerializer xsSubmit = new XmlSerializer(typeof(Root));
                    FileStream fs = File.Create(dlg.FileName);
                    xsSubmit.Serialize(fs, bk);
                    fs.Close();

                    result = new InfoMsg
                    {
                        messageTipe = MessageTipe.Success,
                        MsgText = "Failas sukurtas sėkmingai"
                    };
                }
            }
            catch (Exception ex)
            {
                // Errors from building the data, showing the dialog or writing the file all land
                // here, and the exception text becomes the message.
                result = new InfoMsg
                {
                    messageTipe = MessageTipe.Alert,
                    MsgText = ex.Message
                };
            }
            return result;
        }


        /// require System.Xml
        public static InfoMsg CreateIsaf(List<Invoices> inv, DateTime StartDate, DateTime EndDate)
        {
            // Switches the current thread to lt-LT before any formatting; the short dates and
            // decimal strings below use it, and the switch stays on the thread after this method
            // returns. lt-LT writes decimals with a comma, which is why the amounts below replace
            // it with a point.
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("lt-LT");
            InfoMsg result = new InfoMsg();
            // An empty list returns the fresh InfoMsg at once, with no dialog and no file.
            if (inv.Count > 0)
            {

                // The start and end dates, in the lt-LT short date pattern, go both into
                // SelectionCriteria and into the suggested file name.
                string sstart = StartDate.ToShortDateString();
                string send = EndDate.ToShortDateString();
                XmlDeclaration xmldecl;
                XmlDocument xmlDoc = new XmlDocument();
                // The document has no root yet, so DocumentElement is null and InsertBefore with a
                // null reference places the declaration as the only child; the root appended next
                // follows it.
                xmldecl = xmlDoc.CreateXmlDeclaration("1.0", "UTF-8", null);
                XmlElement first = xmlDoc.DocumentElement;
                xmlDoc.InsertBefore(xmldecl, first);
                XmlElement iSAFFile = (XmlElement)xmlDoc.AppendChild(xmlDoc.CreateElement("iSAFFile"));
                // The root declares the iSAF namespace that the schema check below targets, along
                // with the XMLSchema-instance prefix.
                iSAFFile.SetAttribute("xmlns", "http://www.vmi.lt/cms/imas/isaf");
                iSAFFile.SetAttribute("xmlns:xsi", "http://www.w3.org/2001/XMLSchema-instance");
                string version = System.Windows.Forms.Application.ProductVersion;
                // The company saved in the Settings folder, which variant 0 selects, supplies the
                // software company name and registration number in the header.
                Company litigy = Service.SaveGetFiles.GetFileobj<Company>(Helper.GetMonthDayFolder(0) + "Company");
                XmlNode fd = iSAFFile.AppendChild(xmlDoc.CreateElement("Header")).AppendChild(xmlDoc.CreateElement("FileDescription"));
                // FileVersion iSAF1.2 matches the isaf_1.2.xsd schema used for validation;
                // DataType P, one part and part number PAGR are the same for every file.
                fd.AppendChild(xmlDoc.CreateElement("FileVersion")).InnerText = "iSAF1.2";
                // FileDateCreated is the local time when the document is built.
                fd.AppendChild(xmlDoc.CreateElement("FileDateCreated")).InnerText = DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss");
                fd.AppendChild(xmlDoc.CreateElement("DataType")).InnerText = "P";
                fd.AppendChild(xmlDoc.CreateElement("SoftwareCompanyName")).InnerText = litigy.Name;
                fd.AppendChild(xmlDoc.CreateElement("SoftwareName")).InnerText = "RENSANOR";
                fd.AppendChild(xmlDoc.CreateElement("SoftwareVersion")).InnerText = string.Format("Version {0}", version);
                fd.AppendChild(xmlDoc.CreateElement("RegistrationNumber")).InnerText = litigy.Code;
                fd.AppendChild(xmlDoc.CreateElement("NumberOfParts")).InnerText = "1";
                fd.AppendChild(xmlDoc.CreateElement("PartNumber")).InnerText = "PAGR";
                XmlNode sc = fd.AppendChild(xmlDoc.CreateElement("SelectionCriteria"));
                sc.AppendChild(xmlDoc.CreateElement("SelectionStartDate")).InnerText = sstart;
                sc.AppendChild(xmlDoc.CreateElement("SelectionEndDate")).InnerText = send;
                XmlNode mf = iSAFFile.AppendChild(xmlDoc.CreateElement("MasterFiles"));

                //customers
                if (inv.Count() > 0)
                {
                    // One Customer element is written per invoice, so a customer with three
                    // invoices is listed three times. Invoices without a customer are skipped.
                    XmlNode cs = mf.AppendChild(xmlDoc.CreateElement("Customers"));

                    foreach (Invoices invx in inv.Where(it => it.customer != null))
                    {
                        if (!string.IsNullOrWhiteSpace(invx.customer.CountryCode))
                        {
                            XmlNode c = cs.AppendChild(xmlDoc.CreateElement("Customer"));
                            c.AppendChild(xmlDoc.CreateElement("CustomerID")).InnerText = invx.customer.Code.Trim();
                            c.AppendChild(xmlDoc.CreateElement("VATRegistrationNumber")).InnerText = invx.customer.Vat.Trim();
                            c.AppendChild(xmlDoc.CreateElement("RegistrationNumber")).InnerText = invx.customer.Code.Trim();
                            c.AppendChild(xmlDoc.CreateElement("Country")).InnerText = invx.customer.CountryCode.ToUpper().ToString().Trim();
                            c.AppendChild(xmlDoc.CreateElement("Name")).InnerText = invx.customer.Name.Trim();
                        }
                        else
                        {
                            // A customer without a country code is logged and left out, and result
                            // becomes an Alert, but the loop goes on. Validation below starts from
                            // that Alert, so it is returned whether the user saves or cancels,
                            // unless the catch replaces it.
                            Logging.LogWrite("Nėra šalies kodo : įmonė" + invx.customer.Name + "į isaf neįtraukta ");
                            result = new InfoMsg
                            {
                                messageTipe = MessageTipe.Alert,
                                MsgText = "Formuojant isaf įvyko klaida, detaliai galite pasižiūrėti log faile" + Helper.GetMonthDayFolder((int)Klasif.folderVariant.Log)
                            };
                        }
                    }
                }

                XmlNode sd = iSAFFile.AppendChild(xmlDoc.CreateElement("SourceDocuments"));

                if (inv.Count() > 0)
                {
                    XmlNode sinv = sd.AppendChild(xmlDoc.CreateElement("SalesInvoices"));
                    // Invoices are written in date order with the same skip rule as the customer
                    // list, so each written invoice has its customer listed above.
                    foreach (Invoices invoice in inv.OrderBy(it => it.InDate))
                    {
                        if (invoice.customer == null || string.IsNullOrWhiteSpace(invoice.customer.CountryCode))
                        {
                            continue;
                        }
                        XmlNode sdinv = sinv.AppendChild(xmlDoc.CreateElement("Invoice"));
                        // InvoiceNo joins the trimmed series and the number, so AB and 15 give
                        // AB15.
                        sdinv.AppendChild(xmlDoc.CreateElement("InvoiceNo")).InnerText = invoice.InSeria.Trim() +
                            invoice.InNr.ToString();
                        XmlNode inc = sdinv.AppendChild(xmlDoc.CreateElement("CustomerInfo"));
                        inc.AppendChild(xmlDoc.CreateElement("CustomerID")).InnerText = invoice.customer.Code.ToString().Trim();
                        inc.AppendChild(xmlDoc.CreateElement("VATRegistrationNumber")).InnerText = invoice.customer.Vat.Trim();
                        inc.AppendChild(xmlDoc.CreateElement("RegistrationNumber")).InnerText = invoice.customer.Code.Trim();
                        inc.AppendChild(xmlDoc.CreateElement("Country")).InnerText = invoice.customer.CountryCode.Trim();
                        inc.AppendChild(xmlDoc.CreateElement("Name")).InnerText = invoice.customer.Name.ToString().Trim();
                        sdinv.AppendChild(xmlDoc.CreateElement("InvoiceDate")).InnerText = invoice.InDate.ToString("yyyy-MM-dd");
                        // Every invoice is written as type SF with tax code PVM1 at 21 percent and
                        // with its invoice date as the VAT point date. SpecialTaxation and
                        // References are written as empty elements.
                        sdinv.AppendChild(xmlDoc.CreateElement("InvoiceType")).InnerText = "SF";
                        sdinv.AppendChild(xmlDoc.CreateElement("SpecialTaxation"));
                        sdinv.AppendChild(xmlDoc.CreateElement("References"));
                        sdinv.AppendChild(xmlDoc.CreateElement("VATPointDate")).InnerText = invoice.InDate.ToString("yyyy-MM-dd");
                        XmlNode doctotals = sdinv.AppendChild(xmlDoc.CreateElement("DocumentTotals"));
                        XmlNode doctotal = doctotals.AppendChild(xmlDoc.CreateElement("DocumentTotal"));
                        // TaxableValue is the net Sum rounded to two places, with the lt-LT comma
                        // swapped for a point, so 100.456 becomes "100,46" and then "100.46".
                        doctotal.AppendChild(xmlDoc.CreateElement("TaxableValue")).InnerText = Math.Round(invoice.Sum, 2).ToString().Replace(",", ".").Trim();
                        doctotal.AppendChild(xmlDoc.CreateElement("TaxCode")).InnerText = "PVM1";
                        doctotal.AppendChild(xmlDoc.CreateElement("TaxPercentage")).InnerText = "21";
                        // An invoice without a Vat value is reported with a VAT amount of 0.
                        doctotal.AppendChild(xmlDoc.CreateElement("Amount")).InnerText = Math.Round(invoice.Vat.GetValueOrDefault(),2).ToString().Replace(",", ".").Trim(); 
                        doctotal.AppendChild(xmlDoc.CreateElement("VATPointDate2")).InnerText = invoice.InDate.ToString("yyyy-MM-dd");
                    }
                }

                // The dialog is the WPF one, so ShowDialog returns bool?. Only an explicit true
                // saves the file. RestoreDirectory keeps the working folder current, so the schema
                // path below still resolves after the user saves to another folder.
                Microsoft.Win32.SaveFileDialog dlg = new Microsoft.Win32.SaveFileDialog
                {
                    RestoreDirectory = true,
                    FileName = "isaf_"+inv.FirstOrDefault().company.Name.Replace("\"", "_") + "_" + sstart + "_" + send,
                    DefaultExt = ".xml",
                    Filter = "Text documents (.xml)|*.xml"
                };

                if (dlg.ShowDialog() == true)
                {
                    string path = dlg.FileName;
                    // XmlDocument.Save writes the UTF-8 declaration given above and replaces any
                    // file already at the path.
                    xmlDoc.Save(path);

                    string file_schema = Environment.CurrentDirectory + @"\Shemas\isaf_1.2.xsd";
                    XmlReaderSettings settings = new XmlReaderSettings();
                    // Reading to the end triggers validation. Because a handler is attached,
                    // schema errors go to the handler instead of throwing; it logs them and turns
                    // validationResult into an Alert. The catch sees failures such as a missing
                    // schema or unreadable XML.
                    validationResult = result;
                    try
                    {
                        settings.Schemas.Add(@"http://www.vmi.lt/cms/imas/isaf", file_schema);
                        settings.ValidationType = ValidationType.Schema;
                        // settings is created anew on each call, so handler subscriptions do not
                        // pile up across exports.
                        settings.ValidationEventHandler += new System.Xml.Schema.ValidationEventHandler(booksSettingsValidationEventHandler);
                        using (XmlReader reader = XmlReader.Create(path, settings))
                        {
                            while (reader.Read()) { }
                        }
                        // This method never sets a success message, so a clean validation returns
                        // the InfoMsg from the start, or the missing country code Alert if one was
                        // raised.
                        result = validationResult;
                    }
                    catch (Exception ex)
                    {
                        // The error is logged with an isaf prefix, and the Alert points the user
                        // to the log folder path.
                        Logging.LogWrite("isaf " + ex.Message);
                        result = new InfoMsg
                        {
                            messageTipe = MessageTipe.Alert,
                            MsgText = "Formuojant isaf įvyko klaida, detaliai galite pasižiūrėti log faile" + Helper.GetMonthDayFolder((int)Klasif.folderVariant.Log)
                        };
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Seeded from result just before validation and read back after it. Because it is static,
        /// it is shared by every call of CreateIsaf.
        /// </summary>
        private static InfoMsg validationResult;

        /// <summary>
        /// Logs each warning and error. An error also makes validationResult, which CreateIsaf
        /// returns, an Alert, so a file with schema errors is not reported as done.
        /// </summary>
        private static void booksSettingsValidationEventHandler(object sender, ValidationEventArgs e)
        {
            // Warnings are only logged and leave the result unchanged.
            if (e.Severity == XmlSeverityType.Warning)
            {
                Logging.LogWrite("WARNING: isaf " + e.Message.ToString());
            }
            else if (e.Severity == XmlSeverityType.Error)
            {
                // Each error logs its message and replaces validationResult with the same Alert,
                // so several errors still produce one message.
                Logging.LogWrite("ERROR" + e.Message.ToString());
                validationResult = new InfoMsg
                {
                    messageTipe = MessageTipe.Alert,
                    MsgText = "Formuojant isaf įvyko klaida, detaliai galite pasižiūrėti log faile" + Helper.GetMonthDayFolder((int)Klasif.folderVariant.Log)
                };
            }
        }
    }
}
