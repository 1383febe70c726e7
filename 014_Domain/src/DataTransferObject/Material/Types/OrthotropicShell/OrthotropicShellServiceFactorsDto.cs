/*
 * Holds service factors for one orthotropic shell material, linked by
 * GuidOrthotropicShellMaterial. It has three kdef values, as the timber variant does, plus five
 * named kmod groups of three numbered entries each.
 */
using Common.DataModels;
using System;


namespace Domain.DataTransferObject.Material.Types.OrthotropicShell
{
    public class OrthotropicShellServiceFactorsDto
    {
        public Guid Guid { get; set; }
        public Guid GuidOrthotropicShellMaterial { get; set; }

        public double kdef1 { get; set; }
        public double kdef2 { get; set; }
        public double kdef3 { get; set; }
        /// <summary>
        /// Each kmod group has properties suffixed 1 to 3, as kdef does. There is no array or
        /// indexed form, so code must pick each value by its property name.
        /// </summary>
        public double kmodPermanent1 { get; set; }
        public double kmodPermanent2 { get; set; }
        public double kmodPermanent3 { get; set; }
        public double kmodLongterm1 { get; set; }
        public double kmodLongterm2 { get; set; }
        public double kmodLongterm3 { get; set; }
        public double kmodMediumterm1 { get; set; }
        public double kmodMediumterm2 { get; set; }
        public double kmodMediumterm3 { get; set; }
        public double kmodShortterm1 { get; set; }
        public double kmodShortterm2 { get; set; }
        public double kmodShortterm3 { get; set; }
        public double kmodInstantaneous1 { get; set; }
        public double kmodInstantaneous2 { get; set; }
        public double kmodInstantaneous3 { get; set; }

    }
}
