// Stand-in for devDept Eyeshot (devDept.Eyeshot): the CAD viewport library is served by no registry
// here. Only the members the 3D view (007) calls. The layout is a plain Windows Forms UserControl that
// holds entities, layers, blocks and materials and runs work units; it draws nothing.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using devDept.Graphics;

namespace devDept.Eyeshot
{
    /// <summary>
    /// Each model collection is a plain list and each settings type is a property bag, with one
    /// Viewport that reports the control's own size. StartWork runs a work unit from start to end
    /// before it returns. ZoomFit only refreshes the entities' bounding box. The view, buffer and
    /// hit-testing members have empty bodies or fixed results, so calls to them change no state.
    /// </summary>
    public enum actionType { None, SelectByPick, SelectByBox, Zoom, Pan, Rotate }
    public enum backgroundStyleType { None, Solid, LinearGradient, CubicSpline, Image }
    public enum colorThemeType { Auto, Light, Dark }
    public enum displayType { Wireframe, Shaded, Rendered, Flat, HiddenLines }
    public enum edgeColorMethodType { EntityColor, ByEntity, Custom }
    public enum hiddenLinesColorMethodType { SingleColor, UseBackFaceColor }
    [Flags] public enum modifierKeys { None = 0, Shift = 1, Control = 2, Alt = 4 }
    public enum realisticShadowQualityType { Low, Medium, High }
    public enum rotationCenterType { ViewportCenter, Point, CursorLocation }
    public enum rotationType { Trackball, Turntable }
    [Flags] public enum shadowType { None = 0, GroundShadow = 1, SimpleShadow = 2, Realistic = 4 }
    public enum silhouettesDrawingType { None, LastFrame, Realtime }
    public enum textureMappingType { Plate, Cylindrical, Spherical, Box }
    public enum viewType { Top, Front, Right, Isometric, Trimetric, Dimetric }
    public enum zoomStyleType { AtCursorLocation, Centered }

    public class Block
    {
        public Block(string name)
        {
            Name = name;
        }

        public string Name { get; set; }
        public EntityList Entities { get; } = new EntityList();
    }

    public class Layer
    {
        public Layer(string name)
        {
            Name = name;
        }

        public string Name { get; set; }
        public bool Visible { get; set; } = true;
    }

    public class EntityList : List<Entity>
    {
        /// <summary>The largest corner over every visible entity, or null when none has points.</summary>
        internal Point3D BoxMax { get; private set; }

        /// <summary>
        /// Eyeshot's entity list keeps both a minimum and a maximum corner, but this stub works out
        /// only the maximum. It skips hidden entities and entities whose BoxMax is null.
        /// </summary>
        public void UpdateBoundingBox()
        {
            var corners = this.Where(e => e.Visible).Select(e => e.BoxMax).Where(p => p != null).ToList();
            BoxMax = corners.Count == 0
                ? null
                : new Point3D(corners.Max(p => p.X), corners.Max(p => p.Y), corners.Max(p => p.Z));
        }
    }

    public class BlockKeyedCollection : List<Block>
    {
    }

    public class LayerKeyedCollection : List<Layer>
    {
        public void TurnOn(string name) => SetVisible(name, true);

        public void TurnOff(string name) => SetVisible(name, false);

        private void SetVisible(string name, bool visible)
        {
            var layer = this.FirstOrDefault(l => l.Name == name);
            if (layer != null)
            {
                layer.Visible = visible;
            }
        }
    }

    public class MaterialKeyedCollection : List<Material>
    {
    }

    public class VisibleItem
    {
        public bool Visible { get; set; } = true;
    }

    public class ViewCubeIcon : VisibleItem
    {
        /// <summary>
        /// This stub always returns false, whereas Eyeshot tests whether the point lies on the
        /// drawn view cube.
        /// </summary>
        public bool Contains(Point location) => false;
    }

    public class BackgroundSettings
    {
        public BackgroundSettings()
        {
        }

        public BackgroundSettings(backgroundStyleType styleMode, Color topColor, Color intermediateColor, Color bottomColor,
            double intermediateColorPosition, Image image, colorThemeType colorTheme, double topColorPosition)
        {
            StyleMode = styleMode;
            TopColor = topColor;
            IntermediateColor = intermediateColor;
            BottomColor = bottomColor;
            IntermediateColorPosition = intermediateColorPosition;
            Image = image;
        }

        public backgroundStyleType StyleMode { get; set; }
        public Color TopColor { get; set; }
        public Color BottomColor { get; set; }
        public Color IntermediateColor { get; set; }
        public double IntermediateColorPosition { get; set; }
        public Image Image { get; set; }
    }

    public class Camera
    {
        public projectionType ProjectionMode { get; set; }
    }

    public class ClippingPlane
    {
        public Plane Plane { get; set; } = Plane.XY;
        public Color CappingColor { get; set; }
        public bool Active { get; set; }

        public void Cancel()
        {
            Active = false;
        }
    }

