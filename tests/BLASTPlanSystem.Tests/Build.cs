// Drawings built the way the user builds them: holes, patterns, ties and initiation points through the program's
// own commands and dialogs.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BLASTPlanSystem.Commands;
using BLASTPlanSystem.DrawingObjects;
using BLASTPlanSystem.Forms;
using Infragistics.Win.UltraWinEditors;

namespace BLASTPlanSystem.Tests
{
    public static class Build
    {
        /// <summary>Holes at the points by the hole command (vertical, auto-numbered A01, A02, ... when autoNumber), Enter to end.</summary>
        public static List<bpHole> Holes(App app, bool autoNumber, params string[] points)
        {
            int before = app.Holes().Count;
            app.Type(eCommand.CommandDrawHole);
            formAddHole form = app.Dialog<formAddHole>();
            app.Do(() =>
            {
                app.Ctl<UltraNumericEditor>(form, "ultraNumericEditorHoleDrop").Value = 90.0;   // vertical (a dip of 90)
                app.Ctl<CheckBox>(form, "checkBoxAutoNumber").Checked = autoNumber;
            });
            app.Ok(form);
            app.Answer(points);
            app.Type("");
            List<bpHole> holes = app.Holes();
            return holes.Skip(before).ToList();
        }

        public static List<bpHole> Holes(App app, params string[] points) { return Holes(app, true, points); }

        /// <summary>
        /// A pattern by the hole pattern command: rows x perRow holes, spacing along x, burden along y, inserted at
        /// the point and turned by the angle; auto-numbered A01.. (first row), B01.. (next row).
        /// </summary>
        public static List<bpHole> Pattern(App app, int rows, int perRow, double spacing, double burden, string insert = "0,0", string angle = "0", string radio = "radioButtonPatternSquare")
        {
            int before = app.Holes().Count;
            app.Type(eCommand.CommandDrawHolePattern);
            formAddHolePattern form = app.Dialog<formAddHolePattern>();
            app.Do(() =>
            {
                app.Ctl<UltraNumericEditor>(form, "ultraNumericEditorRows").Value = rows;
                app.Ctl<UltraNumericEditor>(form, "ultraNumericEditorColumns").Value = perRow;
                app.Ctl<UltraNumericEditor>(form, "ultraNumericEditorSpacing").Value = spacing;
                app.Ctl<UltraNumericEditor>(form, "ultraNumericEditorBurden").Value = burden;
                app.Ctl<RadioButton>(form, radio).Checked = true;
                app.Ctl<UltraNumericEditor>(form, "ultraNumericEditorHoleDrop").Value = 90.0;
                app.Ctl<CheckBox>(form, "checkBoxAutoNumber").Checked = true;
            });
            app.Ok(form);
            app.Answer(insert, angle);
            return app.Holes().Skip(before).ToList();
        }

        /// <summary>Chooses the product of a tie product button, as clicking it does.</summary>
        public static void TieProduct(App app, int button)
        {
            app.Do(() =>
            {
                formHoleTieProductSelectionWindow w = app.Main.HoleTieProductSelectionWindow;
                object b = App.Field<object>(w, "componentProductButton" + (button + 1));
                w.GetType().GetMethod("ProductButton_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(w, new object[] { b, System.EventArgs.Empty });
            });
        }

        /// <summary>A chain of hole ties with the product of the button, through the holes at the points.</summary>
        public static void Ties(App app, int button, params string[] points)
        {
            TieProduct(app, button);
            app.Type(eCommand.CommandDrawHoleTie);
            app.Answer(points);
            app.Escape();
        }

        /// <summary>An initiation point on the hole at the point.</summary>
        public static void InitiationPoint(App app, string point)
        {
            app.Type(eCommand.CommandDrawInitiationPoint);
            app.Answer(point);
        }

        /// <summary>
        /// A non-electric drawing of holes A01 (0,0), A02 (5,0), A03 (10,0) tied A01-A02 with 17 ms and A02-A03 with
        /// 42 ms, initiated at A01.
        /// </summary>
        public static List<bpHole> TiedRow(App app)
        {
            app.NewDrawing(false);
            List<bpHole> holes = Holes(app, "0,0", "5,0", "10,0");
            Ties(app, 0, "0,0", "5,0");
            Ties(app, 1, "5,0", "10,0");
            InitiationPoint(app, "0,0");
            return holes;
        }
    }
}
