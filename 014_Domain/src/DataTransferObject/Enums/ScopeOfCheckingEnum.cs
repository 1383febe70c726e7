/*
 * Three scopes of checking, extended, normal and reduced, numbered from one.
 */
namespace Domain.DataTransferObject.Enums
{
    public enum ScopeOfCheckingEnum
    {
        Extended = 1,

        Normal = 2,

        Reduced = 3,
    }
}
