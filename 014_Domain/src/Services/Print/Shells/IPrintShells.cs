/*
 * Declares printing of shell edge connections and shell design reports for element Guids, and
 * printing a sequence of planes one at a time. It inherits IPathBuilder parameterised with
 * IPrintShells.
 */
using Common.Geometry;
using Common.Interfaces.Document;
using System;
using System.Collections.Generic;

namespace Domain.Services.Print.Shells
{
    public interface IPrintShells : IPathBuilder<IPrintShells>
    {
        void PrintShellsEdgeConnections(IEnumerable<Guid> elementGuids);
        void PrintShellDesignReport(IEnumerable<Guid> elementGuids);
        void PrintPlanesOneByOne(IEnumerable<global::Common.Geometry.Plane> planes);
    }
}
