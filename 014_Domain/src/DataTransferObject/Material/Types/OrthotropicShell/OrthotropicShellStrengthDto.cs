/*
 * Holds strengths for one orthotropic shell material as k0 and k90 pairs plus one fv_k. It is laid
 * out like the stiffness record and linked by GuidOrthotropicShellMaterial.
 */
using Common.DataModels;
using Domain.DataModels;
using System;


namespace Domain.DataTransferObject.Material.Types.OrthotropicShell
{
    public class OrthotropicShellStrengthDto
    {
        public Guid Guid { get; set; }
        public Guid GuidOrthotropicShellMaterial { get; set; }
        public double fm_k0 { get; set; }
        public double fm_k90 { get; set; }
        public double ft_k0 { get; set; }
        public double ft_k90 { get; set; }
        public double fc_k0 { get; set; }
        public double fc_k90 { get; set; }
        public double fr_k0 { get; set; }
        public double fr_k90 { get; set; }
        public double fv_k { get; set; }
    }

}
