// Stand-in for VectorDraw (a CAD system that can't be had here): the render's settings for picking and grips and the
// layout it belongs to. Nothing is painted.
using System.Drawing;
using VectorDraw.Professional.vdPrimaries;

namespace VectorDraw.Render
{
    public partial class vdRender
    {
        readonly vdRenderGlobalProperties mGlobalProperties = new vdRenderGlobalProperties();

        /// <summary>The layout this render shows.</summary>
        public vdLayout Layout { get; internal set; }
        public vdRenderGlobalProperties GlobalProperties { get { return mGlobalProperties; } }
        public string CustomRenderTypeName { get; set; } = "";
    }

    public class vdRenderGlobalProperties
    {
        public enum SceneRotationPropsEnum { Free = 0, Bounded = 1 }

        /// <summary>Pick tolerance in pixels.</summary>
        public int PickSize { get; set; } = 10;
        public int GripSize { get; set; } = 10;
        public Color GripColor { get; set; } = Color.Blue;
        public double SceneRotationSpeed { get; set; } = 1;
        public SceneRotationPropsEnum SceneRotationProps { get; set; } = SceneRotationPropsEnum.Bounded;
        public Color UserDynamicRotColor { get; set; } = Color.Gray;
    }
}
