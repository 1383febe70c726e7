/*
 * Fluent location setup. Plane, Storey and GridLine return this builder for further steps, while
 * StoreyHorizontalPlane, SelectShell and SetLocation return IBuildingSelector to end it.
 */
using Common.Geometry;
using Common.InversionOfControl.FluentAPI;
using System;

namespace Domain.Services.Selector.Location
{
    public interface ISetLocationBuilder : IFluentInterface
    {
        ISetLocationBuilder Plane(global::Common.Geometry.Plane plane);
        ISetLocationBuilder Storey(Guid storeyGuid);
        IBuildingSelector StoreyHorizontalPlane(Guid storeyGuid);
        ISetLocationBuilder GridLine(Guid gridLineGuid);
        IBuildingSelector SelectShell(Guid shellGuid);
        IBuildingSelector SetLocation(bool readLoadsAndReactions = true);
    }
}
