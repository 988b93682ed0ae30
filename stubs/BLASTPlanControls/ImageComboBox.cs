// Stand-in for BLASTPlanControls.ImageComboBox (from the maker's own control library, which can't be had here): an
// owner-drawn ComboBox whose items (ImageComboBoxItem) show an image of the ImageList, with TransparentColor keyed
// out, and their text when ShowText is set.
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace BLASTPlanControls
{
    public class ImageComboBoxItem
    {
        public string Text { get; set; }
        public int ImageIndex { get; set; }

        public override string ToString()
        {
            return Text;
        }
    }

    public class ImageComboBox : ComboBox
    {
        public ImageComboBox()
        {
            DrawMode = DrawMode.OwnerDrawFixed;
            ShowText = true;
        }

        public ImageList ImageList { get; set; }
        public int Indent { get; set; }
        public bool ShowText { get; set; }
        public Color TransparentColor { get; set; }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();
            ImageComboBoxItem item = e.Index >= 0 ? Items[e.Index] as ImageComboBoxItem : null;
            if (item != null)
            {
                int x = e.Bounds.X + Indent;
                if (ImageList != null && item.ImageIndex >= 0 && item.ImageIndex < ImageList.Images.Count)
                {
                    Image image = ImageList.Images[item.ImageIndex];
                    using (ImageAttributes attributes = new ImageAttributes())
                    {
                        attributes.SetColorKey(TransparentColor, TransparentColor);
                        e.Graphics.DrawImage(image, new Rectangle(x, e.Bounds.Y, image.Width, image.Height), 0, 0, image.Width, image.Height, GraphicsUnit.Pixel, attributes);
                    }
                    x += image.Width + 2;
                }
                if (ShowText)
                    TextRenderer.DrawText(e.Graphics, item.Text, e.Font, new Point(x, e.Bounds.Y), e.ForeColor);
            }
            e.DrawFocusRectangle();
            base.OnDrawItem(e);
        }
    }
}
