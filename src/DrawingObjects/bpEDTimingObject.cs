/*
 * Base class for timing drawing objects. It records which XY and Z timing zones an object is used
 * on, a delay offset for each zone and a per-zone exclusion flag for incremental timing. Older
 * data holds single values (XY zone, Z zone, delay offset). The two Upgrade methods move these
 * into the array forms and clear the NeedsUpgrade flags, which start true. Serialize and
 * DeSerialize persist both forms under fixed field names. The visibility setter calls
 * SetRelatedEntitiesProperties, which derived classes override so their related entities follow
 * this object's visibility.
 */
using System;
using System.Collections.Generic;
using VectorDraw.Professional.vdPrimaries;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Serialize;
using VectorDraw.Geometry;
using BLASTPlanSystem.Globals;
using VectorDraw.Render;
using VectorDraw.Professional.Constants;
using System.ComponentModel;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdCollections;
using BLASTPlanSystem.Misc;

namespace BLASTPlanSystem.DrawingObjects
{
    public abstract class bpEDTimingObject: vdShape
    {
        private int mXYZoneUsedOn = -1;
        private Int32Array mXYZonesUsedOn = new Int32Array();
        private int mZTimingZoneUsedOn = -1;
        private Int32Array mZTimingZonesUsedOn = new Int32Array();
        private bool mNeedsUpgradeToMultipleZZones = true;
        private bool mNeedsUpgradeToMultipleXYZones = true;
        private int mDelayOffset = 0;
        private Int32Array mDelayOffsets = new Int32Array();
        private Int32Array mZonesExcludedFromIncrementalTiming = new Int32Array();

        /// <summary>
        /// Null until assigned through XYZTimingZonesUsage; Serialize does not write it.
        /// </summary>
        private List<classXYZZoneUsage> mXYZTimingZonesUsage = null;

        /// <summary>
        /// Rebuilds the entities tied to this object; each derived class decides what they are.
        /// </summary>
        public abstract void UpdateOrCreateRelatedEntitiesList(bpDocumentSettings docSettings, bool showOnlySelectedHoles);

        public abstract string TypeName
        {
            get;
        }

        /// <summary>
        /// Defaults to true; it is cleared only by UpgradeToMultipleZTimingZones or by a stored
        /// false value.
        /// </summary>
        [BrowsableAttribute(false)]
        public bool NeedsUpgradeToMultipleZZones
        {
            get 
            { 
                return mNeedsUpgradeToMultipleZZones; 
            }
            set 
            { 
                mNeedsUpgradeToMultipleZZones = value; 
            }
        }

        [BrowsableAttribute(false)]
        public bool NeedsUpgradeToMultipleXYZones
        {
            get
            {
                return mNeedsUpgradeToMultipleXYZones;
            }
            set
            {
                mNeedsUpgradeToMultipleXYZones = value;
            }
        }


        /// <summary>
        /// xyzone owner
        /// </summary>
        [BrowsableAttribute(false)]
        public Int32Array XYZonesUsedOn
        {
            // The setter replaces the array without calling Update, unlike DelayOffsets.
            get { return mXYZonesUsedOn; }
            set { mXYZonesUsedOn = value; }
        }

        [BrowsableAttribute(false)]
        protected int XYZoneUsedOn
        {
            get { return mXYZoneUsedOn; }
            set { mXYZoneUsedOn = value; }
        }

        /// <summary>
        /// ztiming owner
        /// </summary>
        [BrowsableAttribute(false)]
        public Int32Array ZTimingZonesUsedOn
        {
            get { return mZTimingZonesUsedOn; }
            set 
            { 
                mZTimingZonesUsedOn = value;
            }
        }

        [BrowsableAttribute(false)]
        protected int ZTimingZoneUsedOn
        {
            get { return mZTimingZoneUsedOn; }
            set { mZTimingZoneUsedOn = value; }
        }


        [BrowsableAttribute(false)]
        public List<classXYZZoneUsage> XYZTimingZonesUsage
        {
            get { return mXYZTimingZonesUsage; }
            set { mXYZTimingZonesUsage = value; }
        }

        [BrowsableAttribute(false)]
        public Int32Array DelayOffsets
        {
            get { return mDelayOffsets; }
            set
            {
                // Replacing the offsets refreshes the object through Update.
                mDelayOffsets = value;
                Update();
            }
        }

        [BrowsableAttribute(false)]
        public Int32Array ZonesExcludedFromIncrementalTiming
        {
            get 
            {
                // Pads with 0 until this array is as long as DelayOffsets, so each offset index
                // has an exclusion entry. With three offsets and one flag stored, two zeros are
                // appended. The getter thus changes the stored array, but it never shortens it.
                while (mZonesExcludedFromIncrementalTiming.Count < mDelayOffsets.Count)
                {
                    mZonesExcludedFromIncrementalTiming.AddItem(0);
                }
                return mZonesExcludedFromIncrementalTiming; 
            }
            set
            {
                mZonesExcludedFromIncrementalTiming = value;
                Update();
            }
        }

