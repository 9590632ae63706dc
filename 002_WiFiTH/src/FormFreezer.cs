using System;
using System.Drawing;
using System.Windows.Forms;

namespace WiFi_TH
{
    /// <summary>
    /// Holds the picture of outerwin's client area still while the pages behind it are swapped
    /// or rebuilt: a borderless window showing a capture of that area is laid over it until the
    /// next page calls Unfreeze. Made by the page that is being left (form).
    /// </summary>
    public class FormFreezer
    {
        Form form;
        outerwin m_parent;
        Form cover;
        bool disposeOnUnfreeze;
        /// <summary>
        /// The picture never outlasts the swap: it goes after 1.5 s even when no page releases it.
        /// </summary>
        Timer release;

        public FormFreezer(Form form, outerwin parent, bool disposeOnUnfreeze)
        {
            this.form = form;
            m_parent = parent;
            this.disposeOnUnfreeze = disposeOnUnfreeze;
            Freeze();
        }

        public void Freeze()
        {
            if (cover != null || !m_parent.Visible)
            {
                return;
            }
            try
            {
                Rectangle area = m_parent.RectangleToScreen(m_parent.ClientRectangle);
                Bitmap shot = new Bitmap(Math.Max(1, area.Width), Math.Max(1, area.Height));
                using (Graphics g = Graphics.FromImage(shot))
                {
                    g.CopyFromScreen(area.Location, Point.Empty, area.Size);
                }
                cover = new Form();
                cover.FormBorderStyle = FormBorderStyle.None;
                cover.ShowInTaskbar = false;
                cover.StartPosition = FormStartPosition.Manual;
                cover.Bounds = area;
                cover.BackgroundImage = shot;
                cover.Show(m_parent);
                cover.Bounds = area;
                cover.Refresh();
                release = new Timer();
                release.Interval = 1500;
                release.Tick += (s, e) => Unfreeze(false);
                release.Enabled = true;
            }
            catch
            {
                cover = null;
            }
        }

        /// <summary>
        /// Takes the capture away so that the page now in place shows.
        /// </summary>
        public void Unfreeze(bool refresh)
        {
            if (release != null)
            {
                release.Enabled = false;
                release.Dispose();
                release = null;
            }
            if (cover != null)
            {
                cover.Hide();
                if (disposeOnUnfreeze)
                {
                    cover.BackgroundImage.Dispose();
                    cover.Dispose();
                }
                cover = null;
            }
            if (refresh)
            {
                m_parent.Refresh();
            }
        }
    }
}
