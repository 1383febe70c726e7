/*
 * Writes each point load through the fluent writer. It picks a force or a moment entry by load
 * type, then fills guid, load case, placement, direction, value and comment in the order the
 * builder stages require. The link to a structural element is added only when the project setting
 * read from the unit of work allows it, and that setting is read once per load.
 */
using Domain.DataTransferObject.Enums;
using Domain.Models.Dimension.Loads.PointLoad;
using Domain.UnitOfWork;
using Fluent.StruXML;

namespace WelveTia.StruXML.Loads;

public class PointLoadStruXMLBuilder
{
    private readonly IUnitOfWork unitOfWork;
    private readonly IFluentStruXML fluentStruXML;

    public PointLoadStruXMLBuilder(IUnitOfWork unitOfWork, IFluentStruXML fluentStruXML)
    {
        this.unitOfWork = unitOfWork;
        this.fluentStruXML = fluentStruXML;
    }

    public void AddPointLoads(System.Collections.Generic.IEnumerable<IPointLoad> pointLoads)
    {
        foreach (var pointLoad in pointLoads)
        {
            // The declared type spells out the stage sequence that both entry kinds return, so the
            // single chain below serves either branch.
            Fluent.StruXML.Common.IGuidBuilder<
                Fluent.StruXML.Loads.Common.ILoadCaseGuidBuilder<
                    Fluent.StruXML.Common.ILocationBuilder<
                        Fluent.StruXML.Common.IDirectionBuilder<
                            Fluent.StruXML.Loads.PointLoad.IValueBuilder<
                                Fluent.StruXML.Loads.PointLoad.IPointLoadBuilder>>>>> pointLoadBuilder;
            // Any load type other than Force is written as a point moment.
            if (pointLoad.LoadType == LoadType.Force)
            {
                pointLoadBuilder = fluentStruXML
                    .AddLoad()
                    .PointLoad();
            }
            else
            {
                pointLoadBuilder = fluentStruXML
                    .AddLoad()
                    .PointMoment();
            }

            var pointLoadOfStruXML = pointLoadBuilder
                .SetGuid(pointLoad.Guid)
                .LoadCase(pointLoad.LoadCaseGuid)
                .Location(pointLoad.Placement.X, pointLoad.Placement.Y, pointLoad.Placement.Z)
                .Direction(pointLoad.Direction.X, pointLoad.Direction.Y, pointLoad.Direction.Z)
                .SetValue(pointLoad.Value)
                .Comment(pointLoad.Comment);
            if (this.unitOfWork.OtherProjectInformationRepository.GetAssignLoadToStruXML())
            {
                pointLoadOfStruXML = pointLoadOfStruXML
                    .AssignedToStructure(pointLoad.AssignedToElementGuid);
            }

            // Build comes after the optional element assignment, so the assignment is part of the
            // written load.
            pointLoadOfStruXML.Build();
        }
    }
}
