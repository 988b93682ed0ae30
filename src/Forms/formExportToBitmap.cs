using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using VectorDraw.Professional.vdObjects;

namespace BLASTPlanSystem.Forms
{
    /// <summary>
    /// Writes the drawing as it is shown in its drawing control to an image file (BMP, PNG or JPEG) of
    /// the size asked for. The picture is what the control paints, scaled to fit and centred on white.
    /// </summary>
    public partial class formExportToBitmap : Form
    {
        private vdDocument mDoc = null;

        public formExportToBitmap()
        {
            InitializeComponent();
        }

        public DialogResult ShowDialog(vdDocument doc)
        {
            mDoc = doc;
            return ShowDialog();
        }

        private Control DrawingControl
        {
            get { return mDoc.ActionControl as Control; }
        }

        private void formExportToBitmap_Load(object sender, EventArgs e)
        {
            // The size of the drawing on screen is the starting size.
            if (DrawingControl != null && DrawingControl.Width > 0 && DrawingControl.Height > 0)
            {
                numericUpDownWidth.Value = Math.Min(numericUpDownWidth.Maximum, DrawingControl.Width);
                numericUpDownHeight.Value = Math.Min(numericUpDownHeight.Maximum, DrawingControl.Height);
            }
        }

        private void buttonSave_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.None;
            saveFileDialogBitmap.FileName = Path.GetFileNameWithoutExtension(mDoc.FileName);
            if (saveFileDialogBitmap.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            Bitmap bitmap = null;
            try
            {
                bitmap = new Bitmap((int)numericUpDownWidth.Value, (int)numericUpDownHeight.Value);
            }
            catch (Exception ex) when (ex is ArgumentException || ex is OutOfMemoryException)
            {
                MessageBox.Show(Properties.Resources.BitmapExportErrorSize, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            using (bitmap)
            {
                using (Graphics g = Graphics.FromImage(bitmap))
                {
                    g.Clear(Color.White);
                    Control control = DrawingControl;
                    if (control != null && control.Width > 0 && control.Height > 0)
                    {
                        using (Bitmap view = new Bitmap(control.Width, control.Height))
                        {
                            control.DrawToBitmap(view, new Rectangle(0, 0, control.Width, control.Height));
                            double scale = Math.Min((double)bitmap.Width / view.Width, (double)bitmap.Height / view.Height);
                            int width = (int)(view.Width * scale);
                            int height = (int)(view.Height * scale);
                            g.DrawImage(view, (bitmap.Width - width) / 2, (bitmap.Height - height) / 2, width, height);
                        }
                    }
                }
                ImageFormat format = ImageFormat.Bmp;
                string extension = Path.GetExtension(saveFileDialogBitmap.FileName).ToLowerInvariant();
                if (extension == ".png")
                {
                    format = ImageFormat.Png;
                }
                else if (extension == ".jpg" || extension == ".jpeg")
                {
                    format = ImageFormat.Jpeg;
                }
                bitmap.Save(saveFileDialogBitmap.FileName, format);
            }
            DialogResult = DialogResult.OK;
        }
    }
}
