using System.Collections.Generic;
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Graphics;

namespace PribeDex.Eyeshot.ViewPort
{
    /// <summary>
    /// What one model build yields for the viewport: materials, the blocks, the element references
    /// placing them, the storey and grid-line references, and the element tags.
    /// </summary>
    public class ModelBuilderResult
    {
        public List<Material> Materials { get; } = new List<Material>();
        public List<Block> Blocks { get; } = new List<Block>();
        public List<PrefabBlockReference> BlockReferences { get; } = new List<PrefabBlockReference>();
        public List<BlockReference> FloorsBlockReferences { get; } = new List<BlockReference>();
        public List<BlockReference> GridLinesBlockReferences { get; } = new List<BlockReference>();
        public List<Text> Tags { get; } = new List<Text>();
    }
}
