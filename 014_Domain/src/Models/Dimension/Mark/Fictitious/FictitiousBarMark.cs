/*
 * Describes a fictitious bar by stiffness and mass values, one edge and two end conditions, and
 * converts to and from its DTO. Its line, direction and bounding-box queries are passed straight
 * to Edge. ConvertPropertiesToSection turns the two bending stiffnesses into a section shape with
 * a fixed modulus. It gives a circle when the two stiffnesses nearly match and a clamped rectangle
 * otherwise. GetStringTable formats bar elements as a text table and reads none of this mark's own
 * values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Geometry;
using Common.Services;
using Domain.DataTransferObject.Mark.Fictitious;
using Domain.Models.Dimension.ElementDefinition;
using Domain.Models.Dimension.EndConditions;
using Domain.Models.Dimension.GeometryParts;
using Domain.Models.Dimension.Mark.Bars;
using Domain.Models.Dimension.Mark.Bars.Truss;
using Domain.Models.Dimension.Section;
using Domain.Services.Element;

namespace Domain.Models.Dimension.Mark.Fictitious
{
    /// <inheritdoc cref="IFictitiousBarMark"/>
    public class FictitiousBarMark : ElementMark, IFictitiousBarMark, IDto<FictitiousBarMarkDto>
    {
        public bool IsTruss { get; set; }
        public double NormalStiffness { get; set; }
        public double FirstAxisBendingStiffness { get; set; }
        public double SecondAxisBendingStiffness { get; set; }
        public double RotationStiffness { get; set; }
        public double UnitMass { get; set; }
        public IEnumerable<ITrussPlasticLimit> TensionLimit { get; set; }
        public IEnumerable<ITrussPlasticLimit> CompressionLimit { get; set; }
        public IEdge Edge { get; set; }
        public IEndCondition StartEndCondition { get; set; }
        public IEndCondition EndEndCondition { get; set; }

        public FictitiousBarMark()
        {
        }

        /// <summary>
        /// Copies the scalar values, then wraps the DTO's edge and both end conditions in new model
        /// objects.
        /// </summary>
        public FictitiousBarMark(FictitiousBarMarkDto dto)
        {
            Guid = dto.Guid;
            Type = dto.Type;
            Name = dto.Name;

            NormalStiffness = dto.NormalStiffness;
            FirstAxisBendingStiffness = dto.FirstAxisBendingStiffness;
            SecondAxisBendingStiffness = dto.SecondAxisBendingStiffness;
            RotationStiffness = dto.RotationStiffness;
            UnitMass = dto.UnitMass;
            Edge = new Edge(dto.Edge);
            StartEndCondition = new EndCondition(dto.StartEndCondition);
            EndEndCondition = new EndCondition(dto.EndEndCondition);
        }

        /// <inheritdoc />
        public ISection ConvertPropertiesToSection()
        {
            // The two stiffnesses count as equal when they differ by less than 1% of the smaller
            // one. For example, 100 and 100.5 give 0.5 < 1, so the result is a circle, while 100
            // and 102 give 2 ≥ 1, so it is a rectangle. If the smaller stiffness is zero or
            // negative, the test is never true and the result is a rectangle.
            if (Math.Abs(FirstAxisBendingStiffness - SecondAxisBendingStiffness) < Math.Min(FirstAxisBendingStiffness, SecondAxisBendingStiffness) * 0.01)
            {
                return SectionPropertiesToCircle();
            }

            return SectionPropertiesToRectangle();
        }

        /// <inheritdoc />
        public Point3D GetOffsetToShellCorner(Point2D maxPoint)
        {
            // Moves back by half of maxPoint along the second and third axes and not at all along
            // the first. For example, maxPoint (0.4, 0.2) gives (0, -0.2, -0.1).
            return new Point3D(0, -maxPoint.X / 2, -maxPoint.Y / 2);
        }

        /// <inheritdoc />
        public LineSegment2D GetLineSegment()
        {
            return Edge.GetLineSegment();
        }

        /// <inheritdoc />
        public Point2D GetDirection()
        {
            return Edge.GetDirection();
        }

        /// <inheritdoc />
        public Line2D GetLine()
        {
            return Edge.GetLine();
        }

        /// <inheritdoc />
        public BoundingBox2D GetBoundingBox2D()
        {
            return Edge.GetBoundingBox2D();
        }

        /// <inheritdoc />
        public override double MaximumElevationHeight(IElement element)
        {
            // Maps each edge point into global space with the element's quaternion and placement,
            // then takes the largest Z. Max throws InvalidOperationException if the edge has no
            // points.
            return Edge.Points
                       .Select(point2D => point2D.TransformLocalToGlobal(element.Quaternion, element.Placement))
                       .Max(x => x.Z);
        }

        public override T DeepCopy<T>()
        {
            // Edge must be set, because it is copied without a null check. Either end condition
            // may be null, and it stays null in the copy.
            return (T)(object)new FictitiousBarMark
            {
                Guid = Guid,
                Type = Type,
                Name = Name,
                NormalStiffness = NormalStiffness,
                FirstAxisBendingStiffness = FirstAxisBendingStiffness,
                SecondAxisBendingStiffness = SecondAxisBendingStiffness,
                RotationStiffness = RotationStiffness,
                UnitMass = UnitMass,
                Edge = Edge.DeepCopy(),
                StartEndCondition = StartEndCondition?.DeepCopy(),
                EndEndCondition = EndEndCondition?.DeepCopy()
            };
        }

        public FictitiousBarMarkDto ConvertToDto()
        {
            return new FictitiousBarMarkDto
            {
                Guid = Guid,
                Type = Type,
                Name = Name,
                NormalStiffness = NormalStiffness,
                FirstAxisBendingStiffness = FirstAxisBendingStiffness,
                SecondAxisBendingStiffness = SecondAxisBendingStiffness,
                RotationStiffness = RotationStiffness,
                UnitMass = UnitMass,
                Edge = (DataTransferObject.GeometryParts.EdgeDto)Edge,
                StartEndCondition = (DataTransferObject.EndConditions.EndConditionDto)StartEndCondition,
                EndEndCondition = (DataTransferObject.EndConditions.EndConditionDto)EndEndCondition
            };
        }

        private ISection SectionPropertiesToCircle()
        {
            // 10E10 means 1e11, so the constant is 2e11. The rectangle conversion below uses the
            // same value.
            const double concreteYoungModulus = 2 * 10E10;

            // Inverts the circle formula I = πd⁴/64, where I = stiffness / modulus, and then
            // halves the diameter to get the radius. Only the first-axis stiffness is used,
            // because the two stiffnesses are within 1% of each other here. For example, a
            // stiffness of 2e11·π/64 gives d = 1 and a radius of 0.5.
            double radius = Math.Pow(64 * FirstAxisBendingStiffness / (Math.PI * concreteYoungModulus), (double)1 / 4) / 2;
            return new Section.Section
            {
                Geometry = new GeometryParts.Geometry
                {
                    OuterGeometry = new Contour
                    {
                        Edges = new List<IEdge>
                        {
                            new Edge
                            {
                                // A single circle edge whose one point is the origin, which serves
                                // as the centre.
                                EdgeType = DataTransferObject.Enums.EdgeType.Circle,
                                Points = new List<Point2D>
                                {
                                    new Point2D(0,0),
                                },
                                Radius = radius
                            }
                        }
                    }
                }
            };
        }

        private ISection SectionPropertiesToRectangle()
        {
            const double concreteYoungModulus = 2 * 10E10;
            // Assumes I1 = L·w³/12 and I2 = w·L³/12. Then 12·EI2/E divided by the cube root of
            // 12·EI1/E equals L^(8/3), and raising that to 3/8 gives the full length L. For
            // example, L = 0.4 and w = 0.2 give 0.0128 / 0.0032^(1/3) ≈ 0.0869, and 0.0869^(3/8) ≈
            // 0.4, so halfLength = 0.2.
            double halfLength = Math.Pow(12 * SecondAxisBendingStiffness / concreteYoungModulus / Math.Pow(12 * FirstAxisBendingStiffness / concreteYoungModulus, (double)1 / 3), (double)3 / 8) / 2;
            halfLength = Math.Min(halfLength, 0.5);
            halfLength = Math.Max(halfLength, 0.05);

            // The width is solved from the first-axis stiffness using the halfLength after
            // clamping. Continuing the example, (0.0032 / 0.4)^(1/3) / 2 = 0.1. When the length
            // has been clamped, the second-axis stiffness no longer affects the width.
            double halfWidth = Math.Min(Math.Pow(12 * FirstAxisBendingStiffness / (halfLength * 2 * concreteYoungModulus), (double)1 / 3) / 2, 0.5);
            halfWidth = Math.Max(halfWidth, 0.05);

            // A negative stiffness under a fractional power produces NaN, and Math.Min and
            // Math.Max pass NaN through, so the clamps above cannot remove it. The fallback gives
            // a square whose half side is NormalStiffness / 1e7 · 0.2, clamped to [0.05, 0.5]. For
            // example, a normal stiffness of 1e7 gives 0.2.
            if (double.IsNaN(halfLength) || double.IsNaN(halfWidth))
            {
                halfLength = Math.Min(Math.Max(0.05, NormalStiffness / 1e7 * 0.2), 0.5);
                halfWidth = halfLength;
            }

            return new Section.Section
            {
                Geometry = new GeometryParts.Geometry
                {
                    OuterGeometry = new Contour
                    {
                        Edges = new List<IEdge>
                        {
                            new Edge
                            {
                                // Four line edges trace the rectangle counterclockwise, starting
                                // at (-halfLength, -halfWidth). Each edge starts where the
                                // previous one ends, so the contour closes.
                                EdgeType = DataTransferObject.Enums.EdgeType.Line,
                                Points = new List<Point2D>
                                {
                                    new Point2D(-halfLength, -halfWidth),
                                    new Point2D(halfLength, -halfWidth)
                                }
                            },
                            new Edge
                            {
                                EdgeType = DataTransferObject.Enums.EdgeType.Line,
                                Points = new List<Point2D>
                                {
                                    new Point2D(halfLength, -halfWidth),
                                    new Point2D(halfLength, halfWidth)
                                }
                            },
                            new Edge
                            {
                                EdgeType = DataTransferObject.Enums.EdgeType.Line,
                                Points = new List<Point2D>
                                {
                                    new Point2D(halfLength, halfWidth),
                                    new Point2D(-halfLength, halfWidth)
                                }
                            },
                            new Edge
                            {
                                EdgeType = DataTransferObject.Enums.EdgeType.Line,
                                Points = new List<Point2D>
                                {
                                    new Point2D(-halfLength, halfWidth),
                                    new Point2D(-halfLength, -halfWidth)
                                }
                            }
                        }
                    }
                }
            };
        }

        /// <summary>
        /// Builds one row per element. The start and end columns show the minimum and maximum
        /// corners of the element's 3D bounding box, which need not be the bar's actual end points.
        /// </summary>
        public string GetStringTable(IEnumerable<IElementDefinition<IBarLocationMark>> elements)
        {
            TableStringBuilder<IElementDefinition<IBarLocationMark>> tableStringBuilder = new TableStringBuilder<IElementDefinition<IBarLocationMark>>();
            tableStringBuilder.AddColumn("Guid", bar => bar.Mark.Guid.ToString());
            tableStringBuilder.AddColumn("Name", bar => bar.Mark.Name);
            tableStringBuilder.AddColumn("Start point", bar => bar.GetBoundingBox3D().MinimumPoint.GetStringMessage());
            tableStringBuilder.AddColumn("End point", bar => bar.GetBoundingBox3D().MaximumPoint.GetStringMessage());

            return tableStringBuilder.CreateString(elements.ToList());
        }
    }
}
