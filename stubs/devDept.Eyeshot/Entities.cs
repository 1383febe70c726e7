// Stand-in for devDept Eyeshot (devDept.Eyeshot.Entities): the CAD viewport library is served by no
// registry here. Only the members the 3D view (007) calls. An entity keeps its defining points and
// moves them for real; nothing is tessellated or drawn.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using devDept.Geometry;
using devDept.Graphics;

namespace devDept.Eyeshot.Entities
{
    public enum colorMethodType
    {
        byLayer,
        byEntity,
        byParent,
        byMaterial
    }

    public interface ICurve
    {
        Point3D StartPoint { get; }
        Point3D EndPoint { get; }
    }

    public abstract class Entity
    {
        /// <summary>The points that define the entity; transformations move them.</summary>
        protected List<Point3D> Vertices = new List<Point3D>();

        public Color Color { get; set; } = Color.Black;
        public colorMethodType ColorMethod { get; set; } = colorMethodType.byLayer;
        public string LayerName { get; set; }
        public string MaterialName { get; set; }
        public object EntityData { get; set; }
        public bool Selectable { get; set; } = true;
        public bool Selected { get; set; }
        public virtual bool Visible { get; set; } = true;
        public float LineWeight { get; set; }

        /// <summary>The largest corner of the entity's points, or null when it has none.</summary>
        public Point3D BoxMax => Vertices.Count == 0
            ? null
            : new Point3D(Vertices.Max(p => p.X), Vertices.Max(p => p.Y), Vertices.Max(p => p.Z));

        public void SetLineWeight(RenderContextBase renderContext, float weight)
        {
            LineWeight = weight;
        }

        public void Translate(double dx, double dy, double dz) => TransformBy(Transformation.Translation(dx, dy, dz));

        public void Translate(Vector3D vector) => Translate(vector.X, vector.Y, vector.Z);

        public virtual void TransformBy(Transformation transformation)
        {
            foreach (var vertex in Vertices)
            {
                vertex.TransformBy(transformation);
            }
        }

        public void Rotate(double angleInRadians, Vector3D axis, Point3D center) =>
            TransformBy(Transformation.Rotation(angleInRadians, axis, center));

        public virtual object Clone()
        {
            var clone = (Entity) MemberwiseClone();
            clone.Vertices = Vertices.Select(p => p.Clone()).ToList();
            return clone;
        }
    }

    public class BlockReference : Entity
    {
        /// <summary>
        /// The scale factors are ignored; Eyeshot builds them into the reference's transformation.
        /// </summary>
        public BlockReference(double x, double y, double z, string blockName, double scaleX, double scaleY,
            double scaleZ, double rotationAngleInRadians)
        {
            BlockName = blockName;
            Vertices.Add(new Point3D(x, y, z));
            if (rotationAngleInRadians != 0)
            {
                Rotate(rotationAngleInRadians, Vector3D.AxisZ, new Point3D(x, y, z));
            }
        }

        public BlockReference(Point3D insertionPoint, string blockName)
            : this(insertionPoint.X, insertionPoint.Y, insertionPoint.Z, blockName, 1, 1, 1, 0)
        {
        }

        public string BlockName { get; set; }

    }

    public class Line : Entity, ICurve
    {
        public Line(Plane plane, Point2D start, Point2D end)
        {
            Vertices.Add(plane.PointAt(start.X, start.Y));
            Vertices.Add(plane.PointAt(end.X, end.Y));
        }

        public Line(Segment2D segment) : this(Plane.XY, segment.P0, segment.P1)
        {
        }

        public Point3D StartPoint => Vertices[0];
        public Point3D EndPoint => Vertices[1];
    }

    public class Circle : Entity, ICurve
    {
        public Circle(Plane plane, Point2D center, double radius) : this(plane, plane.PointAt(center.X, center.Y), radius)
        {
        }

        public Circle(Plane plane, Point3D center, double radius)
        {
            Radius = radius;
            Vertices.Add(center);
            var start = new Point3D(center.X + plane.AxisX.X * radius, center.Y + plane.AxisX.Y * radius,
                center.Z + plane.AxisX.Z * radius);
            Vertices.Add(start);
        }

        internal double Radius { get; }
        internal Point3D Center => Vertices[0];

        /// <summary>A full circle starts and ends at the same point.</summary>
        public Point3D StartPoint => Vertices[1];
        public Point3D EndPoint => Vertices[1];
    }

    public class CompositeCurve : Entity, ICurve
    {
        public CompositeCurve(IList<ICurve> curves)
        {
            Curves = curves.ToList();
        }

        internal List<ICurve> Curves { get; }

        public Point3D StartPoint => Curves[0].StartPoint;
        public Point3D EndPoint => Curves[Curves.Count - 1].EndPoint;

