/*
 * Groups the inputs of a load table: layer name, line segment loads, force type and a flag for
 * showing element connections.
 */
using System.Collections.Generic;
using Domain.DataTransferObject.Enums;
using Domain.Rotation2D.Loads.Line;

namespace WelveTia.Print.Tables.Loads
{
    public class PdfLoadTableContext
    {
        internal bool IsElementConnectionVisible;
        internal string LayerName;
        internal IEnumerable<ILineSegment2DLoad2D> Loads;
        internal ForceType ForceType;
    }
}
