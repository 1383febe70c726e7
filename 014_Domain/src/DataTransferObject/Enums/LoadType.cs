/*
 * Load kind, force or moment, numbered from one; zero has no name.
 */
namespace Domain.DataTransferObject.Enums
{
    public enum LoadType
    {
        Force = 1,

        Moment = 2
    }
}
