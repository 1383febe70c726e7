/*
 * Holds stiffness values for one orthotropic shell material as pairs suffixed k0 and k90, plus
 * Gv_k and rho. It links back through GuidOrthotropicShellMaterial, and no units are marked.
 */
using Common.DataModels;
using Domain.DataModels;
using System;


namespace Domain.DataTransferObject.Material.Types.OrthotropicShell
{
    public class OrthotropicShellStiffnessDto
    {
        public Guid Guid { get; set; }
        public Guid GuidOrthotropicShellMaterial { get; set; }
        public double Em_k0 { get; set; }
        public double Em_k90 { get; set; }
        public double Et_k0 { get; set; }
        public double Et_k90 { get; set; }
        public double Ec_k0 { get; set; }
        public double Ec_k90 { get; set; }
        public double Gr_k0 { get; set; }
        public double Gr_k90 { get; set; }
        public double Gv_k { get; set; }
        public double rho { get; set; }
    }
}
