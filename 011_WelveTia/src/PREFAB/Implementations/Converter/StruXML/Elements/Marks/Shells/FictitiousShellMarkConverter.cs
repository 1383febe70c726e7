namespace PREFAB.Implementations.Converter.StruXML.Elements.Marks.Shells
{
    using global::Domain.Converter.StruXML;
    using global::Domain.Models.Dimension.ElementDefinition;
    using global::Domain.Models.Dimension.Mark;
    using global::Domain.Models.Dimension.Mark.Fictitious;
    using PREFAB.Implementations.Converter.StruXML.Elements.ExtractInformation.Shells;
    using IO = global::Domain.File.IO;

    /// <summary>
    /// Represents a converter for fictitious shell marks.
    /// </summary>
    public class FictitiousShellMarkConverter
    {
        private readonly CoverMarkConverter coverMarkConverter;

        /// <summary>
        /// Initializes a new instance of the <see cref="FictitiousShellMarkConverter"/> class.
        /// </summary>
        /// <param name="coverMarkConverter">The cover mark converter.</param>
        public FictitiousShellMarkConverter(CoverMarkConverter coverMarkConverter)
        {
            this.coverMarkConverter = coverMarkConverter;
        }

        /// <summary>
        /// Sets the fictitious shell mark.
        /// </summary>
        /// <param name="mark">The mark.</param>
        /// <param name="fictiousShellInformation">The fictitious shell information.</param>
        /// <param name="element">The element.</param>
        public void SetFictitiousShellMark(IFictitiousShellMark mark, IFictiousShellInformation fictiousShellInformation, IElement element)
        {
            // Cover fields are filled first so the shell-specific values below are written on top
            // of whatever the cover step set, never the other way round.
            this.coverMarkConverter.SetCoverMarkInformation(mark, fictiousShellInformation, element);

            // The density and the three stiffness values are copied as delivered, with no unit
            // conversion or range check.
            mark.Density = fictiousShellInformation.GetDensity();
            mark.FlexuralStiffness = fictiousShellInformation.GetFlexuralStiffness();
            mark.MembraneStiffness = fictiousShellInformation.GetMembraneStiffness();
            mark.ShearStiffness = fictiousShellInformation.GetShearStiffness();

            // T1, T2, Alfa1 and Alfa2 are copied unchanged; they are not transformed into
            // element-local coordinates here.
            mark.T1 = fictiousShellInformation.GetT1();
            mark.T2 = fictiousShellInformation.GetT2();
            mark.Alfa1 = fictiousShellInformation.GetAlfa1();
            mark.Alfa2 = fictiousShellInformation.GetAlfa2();
        }
    }
}
