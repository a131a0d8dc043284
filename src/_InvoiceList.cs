/*
 * Lists invoices stored in per-month files and runs actions on the selected grid rows.
 * fillInvoices reads every month file between the two date pickers into inList, turns each invoice
 * into an InvoicesView row, and binds the rows that pass the day-range and search filters to the
 * grid. Copy, convert and remove map each selected row back to inList through the hidden Id in
 * cell 0. They then write the month file, and for new invoices the Company counters file, and call
 * fillInvoices again. PDF, print and the two XML exports read inList. Results and errors go to a
 * header label through ViewMsg, which timer1 clears.
 */
namespace rensanor
{
    using rensanor.Models;
    using rensanor.Service;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;

    public class _InvoiceList : UserControl
    {
        private IContainer components;
        private Label label1;
        private Panel panel1;
        private DataGridView gwInvoices;
        private Button btnRemove;
        private Button btnEdit;
        /// <summary>
        /// Started by ViewMsg and stopped on its first tick, which blanks the header message.
        /// </summary>
        private Timer timer1;
        private Button btnPdf;
        /// <summary>
        /// End of the shown range; its month bounds the files read and its day bounds the rows
        /// shown.
        /// </summary>
        private DateTimePicker tpInvoiceDateEnd;
        /// <summary>
        /// Start of the shown range; the first month file read is this picker's month.
        /// </summary>
        private DateTimePicker tpInvoiceDate;
        private Button btnPrint;
        private Button btnIsaf;
        private Button btnCopy;
        private UnderLineTextBox txtSearch;
        /// <summary>
        /// Hidden first column; every row handler reads Cells[0] as the invoice Id to find the
        /// matching Invoices and InvoicesView objects.
        /// </summary>
        private DataGridViewTextBoxColumn Id;
        /// <summary>
        /// Second column, holding the short type text; the click handler tests Cells[1] for ISF.
        /// </summary>
        private DataGridViewTextBoxColumn InType;
        private DataGridViewTextBoxColumn InSeria;
        private DataGridViewTextBoxColumn InNr;
        private DataGridViewTextBoxColumn InDate;
        private DataGridViewTextBoxColumn custName;
        private DataGridViewTextBoxColumn Code;
        private DataGridViewTextBoxColumn Sum;
        private DataGridViewTextBoxColumn Vat;
        private DataGridViewTextBoxColumn SumAndVat;
        private Button btnCentasxml;
        private TableLayoutPanel tableLayoutPanel1;
        private Button btnIsfToSf;
        /// <summary>
        /// Every invoice from each month file the date range touches, not only the rows shown;
        /// rebuilt by each fillInvoices call and used for lookups by Id and for exports.
        /// </summary>
        private List<Invoices> inList = new List<Invoices>();

        public _InvoiceList()
        {
            this.InitializeComponent();
            base.Dock = DockStyle.Fill;
            this.gwInvoices.AutoGenerateColumns = false;
            // Starts the range on the first day of the previous month, parsed by
            // Helper.TryDateNull from a year-month-1 string. The ValueChanged handler is already
            // wired in InitializeComponent, so this assignment may load the list once before the
            // explicit call below.
            this.tpInvoiceDate.Value = (Helper.TryDateNull(DateTime.Now.AddMonths(-1).Year.ToString() + " - " + DateTime.Now.AddMonths(-1).Month.ToString() + "-1")).Value;
            this.fillInvoices();
        }

