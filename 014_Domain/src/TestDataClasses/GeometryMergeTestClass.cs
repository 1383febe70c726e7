/*
 * Holds one geometry merge test case: the main and other geometry DTOs and the list of geometries
 * the merge is expected to give.
 */
using System.Collections.Generic;
using Domain.DataTransferObject.GeometryParts;

namespace Domain.TestDataClasses
{
    public class GeometryMergeTestClass
    {
        public GeometryDto MainGeometry { get; set; }
        public GeometryDto OtherGeometry { get; set; }
        public List<GeometryDto> ResultingGeometries { get; set; }
        /// <summary>
        /// Stores the arguments as given, without null checks or copying the list.
        /// </summary>
        public GeometryMergeTestClass(GeometryDto mainGeometry, GeometryDto otherGeometry, List<GeometryDto> resultingGeometries)
        {
            MainGeometry = mainGeometry;
            OtherGeometry = otherGeometry;
            ResultingGeometries = resultingGeometries;
        }
    }
}
