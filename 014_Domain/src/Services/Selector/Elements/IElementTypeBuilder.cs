/*
 * Fluent entry that branches to a shell selector or a bar selector, or returns a Guid sequence
 * from SelectAllFEMGuids directly.
 */
using Common.InversionOfControl.FluentAPI;
using System;
using System.Collections.Generic;

namespace Domain.Services.Selector.Elements
{
    public interface IElementTypeBuilder : IFluentInterface
    {
        IShellSelector Shells();
        IBarSelector Bars();

        IEnumerable<Guid> SelectAllFEMGuids();
    }
}
