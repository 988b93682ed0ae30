// Stand-in for VectorDraw (a CAD system that can't be had here): the render object figures draw into.
// The stand-in does not paint; the render carries the view settings the program reads.
using System;

namespace VectorDraw.Render
{
    public partial class vdRender
    {
        public enum Mode { Wire2d = 0, Wire3d = 1, Wire3D = 1, Wire = 1, Hide = 2, Shade = 3, Render = 4 }
        public enum RenderingQualityMode { Default = 0, HighSpeed = 1, HighQuality = 2 }
    }
}
