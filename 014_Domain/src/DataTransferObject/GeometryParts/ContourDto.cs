/*
 * One contour, given as a sequence of EdgeDto items.
 */
using Common.DataModels;
using System.Collections.Generic;

namespace Domain.DataTransferObject.GeometryParts
{
    public class ContourDto
    {
        public IEnumerable<EdgeDto> Edges { get; set; }
    }
}
