using System;
using System.Windows.Forms;

namespace WiFi_TH
{
    /// <summary>
    /// A dark half-transparent window laid over the page while its picture is taken, so that the
    /// dialog shown next stands out from the dimmed page behind it.
    /// </summary>
    public partial class modal : Form
    {
        public modal()
        {
            InitializeComponent();
        }
    }
}
