/*
 * Shows one screen at a time in panelMain, below a docked header holding the buttons. The
 * constructor and the invoices button each create a new _InvoiceList, and the about button a new
 * _About; all go through ShowScreen.
 */
namespace rensanor
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// The main window: a header with the message label and the screen buttons, and the chosen
    /// screen below it.
    /// </summary>
    public class MainForm : Form
    {
        private IContainer components;
        private Panel panelTop;
        private Label labelHeader;
        private Button btnInvoices;
        private Button btnAbout;
        private Panel panelMain;

        public MainForm()
        {
            this.InitializeComponent();
            this.ShowScreen(new _InvoiceList());
        }

        private void btnInvoices_Click(object sender, EventArgs e)
        {
            this.ShowScreen(new _InvoiceList());
        }

        private void btnAbout_Click(object sender, EventArgs e)
        {
            this.ShowScreen(new _About());
        }

        /// <summary>
        /// Disposes the screens now shown before clearing the panel, so they release their
        /// resources rather than only being detached.
        /// </summary>
        private void ShowScreen(Control screen)
        {
            foreach (Control control in this.panelMain.Controls)
            {
                control.Dispose();
            }
            this.panelMain.Controls.Clear();
            this.panelMain.Controls.Add(screen);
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
        /// panelMain is added before panelTop; WinForms docks the later-added top panel first, and
        /// the Fill panel then takes the remaining space.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.panelTop = new Panel();
            this.labelHeader = new Label();
            this.btnInvoices = new Button();
            this.btnAbout = new Button();
            this.panelMain = new Panel();
            this.panelTop.SuspendLayout();
            base.SuspendLayout();
            this.panelTop.BackColor = Color.FromArgb(0x29, 0x35, 0x41);
            this.panelTop.Controls.Add(this.labelHeader);
            this.panelTop.Controls.Add(this.btnAbout);
            this.panelTop.Controls.Add(this.btnInvoices);
            this.panelTop.Dock = DockStyle.Top;
            this.panelTop.Name = "panelTop";
            this.panelTop.Size = new Size(0x32c, 44);
            this.btnInvoices.BackColor = Color.FromArgb(0xe5, 0x7e, 0x31);
            this.btnInvoices.FlatStyle = FlatStyle.Flat;
            this.btnInvoices.Font = new Font("Century Gothic", 10f, FontStyle.Bold);
            this.btnInvoices.ForeColor = Color.White;
            this.btnInvoices.Location = new Point(6, 6);
            this.btnInvoices.Name = "btnInvoices";
            this.btnInvoices.Size = new Size(110, 32);
            this.btnInvoices.Text = "Sąskaitos";
            this.btnInvoices.UseVisualStyleBackColor = false;
            this.btnInvoices.Click += new EventHandler(this.btnInvoices_Click);
            this.btnAbout.BackColor = Color.FromArgb(0xe5, 0x7e, 0x31);
            this.btnAbout.FlatStyle = FlatStyle.Flat;
            this.btnAbout.Font = new Font("Century Gothic", 10f, FontStyle.Bold);
            this.btnAbout.ForeColor = Color.White;
            this.btnAbout.Location = new Point(122, 6);
            this.btnAbout.Name = "btnAbout";
            this.btnAbout.Size = new Size(80, 32);
            this.btnAbout.Text = "Apie";
            this.btnAbout.UseVisualStyleBackColor = false;
            this.btnAbout.Click += new EventHandler(this.btnAbout_Click);
            this.labelHeader.AutoSize = true;
            this.labelHeader.BackColor = Color.White;
            this.labelHeader.Font = new Font("Century Gothic", 12f, FontStyle.Bold);
            this.labelHeader.Location = new Point(216, 12);
            this.labelHeader.Name = "labelHeader";
            this.panelMain.Dock = DockStyle.Fill;
            this.panelMain.Name = "panelMain";
            base.AutoScaleDimensions = new SizeF(7f, 17f);
            base.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            base.ClientSize = new Size(0x32c, 764);
            base.Controls.Add(this.panelMain);
            base.Controls.Add(this.panelTop);
            this.Font = new Font("Century Gothic", 9f);
            this.ForeColor = Color.FromArgb(0x29, 0x35, 0x41);
            base.Name = "MainForm";
            this.Text = "Sąskaitos";
            this.panelTop.ResumeLayout(false);
            this.panelTop.PerformLayout();
            base.ResumeLayout(false);
        }
    }
}
