/*
 * Root of the tree-browser data: the element types present, plus storeys and grid lines keyed by
 * Guid, all created empty in the constructor.
 */
using System;
using System.Collections.Generic;
using Domain.DataTransferObject.Enums;

namespace PribeDex.Eyeshot.TreeBrowserData
{
    public class ProjectRootData
    {
        public ProjectRootData()
        {
            ElementTypes = new List<ElementType>();
            Storeys = new Dictionary<Guid, StoreyData>();
            GridLines = new Dictionary<Guid, GridLineData>();
        }

        public List<ElementType> ElementTypes { get; set; }

        public Dictionary<Guid, StoreyData> Storeys { get; set; }

        public Dictionary<Guid, GridLineData> GridLines { get; set; }
    }
}
