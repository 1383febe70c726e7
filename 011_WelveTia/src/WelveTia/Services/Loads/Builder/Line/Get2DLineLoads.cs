/*
 * Projects 3D line loads onto the 2D plane given by a quaternion and splits them into three
 * groups: force components normal to the axis, force components parallel to the axis, and moment
 * components parallel to the axis. Each method keeps only loads of one load type and wraps each in
 * a 2D load object. It drops those that are invalid or carry no load, then hands the rest to an
 * injected join step. Moments share the join instance used for parallel forces.
 */
using System.Collections.Generic;
using System.Linq;
using Common.Geometry;
using Domain.DataTransferObject.Enums;
using Domain.Rotation2D.Loads.Line;
using Domain.Settings;

namespace WelveTia.Services.Loads.Builder.Line
{
    public class Get2DLineLoads
    {

        /// <summary>
        /// Passed into every 2D load constructor so that rounding and tolerance checks there use
        /// the same settings.
        /// </summary>
        private readonly IDecimalSettings decimalSettings;
        /// <summary>
        /// Join step applied to the normal-force list before it is returned.
        /// </summary>
        private readonly JoinLineLoads2D<NormalLineLoad2D> normalForceJoinMethod;
        /// <summary>
        /// Join step for parallel loads, used by both the parallel-force method and the
        /// parallel-moment method.
        /// </summary>
        private readonly JoinLineLoads2D<LoadParallelToLine2D> shearForceJoinMethod;

        public Get2DLineLoads(IDecimalSettings decimalSettings,
                              JoinLineLoads2D<NormalLineLoad2D> normalForceJoinMethod,
                              JoinLineLoads2D<LoadParallelToLine2D> shearForceJoinMethod)
        {
            this.decimalSettings = decimalSettings;
            this.normalForceJoinMethod = normalForceJoinMethod;
            this.shearForceJoinMethod = shearForceJoinMethod;
        }

        public IEnumerable<NormalLineLoad2D> GetJoinedLineLoadsNormalToAxis(IEnumerable<Domain.Models.Dimension.Loads.LineLoad.ILineLoad3D> loads, Quaternion quaternion)
        {
            var normalLineLoad2D = new List<NormalLineLoad2D>();
            // Moment loads are left out here and handled only by
            // GetJoinedLineMomentParallelToAxis.
            foreach (var lineLoad3D in loads.Where(x => x.LoadType == LoadType.Force))
            {
                var lineLoad2D = new NormalLineLoad2D(lineLoad3D: lineLoad3D,
                                                      quaternion: quaternion,
                                                      decimalSettings: decimalSettings);
                // Loads that are invalid, or whose projected components are all empty, never reach
                // the join step.
                if (lineLoad2D.IsValid() && lineLoad2D.AnyLoad())
                {
                    normalLineLoad2D.Add(lineLoad2D);
                }
            }

            // The list may be empty when no force loads remain, and it is still passed to Join.
            return normalForceJoinMethod.Join(normalLineLoad2D);

        }
        public IEnumerable<LoadParallelToLine2D> GetJoinedLineLoadsParallelToAxis(IEnumerable<Domain.Models.Dimension.Loads.LineLoad.ILineLoad3D> loads, Quaternion quaternion)
        {
            var loadParallelToLine2D = new List<LoadParallelToLine2D>();


            foreach (var lineLoad3D in loads.Where(x => (x.LoadType == LoadType.Force)))
            {
                var lineLoad2D = new LoadParallelToLine2D(lineLoad3D: lineLoad3D,
                                                          quaternion: quaternion,
                                                          decimalSettings: decimalSettings);
                if (lineLoad2D.IsValid() && lineLoad2D.AnyLoad())
                {
                    loadParallelToLine2D.Add(lineLoad2D);
                }
            }

            return shearForceJoinMethod.Join(loadParallelToLine2D);
        }

        public IEnumerable<LoadParallelToLine2D> GetJoinedLineMomentParallelToAxis(IEnumerable<Domain.Models.Dimension.Loads.LineLoad.ILineLoad3D> loads, Quaternion quaternion)
        {
            var loadParallelToLine2D = new List<LoadParallelToLine2D>();



            // Only moment loads are taken, but they are still built as LoadParallelToLine2D
            // objects.
            foreach (var lineLoad3D in loads.Where(x => x.LoadType == LoadType.Moment))
            {
                var lineLoad2D = new LoadParallelToLine2D(lineLoad3D: lineLoad3D,
                                                          quaternion: quaternion,
                                                          decimalSettings: decimalSettings);
                if (lineLoad2D.IsValid() && lineLoad2D.AnyLoad())
                {
                    loadParallelToLine2D.Add(lineLoad2D);
                }
            }

            return shearForceJoinMethod.Join(loadParallelToLine2D);
        }
    }
}
