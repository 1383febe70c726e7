/*
 * Finds, for each FEM shell element, the load cases in which some point, line or surface load
 * assigned to that element acts out of the element's plane, and can print those pairs as a table.
 * GetShellLoadCasesOutOfPlane walks the shell elements and collects matching load cases for each
 * one through GetLoadCasesWithForcesOutOfPlane. That method tests each load with
 * AnyOutOfPlaneForces against the element's plane normal. The pairs are kept in a field that
 * GetStringTable reads, so GetShellLoadCasesOutOfPlane has to be called first, and each call
 * replaces the earlier list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.ExtensionMethods;
using Common.ExtensionMethods.Geometry.Dimensions3D;
using Common.Geometry;
using Domain.DataTransferObject.Loads.LineLoad;
using Domain.Models.Dimension;
using Domain.Models.Dimension.Loads.LineLoad;
using Domain.Models.Dimension.Loads.PointLoad;
using Domain.Models.Dimension.Loads.SurfaceLoad;
using Domain.Models.Dimension.LoadCase;
using Domain.Models.Dimension.ElementDefinition;
using Domain.Services.Element;
using Domain.UnitOfWork;
using JetBrains.Annotations;
using Domain.DataTransferObject.Enums;
using Domain.Services.Loads;
using Domain.UnitOfWork.Repository.Loads;


namespace WelveTia.Services.Loads.LoadCombination.Plane
{
    public class LoadsOutOfPlane
    {
        private readonly IUnitOfWork unitOfWork;

        private readonly IElementJoinedMarkService elementJoinedMarkService;

        /// <summary>
        /// Filled only by GetShellLoadCasesOutOfPlane and null until that has run.
        /// </summary>
        private List<ElementLoadCase> elementLoadCasesOutOfPlane;

        public LoadsOutOfPlane(IUnitOfWork unitOfWork, IElementJoinedMarkService elementJoinedMarkService)
        {
            this.unitOfWork = unitOfWork;
            this.elementJoinedMarkService = elementJoinedMarkService;
        }

        public List<ElementLoadCase> GetShellLoadCasesOutOfPlane()
        {
            elementLoadCasesOutOfPlane = new List<ElementLoadCase>();
            foreach (var element in elementJoinedMarkService.GetFEMShellElements())
            {
                foreach (ILoadCase loadCase in GetLoadCasesWithForcesOutOfPlane(element.Element))
                {
                    elementLoadCasesOutOfPlane.Add(new ElementLoadCase()
                    {
                        Element = element.Element,
                        LoadCase = loadCase
                    });
                }
            }
            return elementLoadCasesOutOfPlane;
        }

        private IEnumerable<ILoadCase> GetLoadCasesWithForcesOutOfPlane(IElement element)
        {
            // The element's loads are read from the repositories once and then filtered for each
            // load case in turn.
            List<IPointLoad> pointLoads = unitOfWork.PointLoadRepository.GetLoadsAssignedToElement(element.Guid).ToList();
            List<ILineLoad3D> lineLoads = unitOfWork.LineLoadRepository.GetLoadsAssignedToElement(element.Guid).ToList();
            List<ISurfaceLoad3D> surfaceLoads = unitOfWork.SurfaceLoadRepository.GetLoadsAssignedToElement(element.Guid).ToList();
            Point3D normalVector = element.GetPlane().NormalVector3D;
            List<ILoadCase> loadCases = new List<ILoadCase>();
            // Every load case in the repository is checked, so a case with no out-of-plane load on
            // this element is simply not added.
            foreach (var loadCase in unitOfWork.LoadCaseRepository.GetAll())
            {
                // Load types are checked in the order line, point, surface; the first out-of-plane
                // load adds the case once, and done skips the remaining types.
                bool done = false;
                foreach (var lineLoad in lineLoads.Where(x => x.LoadCaseGuid == loadCase.Guid))
                {
                    if (AnyOutOfPlaneForces(normalVector, lineLoad.GetResultantVector(), lineLoad.LoadType))
                    {
                        loadCases.Add(loadCase);
                        done = true;
                        break;
                    }
                }
                if(done)
                    continue;

                foreach (var pointLoad in pointLoads.Where(x => x.LoadCaseGuid == loadCase.Guid))
                {
                    // Scaling works on a copy, so the point load's stored Direction is left as it
                    // is.
                    if (AnyOutOfPlaneForces(normalVector, pointLoad.Direction.DeepCopy().Scale(pointLoad.Value), pointLoad.LoadType))
                    {
                        loadCases.Add(loadCase);
                        done = true;
                        break;
                    }
                }
                if (done)
                    continue;

                foreach (var surfaceLoad in surfaceLoads.Where(x => x.LoadCaseGuid == loadCase.Guid))
                {
                    if (AnyOutOfPlaneForces(normalVector, surfaceLoad.GetResultantVector(), surfaceLoad.LoadType))
                    {
                        loadCases.Add(loadCase);
                        break;
                    }   
                }
            }
            return loadCases;
        }

        public bool AnyOutOfPlaneForces(Point3D normalVector, [NotNull] Point3D force, LoadType loadType)
        {
            switch (loadType)
            {
                case LoadType.Force:
                    // A force counts as out of plane when its component along the normal exceeds
                    // 0.001; with normal (0,0,1), the force (5,0,0.002) gives 0.002, so the result
                    // is true.
                    return Math.Pow(10, -3) < Math.Abs(force.DotProduct(normalVector));
                case LoadType.Moment:
                    // A moment counts when it is not aligned with the normal, that is, when its
                    // normal component differs from its length by more than 0.001. With normal
                    // (0,0,1), (0,0,4) gives |4-4|=0 and so false, while (3,0,4) gives |4-5|=1 and
                    // so true; a zero moment gives false.
                    return Math.Abs(Math.Abs(force.DotProduct(normalVector)) - force.GetLength()) > Math.Pow(10, -3);
                default:
                    // Any other load type throws instead of being treated as in plane.
                    throw new ArgumentOutOfRangeException(nameof(loadType), loadType, null);
            }
        }

        public string GetStringTable()
        {
            var builder = new Common.Services.TableStringBuilder<ElementLoadCase>();
            builder.AddColumn("Element guid", (ElementLoadCase elementLoadCase) => elementLoadCase.Element.Guid.ToString());
            builder.AddColumn("Element name", (ElementLoadCase elementLoadCase) => elementLoadCase.Element.Name);
            builder.AddColumn("Load case guid", (ElementLoadCase elementLoadCase) => elementLoadCase.LoadCase.Guid.ToString());
            builder.AddColumn("Load case name", (ElementLoadCase elementLoadCase) => elementLoadCase.LoadCase.Name);
            return builder.CreateString(elementLoadCasesOutOfPlane);
        }

        /// <summary>
        /// One result row: an element and a load case that has out-of-plane loads on it.
        /// </summary>
        public class ElementLoadCase
        {
            public IElement Element { get; set; }

            public ILoadCase LoadCase { get; set; }
        }
    }
}
