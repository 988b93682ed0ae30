/*
 * Shows the given prompt, collects a selection from the user through the document's action
 * utility, then clears the prompt and returns that selection.
 */
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdPrimaries;
using BLASTPlanSystem.Misc;
using BLASTPlanSystem.Globals;
using BLASTPlanSystem.DrawingObjects;
using VectorDraw.Geometry;
using VectorDraw.Professional.vdCollections;

namespace BLASTPlanSystem.Commands
{
    static public class classGetSelection
    {
        #region Methods

        static public vdSelection GetSelection(string prompt, vdDocument doc)
        {
            vdSelection sel = null;
            doc.Prompt(prompt);
            sel = doc.ActionUtility.getUserSelection();
            doc.Prompt(null);
            return sel;
        }
        #endregion Methods
    }
}