        public void AddZoneInfo(int delayOffset, int excludeFromIncremental)
        {
            // Both arrays are appended together so an offset and its exclusion flag share an
            // index.
            mDelayOffsets.AddItem(delayOffset);
            mZonesExcludedFromIncrementalTiming.AddItem(excludeFromIncremental);
            Update();
        }


        public override void Serialize(Serializer serializer)
        {
            base.Serialize(serializer);

            // When the single XY zone is unset (negative) but the array has entries, the first
            // array entry is written under the single-value name instead.
            if (mXYZoneUsedOn < 0 && mXYZonesUsedOn.Count > 0)
            {
                serializer.Serialize(mXYZonesUsedOn[0], "XYZoneUsedOn");
            }
            else
            {
                serializer.Serialize(mXYZoneUsedOn, "XYZoneUsedOn"); 
            }

            serializer.Serialize(mXYZonesUsedOn, "XYZonesUsedOn");

            serializer.Serialize(mZTimingZoneUsedOn, "ZTimingZoneUsedOn");
            serializer.Serialize(mDelayOffset, "DelayOffset");
            serializer.Serialize(mDelayOffsets, "DelayOffsets");
            serializer.Serialize(mZonesExcludedFromIncrementalTiming, "ZonesExcludedFromIncrementalTiming");
            serializer.Serialize(mNeedsUpgradeToMultipleZZones, "NeedsUpgradeToMultipleZZones");
            serializer.Serialize(mNeedsUpgradeToMultipleXYZones, "NeedsUpgradeToMultipleXYZones");
            
            
            serializer.Serialize(mZTimingZonesUsedOn, "ZTimingZonesUsedOn");
        }

        public override bool DeSerialize(DeSerializer deserializer, string fieldname, object value)
        {
            if (base.DeSerialize(deserializer, fieldname, value))
                return true;

            // Each name is cast to the type Serialize wrote; unknown names return false.
            if (fieldname == "XYZoneUsedOn")
                mXYZoneUsedOn = (int)value;
            else if (fieldname == "XYZonesUsedOn")
                mXYZonesUsedOn = (Int32Array)value;
            else if (fieldname == "ZTimingZoneUsedOn")
                mZTimingZoneUsedOn = (int)value;
            else if (fieldname == "DelayOffset")
                mDelayOffset = (int)value;
            else if (fieldname == "DelayOffsets")
                mDelayOffsets = (Int32Array)value;
            else if (fieldname == "ZonesExcludedFromIncrementalTiming")
                mZonesExcludedFromIncrementalTiming = (Int32Array)value;
            else if (fieldname == "NeedsUpgradeToMultipleZZones")
                mNeedsUpgradeToMultipleZZones = (bool)value;

            else if (fieldname == "NeedsUpgradeToMultipleXYZones")
                mNeedsUpgradeToMultipleXYZones = (bool)value;
            else if (fieldname == "ZTimingZonesUsedOn")
                mZTimingZonesUsedOn = (Int32Array)value;

            else
                return false;       //have not processed this property, return false
            return true;
        }

        /// <summary>
        /// Replaces both arrays with one entry each, taken from the single values: Z zone 4 with
        /// offset 250 becomes [4] and [250]. Any earlier array contents are discarded.
        /// </summary>
        public void UpgradeToMultipleZTimingZones()
        {
            mZTimingZonesUsedOn.RemoveAll();
            mZTimingZonesUsedOn.AddItem(mZTimingZoneUsedOn);
            mDelayOffsets.RemoveAll();
            mDelayOffsets.AddItem(mDelayOffset);
            mNeedsUpgradeToMultipleZZones = false;
        }

        /// <summary>
        /// Writes one copy of the single XY zone for each Z zone entry, so Z zones [3, 5] with XY
        /// zone 2 give [2, 2]. With an empty Z array the XY array ends up empty, so the Z array
        /// must be filled first.
        /// </summary>
        public void UpgradeToMultipleXYTimingZones()
        {
            mXYZonesUsedOn.RemoveAll();
            foreach (int zone in mZTimingZonesUsedOn)
            {
                mXYZonesUsedOn.AddItem(mXYZoneUsedOn);
            }
            mNeedsUpgradeToMultipleXYZones = false;
        }

        public override string ToString()
        {
            return TypeName;
        }

        /// <summary>
        /// Declared with new, not override, so related entities are updated only when visibility is
        /// set through this type or a derived one. A set through a vdFigure reference reaches only
        /// the base property.
        /// </summary>
        [BrowsableAttribute(false)]
        public new vdFigure.VisibilityEnum visibility
        {
            get { return base.visibility; }
            set 
            {
                base.visibility = value;
                SetRelatedEntitiesProperties();
            }
        }

        /// <summary>
        /// Does nothing here; derived classes copy settings such as visibility to their related
        /// entities.
        /// </summary>
        protected virtual void SetRelatedEntitiesProperties()
        {
        }

    }
}
