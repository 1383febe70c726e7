/*
 * Margin sub-builder whose plain setters return the owning builder and end the margin chain, while
 * the getters read each side back.
 */
namespace FluentPDF.Common.Margin
{
    public interface IMarginBuilder<out TBuilder> : IFluentInterface
    {
        TBuilder SetAll(double marginAll);
        /// <summary>
        /// The two-argument form takes left and right first, then top and bottom.
        /// </summary>
        TBuilder SetAll(double leftRightMargin, double topBottomMargin);
        TBuilder SetLeft(double marginLeft);
        TBuilder SetTop(double marginTop);
        TBuilder SetRight(double marginRight);
        TBuilder SetBottom(double marginBottom);

        /// <summary>
        /// The ...And variants return this margin builder, so several sides can be set before going
        /// back to the owner.
        /// </summary>
        IMarginBuilder<TBuilder> SetAllAnd(double marginAll);
        IMarginBuilder<TBuilder> SetAllAnd(double leftRightMargin, double topBottomMargin);
        IMarginBuilder<TBuilder> SetLeftAnd(double marginLeft);
        IMarginBuilder<TBuilder> SetTopAnd(double marginTop);
        IMarginBuilder<TBuilder> SetRightAnd(double marginRight);
        IMarginBuilder<TBuilder> SetBottomAnd(double marginBottom);

        double GetLeft();
        double GetTop();
        double GetRight();
        double GetBottom();
    }
}
