// Stand-in for devDept Eyeshot (devDept.Graphics): the CAD viewport library is served by no registry
// here. Only the members the 3D view (007) calls. Nothing is drawn: the render context keeps state only.
using System;
using System.Drawing;
using devDept.Eyeshot;
using devDept.Geometry;

namespace devDept.Graphics
{
    /// <summary>
    /// Line size, wireframe colour and the stipple switch are the only state kept. The Direct3D
    /// context ignores its size and control data and only sets IsDirect3D.
    /// </summary>
    [Flags]
    public enum blendStateType
    {
        BlendDefault = 0,
        BlendAlphaToCoverage = 1,
        BlendFactor = 2
    }

    [Flags]
    public enum rasterizerStateType
    {
        Ccw = 1,
        Solid = 2
    }

    public enum projectionType
    {
        Perspective,
        Orthographic
    }

    public class ControlData
    {
    }

    public class Font
    {
    }

    public class Material
    {
        public Material(string name, Color diffuse)
        {
            Name = name;
            Diffuse = diffuse;
        }

        internal string Name { get; }
        internal Color Diffuse { get; }
    }

    public class RenderContextBase
    {
        public bool IsDirect3D { get; protected set; }
        internal float LineSize { get; private set; }
        internal Color WireframeColor { get; private set; }
        internal bool LineStippleEnabled { get; private set; }

        public void SetLineSize(float size, bool smooth = true, bool reset = false) => LineSize = size;

        public void DrawLine(Point2D start, Point2D end)
        {
        }

        public void DrawLines(Point3D[] points)
        {
        }

        public void DrawQuad(RectangleF rectangle)
        {
        }

        public void SetState(blendStateType state)
        {
        }

        public void SetState(rasterizerStateType state)
        {
        }

        public void SetColorWireframe(Color color) => WireframeColor = color;

        public void SetLineStipple(int factor, short pattern, Camera camera)
        {
        }

        public void EnableLineStipple(bool enable) => LineStippleEnabled = enable;
    }

    public class D3DRenderContextWF : RenderContextBase
    {
        public D3DRenderContextWF(Size size, ControlData controlData)
        {
            IsDirect3D = true;
        }
    }
}
