using System;
using Domain.Services.Selector.Reference;
using WelveTia.Services.Shell;

namespace WelveTia.Services.Reactions
{
    /// <summary>
    /// Text labels of the selector's current plane and storey, used as cross-reference ids in the
    /// report: the same plane or storey always gives the same label.
    /// </summary>
    public class GetReferenceBuilder : IGetReferenceBuilder
    {
        private readonly BuildingSelector buildingSelector;

        public GetReferenceBuilder(BuildingSelector buildingSelector)
        {
            this.buildingSelector = buildingSelector;
        }

        public string Plane() => "Plane" + buildingSelector.LocationObject.Plane.ToGuid();

        public string Storey() => Storey(buildingSelector.LocationObject.StoreyGuid);

        public string Storey(Guid storeyGuid) => "Storey" + storeyGuid;
    }
}
