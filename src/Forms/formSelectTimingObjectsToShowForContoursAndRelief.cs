using System.Collections.Generic;
using BLASTPlanSystem.DrawingObjects;
using BLASTPlanSystem.Globals;

namespace BLASTPlanSystem.Forms
{
    /// <summary>
    /// The timing-object selection of formSelectTimingObjectsToShow (same list, checks and OK rule),
    /// handing the checked objects back typed, as the contour and relief calculation takes them.
    /// </summary>
    public class formSelectTimingObjectsToShowForContoursAndRelief : formSelectTimingObjectsToShow
    {
        public formSelectTimingObjectsToShowForContoursAndRelief(bpDocumentSettings docSettings)
            : base(docSettings)
        {
        }

        public new List<bpEDTimingObject> SelectedTimingObjects
        {
            get
            {
                List<bpEDTimingObject> timingObjects = new List<bpEDTimingObject>();
                foreach (object timingObject in base.SelectedTimingObjects)
                {
                    if (timingObject is bpEDTimingObject)
                    {
                        timingObjects.Add((bpEDTimingObject)timingObject);
                    }
                }
                return timingObjects;
            }
        }
    }
}