        /// <summary>
        /// Duplicates each selected invoice as a new one dated now in the current month's file,
        /// with a fresh Id and number taken from the Company counters; the source invoice is left
        /// unchanged.
        /// </summary>
        private void btnCopy_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.gwInvoices.SelectedRows.Count == 0)
                {
                    this.ViewMsg(new InfoMsg
                    {
                        MsgText = "Pasirinkite įmonė",
                        messageTipe = MessageTipe.Alert
                    });
                }
                else
                {
                    // Company holds the numbering counters; a new Company with default values is
                    // used when its file does not exist yet.
                    string month = Helper.GetMonthDayFolder(0) + "Company";
                    Company company = new Company();
                    if (File.Exists(month))
                    {
                        company = ((Company)SaveGetFiles.GetFileobj<Company>(month));
                    }
                    List<InvoicesView> dataSource = (List<InvoicesView>)this.gwInvoices.DataSource;
                    foreach (DataGridViewRow row in this.gwInvoices.SelectedRows)
                    {
                        int num = (int)row.Cells[0].Value;
                        InvoicesView inView = dataSource.FirstOrDefault<InvoicesView>(it => it.Id == num);
                        string str2 = Helper.GetMonthDayFolder(4) + Helper.TryDateNull(inView.InDate).Value.Year.ToString() + "_" + Helper.TryDateNull(inView.InDate).Value.Month.ToString();
                        Invoices invoices = this.inList.FirstOrDefault<Invoices>(it => it.Id == num);
                        // The clone gets a new date, due date, number and Id below, while the
                        // source stays as it was in inList and in its file.
                        Invoices item = (Invoices)invoices.Clone();
                        item.InDate = DateTime.Now;
                        Invoices local2 = item;
                        DateTime? inTermin = item.InTermin;
                        // local2 is the same object as item, so the net effect is this: when both
                        // the original due date and the customer's Termin day count exist, the due
                        // date becomes now plus Termin days, otherwise it is cleared. Termin 14
                        // gives a due date 14 days after the copy is made.
                        DateTime? nullable3 = (inTermin.HasValue && invoices.customer.Termin.HasValue) ? (item.InTermin = new DateTime?(DateTime.Now.AddDays((double)invoices.customer.Termin.Value))) : null;
                        local2.InTermin = nullable3;
                        // Types 1 and 2 draw from the SF series and counter, every other type from
                        // the ISF ones. The clone takes the current value and the counter moves
                        // on: SfNumber 57 gives the copy 57 and stores 58.
                        if ((item.InType == 1) || (item.InType == 2))
                        {
                            item.InNr = company.SfNumber;
                            item.InSeria = company.SfSerija;
                            company.SfNumber++;
                        }
                        else
                        {
                            item.InNr = company.ISfNumber;
                            item.InSeria = company.ISfSerija;
                            company.ISfNumber++;
                        }
                        // inid is the running Id source and is increased before use, so inid 120
                        // gives the copy Id 121.
                        company.inid++;
                        item.Id = company.inid;
                        // Copies always go into the current month's file, whatever month the
                        // source came from.
                        string path = Helper.GetMonthDayFolder(4) + DateTime.Now.Year.ToString() + "_" + DateTime.Now.Month.ToString();
                        List<Invoices> file = SaveGetFiles.GetFile<Invoices>(path);
                        file.Add(item);
                        // The existing file was read into the list above before it is deleted, so
                        // rewriting keeps its earlier invoices plus the added one.
                        if (File.Exists(path))
                        {
                            File.Delete(path);
                        }
                        SaveGetFiles.SaveFile<Invoices>(file, path);
                        if (File.Exists(month))
                        {
                            File.Delete(month);
                        }
                        // Counters are saved after each row, so rows already written keep their
                        // numbers even if a later row throws.
                        SaveGetFiles.SaveFile<Company>(company, month);
                    }
                    // Reload so the new invoices appear when the current month is inside the
                    // picker range.
                    this.fillInvoices();
                }
            }
            catch (Exception exception)
            {
                Logging.LogWrite("btnRemove_Click invoice" + exception.Message);
                this.ViewMsg(new InfoMsg
                {
                    MsgText = exception.Message,
                    messageTipe = MessageTipe.Alert
                });
            }
        }

        /// <summary>
        /// Sends invoices with a product list and InType below 3 from every loaded month to
        /// ToXml.CreateCentasXml, together with the picker dates, and shows the returned message as
        /// it is. The search text plays no part, since inList is unfiltered.
        /// </summary>
        private void btnCentasxml_Click(object sender, EventArgs e)
        {
            InfoMsg msg = ToXml.CreateCentasXml(this.inList.Where<Invoices>(it => (it.productList != null) && (it.InType < 3)).ToList<Invoices>(), this.tpInvoiceDate.Value, this.tpInvoiceDateEnd.Value);
            this.ViewMsg(msg);
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            this.EditInvoice();
        }

        /// <summary>
        /// Same selection as the Centas export. Any result that is not an Alert is replaced with a
        /// fixed success message, so Info text from CreateIsaf is not shown.
        /// </summary>
        private void btnIsaf_Click(object sender, EventArgs e)
        {
            InfoMsg msg = ToXml.CreateIsaf(this.inList.Where<Invoices>(it => (it.productList != null) && (it.InType < 3)).ToList<Invoices>(), this.tpInvoiceDate.Value, this.tpInvoiceDateEnd.Value);
            if (msg.messageTipe != MessageTipe.Alert)
            {
                msg = new InfoMsg
                {
                    messageTipe = MessageTipe.Success,
                    MsgText = "Isaf išsaugota sėkmingai"
                };
            }
            this.ViewMsg(msg);
        }

        /// <summary>
        /// Same steps as btnCopy_Click, except that ISF types are mapped to SF types before
        /// numbering. The button is shown only when the first selected row's type text contains
        /// ISF.
        /// </summary>
        private void btnIsfToSf_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.gwInvoices.SelectedRows.Count == 0)
                {
                    this.ViewMsg(new InfoMsg
                    {
                        MsgText = "Pasirinkite sąskaita",
                        messageTipe = MessageTipe.Alert
                    });
                }
                else
                {
                    string month = Helper.GetMonthDayFolder(0) + "Company";
                    Company company = new Company();
                    if (File.Exists(month))
                    {
                        company = ((Company)SaveGetFiles.GetFileobj<Company>(month));
                    }
                    List<InvoicesView> dataSource = (List<InvoicesView>)this.gwInvoices.DataSource;
                    foreach (DataGridViewRow row in this.gwInvoices.SelectedRows)
                    {
                        int num = (int)row.Cells[0].Value;
                        InvoicesView inView = dataSource.FirstOrDefault<InvoicesView>(it => it.Id == num);
                        string str2 = Helper.GetMonthDayFolder(4) + Helper.TryDateNull(inView.InDate).Value.Year.ToString() + "_" + Helper.TryDateNull(inView.InDate).Value.Month.ToString();
                        Invoices invoices = this.inList.FirstOrDefault<Invoices>(it => it.Id == num);
                        Invoices item = (Invoices)invoices.Clone();
                        item.InDate = DateTime.Now;
                        Invoices local2 = item;
                        DateTime? inTermin = item.InTermin;
                        DateTime? nullable3 = (inTermin.HasValue && invoices.customer.Termin.HasValue) ? (item.InTermin = new DateTime?(DateTime.Now.AddDays((double)invoices.customer.Termin.Value))) : null;
                        local2.InTermin = nullable3;
                        // Mapping 3 to 1 and 4 to 2 comes before the numbering branch, so
                        // converted invoices draw from SfSerija and SfNumber; other types keep
                        // their value.
                        if (item.InType == 3)
                        {
                            item.InType = 1;
                        }
                        else if (item.InType == 4)
                        {
                            item.InType = 2;
                        }
                        if ((item.InType == 1) || (item.InType == 2))
                        {
                            item.InNr = company.SfNumber;
                            item.InSeria = company.SfSerija;
                            company.SfNumber++;
                        }
                        else
                        {
                            item.InNr = company.ISfNumber;
                            item.InSeria = company.ISfSerija;
                            company.ISfNumber++;
                        }
                        company.inid++;
                        item.Id = company.inid;
                        string path = Helper.GetMonthDayFolder(4) + DateTime.Now.Year.ToString() + "_" + DateTime.Now.Month.ToString();
                        List<Invoices> file = SaveGetFiles.GetFile<Invoices>(path);
                        file.Add(item);
                        if (File.Exists(path))
                        {
                            File.Delete(path);
                        }
                        SaveGetFiles.SaveFile<Invoices>(file, path);
                        if (File.Exists(month))
                        {
                            File.Delete(month);
                        }
                        SaveGetFiles.SaveFile<Company>(company, month);
                    }
                    this.fillInvoices();
                }
            }
            catch (Exception exception)
            {
                Logging.LogWrite("btnRemove_Click invoice" + exception.Message);
                this.ViewMsg(new InfoMsg
                {
                    MsgText = exception.Message,
                    messageTipe = MessageTipe.Alert
                });
            }
        }

        /// <summary>
        /// Asks for a file name for each selected invoice in turn and writes that invoice with
        /// ToPdf.SfPdf.
        /// </summary>
        private void btnPdf_Click(object sender, EventArgs e)
        {
            if (this.gwInvoices.SelectedRows.Count == 0)
            {
                this.ViewMsg(new InfoMsg
                {
                    MsgText = "Pasirinkite sąskaita",
                    messageTipe = MessageTipe.Alert
                });
            }
            else
            {
                // RestoreDirectory keeps the working folder current when the user saves elsewhere.
                SaveFileDialog dialog = new SaveFileDialog { RestoreDirectory = true };
                foreach (DataGridViewRow row in this.gwInvoices.SelectedRows)
                {
                    int num = (int)row.Cells[0].Value;
                    Invoices inv = this.inList.FirstOrDefault<Invoices>(it => it.Id == num);
                    // Rows whose Id is not found in inList are skipped without a message.
                    if (inv != null)
                    {
                        // Quote, backslash and slash in the customer name become underscores,
                        // followed by series, number and date. Customer A/B, series SF and number
                        // 12 give A_B_SF12_ followed by the date as yyyy_MM_dd.
                        dialog.FileName = inv.customer.Name.Replace('"', '_').Replace(@"\", "_").Replace("/", "_") + "_" + inv.InSeria + inv.InNr.ToString() + "_" + inv.InDate.ToString("yyyy_MM_dd");
                        dialog.DefaultExt = ".pdf";
                        // Cancelling any dialog ends the whole loop, so later selected invoices
                        // are not saved.
                        if (dialog.ShowDialog() != DialogResult.OK)
                        {
                            return;
                        }
                        ToPdf.SfPdf(dialog.FileName, inv);
                    }
                }
            }
        }

        /// <summary>
        /// Prints each selected invoice through its own WPF print dialog and Print.PrintSf.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            if (this.gwInvoices.SelectedRows.Count == 0)
            {
                this.ViewMsg(new InfoMsg
                {
                    MsgText = "Pasirinkite sąskaita",
                    messageTipe = MessageTipe.Alert
                });
            }
            else
            {
                foreach (DataGridViewRow row in this.gwInvoices.SelectedRows)
                {
                    int num = (int)row.Cells[0].Value;
                    Invoices invoice = this.inList.FirstOrDefault<Invoices>(it => it.Id == num);
                    if (invoice != null)
                    {
                        System.Windows.Controls.PrintDialog dialog = new System.Windows.Controls.PrintDialog();
                        bool? nullable = dialog.ShowDialog();
                        // ShowDialog returns a nullable bool; anything but true, including null,
                        // stops the loop for the remaining rows.
                        if (!((nullable.GetValueOrDefault() == true) && nullable.HasValue))
                        {
                            return;
                        }
                        Print.PrintSf(invoice, dialog);
                    }
                }
            }
        }

        /// <summary>
        /// Deletes each selected invoice by rewriting its month file without it, then reloads the
        /// grid.
        /// </summary>
        private void btnRemove_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.gwInvoices.SelectedRows.Count == 0)
                {
                    this.ViewMsg(new InfoMsg
                    {
                        MsgText = "Pasirinkite įmonė",
                        messageTipe = MessageTipe.Alert
                    });
                }
                else
                {
                    List<InvoicesView> dataSource = (List<InvoicesView>)this.gwInvoices.DataSource;
                    foreach (DataGridViewRow row in this.gwInvoices.SelectedRows)
                    {
                        int num = (int)row.Cells[0].Value;
                        InvoicesView inView = dataSource.FirstOrDefault<InvoicesView>(it => it.Id == num);
                        // The month file is located from the grid row's date string, parsed back
                        // through Helper.TryDateNull.
                        string path = Helper.GetMonthDayFolder(4) + Helper.TryDateNull(inView.InDate).Value.Year.ToString() + "_" + Helper.TryDateNull(inView.InDate).Value.Month.ToString();
                        Invoices invoices = this.inList.FirstOrDefault<Invoices>(it => it.Id == num);
                        // The month file is rewritten from the loaded invoices narrowed to the
                        // selected invoice's month. Otherwise invoices from other loaded months
                        // would be saved into this month's file.
                        this.inList.Remove(invoices);
                        // fillInvoices loads each month file whole, so this list holds every other
                        // invoice of that month and only the removed one drops out of the file.
                        List<Invoices> month = (from it in this.inList
                                       where it.InDate.Year == Helper.TryDateNull(inView.InDate).Value.Year && it.InDate.Month == Helper.TryDateNull(inView.InDate).Value.Month
                                       select it).ToList<Invoices>();
                        if (File.Exists(path))
                        {
                            File.Delete(path);
                        }
                        SaveGetFiles.SaveFile<Invoices>(month, path);
                    }
                    this.fillInvoices();
                }
            }
            catch (Exception exception)
            {
                Logging.LogWrite("btnRemove_Click invoice" + exception.Message);
                this.ViewMsg(new InfoMsg
                {
                    MsgText = exception.Message,
                    messageTipe = MessageTipe.Alert
                });
            }
        }

        /// <summary>
        /// Rebuilds inList and the grid from the month files the two pickers cover, then narrows
        /// the rows to the exact day range and the search text.
        /// </summary>
        public void fillInvoices()
        {
            this.inList = new List<Invoices>();
            try
            {
                // Inclusive month count between the pickers: a March start and May end give |0*12
                // + 3 - 5| + 1 = 3 files to read.
                int num = Math.Abs(((this.tpInvoiceDate.Value.Year - this.tpInvoiceDateEnd.Value.Year) * 12) + this.tpInvoiceDate.Value.Month - this.tpInvoiceDateEnd.Value.Month) + 1;
                // Folder of the month files. Names are year_month with the month not zero-padded,
                // so the third month ends in _3.
                string directoryName = Path.GetDirectoryName(Helper.GetMonthDayFolder(4));
                DateTime dateTime = this.tpInvoiceDate.Value;
                for (int i = 1; i <= num; i++)
                {
                    string fileName = dateTime.Year.ToString() + "_" + dateTime.Month.ToString();
                    // Exact file-name match in that folder; FirstOrDefault yields null when the
                    // month has no file, and that value is passed to GetFile unchanged.
                    string path = Directory.EnumerateFiles(directoryName, "*.*").FirstOrDefault<string>(it => Path.GetFileName(it) == fileName);
                    dateTime = dateTime.AddMonths(1);
                    this.inList.AddRange(SaveGetFiles.GetFile<Invoices>(path));
                }
                List<InvoicesView> source = new List<InvoicesView>();
                foreach (Invoices invoices in this.inList)
                {
                    // InDate becomes a short date string in the current culture, which the filter
                    // below parses back with DateTime.Parse. InType shows the value of the first
                    // pair from Helper.GetInvoiceShortType.
                    InvoicesView item = new InvoicesView
                    {
                        Id = invoices.Id,
                        Code = invoices.customer.Code,
                        custName = invoices.customer.Name,
                        InDate = invoices.InDate.ToShortDateString(),
                        InNr = invoices.InNr,
                        InSeria = invoices.InSeria,
                        InType = Helper.GetInvoiceShortType(invoices.InType).FirstOrDefault<KeyValuePair<int, string>>().Value,
                        Sum = invoices.Sum,
                        SumAndVat = invoices.SumAndVat,
                        Vat = invoices.Vat
                    };
                    source.Add(item);
                }
                // Whole months were loaded, so the day bounds are applied here. The search matches
                // name or code, ignoring case, and a blank or whitespace search keeps every row in
                // the range.
                this.gwInvoices.DataSource = (from it in source
                                              where DateTime.Parse(it.InDate).Date >= this.tpInvoiceDate.Value.Date && DateTime.Parse(it.InDate).Date <= tpInvoiceDateEnd.Value.Date && (it.custName.ToLower().Contains(this.txtSearch.Text.ToLower()) || it.Code.ToLower().Contains(this.txtSearch.Text.ToLower()) || string.IsNullOrWhiteSpace(this.txtSearch.Text))
                                              select it into it
                                              orderby it.InDate descending, it.InNr descending
                                              select it).ToList<InvoicesView>();
            }
            catch (Exception exception)
            {
                Logging.LogWrite("fillCustomer" + exception.Message);
                InfoMsg msg = new InfoMsg
                {
                    MsgText = exception.Message,
                    messageTipe = MessageTipe.Alert
                };
                this.ViewMsg(msg);
            }
        }

        private void gwCustomer_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            this.EditInvoice();
        }

        private void gwInvoices_CellContentDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            this.EditInvoice();
        }

        /// <summary>
        /// Shows the ISF-to-SF button only when the first selected row's type text in cell 1
        /// contains ISF; the break stops after that row.
        /// </summary>
        private void gwInvoices_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            foreach (DataGridViewRow item in this.gwInvoices.SelectedRows)
            {
                this.btnIsfToSf.Visible = item.Cells[1].Value.ToString().Contains("ISF");
                break;
            }
        }

        /// <summary>
        /// Every key release in the search box reloads the files and the grid.
        /// </summary>
        private void txtSearch_KeyUp(object sender, KeyEventArgs e)
        {
            this.fillInvoices();
        }

        private void tpInvoiceDate_ValueChanged(object sender, EventArgs e)
        {
            this.fillInvoices();
        }

        private void tpInvoiceDateEnd_ValueChanged(object sender, EventArgs e)
        {
            this.fillInvoices();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Opens InvoiceNew for the first selected row with a non-zero Id, passing its InvoicesView
        /// row, and reloads the list once the dialog closes. Only that one row is handled per call.
        /// </summary>
        private void EditInvoice()
        {
            try
            {
                if (this.gwInvoices.SelectedRows.Count == 0)
                {
                    this.ViewMsg(new InfoMsg
                    {
                        MsgText = "Pasirinkite sąskaita",
                        messageTipe = MessageTipe.Alert
                    });
                }
                else
                {
                    List<InvoicesView> dataSource = (List<InvoicesView>)this.gwInvoices.DataSource;
                    foreach (DataGridViewRow row in this.gwInvoices.SelectedRows)
                    {
                        int num = (int)row.Cells[0].Value;
                        if (num != 0)
                        {
                            new InvoiceNew(dataSource.FirstOrDefault<InvoicesView>(it => it.Id == num), null, null).ShowDialog();
                            this.fillInvoices();
                            return;
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                Logging.LogWrite("btnEdit_Click" + exception.Message);
                InfoMsg msg = new InfoMsg
                {
                    MsgText = exception.Message,
                    messageTipe = MessageTipe.Alert
                };
                this.ViewMsg(msg);
            }
        }

        /// <summary>
        /// Designer layout. Column order fixes the cell indexes the handlers use: Id is cell 0 and
        /// hidden, and InType is cell 1. The ISF-to-SF button starts hidden, and the event wiring
        /// here makes picker and search changes reload the list.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            DataGridViewCellStyle style = new DataGridViewCellStyle();
            DataGridViewCellStyle style2 = new DataGridViewCellStyle();
            DataGridViewCellStyle style3 = new DataGridViewCellStyle();
            DataGridViewCellStyle style4 = new DataGridViewCellStyle();
            this.label1 = new Label();
            this.panel1 = new Panel();
            this.txtSearch = new UnderLineTextBox();
            this.tpInvoiceDateEnd = new DateTimePicker();
            this.tpInvoiceDate = new DateTimePicker();
            this.gwInvoices = new DataGridView();
            this.Id = new DataGridViewTextBoxColumn();
            this.InType = new DataGridViewTextBoxColumn();
            this.InSeria = new DataGridViewTextBoxColumn();
            this.InNr = new DataGridViewTextBoxColumn();
            this.InDate = new DataGridViewTextBoxColumn();
            this.custName = new DataGridViewTextBoxColumn();
            this.Code = new DataGridViewTextBoxColumn();
            this.Sum = new DataGridViewTextBoxColumn();
            this.Vat = new DataGridViewTextBoxColumn();
            this.SumAndVat = new DataGridViewTextBoxColumn();
            this.timer1 = new Timer(this.components);
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.btnIsfToSf = new Button();
            this.btnRemove = new Button();
            this.btnEdit = new Button();
            this.btnCentasxml = new Button();
            this.btnIsaf = new Button();
            this.btnCopy = new Button();
            this.btnPrint = new Button();
            this.btnPdf = new Button();
            this.panel1.SuspendLayout();
            ((ISupportInitialize)this.gwInvoices).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            base.SuspendLayout();
            this.label1.AutoSize = true;
            this.label1.Font = new Font("Century Gothic", 12f);
            this.label1.ForeColor = Color.FromArgb(0xe5, 0x7e, 0x31);
            this.label1.ImeMode = ImeMode.NoControl;
            this.label1.Location = new Point(3, 8);
            this.label1.Name = "label1";
            this.label1.Size = new Size(72, 0x15);
            this.label1.TabIndex = 6;
            this.label1.Text = "Paieška:";
            this.panel1.BackColor = Color.FromArgb(0x29, 0x35, 0x41);
            this.panel1.Controls.Add(this.txtSearch);
            this.panel1.Controls.Add(this.tpInvoiceDateEnd);
            this.panel1.Controls.Add(this.tpInvoiceDate);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Dock = DockStyle.Top;
            this.panel1.Location = new Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(812, 40);
            this.panel1.TabIndex = 0x11;
            this.txtSearch.BorderStyle = BorderStyle.None;
            this.txtSearch.Location = new Point(0x237, 9);
            this.txtSearch.Name = "txtSearch";
            this.txtSearch.Size = new Size(0xe4, 0x14);
            this.txtSearch.TabIndex = 9;
            this.txtSearch.KeyUp += new KeyEventHandler(this.txtSearch_KeyUp);
            this.tpInvoiceDateEnd.Location = new Point(0x141, 7);
            this.tpInvoiceDateEnd.Name = "tpInvoiceDateEnd";
            this.tpInvoiceDateEnd.Size = new Size(240, 0x16);
            this.tpInvoiceDateEnd.TabIndex = 8;
            this.tpInvoiceDateEnd.ValueChanged += new EventHandler(this.tpInvoiceDateEnd_ValueChanged);
            this.tpInvoiceDate.Location = new Point(0x47, 8);
            this.tpInvoiceDate.Name = "tpInvoiceDate";
            this.tpInvoiceDate.Size = new Size(0xf6, 0x16);
            this.tpInvoiceDate.TabIndex = 7;
            this.tpInvoiceDate.ValueChanged += new EventHandler(this.tpInvoiceDate_ValueChanged);
            this.gwInvoices.AllowUserToAddRows = false;
            this.gwInvoices.AllowUserToDeleteRows = false;
            style.BackColor = Color.FromArgb(0xee, 0xee, 0xee);
            this.gwInvoices.AlternatingRowsDefaultCellStyle = style;
            this.gwInvoices.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.gwInvoices.BackgroundColor = Color.White;
            this.gwInvoices.BorderStyle = BorderStyle.None;
            this.gwInvoices.CellBorderStyle = DataGridViewCellBorderStyle.SingleHorizontal;
            this.gwInvoices.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            style2.Alignment = DataGridViewContentAlignment.MiddleLeft;
            style2.BackColor = Color.FromArgb(0xe5, 0x7e, 0x31);
            style2.Font = new Font("Century Gothic", 9f);
            style2.ForeColor = Color.White;
            style2.SelectionBackColor = Color.FromArgb(0xe5, 0x7e, 0x31);
            style2.SelectionForeColor = Color.White;
            style2.WrapMode = DataGridViewTriState.True;
            this.gwInvoices.ColumnHeadersDefaultCellStyle = style2;
            this.gwInvoices.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gwInvoices.Columns.AddRange(new DataGridViewColumn[] { this.Id, this.InType, this.InSeria, this.InNr, this.InDate, this.custName, this.Code, this.Sum, this.Vat, this.SumAndVat });
            style3.Alignment = DataGridViewContentAlignment.MiddleLeft;
            style3.BackColor = SystemColors.Window;
            style3.Font = new Font("Century Gothic", 9f);
            style3.ForeColor = Color.FromArgb(0x29, 0x35, 0x41);
            style3.Padding = new Padding(0, 4, 0, 4);
            style3.SelectionBackColor = Color.FromArgb(0xd9, 0xed, 0xf7);
            style3.SelectionForeColor = Color.FromArgb(0x31, 0x70, 0x8f);
            style3.WrapMode = DataGridViewTriState.False;
            this.gwInvoices.DefaultCellStyle = style3;
            this.gwInvoices.EnableHeadersVisualStyles = false;
            this.gwInvoices.GridColor = Color.White;
            this.gwInvoices.Location = new Point(2, 0x4e);
            this.gwInvoices.Margin = new Padding(3, 4, 3, 4);
            this.gwInvoices.Name = "gwInvoices";
            this.gwInvoices.ReadOnly = true;
            style4.Alignment = DataGridViewContentAlignment.MiddleLeft;
            style4.BackColor = Color.FromArgb(0xe5, 0x7e, 0x31);
            style4.Font = new Font("Century Gothic", 9f);
            style4.ForeColor = Color.White;
            style4.SelectionBackColor = Color.FromArgb(0xe5, 0x7e, 0x31);
            style4.SelectionForeColor = Color.White;
            style4.WrapMode = DataGridViewTriState.True;
            this.gwInvoices.RowHeadersDefaultCellStyle = style4;
            this.gwInvoices.RowTemplate.Height = 30;
            this.gwInvoices.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.gwInvoices.Size = new Size(0x327, 0x27e);
            this.gwInvoices.TabIndex = 0x12;
            this.gwInvoices.CellContentDoubleClick += new DataGridViewCellEventHandler(this.gwInvoices_CellContentDoubleClick);
            this.gwInvoices.CellMouseClick += new DataGridViewCellMouseEventHandler(this.gwInvoices_CellMouseClick);
            this.gwInvoices.CellMouseDoubleClick += new DataGridViewCellMouseEventHandler(this.gwCustomer_CellMouseDoubleClick);
            this.Id.DataPropertyName = "Id";
            this.Id.FillWeight = 50f;
            this.Id.HeaderText = "Id";
            this.Id.Name = "Id";
            this.Id.ReadOnly = true;
            this.Id.Visible = false;
            this.Id.Width = 5;
            this.InType.DataPropertyName = "InType";
            this.InType.HeaderText = "T";
            this.InType.Name = "InType";
            this.InType.ReadOnly = true;
            this.InType.Width = 30;
            this.InSeria.DataPropertyName = "InSeria";
            this.InSeria.HeaderText = "Serija";
            this.InSeria.Name = "InSeria";
            this.InSeria.ReadOnly = true;
            this.InSeria.Width = 40;
            this.InNr.DataPropertyName = "InNr";
            this.InNr.HeaderText = "Numeris";
            this.InNr.Name = "InNr";
            this.InNr.ReadOnly = true;
            this.InNr.Width = 60;
            this.InDate.DataPropertyName = "InDate";
            this.InDate.HeaderText = "Data";
            this.InDate.Name = "InDate";
            this.InDate.ReadOnly = true;
            this.custName.DataPropertyName = "custName";
            this.custName.HeaderText = "Gavėjas";
            this.custName.Name = "custName";
            this.custName.ReadOnly = true;
            this.custName.Width = 200;
            this.Code.DataPropertyName = "Code";
            this.Code.HeaderText = "Įmonės kodas";
            this.Code.Name = "Code";
            this.Code.ReadOnly = true;
            this.Code.Width = 90;
            this.Sum.DataPropertyName = "Sum";
            this.Sum.HeaderText = "Suma";
            this.Sum.Name = "Sum";
            this.Sum.ReadOnly = true;
            this.Sum.Width = 80;
            this.Vat.DataPropertyName = "Vat";
            this.Vat.HeaderText = "PVM";
            this.Vat.Name = "Vat";
            this.Vat.ReadOnly = true;
            this.Vat.Width = 80;
            this.SumAndVat.DataPropertyName = "SumAndVat";
            this.SumAndVat.HeaderText = "Iš viso";
            this.SumAndVat.Name = "SumAndVat";
            this.SumAndVat.ReadOnly = true;
            this.SumAndVat.Width = 80;
            this.timer1.Tick += new EventHandler(this.timer1_Tick);
            this.tableLayoutPanel1.ColumnCount = 8;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel1.Controls.Add(this.btnIsfToSf, 7, 0);
            this.tableLayoutPanel1.Controls.Add(this.btnRemove, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.btnEdit, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.btnCentasxml, 6, 0);
            this.tableLayoutPanel1.Controls.Add(this.btnIsaf, 5, 0);
            this.tableLayoutPanel1.Controls.Add(this.btnCopy, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.btnPrint, 4, 0);
            this.tableLayoutPanel1.Controls.Add(this.btnPdf, 3, 0);
            this.tableLayoutPanel1.Location = new Point(1, 0x27);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
            this.tableLayoutPanel1.Size = new Size(0x14d, 0x25);
            this.tableLayoutPanel1.TabIndex = 0x25;
            this.btnIsfToSf.BackColor = Color.FromArgb(0xe5, 0x7e, 0x31);
            this.btnIsfToSf.BackgroundImageLayout = ImageLayout.Zoom;
            this.btnIsfToSf.FlatAppearance.BorderColor = Color.FromArgb(0x29, 0x35, 0x41);
            this.btnIsfToSf.FlatStyle = FlatStyle.Flat;
            this.btnIsfToSf.Font = new Font("Century Gothic", 12f, FontStyle.Bold, GraphicsUnit.Point, 0xcc);
            this.btnIsfToSf.ForeColor = Color.White;
            this.btnIsfToSf.Image = Properties.Resources.isftosf;
            this.btnIsfToSf.ImeMode = ImeMode.NoControl;
            this.btnIsfToSf.Location = new Point(0x11f, 3);
            this.btnIsfToSf.Name = "btnIsfToSf";
            this.btnIsfToSf.Size = new Size(0x23, 0x1f);
            this.btnIsfToSf.TabIndex = 0x26;
            this.btnIsfToSf.UseVisualStyleBackColor = false;
            this.btnIsfToSf.Visible = false;
            this.btnIsfToSf.Click += new EventHandler(this.btnIsfToSf_Click);
            this.btnRemove.BackColor = Color.FromArgb(0xe5, 0x7e, 0x31);
            this.btnRemove.BackgroundImage = Properties.Resources.trash32;
            this.btnRemove.FlatAppearance.BorderColor = Color.FromArgb(0x29, 0x35, 0x41);
            this.btnRemove.FlatStyle = FlatStyle.Flat;
            this.btnRemove.Font = new Font("Century Gothic", 11f, FontStyle.Bold);
            this.btnRemove.ForeColor = Color.White;
            this.btnRemove.ImeMode = ImeMode.NoControl;
            this.btnRemove.Location = new Point(3, 3);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new Size(30, 0x1f);
            this.btnRemove.TabIndex = 30;
            this.btnRemove.UseVisualStyleBackColor = false;
            this.btnRemove.Click += new EventHandler(this.btnRemove_Click);
            this.btnEdit.BackColor = Color.FromArgb(0xe5, 0x7e, 0x31);
            this.btnEdit.BackgroundImage = Properties.Resources.Edit32;
            this.btnEdit.FlatAppearance.BorderColor = Color.FromArgb(0x29, 0x35, 0x41);
            this.btnEdit.FlatStyle = FlatStyle.Flat;
            this.btnEdit.Font = new Font("Century Gothic", 11f, FontStyle.Bold);
            this.btnEdit.ForeColor = Color.White;
            this.btnEdit.ImeMode = ImeMode.NoControl;
            this.btnEdit.Location = new Point(39, 3);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new Size(0x20, 0x1f);
            this.btnEdit.TabIndex = 0x1f;
            this.btnEdit.UseVisualStyleBackColor = false;
            this.btnEdit.Click += new EventHandler(this.btnEdit_Click);
            this.btnCentasxml.BackColor = Color.FromArgb(0xe5, 0x7e, 0x31);
            this.btnCentasxml.BackgroundImageLayout = ImageLayout.Zoom;
            this.btnCentasxml.FlatAppearance.BorderColor = Color.FromArgb(0x29, 0x35, 0x41);
            this.btnCentasxml.FlatStyle = FlatStyle.Flat;
            this.btnCentasxml.Font = new Font("Century Gothic", 12f, FontStyle.Bold, GraphicsUnit.Point, 0xcc);
            this.btnCentasxml.ForeColor = Color.White;
            this.btnCentasxml.Image = Properties.Resources.centas32;
            this.btnCentasxml.ImeMode = ImeMode.NoControl;
            this.btnCentasxml.Location = new Point(246, 3);
            this.btnCentasxml.Name = "btnCentasxml";
            this.btnCentasxml.Size = new Size(0x23, 0x1f);
            this.btnCentasxml.TabIndex = 0x24;
            this.btnCentasxml.UseVisualStyleBackColor = false;
            this.btnCentasxml.Click += new EventHandler(this.btnCentasxml_Click);
            this.btnIsaf.BackColor = Color.FromArgb(0xe5, 0x7e, 0x31);
            this.btnIsaf.BackgroundImageLayout = ImageLayout.Zoom;
            this.btnIsaf.FlatAppearance.BorderColor = Color.FromArgb(0x29, 0x35, 0x41);
            this.btnIsaf.FlatStyle = FlatStyle.Flat;
            this.btnIsaf.Font = new Font("Century Gothic", 12f, FontStyle.Bold, GraphicsUnit.Point, 0xcc);
            this.btnIsaf.ForeColor = Color.White;
            this.btnIsaf.Image = Properties.Resources.isaf32;
            this.btnIsaf.ImeMode = ImeMode.NoControl;
            this.btnIsaf.Location = new Point(0xcd, 3);
            this.btnIsaf.Name = "btnIsaf";
            this.btnIsaf.Size = new Size(0x23, 0x1f);
            this.btnIsaf.TabIndex = 0x22;
            this.btnIsaf.UseVisualStyleBackColor = false;
            this.btnIsaf.Click += new EventHandler(this.btnIsaf_Click);
            this.btnCopy.BackColor = Color.FromArgb(0xe5, 0x7e, 0x31);
            this.btnCopy.BackgroundImage = Properties.Resources.Copy32;
            this.btnCopy.BackgroundImageLayout = ImageLayout.Zoom;
            this.btnCopy.FlatAppearance.BorderColor = Color.FromArgb(0x29, 0x35, 0x41);
            this.btnCopy.FlatStyle = FlatStyle.Flat;
            this.btnCopy.Font = new Font("Century Gothic", 11f, FontStyle.Bold);
            this.btnCopy.ForeColor = Color.White;
            this.btnCopy.ImeMode = ImeMode.NoControl;
            this.btnCopy.Location = new Point(77, 3);
            this.btnCopy.Name = "btnCopy";
            this.btnCopy.Size = new Size(0x24, 0x1f);
            this.btnCopy.TabIndex = 0x23;
            this.btnCopy.UseVisualStyleBackColor = false;
            this.btnCopy.Click += new EventHandler(this.btnCopy_Click);
            this.btnPrint.BackColor = Color.FromArgb(0xe5, 0x7e, 0x31);
            this.btnPrint.BackgroundImage = Properties.Resources.printer32;
            this.btnPrint.BackgroundImageLayout = ImageLayout.Zoom;
            this.btnPrint.FlatAppearance.BorderColor = Color.FromArgb(0x29, 0x35, 0x41);
            this.btnPrint.FlatStyle = FlatStyle.Flat;
            this.btnPrint.Font = new Font("Century Gothic", 11f, FontStyle.Bold);
            this.btnPrint.ForeColor = Color.White;
            this.btnPrint.ImeMode = ImeMode.NoControl;
            this.btnPrint.Location = new Point(0xa3, 3);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new Size(0x24, 0x1f);
            this.btnPrint.TabIndex = 0x21;
            this.btnPrint.UseVisualStyleBackColor = false;
            this.btnPrint.Click += new EventHandler(this.btnPrint_Click);
            this.btnPdf.BackColor = Color.FromArgb(0xe5, 0x7e, 0x31);
            this.btnPdf.BackgroundImage = Properties.Resources.pdf32;
            this.btnPdf.BackgroundImageLayout = ImageLayout.Zoom;
            this.btnPdf.FlatAppearance.BorderColor = Color.FromArgb(0x29, 0x35, 0x41);
            this.btnPdf.FlatStyle = FlatStyle.Flat;
            this.btnPdf.Font = new Font("Century Gothic", 11f, FontStyle.Bold);
            this.btnPdf.ForeColor = Color.White;
            this.btnPdf.ImeMode = ImeMode.NoControl;
            this.btnPdf.Location = new Point(119, 3);
            this.btnPdf.Name = "btnPdf";
            this.btnPdf.Size = new Size(0x26, 0x1f);
            this.btnPdf.TabIndex = 0x20;
            this.btnPdf.UseVisualStyleBackColor = false;
            this.btnPdf.Click += new EventHandler(this.btnPdf_Click);
            base.AutoScaleDimensions = new SizeF(7f, 17f);
            base.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            base.Controls.Add(this.tableLayoutPanel1);
            base.Controls.Add(this.gwInvoices);
            base.Controls.Add(this.panel1);
            this.Font = new Font("Century Gothic", 9f);
            this.ForeColor = Color.FromArgb(0x29, 0x35, 0x41);
            base.Margin = new Padding(3, 4, 3, 4);
            base.Name = "_InvoiceList";
            base.Size = new Size(0x32c, 720);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((ISupportInitialize)this.gwInvoices).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            base.ResumeLayout(false);
        }

        /// <summary>
        /// Shows the message on the labelHeader control found anywhere on the top-level form.
        /// Success is green, Info is blue, and every other type, Alert included, is red.
        /// </summary>
        private void ViewMsg(InfoMsg msg)
        {
            Control[] controlArray = base.TopLevelControl.Controls.Find("labelHeader", true);
            if (controlArray != null)
            {
                Label label = (Label)controlArray[0];
                if (msg.messageTipe == MessageTipe.Success)
                {
                    label.ForeColor = Color.FromArgb(0xff, Color.Green);
                    label.Text = msg.MsgText;
                }
                else if (msg.messageTipe == MessageTipe.Info)
                {
                    label.ForeColor = Color.FromArgb(0xff, Color.Blue);
                    label.Text = msg.MsgText;
                }
                else
                {
                    label.ForeColor = Color.FromArgb(0xff, Color.Red);
                    label.Text = msg.MsgText;
                }
                // 0xbb8 is 3000 ms, so timer1 clears the message about three seconds later.
                this.timer1.Interval = 0xbb8;
                this.timer1.Enabled = true;
            }
        }

        /// <summary>
        /// Blanks the header label with a fully transparent color and stops the timer, so it fires
        /// once per ViewMsg call.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            Control[] controlArray = base.TopLevelControl.Controls.Find("labelHeader", true);
            if (controlArray != null)
            {
                Label label = (Label)controlArray[0];
                label.ForeColor = Color.FromArgb(0, Color.Red);
                label.Text = "";
            }
            this.timer1.Enabled = false;
        }
    }
}
