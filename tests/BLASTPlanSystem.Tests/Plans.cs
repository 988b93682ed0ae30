// Drawings the analysis, report and export tests share, built through the program's own commands.
using System.Collections.Generic;
using System.Linq;
using BLASTPlanSystem.DrawingObjects;

namespace BLASTPlanSystem.Tests
{
    public static class Plans
    {
        /// <summary>
        /// A non-electric 3 x 3 pattern 5 m apart, initiated at (0,0): the first row tied with 17 ms, each column
        /// tied up from the first row with 42 ms, then 100 ms. Hole firing times (500 ms in-hole):
        /// row y=0: 500 517 534, y=5: 542 559 576, y=10: 642 659 676.
        /// </summary>
        public static List<bpHole> Grid(App app)
        {
            app.NewDrawing(false);
            List<bpHole> h = Build.Pattern(app, 3, 3, 5, 5);
            Build.Ties(app, 0, "0,0", "5,0", "10,0");
            foreach (string x in new[] { "0", "5", "10" })
            {
                Build.Ties(app, 1, x + ",0", x + ",5");
                Build.Ties(app, 2, x + ",5", x + ",10");
            }
            Build.InitiationPoint(app, "0,0");
            app.Do(() => app.Settings.BlastSets.GetOkToCalc(app.Doc, true));
            return h.OrderBy(x => app.Do(() => x.Origin.y)).ThenBy(x => app.Do(() => x.Origin.x)).ToList();
        }
    }
}

namespace BLASTPlanSystem.Tests
{
    public static class Reflect
    {
        /// <summary>A property of an object whose type the tests cannot name (internal to the program).</summary>
        public static T Get<T>(object o, string name)
        {
            return (T)o.GetType().GetProperty(name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic).GetValue(o, null);
        }
    }
}
