/*
 * Turns bar–shell results into PointResultsShell objects for reaction reporting. Each result's
 * force and moment vectors become point loads placed at the result's own point, or else at the
 * first point of its point connection. Connected bars and FEM shells are resolved through the
 * element repository and the joined-mark service. The shell is found as a panel owning a matching
 * internal panel, or otherwise as a FEM element. A result with a single bar whose only FEM shell
 * is the result's own shell yields null, and the list overload drops it.
 */
using Domain.Models.Dimension.BarShellResult;
using Domain.Models.Dimension.Loads.PointLoad;
using Domain.Models.Dimension.Mark;
using Domain.Models.Dimension.Mark.Panels;
using Domain.Services.Element;
using Domain.UnitOfWork;
using System.Linq;
using Common.Geometry;
using Common.Interfaces.Forces;
using System.Collections.Generic;

namespace WelveTia.Items.Reactions
{
    public class PointResultsShellSelector 
    {
        private readonly IElementJoinedMarkService elementJoinedMarkService;
        private readonly IUnitOfWork unitOfWork;

        public PointResultsShellSelector(IElementJoinedMarkService elementJoinedMarkService, IUnitOfWork unitOfWork)
        {
            this.elementJoinedMarkService = elementJoinedMarkService;
            this.unitOfWork = unitOfWork;
        }

        public IEnumerable<PointResultsShell> Convert(IEnumerable<IBarShellResult> barShellResults)
        {
            // The method group binds to the single-result overload; nulls are filtered out, and
            // ToList evaluates everything once.
            return barShellResults.Select(Convert).Where(x=>x!=null).ToList();
        }

        public PointResultsShell Convert(IBarShellResult barShellResult)
        {
            Point3D point = GetPoint(barShellResult);

            // Each vector is split into magnitude and unit direction; a force of (3, 4, 0) gives
            // Value 5 and Direction (0.6, 0.8, 0).
            Point3D forceDirection = barShellResult.Force.GetVector3D();
            Point3D momentDirection = barShellResult.Moment.GetVector3D();

            PointLoad pointForce = new PointLoad()
            {
                LoadType = Domain.DataTransferObject.Enums.LoadType.Force,
                Placement = point,
                Value = forceDirection.GetLength(),
                Direction = forceDirection.ConvertToUnitVector()
            };

            PointLoad pointMoment = new PointLoad()
            {
                LoadType = Domain.DataTransferObject.Enums.LoadType.Moment,
                Placement = point,
                Value = momentDirection.GetLength(),
                Direction = momentDirection.ConvertToUnitVector()
            };

            // Unknown bar Guids are skipped by the repository's Get; the query is deferred until
            // SelectBarElements enumerates it.
            IEnumerable<System.Guid> markGuids = unitOfWork.ElementRepository.Get(barShellResult.BarGuids).Select(x => x.MarkGuid);

            IEnumerable<IElementDefinition<Domain.Models.Dimension.Mark.Bars.IBarLocationMark>> barElements = elementJoinedMarkService.SelectBarElements(markGuids);
            List<IElementDefinition<Domain.Models.Dimension.Mark.Covers.ICoverMark>> shellElements = elementJoinedMarkService.GetFEMShellElements(barShellResult.BarGuids).ToList();

            // All three conditions must hold for the result to be skipped.
            if (shellElements.Count == 1 && 
                shellElements.First().Element.Guid == barShellResult.ShellGuid && 
                barShellResult.BarGuids.Count() == 1)
            {
                return null;
            }

            // This lookup only decides whether panels are searched; when the Guid is a stored
            // element, elementIOMark stays null and GetFEMElement resolves it below.
            var elementResult = unitOfWork.ElementRepository.Get(barShellResult.ShellGuid);
            IElementDefinition<IElementMark> elementIOMark = null;
            if (elementResult == null)
            {
                foreach (var panelElement in elementJoinedMarkService.GetPanelElements())
                {
                    foreach (IInternalPanel internalPanel in panelElement.Mark.InternalPanels)
                    {
                        if(barShellResult.ShellGuid== internalPanel.Guid)
                        {
                             elementIOMark = panelElement.DeepCopy();
                             // The break leaves only the inner loop, so later panels are still
                             // scanned and a later match replaces an earlier one.
                             break;
                        }
                    }
                }
            }
            
            // Also the fallback when no panel owns a matching internal panel.
            if (elementIOMark == null)
            {
                elementIOMark = elementJoinedMarkService.GetFEMElement(barShellResult.ShellGuid);
            }

            return new PointResultsShell
            {
                Bars = barElements.ToList(),
                ConnectedShell = shellElements.ToList(),
                Force = pointForce,
                Moment = pointMoment,
                LoadCombinationGuid = barShellResult.LoadCombinationGuid,
                Shell = elementIOMark
            };
        }

        private Point3D GetPoint(IBarShellResult barShellResult)
        {
            // An explicit point on the result takes precedence over the point connection.
            if (barShellResult.Point != null)
            {
                return barShellResult.Point;
            }

            Domain.Models.Dimension.PointConnections.IPointConnection pointConnection = unitOfWork.PointConnectionRepository.Get(barShellResult.PointConnectionGuid);

            // First throws if the connection has no points.
            return pointConnection.Points.First();
        }
    }
}
