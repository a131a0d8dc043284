/*
 * A white user control that shows the application's product version and the current working
 * directory beside fixed labels.
 */
using System;
using System.Windows.Forms;

namespace rensanor {
    public class _About : UserControl {
        private System.ComponentModel.IContainer components;
        private Label label2;
        private TextBox textPatch;
        private LinkLabel linkLabel1;
        private Label labelVersia;

        public _About() {
            InitializeComponent();
            // Must follow InitializeComponent, since fillForm writes to labelVersia and textPatch,
            // which are null until created there.
            fillForm();
        }

        private void fillForm() {
            string version = Application.ProductVersion;
            labelVersia.Text = string.Format("Version {0}", version);
            // This is the working directory when the control is built, not necessarily the
            // executable's folder.
            textPatch.Text = Environment.CurrentDirectory;
        }

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            label2 = new Label();
            textPatch = new TextBox();
            linkLabel1 = new LinkLabel();
            labelVersia = new Label();
            SuspendLayout();
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(10, 33);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(50, 17);
            label2.TabIndex = 8;
            label2.Text = "Sūkurė:";
            textPatch.Location = new System.Drawing.Point(13, 111);
            textPatch.Margin = new Padding(3, 4, 3, 4);
            textPatch.Name = "textPatch";
            textPatch.Size = new System.Drawing.Size(906, 22);
            textPatch.TabIndex = 7;
            linkLabel1.AutoSize = true;
            linkLabel1.Location = new System.Drawing.Point(65, 33);
            linkLabel1.Name = "linkLabel1";
            linkLabel1.Size = new System.Drawing.Size(200, 17);
            linkLabel1.TabIndex = 6;
            linkLabel1.TabStop = true;
            linkLabel1.Text = "https://author.example";
            labelVersia.AutoSize = true;
            labelVersia.Font = new System.Drawing.Font("Century Gothic", 9F);
            labelVersia.Location = new System.Drawing.Point(14, 79);
            labelVersia.Name = "labelVersia";
            labelVersia.Size = new System.Drawing.Size(0, 17);
            labelVersia.TabIndex = 5;
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(label2);
            this.Controls.Add(textPatch);
            this.Controls.Add(linkLabel1);
            this.Controls.Add(labelVersia);
            this.Font = new System.Drawing.Font("Century Gothic", 9F);
            this.ForeColor = System.Drawing.Color.FromArgb(41, 53, 65);
            this.Margin = new Padding(3, 4, 3, 4);
            this.Name = "_About";
            this.Size = new System.Drawing.Size(947, 942);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
