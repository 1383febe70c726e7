using System.Collections.Generic;
using WelveTia.Converters.FEMDesignResults.AnalysisResults.Definition;
using WelveTia.Converters.FEMDesignResults.AnalysisResults.Enums;

namespace WelveTia.Converters.FEMDesignResults.FEMResult
{
    /// <summary>
    /// Hands the records of a result file to the element results: the file holds one record per
    /// load combination and element of one kind, combinations in order and elements in the order
    /// of file 104. A missing file (null) leaves the element results as they are.
    /// </summary>
    public static class LoadFEMDesignFunctions
    {
        public static void AddShearForce(ResultAnalysis data, List<List<InternalForce>> internalForces, ElementType elementType)
        {
            ForEachElementResult(data, internalForces, elementType, (elementResult, forces) => elementResult.ShearForces = forces);
        }

        /// <summary>
        /// A shell's or surface's record is read as the forces and moments at its nodes, as for the
        /// other elements.
        /// </summary>
        public static void AddShearForceShell(ResultAnalysis data, List<List<InternalForce>> internalForces, ElementType elementType)
        {
            AddShearForce(data, internalForces, elementType);
        }

        public static void AddDisplacement(ResultAnalysis data, List<List<Displacement>> displacements, ElementType elementType)
        {
            ForEachElementResult(data, displacements, elementType, (elementResult, nodeDisplacements) => elementResult.Displacements = nodeDisplacements);
        }

        private static void ForEachElementResult<T>(ResultAnalysis data, List<T> records, ElementType elementType, System.Action<ElementResult, T> set)
        {
            if (records == null)
            {
                return;
            }

            var record = 0;
            foreach (var loadCombinationResult in data.LoadCombinations)
            {
                foreach (var elementResult in loadCombinationResult.ElementResults)
                {
                    if (elementResult.Element.IsElementOfType(elementType))
                    {
                        set(elementResult, records[record++]);
                    }
                }
            }
        }
    }
}
