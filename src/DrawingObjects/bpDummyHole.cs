/*
 * A hole that works exactly like bpHole but hides most of its hole, timing and charge properties
 * from property browsing. Every override here calls straight through to the base accessor, so
 * values and any side effects stay those of bpHole. The only change is the Browsable(false)
 * attribute, which keeps a PropertyGrid from listing the property. The constructor sets
 * IsDummyHole, so the flag is true from creation on.
 */
namespace BLASTPlanSystem.DrawingObjects
{
    using System.ComponentModel;
    using Globals;

    public class bpDummyHole : bpHole
    {
        #region Overriden bpHole Accessors

        /// <summary>
        /// Read-only overrides like this one declare only a getter; they exist to carry the
        /// attribute and return the base value unchanged.
        /// </summary>
        [Browsable(false)]
        public override string AssignedProductData
        {
            get { return base.AssignedProductData; }
        }

        /// <summary>
        /// Hiding a property needs an override because the attribute must sit on a member of this
        /// class; both the getter and the setter pass values through to bpHole untouched.
        /// </summary>
        [Browsable(false)]
        public override string HoleId
        {
            get { return base.HoleId; }
            set { base.HoleId = value; }
        }

        [Browsable(false)]
        public override eHoleIconType IconType
        {
            get { return base.IconType; }
            set { base.IconType = value; }
        }

        [Browsable(false)]
        public override double Diameter
        {
            get { return base.Diameter; }
            set { base.Diameter = value; }
        }

        [Browsable(false)]
        public override eHoleDropType HoleDropType
        {
            get { return base.HoleDropType; }
            set { base.HoleDropType = value; }
        }

        [Browsable(false)]
        public override double HoleDrop
        {
            get { return base.HoleDrop; }
            set { base.HoleDrop = value; }
        }

        [Browsable(false)]
        public override double HoleBearing
        {
            get { return base.HoleBearing; }
            set { base.HoleBearing = value; }
        }

        [Browsable(false)]
        public override double HoleLength
        {
            get { return base.HoleLength; }
            set { base.HoleLength = value; }
        }

        [Browsable(false)]
        public override double UnchargedLength
        {
            get { return base.UnchargedLength; }
            set { base.UnchargedLength = value; }
        }

        [Browsable(false)]
        public override double TextRotationDegrees
        {
            get { return base.TextRotationDegrees; }
            set { base.TextRotationDegrees = value; }
        }

        /// <summary>
        /// The delay and firing time display strings are hidden as well, so a property grid shows
        /// no timing data for a dummy hole.
        /// </summary>
        [Browsable(false)]
        public override string InHoleDelayTimeDisplay
        {
            get { return base.InHoleDelayTimeDisplay; }
        }

        [Browsable(false)]
        public override string SurfaceFiringTimeDisplay
        {
            get { return base.SurfaceFiringTimeDisplay; }
        }

        [Browsable(false)]
        public override string HoleFiringTimeDisplay
        {
            get { return base.HoleFiringTimeDisplay; }
        }

        [Browsable(false)]
        public override double ExplosiveDensity
        {
            get { return base.ExplosiveDensity; }
            set { base.ExplosiveDensity = value; }
        }

        [Browsable(false)]
        public override string LinearLoadDensityDisplay
        {
            get { return base.LinearLoadDensityDisplay; }
        }

        /// <summary>
        /// The charge standard name and its in-use and out-of-range flags are hidden along with the
        /// product data above.
        /// </summary>
        [Browsable(false)]
        public override string ChargeStandardName
        {
            get { return base.ChargeStandardName; }
        }

        [Browsable(false)]
        public override bool ChargeStandardInUseDisplay
        {
            get { return base.ChargeStandardInUseDisplay; }
        }

        [Browsable(false)]
        public override bool ChargeStandardLengthOutOfRangeDisplay
        {
            get { return base.ChargeStandardLengthOutOfRangeDisplay; }
        }

        [Browsable(false)]
        public override string HoleXYZoneDisplay
        {
            get { return base.HoleXYZoneDisplay; }
        }

        #endregion

        /// <summary>
        /// The flag is set after the bpHole constructor has run, so code inside that constructor
        /// does not see this assignment.
        /// </summary>
        public bpDummyHole()
        {
            this.IsDummyHole = true;
        }
    } // Class bpDummyHole
}