        internal IEnumerable<Point3D> Points()
        {
            foreach (var curve in Curves)
            {
                if (curve is CompositeCurve composite)
                {
                    foreach (var p in composite.Points()) yield return p;
                }
                else
                {
                    yield return curve.StartPoint;
                    if (curve is Circle circle)
                    {
                        yield return new Point3D(circle.Center.X + circle.Radius, circle.Center.Y + circle.Radius,
                            circle.Center.Z + circle.Radius);
                    }
                }
            }
        }
    }

    public class Region : Entity
    {
        public Region(ICurve contour)
        {
            Contour = contour;
            Vertices.AddRange(contour is CompositeCurve composite
                ? composite.Points().Select(p => p.Clone())
                : new[] { contour.StartPoint.Clone(), contour.EndPoint.Clone() });
        }

        internal ICurve Contour { get; }

        public static Region CreateRectangle(double x, double y, double width, double height)
        {
            var plane = Plane.XY;
            return new Region(new CompositeCurve(new List<ICurve>
            {
                new Line(plane, new Point2D(x, y), new Point2D(x + width, y)),
                new Line(plane, new Point2D(x + width, y), new Point2D(x + width, y + height)),
                new Line(plane, new Point2D(x + width, y + height), new Point2D(x, y + height)),
                new Line(plane, new Point2D(x, y + height), new Point2D(x, y))
            }));
        }

        /// <summary>The solid swept by the contour along the vector (no tessellation).</summary>
        public Solid ExtrudeAsSolid(Vector3D extrusion, double tolerance)
        {
            // The tolerance is not used; Eyeshot tessellates the solid with it.
            var points = Vertices.Select(p => p.Clone()).ToList();
            points.AddRange(Vertices.Select(p => new Point3D(p.X + extrusion.X, p.Y + extrusion.Y, p.Z + extrusion.Z)));
            return new Solid(points);
        }
    }

    public class Solid : Entity
    {
        internal Solid(IEnumerable<Point3D> points)
        {
            Vertices.AddRange(points);
        }

        internal textureMappingType? TextureMapping { get; private set; }

        /// <summary>
        /// Boolean difference. Without a modelling kernel the body keeps its outline: the answer is
        /// a copy of the first solid, as when the tool only cuts inside it.
        /// </summary>
        public static Solid[] Difference(Solid solid, Solid tool) => new[] { (Solid) solid.Clone() };

        /// <summary>
        /// The u and v scales are dropped; only the mapping type is kept.
        /// </summary>
        public void ApplyTextureMapping(textureMappingType mappingType, double uScale, double vScale)
        {
            TextureMapping = mappingType;
        }
    }

    public class Mesh : Entity
    {
        public enum natureType
        {
            Plain,
            Smooth
        }

        public enum edgeStyleType
        {
            None,
            Sharp
        }

        private Mesh(IEnumerable<Point3D> points)
        {
            Vertices.AddRange(points);
        }

        /// <summary>An arrow from the base point along the direction, as long as its two parts.</summary>
        public static Mesh CreateArrow(Point3D basePoint, Vector3D direction, double cylinderRadius, double cylinderLength,
            double coneRadius, double coneLength, int slices, natureType nature, edgeStyleType edgeStyle)
        {
            var unit = direction * (1 / direction.Length);
            var length = cylinderLength + coneLength;
            // Radii, slices, nature and edge style are ignored; only the base point and the tip
            // are kept.
            return new Mesh(new[]
            {
                basePoint.Clone(),
                new Point3D(basePoint.X + unit.X * length, basePoint.Y + unit.Y * length, basePoint.Z + unit.Z * length)
            });
        }
    }

    public class Text : Entity
    {
        public enum alignmentType
        {
            TopLeft,
            TopCenter,
            TopRight,
            MiddleLeft,
            MiddleCenter,
            MiddleRight,
            BaselineLeft,
            BaselineCenter,
            BaselineRight,
            BottomLeft,
            BottomCenter,
            BottomRight
        }

        public Text(Plane plane, Point3D insertionPoint, string textString, double height)
            : this(plane, insertionPoint, textString, height, alignmentType.BaselineLeft)
        {
        }

        public Text(Plane plane, Point3D insertionPoint, string textString, double height, alignmentType alignment)
        {
            Plane = plane;
            TextString = textString;
            Height = height;
            Alignment = alignment;
            Vertices.Add(insertionPoint.Clone());
        }

        internal Plane Plane { get; }
        internal string TextString { get; }
        internal double Height { get; }
        public alignmentType Alignment { get; set; }
        public bool Billboard { get; set; }
        public bool Backward { get; set; }
        internal Point3D InsertionPoint => Vertices[0];
    }
}
