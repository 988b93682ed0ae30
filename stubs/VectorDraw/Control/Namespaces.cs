// Stand-in for VectorDraw (a CAD system that can't be had here): namespaces of the user-input, command and control
// side that the program imports without using a type from them; each holds one internal type so that it exists.

namespace VectorDraw.Professional.Command { internal static class UiNamespace { } }
namespace VectorDraw.Professional.ControlEx { internal static class UiNamespace { } }
namespace VectorDraw.Professional.ControlCollection { internal static class UiNamespace { } }
namespace VectorDraw.Professional.vdDialogs { internal static class UiNamespace { } }
namespace VectorDraw.Professional.CommondDialogs { internal static class UiNamespace { } }
namespace VectorDraw.Professional.ZoomActions { internal static class UiNamespace { } }
namespace VectorDraw.Professional.vdActions { internal static class UiNamespace { } }
namespace VectorDraw.Professional.vdActionsView { internal static class UiNamespace { } }
namespace VectorDraw.Professional.Actions.ActionTools { internal static class UiNamespace { } }
namespace VectorDraw.Professional.ActionUtilities.ActionTools { internal static class UiNamespace { } }
namespace VectorDraw.Professional.ActionUtilities.ActionUtility { internal static class UiNamespace { } }
namespace VectorDraw.Professional.ActionUtilities.ADComplementary { internal static class UiNamespace { } }
namespace VectorDraw.Professional.ActionCollection { internal static class UiNamespace { } }
namespace VectorDraw.Actions.Utilities { internal static class UiNamespace { } }
namespace VectorDraw.Actions.dvActionBar { internal static class UiNamespace { } }
namespace vdCommandLine
{
    public static class MathHelpers
    {
        public static double DegreesToRadians(double degrees) { return VectorDraw.Geometry.Globals.DegreesToRadians(degrees); }
    }
}
namespace vdGrips { internal static class UiNamespace { } }
namespace VectorDraw.Professional.vdUIToolControls { internal static class UiNamespace { } }
namespace VectorDraw.Professional.vdTools { internal static class UiNamespace { } }
namespace VectorDraw.Professional.ObjectSnaps { internal static class UiNamespace { } }
namespace VectorDraw.Professional.ObjectSnaping { internal static class UiNamespace { } }
namespace VectorDraw.Professional.GlobalSnaps { internal static class UiNamespace { } }
namespace VectorDraw.Professional.dSnapTypes { internal static class UiNamespace { } }
namespace VectorDraw.Professional.PropertyPages { internal static class UiNamespace { } }
namespace VectorDraw.Professional.PropertyCollection { internal static class UiNamespace { } }
namespace VectorDraw.Professional.vdOPMs { internal static class UiNamespace { } }
namespace VectorDraw.Professional.memManager { internal static class UiNamespace { } }
namespace VectorDraw.Professional.Threading { internal static class UiNamespace { } }

namespace VectorDraw.Professional.Memory
{
    /// <summary>Memory housekeeping.</summary>
    public static class vdMemory
    {
        /// <summary>Frees unused memory.</summary>
        public static void Collect() { System.GC.Collect(); System.GC.WaitForPendingFinalizers(); }
    }
}
