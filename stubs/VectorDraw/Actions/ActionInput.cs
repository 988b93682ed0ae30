// Stand-in for VectorDraw (a CAD system that can't be had here): where typed answers wait for the action that asks for them.
using System.Collections.Generic;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using VectorDraw.Geometry;
using VectorDraw.Professional.vdObjects;

namespace VectorDraw.Actions
{
    /// <summary>
    /// The typed entries (a null entry is Esc) and the actions waiting for them. Waits are modal, so one list serves all
    /// documents; entries typed while a command runs but nothing waits yet are kept for the next request.
    /// </summary>
    internal static class ActionInput
    {
        static readonly Queue<string> sTyped = new Queue<string>();
        static readonly List<BaseAction> sWaiting = new List<BaseAction>();

        /// <summary>Greater than 0 while a wait hands the message loop the control (user interface events run inside).</summary>
        internal static int PumpDepth;
        /// <summary>Commands being executed by the command line.</summary>
        internal static int CommandDepth;

        internal static bool Busy { get { return sWaiting.Count > 0 || CommandDepth > 0; } }

        internal static void Type(string text) { sTyped.Enqueue(text); }
        internal static void ClearTyped() { sTyped.Clear(); }

        internal static bool TryTake(out string text)
        {
            text = null;
            if (sTyped.Count == 0) return false;
            text = sTyped.Dequeue();
            return true;
        }

        internal static void Enter(BaseAction action) { sWaiting.Add(action); }
        internal static void Leave(BaseAction action) { sWaiting.Remove(action); }

        internal static int OpenLoops(vdDocument doc)
        {
            int n = 0;
            foreach (BaseAction a in sWaiting) if (a.Document == doc) n++;
            return n;
        }

        internal static void Cancel(vdDocument doc)
        {
            foreach (BaseAction a in sWaiting.ToArray()) if (a.Document == doc || a.Document == null) a.CancelAction(a);
        }

        /// <summary>Lets the user interface run once. False when no window is open, so nobody can answer.</summary>
        internal static bool Pump()
        {
            if (Application.OpenForms.Count == 0) return false;
            PumpDepth++;
            try { Application.DoEvents(); }
            finally { PumpDepth--; }
            if (sTyped.Count == 0) Thread.Sleep(10);
            return true;
        }

        internal static bool TryParseNumber(string text, out double value)
        {
            return double.TryParse(text.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out value);
        }

        /// <summary>"x,y" or "x,y,z".</summary>
        internal static bool TryParsePoint(string text, out gPoint point)
        {
            point = null;
            string[] parts = text.Split(',');
            if (parts.Length < 2 || parts.Length > 3) return false;
            double[] v = new double[3];
            for (int i = 0; i < parts.Length; i++)
                if (!TryParseNumber(parts[i], out v[i])) return false;
            point = new gPoint(v[0], v[1], v[2]);
            return true;
        }
    }
}
