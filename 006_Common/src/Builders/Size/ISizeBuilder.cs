using Common.InversionOfControl.FluentAPI;

namespace Common.Builders.Size;

/// <summary>
/// The size of an item: the width first, then the height.
/// </summary>
public interface ISizeBuilder<out TFacade> : IWidthBuilder<IHeightBuilder<TFacade>>, IFluentInterface
{
}
