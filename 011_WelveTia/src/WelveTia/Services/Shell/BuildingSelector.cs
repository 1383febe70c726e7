/*
 * Acts as the fluent entry point for querying the building model. It keeps four query-state
 * objects for elements, location, reactions and loads, and passes itself to the shell, bar,
 * location, load, reference and reaction builders, which read and fill that shared state. Edge
 * connection results come from handing the shell elements of the joined-mark service to the edge
 * result selector. Clear empties all four state objects so a new query can start, and
 * CreateNewInstance gives an independent selector on the same injected services.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Domain.Models.Dimension;
using Domain.Services.Element;
using Domain.Services.Selector;
using Domain.Services.Selector.Elements;
using Domain.Services.Selector.Loads;
using Domain.Services.Selector.Location;
using Domain.Services.Selector.Reactions;
using Domain.Services.Selector.Reference;
using IFluentInterface = Common.InversionOfControl.FluentAPI.IFluentInterface;
using PREFAB.Services.Reactions;
using WelveTia.Converters.FEMDesignResults.FixEquilibrium;
using WelveTia.Services.Element.Builder;
using WelveTia.Services.Loads.Builder;
using WelveTia.Services.Location;
using WelveTia.Services.Reactions;
using WelveTia.Services.Selector;
using Common.Geometry;
using Domain.Models.Dimension.Mark.Covers;
using Domain.Models.Dimension.Mark.Bars;
using Domain.UnitOfWork;


namespace WelveTia.Services.Shell
{
    public class BuildingSelector : IBuildingSelector, ILoadBuilder, ILocationBuilder
    {
        internal readonly IUnitOfWork UnitOfWork;
        internal readonly IElementJoinedMarkService ElementJoinedMarkService;
        internal IList<DimensionResult3D> EdgeResults { get; set; }

        /// <summary>
        /// Shared query state: every builder created below wraps this selector, so what one chained
        /// call stores here is visible to the next until Clear is called.
        /// </summary>
        internal ElementsObject ElementsObject = new ElementsObject();
        internal LocationObject LocationObject = new LocationObject();
        internal ReactionInformationObject ReactionInformationObject = new ReactionInformationObject();
        internal LoadInformationObject LoadInformationObject = new LoadInformationObject();

        private readonly EdgeConnectionResultSelector edgeConnectionResultSelector;

        [Ninject.Inject]
        public BuildingSelector(IElementJoinedMarkService elementJoinedMarkService,
                                EdgeConnectionResultSelector edgeConnectionResultSelector,
                                IUnitOfWork unitOfWork)
        {
            ElementJoinedMarkService = elementJoinedMarkService;
            this.edgeConnectionResultSelector = edgeConnectionResultSelector;
            UnitOfWork = unitOfWork;
        }

        /// <summary>
        /// Returns this same object, so location and load calls work on the same shared state as
        /// the rest of the selector.
        /// </summary>
        public ILocationBuilder Location => this;

        public ILoadBuilder Loads => this;

        /// <summary>
        /// A new builder is created on every access, but each one wraps this selector and therefore
        /// its current state.
        /// </summary>
        public IGetReferenceBuilder Reference => new GetReferenceBuilder(this);

        public IGetReactionsBuilder GetReactions => new GetReactionsBuilder(this);

        public IShellSelector Shells() { return new ShellSelector(this); }

        public IBarSelector Bars() { return new BarSelector(this); }

        public IEnumerable<Guid> SelectAllFEMGuids()
        {
            // Shell GUIDs come first, then bar GUIDs; the list is not de-duplicated.
            List<Guid> GuidCollection = Shells().GetFEMMarks().Select(elementDefinition => elementDefinition.Element.Guid).ToList();
            GuidCollection.AddRange(Bars().SelectAll().Select(elementDefinition => elementDefinition.Element.Guid));
            return GuidCollection;
        }


        public ISetLocationBuilder Set => new SetLocationBuilder(this);

        /// <summary>
        /// Unlike the Get members, this is an auto-property with no initial value, so it holds null
        /// until something assigns it.
        /// </summary>
        ISetLoadBuilder ILoadBuilder.Set { get; set; }

        IGetLoadBuilder ILoadBuilder.Get => new GetLoadBuilder(this);

        public IGetLocationBuilder Get => new GetLocationBuilder(this);


        internal IList<DimensionResult3D> GetEdgeResults() =>
            edgeConnectionResultSelector.GetElementsLoads(ElementJoinedMarkService.GetFEMShellElements());

        /// <summary>
        /// Collects edge results only from shells whose plane differs from the given plane, then
        /// keeps the edges whose 3D segment lies in that plane (IsOnPlane with 6), that is, where
        /// other shells meet it.
        /// </summary>
        internal IList<DimensionResult3D> GetEdgeResultsOtherPlanes(Plane plane) =>
            edgeConnectionResultSelector.GetElementsLoads(ElementJoinedMarkService.GetFEMShellElements()
                                              .Where(x => !x.Element.GetPlane()
                                                  .Equals(plane)))
                .Where(x => plane.IsOnPlane(x.Get3DLineSegment(), 6))
                .ToList();


        public IBuildingSelector Clear()
        {
            ElementsObject.Clear();
            LocationObject.Clear();
            ReactionInformationObject.Clear();
            LoadInformationObject.Clear();
            return this;
        }


        /// <summary>
        /// Shares the injected services but starts with new, empty state objects, so it does not
        /// see this selector's current selection.
        /// </summary>
        public IBuildingSelector CreateNewInstance() { return new BuildingSelector(ElementJoinedMarkService, edgeConnectionResultSelector, UnitOfWork); }
        Type IFluentInterface.GetType() { return GetType(); }
    }
}
