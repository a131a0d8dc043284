using System.Drawing;
using System.Windows.Forms;

namespace rensanor
{
    /// <summary>
    /// A borderless TextBox with a line under its text: a one-pixel label docked at its bottom.
    /// </summary>
    public class UnderLineTextBox : TextBox
    {
        public UnderLineTextBox()
        {
            base.Controls.Add(new Label
            {
                Dock = DockStyle.Bottom,
                Height = 1,
                BackColor = Color.FromArgb(0xe5, 0x7e, 0x31)
            });
        }
    }
}
