/*
 * Text block style keys. Unknown is zero and Default is one, and the headline members run from 6
 * down to 1 as their numbers rise.
 */
namespace Common.Enum;

public enum TextStylesEnum
{
    Unknown,
    Default,
    MaterialDesignButtonTextBlock,
    MaterialDesignCaptionTextBlock,
    MaterialDesignBody2TextBlock,
    MaterialDesignSubtitle2TextBlock,
    MaterialDesignSubtitle1TextBlock,
    MaterialDesignHeadline6TextBlock,
    MaterialDesignHeadline5TextBlock,
    MaterialDesignHeadline4TextBlock,
    MaterialDesignHeadline3TextBlock,
    MaterialDesignHeadline2TextBlock,
    MaterialDesignHeadline1TextBlock,
}
