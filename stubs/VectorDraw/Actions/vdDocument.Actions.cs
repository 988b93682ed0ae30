// Stand-in for VectorDraw (a CAD system that can't be had here): the document's side of user input: actions,
// prompts, typed answers, the command object and the action events.
using System.Windows.Forms;
using VectorDraw.Actions;
using VectorDraw.Professional.ActionUtilities;
using VectorDraw.Professional.vdPrimaries;
using VectorDraw.Render;

namespace VectorDraw.Professional.vdObjects
{
    public partial class vdDocument
    {
        vdActionUtility mActionUtility;
        vdCommandAction mCommandAction;

        public delegate void ActionDrawEventHandler(object sender, object action, bool isHideMode, ref bool cancel);
        public delegate void ActionStartEventHandler(object sender, string actionName, ref bool cancel);
        public delegate void ActionEndEventHandler(object sender, string actionName);
        public delegate void ActionJobLoopEventHandler(object sender, object action, ref bool cancel);
        public delegate void DrawOverAllEventHandler(object sender, vdRender render, ref bool cancel);

        /// <summary>Raised while an action waits, each time its position changes.</summary>
        public event ActionDrawEventHandler OnActionDraw;
        public event ActionStartEventHandler ActionStart;
        public event ActionEndEventHandler ActionEnd;
        public event ActionJobLoopEventHandler OnActionJobLoop;
        public event DrawOverAllEventHandler OnDrawOverAll;

        public vdActionUtility ActionUtility { get { return mActionUtility ?? (mActionUtility = new vdActionUtility(this)); } }
        public vdCommandAction CommandAction { get { return mCommandAction ?? (mCommandAction = new vdCommandAction(this)); } }

        /// <summary>The control showing this document (set by the drawing control).</summary>
        public System.Windows.Forms.Control ActionControl { get; set; }

        /// <summary>The layout actions work in.</summary>
        public vdLayout ActionLayout { get { return ActiveLayOut; } }

        public void ActionAdd(BaseAction action) { ActionLayout.ActionAdd(action); }

        /// <summary>Draws the figure into the layout's render (nothing is painted here).</summary>
        public void ActionDrawFigure(VectorDraw.Professional.vdPrimaries.vdFigure figure)
        {
            if (figure != null) figure.Draw(ActionLayout.Render);
        }

        /// <summary>Shows the prompt in the command line; null clears it.</summary>
        public void Prompt(string prompt) { VectorDraw.Professional.vdCommandLine.vdCommandLine.SetPrompt(prompt); }

        /// <summary>Gives the next request for input this text, as if typed.</summary>
        public bool PostCommandActionString(object control, string text)
        {
            ActionInput.Type(text ?? "");
            return true;
        }

        /// <summary>Answers the waiting request with this text; false when nothing waits.</summary>
        public bool SendCommandActionString(string text)
        {
            if (OpenLoopsCount == 0) return false;
            ActionInput.Type(text ?? "");
            return true;
        }

        internal int OpenLoopsCount { get { return ActionInput.OpenLoops(this); } }

        internal bool RaiseActionStart(BaseAction action)
        {
            bool cancel = false;
            ActionStartEventHandler h = ActionStart;
            if (h != null) h(this, action.GetType().Name, ref cancel);
            return !cancel;
        }

        internal void RaiseActionEnd(BaseAction action)
        {
            ActionEndEventHandler h = ActionEnd;
            if (h != null) h(this, action.GetType().Name);
        }

        internal void RaiseActionDraw(BaseAction action)
        {
            bool cancel = false;
            ActionDrawEventHandler h = OnActionDraw;
            if (h != null) h(this, action, false, ref cancel);
            DrawOverAllEventHandler o = OnDrawOverAll;
            if (o != null) o(this, action.Render, ref cancel);
        }
    }
}
