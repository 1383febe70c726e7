/*
 * Builder step that takes an icon as any enum value and returns the next step.
 */
using System;

namespace Common.Builders.Common
{
    public interface IIconBuilder<out T>
    {
        T SetIcon(System.Enum icon);
    }
}
