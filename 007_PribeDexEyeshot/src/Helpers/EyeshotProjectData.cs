/*
 * Builds a ProjectRootData tree that groups project elements by storey and by grid line, with each
 * group split into categories by mark type. The storey grouping walks every element from the
 * joined-mark service and files each one under its storey. The grid-line grouping works plane by
 * plane. It points the building selector at each stored grid line's plane, then at each vertical
 * plane that has no stored grid line, and collects the shells and bars found there. Both groupings
 * live in instance dictionaries that the two Add helpers write into, so each Create method builds
 * its dictionary before it calls them.
 */
using System.Collections.Generic;
using System.Linq;
using Common.InversionOfControl.Base;
using Common.InversionOfControl.FluentAPI;
using Domain.DataTransferObject.Enums;
using Domain.Models.Dimension.Mark;
using Domain.Models.Dimension.Mark.Bars;
using Domain.Models.Dimension.Mark.Covers;
using Domain.Services.Element;
using Domain.Services.GridLine;
using Domain.Services.Selector;
using Domain.Services.Selector.Elements;
using Domain.UnitOfWork;
using PribeDex.Eyeshot.Element;
using PribeDex.Eyeshot.TreeBrowserData;

namespace PribeDex.Eyeshot.Helpers
{
    public class EyeshotProjectData
    {
        private readonly IUnitOfWork unitOfWork;
        private readonly IElementJoinedMarkService elementJoinedMarkService;
        private readonly IBuildingSelector buildingSelector;

        private Dictionary<global::System.Guid, StoreyData> storeyDictionary;
        private Dictionary<global::System.Guid, GridLineData> gridLineDataDictionary;

        public EyeshotProjectData(IUnitOfWork unitOfWork,
            IElementJoinedMarkService elementJoinedMarkService,
            IBuildingSelector buildingSelector)
        {
            this.unitOfWork = unitOfWork;
            this.elementJoinedMarkService = elementJoinedMarkService;
            // A new selector instance is taken from the injected one, and CreateGridLineData moves
            // its location from plane to plane.
            this.buildingSelector = buildingSelector.CreateNewInstance();
        }

        public ProjectRootData GetProjectRootData()
        {
            var data = new ProjectRootData();
            var allElements = elementJoinedMarkService.GetAllElements().ToList();
            // With no elements, the storey and grid-line lookups are skipped and the result keeps
            // ProjectRootData's defaults.
            if (!allElements.Any())
            {
                return data;
            }

            data.ElementTypes = elementJoinedMarkService.GetElementTypesInProject().ToList();
            data.Storeys = CreateStoreyData(allElements);
            data.GridLines = CreateGridLineData();

            return data;
        }

