/*
 * Describes an icon by a Type, an untyped value and a colour.
 */
namespace Common.Icon
{
    using System;
    using Common.Enum;

    public interface IIconViewModel
    {
        Type IconType { get; set; }

        object Value { get; set; }

        Color Color { get; set; }
    }
}
