/*
 * Padding sub-builder whose plain setters return the owning builder and close the padding chain,
 * while the getters read each side back.
 */
namespace FluentPDF.Common.Padding
{
    public interface IPaddingBuilder<out TBuilder> : IFluentInterface
    {
        TBuilder SetAll(double paddingAll);
        /// <summary>
        /// The two-argument form takes left and right first, then top and bottom.
        /// </summary>
        TBuilder SetAll(double leftRightPadding, double topBottomPadding);
        TBuilder SetLeft(double paddingLeftInput);
        TBuilder SetTop(double paddingTopInput);
        TBuilder SetRight(double paddingRightInput);
        TBuilder SetBottom(double paddingBottomInput);

        /// <summary>
        /// The ...And variants return this padding builder, so several sides can be set in one
        /// chain before going back to the owner.
        /// </summary>
        IPaddingBuilder<TBuilder> SetAllAnd(double paddingAll);
        IPaddingBuilder<TBuilder> SetAllAnd(double leftRightMargin, double topBottomMargin);
        IPaddingBuilder<TBuilder> SetLeftAnd(double marginLeft);
        IPaddingBuilder<TBuilder> SetTopAnd(double marginTop);
        IPaddingBuilder<TBuilder> SetRightAnd(double marginRight);
        IPaddingBuilder<TBuilder> SetBottomAnd(double marginBottom);

        double GetLeft();
        double GetTop();
        double GetRight();
        double GetBottom();
    }
}
