/*
 * The cursors of eCursorType, loaded once at start from the cursor resources (named after the enum
 * member): each in its normal form and, where a "...Reversed" resource exists, in the form drawn for
 * a white drawing background. eCursorType.Standard (no resource) is the default arrow.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace BLASTPlanSystem.Misc
{
    public static class GlobalCursorList
    {
        private static Cursor[] mCursors = null;
        private static Cursor[] mReversedCursors = null;

        public static void Initialise()
        {
            Array types = Enum.GetValues(typeof(eCursorType));
            mCursors = new Cursor[types.Length];
            mReversedCursors = new Cursor[types.Length];
            foreach (eCursorType type in types)
            {
                mCursors[(int)type] = LoadCursor(type.ToString()) ?? Cursors.Default;
                mReversedCursors[(int)type] = LoadCursor(type.ToString() + "Reversed") ?? mCursors[(int)type];
            }
        }

        /// <summary>
        /// The cursor of the given type; reversed for a drawing with a white background.
        /// </summary>
        public static Cursor GetCursor(eCursorType type, bool reversed)
        {
            return reversed ? mReversedCursors[(int)type] : mCursors[(int)type];
        }

        private static Cursor LoadCursor(string resourceName)
        {
            byte[] data = Properties.Resources.ResourceManager.GetObject(resourceName) as byte[];
            return data == null ? null : new Cursor(new MemoryStream(data));
        }
    }
}
