// Stand-in for VectorDraw (a CAD system that can't be had here): actions that ask for a point ("x,y[,z]" typed).
using VectorDraw.Geometry;

namespace VectorDraw.Actions
{
    /// <summary>Asks for a point. Enter alone ends it with StatusCode.None and no value.</summary>
    public class ActionGetPoint : BaseAction
    {
        /// <summary>Whether a typed number answers too (distances, angles).</summary>
        internal bool AcceptNumber;

        public ActionGetPoint() { ValueTypeProp = valueType.POINT; }

        public override bool WaitingPoint { get { return true; } }

        internal override bool TakeText(string text)
        {
            if (text.Trim().Length == 0) { Finish(StatusCode.None); return true; }
            gPoint p;
            if (ActionInput.TryParsePoint(text, out p))
            {
                MoveTo(p);
                SetValue(p);
                Finish(StatusCode.Success);
                return true;
            }
            double d;
            if (AcceptNumber && ActionInput.TryParseNumber(text, out d))
            {
                SetValue(d);
                Finish(StatusCode.Success);
                return true;
            }
            return false;
        }
    }

    /// <summary>Asks for a point relative to a reference point (rubber line from it).</summary>
    public class ActionGetRefPoint : ActionGetPoint
    {
        gPoint mReference;

        public ActionGetRefPoint() { }

        public gPoint ReferencePoint
        {
            get { return mReference; }
            set { mReference = value == null ? null : new gPoint(value); }
        }

        public override bool HideRubberLine { get { return false; } }
    }
}

namespace VectorDraw.Actions
{
    /// <summary>Asks for the second corner of a selection window from a first corner.</summary>
    public class ActionGetRectFromPointSelectDCS : ActionGetRefPoint
    {
    }
}
