/*
 * Declares Eyeshot block contracts: the beam form returns sequences of blocks and references, the
 * generic form a single Block and BlockReference.
 */
using System.Collections.Generic;

using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using PribeDex.Eyeshot.ModelBuilderData;

namespace PribeDex.Eyeshot.ViewPort.Blocks
{
   
    public interface IBlockAndReference
    {
        void InitializeBeam(BeamGeometry input);

        IEnumerable<Block> GetBlocks();

        string GetBlockName();

        IEnumerable<PrefabBlockReference> GetBlockReferences();
    }

    /// <summary>
    /// T is contravariant, so an implementation for a base input type also serves derived types.
    /// </summary>
    public interface IBlockAndReference<in T>
    {
        void Initialize(T input);

        Block GetBlock();

        string GetBlockName();

        BlockReference GetBlockReference();
    }
}
