using System;
using System.Drawing;
using System.Windows.Forms;

namespace WiFi_TH
{
    /// <summary>
    /// The program's own message box, with one, two or three answers. The first answer returns
    /// Yes (or OK when it is the only one), the middle one of three returns Retry, and the last
    /// returns Cancel. Empty button texts take the defaults of the number of buttons.
    /// </summary>
    public partial class errorBox : Form
    {
        public enum numbutts
        {
            one = 0,
            two = 1,
            three = 2
        }

        public errorBox(string message, string title, string button1text, string button2text, string button3text, int width, int height, int buttons)
        {
            InitializeComponent();
            this.Text = title;
            this.Width = width;
            this.Height = height;
            messagelab.Text = message;
            if (buttons == (int)numbutts.three)
            {
                button1.Text = button1text != "" ? button1text : "Delete";
                button2.Text = button2text != "" ? button2text : "Archive";
                button3.Text = button3text != "" ? button3text : "Cancel";
                button1.DialogResult = DialogResult.Yes;
                button2.DialogResult = DialogResult.Retry;
                button3.DialogResult = DialogResult.Cancel;
            }
            else if (buttons == (int)numbutts.two)
            {
                button2.Visible = false;
                button1.Text = button1text != "" ? button1text : "OK";
                button3.Text = button2text != "" ? button2text : "Cancel";
                button1.DialogResult = DialogResult.OK;
                button3.DialogResult = DialogResult.Cancel;
            }
            else
            {
                button1.Visible = false;
                button2.Visible = false;
                button3.Text = button1text != "" ? button1text : "OK";
                button3.DialogResult = DialogResult.OK;
            }
        }
    }
}
