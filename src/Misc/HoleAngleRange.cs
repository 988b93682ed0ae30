/*
 * Holds a numeric range, given by a start and an end value, together with the icon shape and the
 * colour used for it. All four values are plain read-write fields. A new instance defaults to a
 * zero-width range, a circle icon and white.
 */
using System;

using BLASTPlanSystem.DrawingObjects;

namespace BLASTPlanSystem.Misc
{
    public class HoleAngleRange
    {
        #region --Members--
        private Double mRangeStart = (double)0;
        private Double mRangeEnd = (double)0;
        private eHoleIconType mIconType = eHoleIconType.Circle;
        private System.Drawing.Color mHoleColour = System.Drawing.Color.White;
        #endregion

        #region --Properties--
        public Double RangeStart
        {
            get { return mRangeStart; }
            set { mRangeStart = value; }
        }
        public Double RangeEnd
        {
            get { return mRangeEnd; }
            set { mRangeEnd = value; }
        }
        public eHoleIconType IconType
        {
            get { return mIconType; }
            set { mIconType = value; }
        }
        public System.Drawing.Color HoleColour
        {
            get { return mHoleColour; }
            set { mHoleColour = value; }
        }
        #endregion

        /// <summary>
        /// Copies each argument straight into its field with no check, so a start greater than the
        /// end is stored exactly as given.
        /// </summary>
        public HoleAngleRange(Double rangeStart, Double rangeEnd, eHoleIconType iconType, System.Drawing.Color holeColour)
        {
            mRangeStart = rangeStart;
            mRangeEnd = rangeEnd;
            mIconType = iconType;
            mHoleColour = holeColour;
        }

    }
}
