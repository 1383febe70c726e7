/*
 * Adds a single numeric thickness to a mark.
 */
namespace Domain.Models.Dimension.Mark
{
    public interface IThicknessMark : IElementMark, IModel
    {
        double Thickness { get; set; }
    }
}
