using FluentPDF.Reference;

namespace FluentPDF.Common
{
    /// <summary>
    /// What every object drawn on a canvas offers: its layer, drawing order, group, a name other
    /// objects can be placed relative to, a destination name and its action.
    /// </summary>
    public interface IDefaultCanvas<out TBuilder> : ILayer<TBuilder>, IZindex<TBuilder>, IGroupName<TBuilder>,
        ISetObjectReference<TBuilder>, IReferenceThisObject<TBuilder>, IActionBuilder<TBuilder>
    {
    }
}
