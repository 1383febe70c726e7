/*
 * Entry point for creating loads. Each method returns nested single-call steps, read from the
 * outside in, so the compiler enforces the order in which arguments are supplied before the final
 * load builder is reached. Each moment method has exactly the same return type as its load
 * counterpart. The surface variants end in outer geometry and holes.
 */
using Fluent.StruXML.Common;
using Fluent.StruXML.Geometry;
using Fluent.StruXML.Loads.Common;
using Fluent.StruXML.Loads.LineLoad;
using Fluent.StruXML.Loads.PointLoad;
using Fluent.StruXML.Loads.SurfaceLoad;
using Fluent.StruXML.Shells.Geometry;
using PribeDex.Interop.StruXml.Data;

namespace Fluent.StruXML.Loads
{
    public interface ILoadBuilder : IFluentInterface
    {
        /// <summary>
        /// Order: Guid, load case, location, direction and value, then IPointLoadBuilder.
        /// </summary>
        IGuidBuilder<
            ILoadCaseGuidBuilder<
                ILocationBuilder<
                    IDirectionBuilder<
                        IValueBuilder<IPointLoadBuilder>>>>> PointLoad();

        IGuidBuilder<
            ILoadCaseGuidBuilder<
                ILocationBuilder<
                    IDirectionBuilder<
                        IValueBuilder<IPointLoadBuilder>>>>> PointMoment();

        /// <summary>
        /// Order: Guid, load case, start location and value, end location and value, then direction
        /// before ILineLoadBuilder.
        /// </summary>
        IGuidBuilder<
            ILoadCaseGuidBuilder<
                IStartLocationBuilder<
                    IStartValue<
                        IEndLocationBuilder<
                            IEndValue<
                                IDirectionBuilder<
                                    ILineLoadBuilder>>>>>>> LineLoad();

        IGuidBuilder<
            ILoadCaseGuidBuilder<
                IStartLocationBuilder<
                    IStartValue<
                        IEndLocationBuilder<IEndValue<
                            IDirectionBuilder<
                                ILineLoadBuilder>>>>>>> LineMoment();

        /// <summary>
        /// Direction comes before location here. It is followed by a quaternion in w, x, y, z
        /// order, the intensity points and values, and then the outer contour.
        /// </summary>
        IGuidBuilder<
            ILoadCaseGuidBuilder<
                IDirectionBuilder<
                    ILocationBuilder<
                        IQuaternionBuilder<
                            
                            ISurfaceLoadIntensityBuilder<IOuterGeometry<ISurfaceLoadBuilder>>
                            >>>>> 
            SurfaceLoad();

        IGuidBuilder<
            ILoadCaseGuidBuilder<
                IDirectionBuilder<
                    ILocationBuilder<
                        IQuaternionBuilder<
                            ISurfaceLoadIntensityBuilder<IOuterGeometry<ISurfaceLoadBuilder>>
                        >>>>>
            SurfaceMoment();
    }
}
