/*
 * Floor-plan line loads drawn either as a graph or by intensity.
 */
namespace Domain.DataTransferObject.Enums
{
    public enum FloorPlanLineLoadStyle
    {
        Graph = 1,

        Intensity = 2,
    }
}
