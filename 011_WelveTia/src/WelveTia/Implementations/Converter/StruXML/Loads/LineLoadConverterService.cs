/*
 * Reads the line loads stored in the StruXML database and turns each one into an ILineLoad3D.
 * Convert skips a load when every location value is near zero and it has no resultant, or when its
 * edge is not a LINE edge. Each remaining load goes through ConvertLineLoad, and the result is
 * dropped if its start and end points are equal. ConvertLineLoad takes the guids, load type, end
 * points and direction from the geometry and load helper converters. It sets the start and end
 * values either from a resultant spread evenly over the length or from the first two location
 * values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.ExtensionMethods.Geometry;
using Common.ExtensionMethods.Geometry.Dimensions3D;
using Common.Geometry;
using Domain.Converter.StruXML.Loads;
using Domain.DataTransferObject.Loads.LineLoad;
using Domain.File.IO;
using Domain.Models.Dimension.Loads.LineLoad;
using WelveTia.Implementations.Converter.StruXML.DefaultPropertyConverter;

namespace WelveTia.Implementations.Converter.StruXML.Loads
{
    [DoNotAutoLoad]
    public class LineLoadConverterService : ILineLoadConverterService
    {
        private readonly IDatabaseStruXML databaseStruXML;
        private readonly StruXMLGeometryConverter struXMLGeometryConverter;
        private readonly StruXMLLoadConverter struXMLLoadConverter;

        public LineLoadConverterService(IDatabaseStruXML databaseStruXML,
            StruXMLGeometryConverter struXMLGeometryConverter, StruXMLLoadConverter struXMLLoadConverter)
        {
            this.databaseStruXML = databaseStruXML;
            this.struXMLGeometryConverter = struXMLGeometryConverter;
            this.struXMLLoadConverter = struXMLLoadConverter;
        }

        public IEnumerable<ILineLoad3D> Convert()
        {
            // When the database has no line loads, the result is null rather than an empty list,
            // so callers must handle null.
            if (databaseStruXML.GetLineLoads() == null)
            {
                return null;
            }

            List<ILineLoad3D> lineLoads = new List<ILineLoad3D>();

            foreach (PribeDex.Interop.StruXml.Data.Line_load_type lineLoad in databaseStruXML.GetLineLoads())
            {
                #region ForceOnly

                // A resultant marks the load as non-zero without checking its value. Otherwise a
                // single location value that is not near zero is enough. An empty Load collection
                // leaves the flag true, so that load is skipped.
                bool lineLoadIsApproximatelyZero = true;
                if (lineLoad.Resultant != null)
                {
                    lineLoadIsApproximatelyZero = false;
                }
                else
                {
                    foreach (PribeDex.Interop.StruXml.Data.Location_value load in lineLoad.Load)
                    {
                        if (!struXMLLoadConverter.LoadIsApproximately0(load.Val))
                        {
                            lineLoadIsApproximatelyZero = false;
                            break;
                        }
                    }
                }

                #endregion


                // Loads on any edge type other than LINE are skipped without notice.
                if (!lineLoadIsApproximatelyZero &&
                    lineLoad.Edge.Type == PribeDex.Interop.StruXml.Data.Edgetype.LINE)
                {
                    ILineLoad3D loadAcceptWarning = ConvertLineLoad(lineLoad);
                    // Drops zero-length loads. For such a load with a resultant, the division by
                    // length has already given an infinite or NaN value, but the load is discarded
                    // here.
                    if (!loadAcceptWarning.Start.Equals( loadAcceptWarning.End ))
                    {
                        lineLoads.Add(loadAcceptWarning);
                    }
                 
                    
                }
            }

            return lineLoads;
        }

        private ILineLoad3D ConvertLineLoad(PribeDex.Interop.StruXml.Data.Line_load_type lineLoad)
        {
            // Guid.Empty stands for a load with no assigned structure.
            Guid assignedToElementGuid = Guid.Empty;
            if (lineLoad.Assigned_structure != null)
            {
                assignedToElementGuid = new Guid(lineLoad.Assigned_structure);
            }


            LineLoad3D lineLoad3D = new LineLoad3D
            {
                Guid = new Guid(lineLoad.Guid),
                AssignedToElementGuid = assignedToElementGuid,
                LoadCaseGuid = new Guid(lineLoad.Load_case),
                LoadType = struXMLLoadConverter.ConvertLoadType(lineLoad.Load_type),
                Start = struXMLGeometryConverter.Point3D(lineLoad.Edge.Point.First()),
                End = struXMLGeometryConverter.Point3D(lineLoad.Edge.Point.Last()),
                Direction = struXMLGeometryConverter.Point3D(lineLoad.Direction)
            };

            if (lineLoad.Resultant != null)
            {
                // A resultant is a total over the line, so dividing by the length gives a uniform
                // intensity. For example, a resultant of 10 over a length of 4 gives 2.5 at both
                // ends.
                double loadValue = lineLoad.Resultant.Val / lineLoad3D.GetLength();
                lineLoad3D.StartValue = loadValue;
                lineLoad3D.EndValue = loadValue;
            }
            else
            {
                // Load[0] is taken as the start value and Load[1] as the end value, so at least
                // two entries must exist.
                lineLoad3D.StartValue = struXMLLoadConverter.LoadValue(lineLoad.Load[0]);
                lineLoad3D.EndValue = struXMLLoadConverter.LoadValue(lineLoad.Load[1]);
            }

            return lineLoad3D;
        }
    }
}
