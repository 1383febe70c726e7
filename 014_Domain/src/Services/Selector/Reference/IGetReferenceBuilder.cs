/*
 * Returns reference strings for the plane and for the storey, with an overload that takes a storey
 * Guid.
 */
using Common.InversionOfControl.FluentAPI;
using System;

namespace Domain.Services.Selector.Reference
{
    public interface IGetReferenceBuilder : IFluentInterface
    {
        string Plane();
        string Storey();
        string Storey(Guid storeyGuid);
    }
}
