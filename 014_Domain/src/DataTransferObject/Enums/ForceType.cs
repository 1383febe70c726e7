/*
 * Six force and moment components about X, Y and Z, zero-based.
 */
namespace Domain.DataTransferObject.Enums
{
    public enum ForceType
    {
        ForceX = 0,

        ForceY = 1,

        ForceZ = 2,

        MomentX = 3,

        MomentY = 4,

        MomentZ = 5
    }
}
