// Stand-in for the DevExpress library (the real one is not available), built on WinForms.
// DevExpress.XtraBars.Alerter: a small toast window near the owner's bottom-right corner that
// does not take the focus and closes itself after a few seconds (or when clicked).
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraBars.Alerter
{
    public class AlertControl : Component
    {
        private const int DisplayMilliseconds = 4000;
        private const int EdgeMargin = 16;

        public AlertControl(IContainer container)
        {
            container.Add(this);
        }

        public bool AllowHotTrack { get; set; }

        /// <summary>Shows the toast and returns at once. With autoFormDelay false it stays until clicked.</summary>
        public void Show(Form owner, string caption, string text, string hotTrackedText, Image image, object tag, bool autoFormDelay)
        {
            // In this stub hotTrackedText is ignored and AllowHotTrack has no effect. DevExpress,
            // by contrast, shows the hot-tracked text while the pointer is over the alert.
            AlertForm alert = new AlertForm(caption, text, image);
            Rectangle area = (owner != null && owner.Visible) ? owner.Bounds : Screen.PrimaryScreen.WorkingArea;
            alert.Location = new Point(area.Right - alert.Width - EdgeMargin, area.Bottom - alert.Height - EdgeMargin);
            alert.Show();
            if (autoFormDelay)
            {
                Timer timer = new Timer();
                timer.Interval = DisplayMilliseconds;
                timer.Tick += delegate
                {
                    timer.Stop();
                    timer.Dispose();
                    if (!alert.IsDisposed)
                    {
                        alert.Close();
                    }
                };
                timer.Start();
            }
        }
    }

    internal sealed class AlertForm : Form
    {
        public AlertForm(string caption, string text, Image image)
        {
            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
            TopMost = true;
            StartPosition = FormStartPosition.Manual;
            Size = new Size(320, 84);
            BackColor = SystemColors.Info;
            ForeColor = SystemColors.InfoText;
            Padding = new Padding(8);

            Label textLabel = new Label();
            textLabel.Text = text;
            textLabel.Dock = DockStyle.Fill;
            Label captionLabel = new Label();
            captionLabel.Text = caption;
            captionLabel.Dock = DockStyle.Top;
            captionLabel.Height = 22;
            captionLabel.Font = new Font(Font, FontStyle.Bold);
            Controls.Add(textLabel);
            Controls.Add(captionLabel);
            if (image != null)
            {
                PictureBox picture = new PictureBox();
                picture.Image = image;
                picture.Dock = DockStyle.Left;
                picture.Width = 48;
                picture.SizeMode = PictureBoxSizeMode.Zoom;
                Controls.Add(picture);
            }
            foreach (Control child in Controls)
            {
                child.Click += delegate { Close(); };
            }
            Click += delegate { Close(); };
        }

        protected override bool ShowWithoutActivation
        {
            get { return true; }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            e.Graphics.DrawRectangle(SystemPens.WindowFrame, 0, 0, Width - 1, Height - 1);
        }
    }
}
