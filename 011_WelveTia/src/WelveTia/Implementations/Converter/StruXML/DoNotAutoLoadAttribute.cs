using System;

namespace WelveTia.Implementations.Converter.StruXML
{
    /// <summary>
    /// Marks a converter service that is not bound by convention: the composition root binds it
    /// by hand.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public sealed class DoNotAutoLoadAttribute : Attribute
    {
    }
}
