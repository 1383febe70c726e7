/*
 * Holds one storey's name, its Guid and its element categories, and lets callers fetch or create
 * the category for an element type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Domain.DataTransferObject.Enums;

namespace PribeDex.Eyeshot.TreeBrowserData
{
    public class StoreyData
    {
        public string Storey { get; set; }

        public Guid StoreyGuid { get; set; }

        public List<ElementCategoryData> ElementCategories { get; set; } = new List<ElementCategoryData>();

        /// <summary>
        /// Finds the category for the type by a linear scan and adds a new empty one only when none
        /// matches, so a second call with the same type returns that instance.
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
