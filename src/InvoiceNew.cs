/*
 * Loads one invoice by Id from the month file picked by the list row's date, shows its fields and
 * product lines, and on save copies them back into the same Invoices object. Saving also
 * recomputes line sums and invoice totals, then writes the invoice into the month file of the date
 * now entered. oldPath is the state shared between loading and saving: when the month has changed,
 * the invoice is first removed from that file. Grid cells are read and written through
 * ProductCells casts, so that enum's values must match the column order built in
 * InitializeComponent.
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

    /// <summary>
    /// Edits one invoice of a month file: type, series, number, dates, buyer and product lines.
    /// Saving recomputes the totals and writes the invoice back into the month file of its date.
    /// </summary>
    public class InvoiceNew : Form
    {
        private IContainer components;
        private Panel panel1;
        private Label labelTitle;
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private Label label5;
        private Label label6;
        private Label label7;
        private ComboBox cbType;
        private TextBox txtSeria;
        private TextBox txtNr;
        private TextBox txtDate;
        private TextBox txtTermin;
        private TextBox txtBuyer;
        private TextBox txtCode;
        private DataGridView gwProducts;
        private Label labelMsg;
        private Button btnSave;
        /// <summary>
        /// The invoice read from the month file, and that file's path (the month of the list row).
        /// </summary>
        private Invoices invoice;
        /// <summary>
        /// The file the invoice was last read from or written to; save compares the new month's
        /// path with it to decide whether the old file must lose the invoice.
        /// </summary>
        private string oldPath;

        /// <summary>
        /// The two trailing parameters are passed as null by the invoice list and are not used.
        /// </summary>
        public InvoiceNew(InvoicesView view, Invoices newInvoice, Customer customer)
        {
            this.InitializeComponent();
            // Combo index k holds the title for type value PvmInvoice + k, while fillForm and
            // btnSave_Click map InType to index by subtracting 1, so the two agree only while
            // PvmInvoice is 1.
            for (int i = (int)InvoiceTipe.PvmInvoice; i <= (int)InvoiceTipe.PvmAdvancedInvoice; i++)
            {
                this.cbType.Items.Add(Helper.GetInvoiceType(i)[1]);
            }
            try
            {
                // If the row date gives no value, .Value throws and the catch below disables
                // saving. The month suffix is Year_Month with no padding, so month 3 gives "_3",
                // not "_03".
                DateTime date = Helper.TryDateNull(view.InDate).Value;
                this.oldPath = Helper.GetMonthDayFolder(4) + date.Year.ToString() + "_" + date.Month.ToString();
                // FirstOrDefault gives null when no invoice in that month file has the row's Id,
                // which the next branch reports.
                this.invoice = SaveGetFiles.GetFile<Invoices>(this.oldPath).FirstOrDefault<Invoices>(it => it.Id == view.Id);
                if (this.invoice == null)
                {
                    this.ShowMsg("Sąskaita nerasta");
                    this.btnSave.Enabled = false;
                    return;
                }
                this.fillForm();
            }
            catch (Exception exception)
            {
                Logging.LogWrite("InvoiceNew load " + exception.Message);
                this.ShowMsg(exception.Message);
                this.btnSave.Enabled = false;
            }
        }

        private void fillForm()
        {
            // An InType outside 1..item count leaves nothing selected, and a later save stores
            // SelectedIndex -1 + 1 = 0.
            if (this.invoice.InType >= 1 && this.invoice.InType <= this.cbType.Items.Count)
            {
                this.cbType.SelectedIndex = this.invoice.InType - 1;
            }
            this.txtSeria.Text = this.invoice.InSeria;
            this.txtNr.Text = this.invoice.InNr.ToString();
            this.txtDate.Text = this.invoice.InDate.ToShortDateString();
            this.txtTermin.Text = this.invoice.InTermin.HasValue ? this.invoice.InTermin.Value.ToShortDateString() : "";
            this.txtBuyer.Text = this.invoice.customer.Name;
            this.txtCode.Text = this.invoice.customer.Code;
            // A null product list shows an empty grid.
            foreach (Servicep p in this.invoice.productList ?? new List<Servicep>())
            {
                // The cells follow ProductCells; the row keeps its line for the fields not shown.
                int n = this.gwProducts.Rows.Add(p.Id, p.ProductCode, p.ProductName, p.Count, p.Unit, p.Price, p.VatPercent, p.Sum, p.primeCost);
                // Rows.Add returns the new row's index, used here to attach the line object
                // itself.
                this.gwProducts.Rows[n].Tag = p;
            }
        }

        /// <summary>
        /// A null cell value gives an empty string from Convert.ToString, which the Helper parsers
        /// then receive.
        /// </summary>
        private static string Cell(DataGridViewRow row, ProductCells cell)
        {
            return Convert.ToString(row.Cells[(int)cell].Value);
        }

        private void gwProducts_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            DataGridViewRow row = this.gwProducts.Rows[e.RowIndex];
            // Runs after any cell in the row is edited, not only Count or Price; for example,
            // Count 2.5 and Price 4 give 10 in the read-only Sum cell.
            row.Cells[(int)ProductCells.Sum].Value = Helper.TryDecimal(Cell(row, ProductCells.Count)) * Helper.TryDecimal(Cell(row, ProductCells.Price));
        }

        private void ShowMsg(string text)
        {
            this.labelMsg.ForeColor = Color.Red;
            this.labelMsg.Text = text;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                DateTime? date = Helper.TryDateNull(this.txtDate.Text);
                if (!date.HasValue)
                {
                    this.ShowMsg("Neteisinga sąskaitos data");
                    return;
                }
                // Unlike the invoice date, a payment date that parses to nothing is stored as null
                // rather than refused.
                DateTime? termin = Helper.TryDateNull(this.txtTermin.Text);
                // JavaScriptSerializer writes a local date shifted to UTC and reads it back as UTC,
                // so the dates are written as UTC to come back as the same day.
                this.invoice.InDate = DateTime.SpecifyKind(date.Value, DateTimeKind.Utc);
                this.invoice.InTermin = termin.HasValue ? new DateTime?(DateTime.SpecifyKind(termin.Value, DateTimeKind.Utc)) : null;
                this.invoice.InType = this.cbType.SelectedIndex + 1;
                this.invoice.InSeria = this.txtSeria.Text.Trim();
                this.invoice.InNr = Helper.TryInt(this.txtNr.Text);
                this.invoice.customer.Name = this.txtBuyer.Text.Trim();
                this.invoice.customer.Code = this.txtCode.Text.Trim();
                List<Servicep> lines = new List<Servicep>();
                // Users cannot add rows, so every row came from fillForm and carries a Servicep in
                // its Tag.
                foreach (DataGridViewRow row in this.gwProducts.Rows)
                {
                    Servicep p = (Servicep)row.Tag;
                    p.ProductCode = Cell(row, ProductCells.ProductCode);
                    p.ProductName = Cell(row, ProductCells.ProductName);
                    p.Count = Helper.TryDecimal(Cell(row, ProductCells.Count));
                    p.Unit = Cell(row, ProductCells.Unit);
                    p.Price = Helper.TryDecimal(Cell(row, ProductCells.Price));
                    p.VatPercent = Helper.TryDecimal(Cell(row, ProductCells.VatPercent));
                    p.primeCost = Helper.TryDecimal(Cell(row, ProductCells.primeCost));
                    // Sum is recomputed from count times price; the grid's Sum cell and the hidden
                    // Id cell are not read back.
                    p.Sum = p.Count * p.Price;
                    lines.Add(p);
                }
                this.invoice.productList = lines;
                this.invoice.Sum = lines.Sum(it => it.Sum);
                decimal vat = lines.Sum(it => it.Sum * it.VatPercent / 100m);
                this.invoice.Vat = (vat != 0) ? new decimal?(vat) : null;
                this.invoice.SumAndVat = this.invoice.Sum + this.invoice.Vat.GetValueOrDefault();
                // Unlike Sum, which adds the stored line sums, the invoice's prime cost is built
                // from each line's count times its prime cost.
                this.invoice.primeCost = lines.Sum(it => it.Count * it.primeCost);
                string path = Helper.GetMonthDayFolder(4) + date.Value.Year.ToString() + "_" + date.Value.Month.ToString();
                if (path != this.oldPath)
                {
                    // The date moved to another month: the invoice leaves the old month's file.
                    this.WriteMonth(this.oldPath, null);
                }
                // Replaces the invoice in place when its Id is already in that month's file,
                // otherwise appends it.
                this.WriteMonth(path, this.invoice);
                this.oldPath = path;
                base.DialogResult = DialogResult.OK;
                // Setting DialogResult already closes a modal form; a form shown modelessly needs
                // Close.
                if (!base.Modal)
                {
                    base.Close();
                }
            }
            catch (Exception exception)
            {
                // Fields assigned before the failure stay changed in the in-memory invoice, and
                // the form stays open with the message.
                Logging.LogWrite("InvoiceNew btnSave_Click " + exception.Message);
                this.ShowMsg(exception.Message);
            }
        }

        /// <summary>
        /// Rewrites a month file without the edited invoice, then with it when one is given.
        /// </summary>
        private void WriteMonth(string path, Invoices item)
        {
            List<Invoices> file = SaveGetFiles.GetFile<Invoices>(path);
            // Matches on the edited invoice's Id even when item is null, so the removal call for
            // the old month finds the same invoice.
            int index = file.FindIndex(it => it.Id == this.invoice.Id);
            if (index >= 0)
            {
                file.RemoveAt(index);
            }
            if (item != null)
            {
                // Reinserting at the old index keeps the file's order of invoices.
                file.Insert(index >= 0 ? index : file.Count, item);
            }
            if (File.Exists(path))
            {
                File.Delete(path);
            }
            SaveGetFiles.SaveFile<Invoices>(file, path);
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
        /// Places the header, seven captions from parallel arrays, edit boxes with tab order 0–6,
        /// the grid at 7 and the save button at 8.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            DataGridViewCellStyle style = new DataGridViewCellStyle();
            DataGridViewCellStyle style2 = new DataGridViewCellStyle();
            this.panel1 = new Panel();
            this.labelTitle = new Label();
            this.label1 = new Label();
            this.label2 = new Label();
            this.label3 = new Label();
            this.label4 = new Label();
            this.label5 = new Label();
            this.label6 = new Label();
            this.label7 = new Label();
            this.cbType = new ComboBox();
            this.txtSeria = new TextBox();
            this.txtNr = new TextBox();
            this.txtDate = new TextBox();
            this.txtTermin = new TextBox();
            this.txtBuyer = new TextBox();
            this.txtCode = new TextBox();
            this.gwProducts = new DataGridView();
            this.labelMsg = new Label();
            this.btnSave = new Button();
            this.panel1.SuspendLayout();
            ((ISupportInitialize)this.gwProducts).BeginInit();
            base.SuspendLayout();
            this.panel1.BackColor = Color.FromArgb(0x29, 0x35, 0x41);
            this.panel1.Controls.Add(this.labelTitle);
            this.panel1.Dock = DockStyle.Top;
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(860, 40);
            this.labelTitle.AutoSize = true;
            this.labelTitle.Font = new Font("Century Gothic", 12f);
            this.labelTitle.ForeColor = Color.FromArgb(0xe5, 0x7e, 0x31);
            this.labelTitle.Location = new Point(8, 9);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Text = "Sąskaitos redagavimas";
            Label[] labels = new Label[] { this.label1, this.label2, this.label3, this.label4, this.label5, this.label6, this.label7 };
            string[] texts = new string[] { "Tipas:", "Serija:", "Numeris:", "Data:", "Apmokėti iki:", "Pirkėjas:", "Įmonės kodas:" };
            Point[] points = new Point[] { new Point(12, 56), new Point(12, 90), new Point(300, 90), new Point(12, 124), new Point(300, 124), new Point(12, 158), new Point(460, 158) };
            for (int i = 0; i < labels.Length; i++)
            {
                labels[i].AutoSize = true;
                labels[i].Location = points[i];
                labels[i].Name = "label" + (i + 1).ToString();
                labels[i].Text = texts[i];
            }
            this.cbType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbType.Location = new Point(120, 53);
            this.cbType.Name = "cbType";
            this.cbType.Size = new Size(340, 24);
            this.cbType.TabIndex = 0;
            this.txtSeria.Location = new Point(120, 87);
            this.txtSeria.Name = "txtSeria";
            this.txtSeria.Size = new Size(150, 24);
            this.txtSeria.TabIndex = 1;
            this.txtNr.Location = new Point(400, 87);
            this.txtNr.Name = "txtNr";
            this.txtNr.Size = new Size(150, 24);
            this.txtNr.TabIndex = 2;
            this.txtDate.Location = new Point(120, 121);
            this.txtDate.Name = "txtDate";
            this.txtDate.Size = new Size(150, 24);
            this.txtDate.TabIndex = 3;
            this.txtTermin.Location = new Point(400, 121);
            this.txtTermin.Name = "txtTermin";
            this.txtTermin.Size = new Size(150, 24);
            this.txtTermin.TabIndex = 4;
            this.txtBuyer.Location = new Point(120, 155);
            this.txtBuyer.Name = "txtBuyer";
            this.txtBuyer.Size = new Size(320, 24);
            this.txtBuyer.TabIndex = 5;
            this.txtCode.Location = new Point(570, 155);
            this.txtCode.Name = "txtCode";
            this.txtCode.Size = new Size(150, 24);
            this.txtCode.TabIndex = 6;
            this.gwProducts.AllowUserToAddRows = false;
            this.gwProducts.AllowUserToDeleteRows = false;
            this.gwProducts.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.gwProducts.BackgroundColor = Color.White;
            this.gwProducts.BorderStyle = BorderStyle.None;
            this.gwProducts.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            style.BackColor = Color.FromArgb(0xe5, 0x7e, 0x31);
            style.Font = new Font("Century Gothic", 9f);
            style.ForeColor = Color.White;
            style.SelectionBackColor = Color.FromArgb(0xe5, 0x7e, 0x31);
            style.SelectionForeColor = Color.White;
            this.gwProducts.ColumnHeadersDefaultCellStyle = style;
            this.gwProducts.EnableHeadersVisualStyles = false;
            style2.Font = new Font("Century Gothic", 9f);
            style2.ForeColor = Color.FromArgb(0x29, 0x35, 0x41);
            style2.SelectionBackColor = Color.FromArgb(0xd9, 0xed, 0xf7);
            style2.SelectionForeColor = Color.FromArgb(0x31, 0x70, 0x8f);
            this.gwProducts.DefaultCellStyle = style2;
            // Columns in ProductCells order; the Id column is hidden and the sum is computed.
            string[] names = new string[] { "Id", "ProductCode", "ProductName", "Count", "Unit", "Price", "VatPercent", "Sum", "primeCost" };
            string[] headers = new string[] { "Id", "Kodas", "Pavadinimas", "Kiekis", "Mato vnt.", "Kaina", "PVM %", "Suma", "Savikaina" };
            int[] widths = new int[] { 5, 80, 250, 70, 70, 80, 60, 90, 80 };
            for (int i = 0; i < names.Length; i++)
            {
                DataGridViewTextBoxColumn column = new DataGridViewTextBoxColumn();
                column.HeaderText = headers[i];
                column.Name = names[i];
                column.Width = widths[i];
                this.gwProducts.Columns.Add(column);
            }
            this.gwProducts.Columns[(int)ProductCells.Id].Visible = false;
            this.gwProducts.Columns[(int)ProductCells.Sum].ReadOnly = true;
            this.gwProducts.Location = new Point(12, 195);
            this.gwProducts.Name = "gwProducts";
            this.gwProducts.Size = new Size(836, 250);
            this.gwProducts.TabIndex = 7;
            this.gwProducts.CellEndEdit += new DataGridViewCellEventHandler(this.gwProducts_CellEndEdit);
            this.labelMsg.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.labelMsg.AutoSize = true;
            this.labelMsg.ForeColor = Color.Red;
            this.labelMsg.Location = new Point(12, 468);
            this.labelMsg.Name = "labelMsg";
            this.btnSave.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnSave.BackColor = Color.FromArgb(0xe5, 0x7e, 0x31);
            this.btnSave.FlatAppearance.BorderColor = Color.FromArgb(0x29, 0x35, 0x41);
            this.btnSave.FlatStyle = FlatStyle.Flat;
            this.btnSave.Font = new Font("Century Gothic", 11f, FontStyle.Bold);
            this.btnSave.ForeColor = Color.White;
            this.btnSave.Location = new Point(718, 458);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new Size(130, 36);
            this.btnSave.TabIndex = 8;
            this.btnSave.Text = "Išsaugoti";
            this.btnSave.UseVisualStyleBackColor = false;
            this.btnSave.Click += new EventHandler(this.btnSave_Click);
            base.AutoScaleDimensions = new SizeF(7f, 17f);
            base.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            base.ClientSize = new Size(860, 506);
            base.Controls.Add(this.gwProducts);
            base.Controls.Add(this.panel1);
            base.Controls.AddRange(labels);
            base.Controls.AddRange(new Control[] { this.cbType, this.txtSeria, this.txtNr, this.txtDate, this.txtTermin, this.txtBuyer, this.txtCode, this.labelMsg, this.btnSave });
            this.Font = new Font("Century Gothic", 9f);
            this.ForeColor = Color.FromArgb(0x29, 0x35, 0x41);
            base.Name = "InvoiceNew";
            base.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Sąskaita";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((ISupportInitialize)this.gwProducts).EndInit();
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
