/*
 * Runs an interactive action that previews a timing arrow stretching from a fixed reference point
 * to the cursor. The constructor builds a bpArrowLine with both ends at the reference. Each
 * position change moves only its end point, and the line is exposed as the action's entity.
 */
using VectorDraw.Geometry;

using VectorDraw.Serialize;
using VectorDraw.Professional;
using VectorDraw.Professional.Actions;
using VectorDraw.Professional.ActionUtilities;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdPrimaries;
using VectorDraw.Professional.vdFigures;

using BLASTPlanSystem.Globals;

namespace BLASTPlanSystem.DrawingObjects
{
    /// <summary>
    /// this action draws hole timing arrows interactively between holes
    /// </summary>    
    public class ActionIncrementalTimingArrow : ActionEntity
    {
        bpArrowLine line;
        public ActionIncrementalTimingArrow(gPoint reference, VectorDraw.Professional.vdPrimaries.vdLayout layout)
            : base(reference, layout)
        {
            line = new bpArrowLine();
            line.SetUnRegisterDocument(layout.Document);
            line.setDocumentDefaults();

            line.StartPoint = reference;
            line.EndPoint = reference;
            // Arrow size is the largest hole diameter times the hole radius scale factor, e.g.
            // radius 0.5 and factor 1.2 give 1.2.
            line.arrowSize = ActiveDocumentSettings.DocumentSettings.LargestHoleRadius * 2 * GlobalSettingsManager.GlobalSettings.HoleRadiusScaleFactor;
        }
        public override bool HideRubberLine
        {
            get
            {
                // The arrow already spans reference to cursor, so the base rubber line is hidden.
                return true;
            }
        }
        public override VectorDraw.Professional.vdPrimaries.vdFigure Entity
        {
            get
            {
                return line;
            }
        }
        protected override void OnMyPositionChanged(VectorDraw.Geometry.gPoint newPosition)
        {
            // The start stays fixed at the reference point.
            line.EndPoint = newPosition;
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
