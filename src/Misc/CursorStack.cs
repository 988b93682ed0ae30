/*
 * The cursors set on a drawing's control by the commands of one document: a command pushes its
 * cursor (optionally with a short text drawn beside it, e.g. the product id being assigned) and pops
 * it when done, which brings back the cursor of the command underneath (or the default arrow).
 * The cursor follows the drawing background: the reversed cursors are used on a white background.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using VectorDraw.Professional.Control;
using BLASTPlanSystem.Globals;

namespace BLASTPlanSystem.Misc
{
    public class CursorStack : IDisposable
    {
        private class CursorStackItem
        {
            public eCursorType CursorType;
            public string Text;
            public Cursor TextCursor;
        }

        private Stack<CursorStackItem> mItems = new Stack<CursorStackItem>();

        public void SetNewCursor(VectorDrawBaseControl control, eCursorType cursorType)
        {
            SetNewCursor(control, cursorType, null);
        }

        public void SetNewCursor(VectorDrawBaseControl control, eCursorType cursorType, string text)
        {
            CursorStackItem item = new CursorStackItem();
            item.CursorType = cursorType;
            item.Text = text;
            mItems.Push(item);
            SetCurrentCursor(control);
        }

        public void RestoreCursor(VectorDrawBaseControl control)
        {
            if (mItems.Count > 0)
            {
                DisposeTextCursor(mItems.Pop());
            }
            SetCurrentCursor(control);
        }

        /// <summary>
        /// Applies the cursor on top of the stack to the control (again, e.g. after the background colour changed).
        /// </summary>
        public void SetCurrentCursor(VectorDrawBaseControl control)
        {
            if (control == null)
            {
                return;
            }
            if (mItems.Count == 0)
            {
                control.Cursor = Cursors.Default;
                return;
            }
            bpDocumentSettings docSettings = bpDocumentSettings.GetDocumentSettingsObject(control.ActiveDocument);
            bool reversed = docSettings != null && docSettings.DrawingBackgroundColour == GlobalDefines.eDrawingBackgroundColour.White;
            CursorStackItem item = mItems.Peek();
            Cursor cursor = GlobalCursorList.GetCursor(item.CursorType, reversed);
            if (!string.IsNullOrEmpty(item.Text))
            {
                DisposeTextCursor(item);
                item.TextCursor = CreateTextCursor(cursor, item.Text, reversed ? Color.Black : Color.White);
                cursor = item.TextCursor;
            }
            control.Cursor = cursor;
        }

        public void Dispose()
        {
            while (mItems.Count > 0)
            {
                DisposeTextCursor(mItems.Pop());
            }
        }

        /// <summary>
        /// The base cursor with the text drawn to its lower right; a cursor made from a bitmap has its
        /// hot spot in the middle, so the base cursor is drawn with its hot spot there.
        /// </summary>
        private static Cursor CreateTextCursor(Cursor baseCursor, string text, Color textColour)
        {
            Size size = baseCursor.Size;
            using (Bitmap bitmap = new Bitmap(size.Width * 2, size.Height * 2))
            {
                using (Graphics g = Graphics.FromImage(bitmap))
                using (Brush brush = new SolidBrush(textColour))
                {
                    baseCursor.Draw(g, new Rectangle(size.Width - baseCursor.HotSpot.X, size.Height - baseCursor.HotSpot.Y, size.Width, size.Height));
                    g.DrawString(text, SystemFonts.DefaultFont, brush, size.Width + size.Width / 4, size.Height + size.Height / 4);
                }
                if (Type.GetType("Mono.Runtime") == null)
                {
                    return new Cursor(bitmap.GetHicon());
                }
                // Mono's X11 driver takes no icon handle as a cursor: there the bitmap is read as a cursor file
                return new Cursor(new MemoryStream(CursorFile(bitmap, size.Width, size.Height)));
            }
        }

        /// <summary>
        /// The bitmap as a cursor (.cur) file: one 32-bit image, bottom-up, with its transparency mask.
        /// </summary>
        private static byte[] CursorFile(Bitmap bitmap, int hotSpotX, int hotSpotY)
        {
            int width = bitmap.Width;
            int height = bitmap.Height;
            int maskStride = ((width + 31) / 32) * 4;
            int imageSize = 40 + width * height * 4 + maskStride * height;
            using (MemoryStream stream = new MemoryStream())
            using (BinaryWriter writer = new BinaryWriter(stream))
            {
                // file header and the image's entry
                writer.Write((short)0); writer.Write((short)2); writer.Write((short)1);
                writer.Write((byte)width); writer.Write((byte)height); writer.Write((short)0);
                writer.Write((short)hotSpotX); writer.Write((short)hotSpotY); writer.Write(imageSize); writer.Write(22);
                // bitmap header: the height counts the image and its mask
                writer.Write(40); writer.Write(width); writer.Write(height * 2); writer.Write((short)1); writer.Write((short)32);
                writer.Write(0); writer.Write(imageSize - 40); writer.Write(0); writer.Write(0); writer.Write(0); writer.Write(0);
                for (int y = height - 1; y >= 0; y--)
                {
                    for (int x = 0; x < width; x++)
                    {
                        writer.Write(bitmap.GetPixel(x, y).ToArgb());
                    }
                }
                for (int y = height - 1; y >= 0; y--)
                {
                    byte[] mask = new byte[maskStride];
                    for (int x = 0; x < width; x++)
                    {
                        if (bitmap.GetPixel(x, y).A < 128)
                        {
                            mask[x / 8] |= (byte)(0x80 >> (x % 8));
                        }
                    }
                    writer.Write(mask);
                }
                writer.Flush();
                return stream.ToArray();
            }
        }

        private static void DisposeTextCursor(CursorStackItem item)
        {
            if (item.TextCursor != null)
            {
                item.TextCursor.Dispose();
                item.TextCursor = null;
            }
        }
    }
}
