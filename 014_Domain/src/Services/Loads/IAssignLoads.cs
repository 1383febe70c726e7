/*
 * Void, parameterless steps that act on model state: one per load kind, plus one for reassigning
 * internal panel loads.
 */
namespace Domain.Services.Loads
{
    public interface IAssignLoads
    {
        void ReassignInternalPanelLoads();
        void SurfaceLoads();
        void LineLoads();
        void PointLoads();
    }
}
