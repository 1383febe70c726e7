using System.Collections.Generic;
using System.Linq;
using Domain.Models.Dimension.GeometryParts;
using Domain.Models.Dimension.Material;

namespace WelveTia.Services.Bars
{
    /// <summary>
    /// The parts of a bar's section, each with its material, in section-material order.
    /// </summary>
    public class GeometryMaterial
    {
        private readonly List<IGeometry> geometries;
        private readonly List<IMaterial> materials;

        public GeometryMaterial(List<IGeometry> geometries, List<IMaterial> materials)
        {
            this.geometries = geometries;
            this.materials = materials;
        }

        /// <summary>
        /// The edges of all parts, part after part.
        /// </summary>
        public IEnumerable<IEdge> GetAllEdges()
        {
            return geometries.SelectMany(geometry => geometry.GetAllEdges());
        }

        /// <summary>
        /// The material of the part that holds the edge at this index of GetAllEdges.
        /// </summary>
        public IMaterial GetMaterialWithEdgeIndex(int edgeIndex)
        {
            for (var i = 0; i < geometries.Count; i++)
            {
                var edgeCount = geometries[i].GetAllEdges().Count();
                if (edgeIndex < edgeCount)
                {
                    return materials[i];
                }

                edgeIndex -= edgeCount;
            }

            return null;
        }
    }
}
