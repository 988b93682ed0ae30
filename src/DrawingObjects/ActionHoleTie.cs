/*
 * Shows an arrow line while a hole tie is being drawn interactively: the arrow starts and ends at
 * the picked reference point, and each cursor move drags its end point. The arrow is reported as
 * the action's entity, and the action's own rubber line is hidden.
 */
using BLASTPlanSystem.Globals;

using VectorDraw.Professional.Actions;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdPrimaries;
using VectorDraw.Geometry;

namespace BLASTPlanSystem.DrawingObjects
{
    public class ActionHoleTie : ActionEntity
    {
        bpArrowLine line;

        public ActionHoleTie(gPoint reference, vdLayout layout)
            : base(reference, layout)
        {
            line = new bpArrowLine();
            line.SetUnRegisterDocument(layout.Document);
            line.setDocumentDefaults();

            line.StartPoint = reference;

            line.EndPoint = reference;
            // The arrow size equals the scaled diameter of the largest hole, e.g. radius 0.5 with
            // scale factor 1.0 gives 1.0.
            line.arrowSize = ActiveDocumentSettings.DocumentSettings.LargestHoleRadius * 2d * GlobalSettingsManager.GlobalSettings.HoleRadiusScaleFactor;
        }

        public override bool HideRubberLine
        {
            get
            {
                return true;
            }
        }
        public override vdFigure Entity
        {
            get { return this.line; }
        }

        /// <summary>
        /// Only the end point follows the cursor; the start stays fixed at the reference point.
        /// </summary>
        protected override void OnMyPositionChanged(gPoint newPosition)
        {
            this.line.EndPoint = newPosition;
        }

        public override bool needUpdate
        {
            get
            {
                return true;
            }
        }
    }
}