        private Dictionary<global::System.Guid, GridLineData> CreateGridLineData()
        {
            var gridLines = unitOfWork.GridLineRepository.GetAll().ToList();
            var gridLineService = IoC.Get<IGridLineService>();
            var elementService = IoC.Get<IElementService>();
            // Kept in the field because AddElementDataGridLine reads it; it is rebuilt on each
            // call.
            gridLineDataDictionary = new Dictionary<System.Guid, GridLineData>(gridLines.Count);

            var elementDefinitions = new List<IElementDefinition<IElementMark>>(128);
            foreach (var gridLine in gridLines)
            {
                var gridLineData = new GridLineData
                {
                    GridLine = gridLine.GetGridLineName(),
                    GridLineGuid = gridLine.Guid,
                    ElementCategories = new List<ElementCategoryData>()
                };

                // Every stored grid line is added here, even one with no elements; empty entries
                // are pruned after both loops.
                gridLineDataDictionary.Add(gridLineData.GridLineGuid, gridLineData);

                // One list is reused for every plane, so it is cleared before the next selection.
                elementDefinitions.Clear();
                // Limits the selector to this grid line's plane, so the two SelectAll calls return
                // only shells and bars located on it.
                buildingSelector.Location.Set.Plane(gridLine.GetPlane()).SetLocation(true);
                elementDefinitions.AddRange(buildingSelector.Shells().SelectAll());
                elementDefinitions.AddRange(buildingSelector.Bars().SelectAll());

                foreach (var elementDefinition in elementDefinitions)
                {
                    AddElementDataGridLine(elementDefinition, gridLineData.GridLineGuid);
                }
            }

            var verticalPlanes = elementService.GetUniqueVerticalPlanes();
            foreach (var verticalPlane in verticalPlanes)
            {
                // Planes that match a stored grid line were already handled in the first loop, and
                // skipping them keeps their elements from being listed twice.
                var gridLine = unitOfWork.GridLineRepository.GetGridLineFromPlane(verticalPlane);
                if (gridLine != null)
                {
                    continue;
                }

                elementDefinitions.Clear();
                buildingSelector.Location.Set.Plane(verticalPlane).SetLocation(true);
                elementDefinitions.AddRange(buildingSelector.Shells().SelectAll());
                elementDefinitions.AddRange(buildingSelector.Bars().SelectAll());
                // Unlike stored grid lines, a plane without a stored grid line gets an entry only
                // when something lies on it.
                if (!elementDefinitions.Any())
                {
                    continue;
                }

                var projectElementData = new GridLineData
                {
                    GridLineGuid = System.Guid.NewGuid(),
                    GridLine = gridLineService.GetGridLineName(verticalPlane, false),
                    ElementCategories = new List<ElementCategoryData>()
                };
                gridLineDataDictionary.Add(projectElementData.GridLineGuid, projectElementData);

                foreach (var elementDefinition in elementDefinitions)
                {
                    AddElementDataGridLine(elementDefinition, projectElementData.GridLineGuid);
                }
            }

            // The keys are copied first because removing entries from a dictionary while
            // enumerating its Keys would throw.
            var gridLineDataGuidList = new List<global::System.Guid>(gridLineDataDictionary.Keys);
            foreach (var gridGuid in gridLineDataGuidList)
            {
                // This drops grid lines that ended up with no element categories, such as a stored
                // grid line whose plane selected no shells or bars.
                if (!gridLineDataDictionary[gridGuid].ElementCategories.Any())
                {
                    gridLineDataDictionary.Remove(gridGuid);
                }
            }

            return gridLineDataDictionary;
            
        }

        private Dictionary<global::System.Guid, StoreyData> CreateStoreyData(IEnumerable<IElementDefinition<IElementMark>> allElements)
        {
            var storeys = unitOfWork.StoreyRepository.GetAll().ToList();
            // Stored in the field so that AddElementData can look up storeys; it is rebuilt on
            // each call.
            storeyDictionary = new Dictionary<System.Guid, StoreyData>(storeys.Count);

            foreach (var storey in storeys)
            {
                storeyDictionary.Add(storey.Guid, new StoreyData
                {
                    Storey = storey.Name,
                    StoreyGuid = storey.Guid,
                    ElementCategories = new List<ElementCategoryData>()
                });
            }

            foreach (var elementDefinition in allElements)
            {
                AddElementData(elementDefinition);
            }

            return storeyDictionary;
        }

        private void AddElementData(IElementDefinition<IElementMark> elementDefinition)
        {
            var projectElementData = new ElementData(elementDefinition.Element.Guid, elementDefinition.Mark.Name, elementDefinition.Mark.Type);

            // The indexer throws KeyNotFoundException if the element's storey guid is not among
            // the storeys loaded from the repository.
            storeyDictionary[elementDefinition.Element.Storey].AddToElementCategory(elementDefinition.Mark.Type).Elements.Add(projectElementData);
        }

        private void AddElementDataGridLine(IElementDefinition<IElementMark> elementDefinition, global::System.Guid gridLineGuid)
        {
            var projectElementData = new ElementData(elementDefinition.Element.Guid, elementDefinition.Mark.Name, elementDefinition.Mark.Type);

            // The key is present because both callers add the grid-line entry before calling this.
            gridLineDataDictionary[gridLineGuid].AddToElementCategory(elementDefinition.Mark.Type).Elements.Add(projectElementData);
        }
    }
}
