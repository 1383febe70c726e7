/*
 * Exposes an element's Guid and ElementType as read-only properties.
 */
using System;
using Domain.DataTransferObject.Enums;

namespace PribeDex.Eyeshot.Interfaces
{
    public interface IElementViewPort
    {
        Guid ElementGuid { get; }
        ElementType ElementType { get; }

    }
}
