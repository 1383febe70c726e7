namespace PREFAB.Implementations.Converter.StruXML.Elements.Marks.Shells
{
    using System;
    using global::Domain.Models.Dimension.Mark.Slabs;
    using PREFAB.Implementations.Converter.StruXML.Elements.ExtractInformation.Shells;

    /// <summary>
    /// This class is responsible for converting material information from STRU-XML format to the internal representation.
    /// </summary>
    public class MaterialMarkConverter
    {
        /// <summary>
        /// Sets the material information.
        /// </summary>
        /// <param name="mark">The slab mark.</param>
        /// <param name="coverMarkInformation">The slab mark information.</param>
        /// <typeparam name="T">The slab mark type.</typeparam>
        public void SetMaterialInformation<T>(T mark, ISlabMarkInformation coverMarkInformation)
            where T : ISlabMark
        {
            mark.Material = MaterialMarkConverter.GetMaterial(coverMarkInformation.GetMaterialGuid());
        }

        /// <summary>
        /// Gets the material.
        /// </summary>
        /// <param name="materialGuid">The material GUID.</param>
        /// <returns>The material GUID.</returns>
        private static Guid GetMaterial(string materialGuid)
        {
            // Only null falls back to the default; an empty or malformed string reaches the Guid
            // constructor and throws FormatException.
            if (materialGuid != null)
            {
                return new Guid(materialGuid);
            }

            // Default value is set to C25-30.
            return new Guid("35500000-0000-0000-0000-000000000000");
        }
    }
}
