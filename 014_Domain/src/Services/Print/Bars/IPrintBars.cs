/*
 * Declares printing a bar design report for a set of element Guids, and inherits IPathBuilder
 * parameterised with IPrintBars itself.
 */
using Common.Interfaces.Document;
using System;
using System.Collections.Generic;

namespace Domain.Services.Print.Bars
{
    public interface IPrintBars : IPathBuilder<IPrintBars>
    {
        void PrintBarDesignReport(IEnumerable<Guid> elementGuids);
    }
}
