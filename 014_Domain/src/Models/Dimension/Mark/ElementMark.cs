/*
 * Holds a mark's identity (Guid, Type and Name) and sorts it into overlapping categories by its
 * ElementType: plane, FEM, FEM shell, physical plane, physical bar and physical.
 * MaximumElevationHeight and DeepCopy are virtual, so derived marks replace them with versions
 * that know their geometry and extra fields.
 */
using System;
using Domain.DataTransferObject.Enums;
using Domain.Models.Dimension.ElementDefinition;

namespace Domain.Models.Dimension.Mark
{
    /// <inheritdoc cref="IElementMark"/>
    public class ElementMark : IElementMark
    {
        public Guid Guid { get; set; }

        public ElementType Type { get; set; }

        public string Name { get; set; }

        /// <summary>
        /// Get maximum elevation height of element
        /// </summary>
        public virtual double MaximumElevationHeight(IElement element)
        {
            // The base mark has no geometry, so the height is 0 whatever element is passed in.
            return 0;
        }

        /// <summary>
        /// Is the element a plane mark
        /// </summary>
        public bool IsPlane()
        {
            // Cover and FictitiousShell count as planes here, but IsPhysicalPlane leaves out both
            // of them and IsFEMShell leaves out Cover.
            return Type == ElementType.Wall ||
                   Type == ElementType.Plate ||
                   Type == ElementType.ProfiledPlate ||
                   Type == ElementType.Cover ||
                   Type == ElementType.FictitiousShell;
        }

        /// <summary>
        /// Is the element a FEM mark
        /// </summary>
        public bool IsFEMMark()
        {
            // Every type except Cover counts, including the bar types and the fictitious types.
            return Type != ElementType.Cover;
        }

        /// <summary>
        /// Is the element a FEM shell element type
        /// </summary>
        public bool IsFEMShell()
        {
            return Type == ElementType.Wall ||
                Type == ElementType.Plate ||
                Type == ElementType.ProfiledPlate ||
                Type == ElementType.FictitiousShell;
        }

        public bool IsPhysicalPlane()
        {
            return Type == ElementType.Wall ||
                   Type == ElementType.Plate ||
                   Type == ElementType.ProfiledPlate;
        }

        public bool IsPhysicalBar()
        {
            return Type == ElementType.Beam ||
                   Type == ElementType.Truss ||
                   Type == ElementType.Column ||
                   Type == ElementType.RebarAnchorage;
        }

        public bool IsPhysical()
        {
            // A type is physical if it is a physical plane or a physical bar, so FictitiousShell
            // and Cover are never physical.
            return IsPhysicalPlane() || IsPhysicalBar();
        }

        public virtual T DeepCopy<T>() where T : IElementMark
        {
            // The cast through object compiles for any T, but at runtime it succeeds only when T
            // is ElementMark or a type it implements. Any other T raises InvalidCastException.
            return (T)(object)new ElementMark
            {
                Guid = Guid,
                Name = Name,
                Type = Type
            };
        }
    }
}