    public class DisplayModeSettings
    {
        public Color EdgeColor { get; set; }
        public edgeColorMethodType EdgeColorMethod { get; set; }
        public float EdgeThickness { get; set; }
        public bool ShowEdges { get; set; }
        public bool ShowInternalWires { get; set; }
        public silhouettesDrawingType SilhouettesDrawingMode { get; set; }
        public float SilhouetteThickness { get; set; }
    }

    public class DisplayModeSettingsWireframe : DisplayModeSettings
    {
    }

    public class DisplayModeSettingsHiddenLines : DisplayModeSettings
    {
        public hiddenLinesColorMethodType ColorMethod { get; set; }
        public edgeColorMethodType WireColorMethod { get; set; }
    }

    public class DisplayModeSettingsShaded : DisplayModeSettings
    {
        public shadowType ShadowMode { get; set; }
    }

    public class DisplayModeSettingsRendered : DisplayModeSettingsShaded
    {
        public bool PlanarReflections { get; set; }
        public realisticShadowQualityType RealisticShadowQuality { get; set; }
        public bool EnvironmentMapping { get; set; }
    }

    public class Grid : VisibleItem
    {
        public bool AlwaysBehind { get; set; }
        public bool AutoSize { get; set; }
        public Color ColorAxisX { get; set; }
        public Color ColorAxisY { get; set; }
        public double Step { get; set; }
        public Color MajorLineColor { get; set; }
        public int MajorLinesEvery { get; set; }
    }

    public class LightSettings
    {
        public bool Active { get; set; }
        public Color Color { get; set; }
        public Vector3D Direction { get; set; }
        public Color Specular { get; set; }
        public bool Stationary { get; set; }
    }

    public class MouseButton
    {
        public MouseButton(MouseButtons button) : this(button, modifierKeys.None)
        {
        }

        public MouseButton(MouseButtons button, modifierKeys modifier)
        {
            Button = button;
            ModifierKey = modifier;
        }

        internal MouseButtons Button { get; }
        internal modifierKeys ModifierKey { get; }
    }

    public class PanSettings
    {
        public MouseButton MouseButton { get; set; }
    }

    public class RotateSettings
    {
        public RotateSettings(MouseButton mouseButton, double rotationSensitivity, bool showCenter, double rotationAngle,
            rotationType rotationMode, rotationCenterType rotationCenter)
        {
            MouseButton = mouseButton;
            RotationMode = rotationMode;
            RotationCenter = rotationCenter;
        }

        internal MouseButton MouseButton { get; }
        internal rotationType RotationMode { get; }
        internal rotationCenterType RotationCenter { get; }
    }

    public class ZoomSettings
    {
        public ZoomSettings(MouseButton mouseButton, double zoomFactor, bool zoomToMouse, zoomStyleType zoomStyle,
            bool invert, double zoomWindowLineWidth, Color zoomWindowColor)
        {
            MouseButton = mouseButton;
            ZoomStyle = zoomStyle;
        }

        internal MouseButton MouseButton { get; }
        internal zoomStyleType ZoomStyle { get; }
    }

    public class Viewport
    {
        private readonly Control owner;

        internal Viewport(Control owner)
        {
            this.owner = owner;
        }

        public BackgroundSettings Background { get; set; } = new BackgroundSettings();
        public Camera Camera { get; } = new Camera();

        /// <summary>Left, bottom, width and height of the viewport in pixels.</summary>
        public int[] GetViewFrame() => new[] { 0, 0, owner.Width, owner.Height };
    }

    public class ViewportList : List<Viewport>
    {
    }

    public class DrawSceneParams
    {
    }

    public class WorkCompletedEventArgs : EventArgs
    {
        internal WorkCompletedEventArgs(WorkUnit workUnit)
        {
            WorkUnit = workUnit;
        }

        internal WorkUnit WorkUnit { get; }
    }

    public class WorkFailedEventArgs : EventArgs
    {
        internal WorkFailedEventArgs(WorkUnit workUnit, Exception error)
        {
            WorkUnit = workUnit;
            Error = error;
        }

        internal WorkUnit WorkUnit { get; }
        internal Exception Error { get; }
    }

    /// <summary>A job run by <see cref="ViewportLayout.StartWork"/>: DoWork, then WorkCompleted on the layout.</summary>
    public abstract class WorkUnit
    {
        protected internal abstract void DoWork(BackgroundWorker worker, DoWorkEventArgs doWorkEventArgs);

        protected internal virtual void WorkCompleted(ViewportLayout viewportLayout)
        {
        }

        protected void UpdateProgress(int value, int total, string text, BackgroundWorker worker, bool forceUpdate = false)
        {
            if (worker is { WorkerReportsProgress: true })
            {
                worker.ReportProgress(total == 0 ? 0 : value * 100 / total, text);
            }
        }
    }

    public class ViewportLayout : UserControl
    {
        protected RenderContextBase renderContext = new RenderContextBase();

        public ViewportLayout()
        {
            Viewports.Add(new Viewport(this));
        }

        [Browsable(false)] public EntityList Entities { get; } = new EntityList();
        [Browsable(false)] public LayerKeyedCollection Layers { get; } = new LayerKeyedCollection();
        [Browsable(false)] public BlockKeyedCollection Blocks { get; } = new BlockKeyedCollection();
        [Browsable(false)] public MaterialKeyedCollection Materials { get; } = new MaterialKeyedCollection();
        [Browsable(false)] public ViewportList Viewports { get; } = new ViewportList();
        public int ActiveViewport { get; set; }

