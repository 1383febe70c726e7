/*
 * Reads point loads from the StruXML database and turns each into a domain point load. Loads whose
 * value is approximately zero are left out. The result is null when the database gives no
 * point-load list. Guids are parsed from strings, so a malformed Guid string makes the whole
 * conversion throw.
 */
using Domain.Converter.StruXML;
using Domain.Converter.StruXML.Loads;
using Domain.DataTransferObject.Loads.PointLoad;
using Domain.File.IO;
using Domain.Models.Dimension.Loads.PointLoad;
using WelveTia.Implementations.Converter.StruXML.DefaultPropertyConverter;
using PribeDex.Interop.StruXml.Data;
using System;
using System.Collections.Generic;
using System.Linq;

namespace WelveTia.Implementations.Converter.StruXML.Loads
{
    public class PointLoadConverterService : IPointLoadConverterService, IEnumerableConverter<IPointLoad>
    {
        private readonly IDatabaseStruXML databaseStruXML;
        private readonly StruXMLGeometryConverter struXMLGeometryConverter;
        private readonly StruXMLLoadConverter struXMLLoadConverter;

        public PointLoadConverterService(IDatabaseStruXML databaseStruXML,
            StruXMLGeometryConverter struXMLGeometryConverter, StruXMLLoadConverter struXMLLoadConverter)
        {
            this.databaseStruXML = databaseStruXML;
            this.struXMLGeometryConverter = struXMLGeometryConverter;
            this.struXMLLoadConverter = struXMLLoadConverter;
        }

        public IEnumerable<IPointLoad> Convert()
        {
            if (databaseStruXML.GetPointLoads() == null)
            {
                // Callers get null here, not an empty list, and must tell the two apart.
                return null;
            }

            return databaseStruXML.GetPointLoads().Where(pointLoad => !struXMLLoadConverter.LoadIsApproximately0(pointLoad.Load.Val))
                .Select(ConvertPointLoad).ToList();
        }
        private IPointLoad ConvertPointLoad(Point_load_type pointLoad)
        {
            var assignedElementGuid = Guid.Empty;
            if (pointLoad.Assigned_structure != null)
            {
                // A load with no assigned structure gets Guid.Empty. The adjustment service then
                // finds no element for it unless one has that Guid, and keeps the load unchanged.
                assignedElementGuid = new Guid(pointLoad.Assigned_structure);
            }

            return new PointLoad
            {
                Guid = new Guid(pointLoad.Guid),
                AssignedToElementGuid = assignedElementGuid,
                LoadCaseGuid = new Guid(pointLoad.Load_case),
                LoadType = struXMLLoadConverter.ConvertLoadType(pointLoad.Load_type),
                Value = struXMLLoadConverter.LoadValue(pointLoad.Load),
                Placement = struXMLGeometryConverter.Point3D(pointLoad.Load),
                Direction = struXMLGeometryConverter.Point3D(pointLoad.Direction),
                Comment = pointLoad.Comment
            };
        }
    }
}
