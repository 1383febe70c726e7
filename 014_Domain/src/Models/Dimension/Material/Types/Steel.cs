/*
 * Steel material model that is its own transfer object, holding yield and ultimate strength values
 * in fixed slots alongside stiffness, partial-factor and density fields. The min and max helpers
 * pack the nine yield slots or the six ultimate slots into a list and reduce it. The equality
 * checks compare those same slots against another steel within 0.01, either singly or across a
 * sequence. The copy constructor copies fields one by one from a SteelDto, and ConvertToDto
 * returns the instance itself.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DataStructureDimension.Enums;
using Domain.DataTransferObject.Material.Types;

namespace Domain.Models.Dimension.Material.Types {
    public class Steel : SteelDto, ISteel, IDto<SteelDto> {


        public Steel() {
   

        }

        /// <summary>
        /// Each property is assigned by hand, so a new DTO property not listed here stays at its
        /// default.
        /// </summary>
        public Steel(SteelDto dto) {

            Guid = dto.Guid;
            E0 = dto.E0;
            E1 = dto.E1;
            E2 = dto.E2;
            nu0 = dto.nu0;
            nu1 = dto.nu1;
            nu2 = dto.nu2;
            alpha0 = dto.alpha0;
            alpha1 = dto.alpha1;
            alpha2 = dto.alpha2;
            G0 = dto.G0;
            G1 = dto.G1;
            G2 = dto.G2;
            Fyk16 = dto.Fyk16;
            Fyk40 = dto.Fyk40;
            Fyk63 = dto.Fyk63;
            Fyk80 = dto.Fyk80;
            Fyk100 = dto.Fyk100;
            Fyk150 = dto.Fyk150;
            Fyk200 = dto.Fyk200;
            Fyk250 = dto.Fyk250;
            Fyk400 = dto.Fyk400;
            Fuk3 = dto.Fuk3;
            Fuk40 = dto.Fuk40;
            Fuk100 = dto.Fuk100;
            Fuk150 = dto.Fuk150;
            Fuk250 = dto.Fuk250;
            Fuk400 = dto.Fuk400;
            gammaM0Ultimate = dto.gammaM0Ultimate;
            gammaM0Accident = dto.gammaM0Accident;
            gammaM1Ultimate = dto.gammaM1Ultimate;
            gammaM1Accident = dto.gammaM1Accident;
            gammaM2Ultimate = dto.gammaM2Ultimate;
            gammaM2Accident = dto.gammaM2Accident;
            gammaM5Ultimate = dto.gammaM5Ultimate;
            gammaM5Accident = dto.gammaM5Accident;
            CharacteristicElasticityModulus = dto.CharacteristicElasticityModulus;
            ElasticityModulusd0 = dto.ElasticityModulusd0;
            ElasticityModulusd1 = dto.ElasticityModulusd1;
            ShearModulus = dto.ShearModulus;
            PoissonRatio = dto.PoissonRatio;
            Alpha = dto.Alpha;
            Density = dto.Density;

        }


        /// <summary>
        /// Takes the smallest of the nine yield slots, so a slot holding 0 makes the result 0; for
        /// example, slots of 355, 345 and 0 give 0. The list always has nine entries, so Min never
        /// sees an empty list.
        /// </summary>
        public double GetMinimumYieldStrength() {
            return new List<double>() {
                Fyk16,
                Fyk40,
                Fyk63,
                Fyk80,
                Fyk100,
                Fyk150,
                Fyk200,
                Fyk250,
                Fyk400,
            }.Min();
        }

        /// <summary>
        /// Same reduction over the six ultimate slots. With Fuk3 at 510 and the rest at 470, the
        /// result is 470.
        /// </summary>
        public double GetMinimumUltimateStrength() {
            return new List<double>() {
                Fuk3,
                Fuk40,
                Fuk100,
                Fuk150,
                Fuk250,
                Fuk400
            }.Min();
        }

        /// <summary>
        /// Largest of the nine yield slots. The list has a fixed size, so the result is always one
        /// of these slot values.
        /// </summary>
        public double GetMaximumYieldStrength() {
            return new List<double>() {
                Fyk16,
                Fyk40,
                Fyk63,
                Fyk80,
                Fyk100,
                Fyk150,
                Fyk200,
                Fyk250,
                Fyk400,
            }.Max();
        }

        /// <summary>
        /// Largest of the six ultimate slots, taken the same way as the yield maximum.
        /// </summary>
        public double GetMaximumUltimateStrength() {
            return new List<double>() {
                Fuk3,
                Fuk40,
                Fuk100,
                Fuk150,
                Fuk250,
                Fuk400
            }.Max();
        }


        public bool IsYieldStrengthEqual(ISteel steel) {

            // Each slot may differ by no more than 0.01: 355 against 355.005 matches, but 355
            // against 355.02 does not. A null steel throws NullReferenceException at the first
            // field read.
            if (Math.Abs(steel.Fyk16 - Fyk16) > Math.Pow(10, -2)) return false;
            if (Math.Abs(steel.Fyk40 - Fyk40) > Math.Pow(10, -2)) return false;
            if (Math.Abs(steel.Fyk63 - Fyk63) > Math.Pow(10, -2)) return false;
            if (Math.Abs(steel.Fyk80 - Fyk80) > Math.Pow(10, -2)) return false;
            if (Math.Abs(steel.Fyk100 - Fyk100) > Math.Pow(10, -2)) return false;
            if (Math.Abs(steel.Fyk150 - Fyk150) > Math.Pow(10, -2)) return false;
            if (Math.Abs(steel.Fyk200 - Fyk200) > Math.Pow(10, -2)) return false;
            if (Math.Abs(steel.Fyk250 - Fyk250) > Math.Pow(10, -2)) return false;
            if (Math.Abs(steel.Fyk400 - Fyk400) > Math.Pow(10, -2)) return false;
            return true;
        }

        public bool IsYieldStrengthEqual(IEnumerable<ISteel> steelList) {

            // True when every steel in the sequence matches this one. An empty sequence returns
            // true, and a null sequence throws ArgumentNullException from All.
            return steelList.All(IsYieldStrengthEqual);

        }

        public bool IsUltimateStrengthEqual(ISteel steel) {

            // Uses the same 0.01 limit per ultimate slot as the yield check; the first slot that
            // differs by more ends the comparison.
            if (Math.Abs(steel.Fuk3 - Fuk3) > Math.Pow(10, -2)) return false;
            if (Math.Abs(steel.Fuk40 - Fuk40) > Math.Pow(10, -2)) return false;
            if (Math.Abs(steel.Fuk100 - Fuk100) > Math.Pow(10, -2)) return false;
            if (Math.Abs(steel.Fuk150 - Fuk150) > Math.Pow(10, -2)) return false;
            if (Math.Abs(steel.Fuk250 - Fuk250) > Math.Pow(10, -2)) return false;
            if (Math.Abs(steel.Fuk400 - Fuk400) > Math.Pow(10, -2)) return false;
            return true;
        }

        public bool IsUltimateStrengthEqual(IEnumerable<ISteel> steelList) {

            // Empty sequences pass, as with the yield overload.
            return steelList.All(IsUltimateStrengthEqual);
        }

        public SteelDto ConvertToDto() {
            // Returns this instance, not a copy.
            return this;

        }
    }
}
