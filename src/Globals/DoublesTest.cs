/*
 * Compares doubles within a tolerance, with every public predicate built on CalcCompareValue,
 * which classifies the difference d2 - d1. A difference whose magnitude is below the tolerance
 * counts as equal, so with the default 0.000001, Equal(1.0, 1.0000005) is true while
 * GreaterThan(1.000002, 1.0) is true because the difference is -0.000002. The range and sign
 * helpers combine these results, so tolerance widens InsideRange and IsPositive:
 * IsPositive(-0.0000005) is true.
 */
using System;

namespace BLASTPlanSystem.Globals
{
    public static class DoublesTest
    {
        /// <summary>
        /// Shared zero operand for the sign helpers and the difference tests.
        /// </summary>
        private static double mZero = 0;

        private enum DoublesTestResult
        {
            Equal,
            GreaterThan,
            LessThan,
            /// <summary>
            /// Returned only when the difference is NaN, as with a NaN argument or infinity minus
            /// infinity; every public predicate then returns false, so InsideRange and OutsideRange
            /// are both false.
            /// </summary>
            Unknown
        }

        public const double DefaultTolerance = 0.000001;

        /// <summary>
        /// Reurns whether the two supplied doubles have approximately equal values
        /// </summary>
        public static bool Equal(double d1, double d2, double tolerance = DefaultTolerance)
        {
            if (CalcCompareValue(d1, d2, tolerance) == DoublesTestResult.Equal)
                return true;
            return false;
        }

        /// <summary>
        /// Returns whether the first supplied double is greater than the second
        /// </summary>
        public static bool GreaterThan(double d1, double d2, double tolerance = DefaultTolerance)
        {
            if (CalcCompareValue(d1, d2, tolerance) == DoublesTestResult.GreaterThan)
                return true;
            return false;
        }

        public static bool GreaterThanEqual(double d1, double d2, double tolerance = DefaultTolerance)
        {
            DoublesTestResult result = CalcCompareValue(d1, d2, tolerance);

            if (result == DoublesTestResult.Equal || result == DoublesTestResult.GreaterThan)
                return true;
            return false;
        }

        public static bool LessThan(double d1, double d2, double tolerance = DefaultTolerance)
        {
            if (CalcCompareValue(d1, d2, tolerance) == DoublesTestResult.LessThan)
                return true;
            return false;
        }

        public static bool LessThanEqual(double d1, double d2, double tolerance = DefaultTolerance)
        {
            DoublesTestResult result = CalcCompareValue(d1, d2, tolerance);

            if (result == DoublesTestResult.Equal || result == DoublesTestResult.LessThan)
                return true;
            return false;
        }

        public static bool InsideRange(double d1, double min, double max, double tolerance = DefaultTolerance)
        {
            return GreaterThanEqual(d1, min, tolerance) && LessThanEqual(d1, max, tolerance);
        }

        public static bool OutsideRange(double d1, double min, double max, double tolerance = DefaultTolerance)
        {
            return LessThan(d1, min, tolerance) || GreaterThan(d1, max, tolerance);
        }

        public static bool IsZero(double d1, double tolerance = DefaultTolerance)
        {
            return Equal(d1, mZero, tolerance);
        }

        public static bool IsNegative(double d1, double tolerance = DefaultTolerance)
        {
            return LessThan(d1, mZero, tolerance);
        }

        public static bool IsPositive(double d1, double tolerance = DefaultTolerance)
        {
            return GreaterThanEqual(d1, mZero, tolerance);
        }

        public static bool IsGreaterThanZero(double d1, double tolerance = DefaultTolerance)
        {
            return GreaterThan(d1, mZero, tolerance);
        }

        private static DoublesTestResult CalcCompareValue(double d1, double d2, double tol)
        {
            // Subtracting d1 from d2 means a positive difference makes d1 the smaller value.
            double lDiff = d2 - d1;

            // The exact-zero test keeps identical values equal even when the tolerance is zero or
            // negative and the strict comparison never passes.
            if (Math.Abs(lDiff) < tol || lDiff == mZero)
                return DoublesTestResult.Equal;
            if (lDiff > mZero)
                return DoublesTestResult.LessThan;
            else if (lDiff < mZero)
                return DoublesTestResult.GreaterThan;

            // Reached only when lDiff is NaN, since NaN fails every comparison above.
            return DoublesTestResult.Unknown;
        }

    }

}
