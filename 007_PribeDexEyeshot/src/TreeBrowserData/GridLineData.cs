/*
 * Holds one grid line's name, its Guid and the element categories under it, and lets callers fetch
 * or create the category for an element type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Domain.DataTransferObject.Enums;

namespace PribeDex.Eyeshot.TreeBrowserData
{
    public class GridLineData
    {
        public string GridLine { get; set; }

        public Guid GridLineGuid { get; set; }

        public List<ElementCategoryData> ElementCategories { get; set; } = new List<ElementCategoryData>();

        /// <summary>
        /// Looks up the category for the type with a linear scan and adds a new empty one only when
        /// none matches, so repeated calls with the same type return the same instance.
        /// </summary>
        public ElementCategoryData AddToElementCategory(ElementType elementType)
        {
            var elementCategory = ElementCategories.FirstOrDefault(e => e.ElementType == elementType);
            if (elementCategory == null)
            {
                elementCategory = new ElementCategoryData
                {
                    ElementType = elementType
                    , Elements = new List<PribeDex.Eyeshot.Element.ElementData>()
                };

                ElementCategories.Add(elementCategory);
            }

            return elementCategory;
        }
    }
}
