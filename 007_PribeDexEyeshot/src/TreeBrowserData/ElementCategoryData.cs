/*
 * Groups tree-browser elements under one element type, and the constructor starts the list empty
 * so items can be added without a null check.
 */
using System.Collections.Generic;
using Domain.DataTransferObject.Enums;
using PribeDex.Eyeshot.Element;

namespace PribeDex.Eyeshot.TreeBrowserData
{
    public class ElementCategoryData
    {
        public ElementCategoryData()
        {
            Elements = new List<ElementData>();
        }

        public List<ElementData> Elements { get; set; }
        public ElementType ElementType { get; set; }
    }
}
