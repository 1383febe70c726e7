/*
 * Covariant contract for a model to produce its DTO of type T.
 */
namespace Domain.Models.Dimension
{
    public interface IDto<out T>
    {
        T ConvertToDto();
    }
}
