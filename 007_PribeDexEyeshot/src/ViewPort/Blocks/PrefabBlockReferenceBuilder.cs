/*
 * Builds a placed block reference for a prefab element. It aligns the block's axes to the
 * element's direction and normal, moves the block to the element's position, and picks its colour
 * and material from the material dictionary, or uses a fixed default colour when none is found.
 */
using System.Collections.Generic;
using System.Drawing;

using PribeDex.Eyeshot.ModelBuilderData;

using Common.Geometry;

using JetBrains.Annotations;

using Plane = Common.Geometry.Plane;

namespace PribeDex.Eyeshot.ViewPort.Blocks
{
    public class PrefabBlockReferenceBuilder
    {
        private readonly Dictionary<string, MaterialViewPort> materials;

        [JetBrains.Annotations.NotNull]
        private readonly Color defaultColor = Color.FromArgb(255, 84, 250);

        public PrefabBlockReferenceBuilder(Dictionary<string, MaterialViewPort> materials)
        {
            this.materials = materials;
        }
        public PrefabBlockReference CreateBlockReference(ElementGeometry element, string blockName,
            [CanBeNull] string materialName)
        {
            var transformation = element.ElementTransformation;
            // The normal is rounded with Round(12) before it is used as an axis.
            var normal = transformation.Normal.DeepCopy().Round(12);
            var blockReference = new PrefabBlockReference(transformation.ElementGuid, transformation.Level, 0, 0, 0,
                blockName, 0);

            var transformXYAxis = new devDept.Geometry.Vector3D(transformation.Direction.X, transformation.Direction.Y,
                transformation.Direction.Z);
            var transformYAxis = new devDept.Geometry.Vector3D(normal.X, normal.Y, normal.Z);
            // Block X maps to the direction, block Y to cross(normal, direction), and block Z to
            // the normal. For direction (1,0,0) and normal (0,0,1) the cross product is (0,1,0),
            // which gives the identity rotation.
            var transformZAxis = devDept.Geometry.Vector3D.Cross(transformYAxis, transformXYAxis);
            var transform = new devDept.Geometry.Transformation(devDept.Geometry.Point3D.Origin, transformXYAxis,
                transformZAxis, transformYAxis);

            // The rotation is applied before the translation, so it turns the block about the
            // origin. In the reverse order the position would be rotated as well.
            blockReference.TransformBy(transform);
            blockReference.Translate(transformation.Position.X, transformation.Position.Y, transformation.Position.Z);


            // A null material name, or one missing from the dictionary, leaves the material null
            // and uses the default colour.
            if (materialName != null && materials.TryGetValue(materialName, out var materialInBlock))
            {
                blockReference.OriginalMaterial = materialInBlock.Name;
                blockReference.OriginalColor = materialInBlock.ToColor();
            }
            else
            {
                blockReference.OriginalMaterial = null;
                blockReference.OriginalColor = defaultColor;
            }

            // The current colour and material start out equal to the stored originals.
            blockReference.Color = blockReference.OriginalColor;
            blockReference.MaterialName = blockReference.OriginalMaterial;
            blockReference.ColorMethod = devDept.Eyeshot.Entities.colorMethodType.byEntity;

            return blockReference;
        }
    }
}
