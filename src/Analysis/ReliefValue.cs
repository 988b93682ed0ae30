/*
 * A relief value (ms/m) of the relief plot with the number of triangles found with it; sorted by value.
 */
namespace BLASTPlanSystem.Analysis
{
    public class ReliefValue
    {
        private double mValue = 0.0;
        private int mInstCount = 1;

        public ReliefValue(double value)
        {
            mValue = value;
        }

        public double Value
        {
            get { return mValue; }
            set { mValue = value; }
        }

        public int InstCount
        {
            get { return mInstCount; }
            set { mInstCount = value; }
        }

        public static int ReliefValueSortComparer(ReliefValue x, ReliefValue y)
        {
            return x.Value.CompareTo(y.Value);
        }
    }
}