        public ClippingPlane ClippingPlane1 { get; } = new ClippingPlane();
        public ClippingPlane ClippingPlane2 { get; } = new ClippingPlane();
        public ClippingPlane ClippingPlane3 { get; } = new ClippingPlane();

        public bool AutoHideLabels { get; set; }
        public bool ShowLabels { get; set; }
        public actionType ActionMode { get; set; }
        public viewType InitialView { get; set; }
        public VisibleItem OriginSymbol { get; } = new VisibleItem();
        public VisibleItem CoordinateSystemIcon { get; } = new VisibleItem();
        public ViewCubeIcon ViewCubeIcon { get; } = new ViewCubeIcon();
        public Color SelectionColor { get; set; }
        public Grid Grid { get; } = new Grid();
        public DisplayModeSettingsWireframe Wireframe { get; } = new DisplayModeSettingsWireframe();
        public DisplayModeSettingsHiddenLines HiddenLines { get; } = new DisplayModeSettingsHiddenLines();
        public DisplayModeSettingsShaded Shaded { get; } = new DisplayModeSettingsShaded();
        public DisplayModeSettingsRendered Rendered { get; } = new DisplayModeSettingsRendered();
        public LightSettings Light1 { get; } = new LightSettings();
        public LightSettings Light2 { get; } = new LightSettings();
        public LightSettings Light3 { get; } = new LightSettings();
        public LightSettings Light4 { get; } = new LightSettings();
        public PanSettings Pan { get; } = new PanSettings();
        public RotateSettings Rotate { get; set; }
        public ZoomSettings Zoom { get; set; }
        public bool ForceHardwareAcceleration { get; set; }
        public bool AntiAliasing { get; set; }
        public displayType DisplayMode { get; set; } = displayType.Shaded;

        public Camera Camera => Viewports[ActiveViewport].Camera;
        public BackgroundSettings Background => Viewports[ActiveViewport].Background;

        public event EventHandler<WorkCompletedEventArgs> WorkCompleted;
        public event EventHandler<WorkFailedEventArgs> WorkFailed;

        /// <summary>
        /// Runs the work unit on the calling thread: DoWork, then its WorkCompleted on this layout,
        /// then the WorkCompleted event; an exception raises WorkFailed instead.
        /// </summary>
        public void StartWork(WorkUnit workUnit)
        {
            // Eyeshot runs DoWork on a background thread and reports completion later. Here the
            // whole unit runs before StartWork returns, so callers get WorkCompleted or WorkFailed
            // at once. An exception from the unit's own WorkCompleted also goes to WorkFailed, and
            // the WorkCompleted event is then skipped.
            try
            {
                using var worker = new BackgroundWorker { WorkerReportsProgress = true };
                workUnit.DoWork(worker, new DoWorkEventArgs(null));
                workUnit.WorkCompleted(this);
            }
            catch (Exception e)
            {
                WorkFailed?.Invoke(this, new WorkFailedEventArgs(workUnit, e));
                return;
            }

            WorkCompleted?.Invoke(this, new WorkCompletedEventArgs(workUnit));
        }

        public void ZoomFit()
        {
            // Eyeshot's ZoomFit moves the camera so that the model fills the viewport. Here the
            // camera never changes; only Entities.BoxMax is recomputed.
            Entities.UpdateBoundingBox();
        }

        /// <summary>
        /// The body is empty in this stub, so the camera is not turned to the named view as it is
        /// in Eyeshot.
        /// </summary>
        public void SetView(viewType view)
        {
        }

        /// <summary>Nothing is rendered: a blank bitmap of the size asked.</summary>
        public Bitmap RenderToBitmap(Size size) => new Bitmap(size.Width, size.Height);

        public void SuspendUpdate(bool suspend = true)
        {
        }

        public void Clear()
        {
            Entities.Clear();
            Blocks.Clear();
            Layers.Clear();
            Materials.Clear();
        }

        protected virtual void DrawOverlay(DrawSceneParams data)
        {
        }

        public void DrawText(int x, int y, string text, System.Drawing.Font font, Color textColor, Color fillColor,
            ContentAlignment alignment)
        {
        }

        public void PaintBackBuffer()
        {
        }

        public void SwapBuffers()
        {
        }

        /// <summary>Index of the entity under the cursor, -1 for none: with nothing drawn, nothing is hit.</summary>
        public int GetEntityUnderMouseCursor(Point mousePosition, bool firstOnly) => -1;

        /// <summary>Indices of the entities crossing the rectangle: with nothing drawn, none.</summary>
        public int[] GetAllCrossingEntities(Rectangle selectionBox, bool firstOnly) => Array.Empty<int>();

        /// <summary>Indices of the entities inside the rectangle: with nothing drawn, none.</summary>
        public int[] GetAllEnclosedEntities(Rectangle selectionBox) => Array.Empty<int>();
    }
}
