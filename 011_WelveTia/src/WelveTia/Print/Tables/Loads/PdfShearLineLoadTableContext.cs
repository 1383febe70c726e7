/*
 * Holds one layer's name and its 3D line loads, keyed by Guid, for a shear line load table.
 */
using System;
using System.Collections.Generic;
using Domain.Models.Dimension.Loads.LineLoad;

namespace WelveTia.Print.Tables.Loads
{
    public class PdfShearLineLoadTableContext
    {
        internal string LayerName;
        internal Dictionary<Guid, ILineLoad3D> Loads;
    }
}
