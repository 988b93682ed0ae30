/*
 * Declares the decay-type choices None, StraightLine and Exponential as a nested enum.
 */
using VectorDraw.Professional.vdObjects;
using BLASTPlanSystem.DrawingObjects;
using BLASTPlanSystem.Globals;
using BLASTPlanSystem.Menus;

namespace BLASTPlanSystem.Analysis
{
    public class classHolesPerDelay
    {
        #region Enumerations

        public enum eHolesPerDelayDecayType
        {
            None,
            StraightLine,
            Exponential
        }

        #endregion Enumerations
    }
}
