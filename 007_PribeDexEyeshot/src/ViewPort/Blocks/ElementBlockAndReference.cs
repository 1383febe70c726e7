/*
 * Builds the Eyeshot blocks and prefab block references for one structural element, which is
 * either a shell or a beam. A caller sets the element with InitializeBeam or InitializeShell, then
 * calls GetBlocks, then GetBlockReferences. The beam path of GetBlockReferences reads the solids
 * and the bar solid builder that GetBlocks stored, so that call order is required. A shell yields
 * one block and one reference named by the element mark, plus its text tags. A beam yields one
 * block and one reference per solid, named mark, mark_1, mark_2 and so on across all material
 * groups; only the first reference gets a tag.
 */
using System;
using System.Collections.Generic;
using Common.Geometry;
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using Domain.DataTransferObject.Enums;
using Domain.UnitOfWork;
using PribeDex.Eyeshot.ModelBuilderData;
using PribeDex.Eyeshot.ViewPort.Blocks.Solid;
using Point3D = devDept.Geometry.Point3D;
using Plane = devDept.Geometry.Plane;

namespace PribeDex.Eyeshot.ViewPort.Blocks
{
    public class ElementBlockAndReference : IBlockAndReference
    {
        private readonly IUnitOfWork unitOfWork;
        private readonly PrefabBlockReferenceBuilder prefabBlockReferenceBuilder;

        /// <summary>
        /// Set by InitializeBeam and read only by the beam path; while shell is set, the shell path
        /// is used instead.
        /// </summary>
        private BeamGeometry beam;
        /// <summary>
        /// Solids grouped by a Guid that BarBlockReferences looks up as a material id; filled by
        /// GetBlocks and required before the beam references are built.
        /// </summary>
        private Dictionary<Guid, List<devDept.Eyeshot.Entities.Solid>> solids;

        private ShellGeometry shell;
        /// <summary>
        /// This is a field and is not reset per key, so a key without a repository material reuses
        /// the name found for an earlier key, or this default if none was found.
        /// </summary>
        private string materialName = "FictitiousColor";

        /// <summary>
        /// Whichever element was initialized last; GetBlockName reads its mark, and that mark names
        /// every block and reference.
        /// </summary>
        private ElementGeometry element;
        /// <summary>
        /// Kept after GetBlocks because BeamTag needs its GetMaxSize to place the label above the
        /// solids.
        /// </summary>
        private BarSolids barSolidBuilder;

        public ElementBlockAndReference(IUnitOfWork unitOfWork, PrefabBlockReferenceBuilder prefabBlockReferenceBuilder)
        {
            this.unitOfWork = unitOfWork;
            this.prefabBlockReferenceBuilder = prefabBlockReferenceBuilder;
        }

        public void InitializeBeam(BeamGeometry input)
        {
            beam = input;
            element = beam;
        }

        public void InitializeShell(ShellGeometry input)
        {
            shell = input;
            element = shell;
        }

        /// <summary>
        /// If a shell was ever initialized it wins, even when InitializeBeam was called afterwards.
        /// </summary>
        public IEnumerable<Block> GetBlocks()
        {
            if (shell != null)
            {
                var solid = new ShellSolids().Create(shell);

                return new List<Block>
                {
                    CreateBlock(GetBlockName(), solid),
                };
            }

            // The builder and the solids are stored in fields, not locals, because
            // GetBlockReferences and BeamTag depend on them later.
            barSolidBuilder = new BarSolids(unitOfWork);
            solids = barSolidBuilder.Create(beam);

            return Block(solids);
        }

        public string GetBlockName()
        {
            return element.ElementMark;
        }

        public IEnumerable<PrefabBlockReference> GetBlockReferences()
        {
            if (shell == null)
            {
                return BarBlockReferences();
            }
            else
            {
                return ShellBlockReferences();
            }
        }

        /// <summary>
        /// Walks the same dictionary in the same order with the same naming as Block, so each
        /// reference's name matches a block created there. Every reference is built from the whole
        /// beam; each solid only adds one more count and name.
        /// </summary>
        private IEnumerable<PrefabBlockReference> BarBlockReferences()
        {
            var blockReferences = new List<PrefabBlockReference>();
            var subscript = 0;
            var elementName = GetBlockName();
            foreach (var key in solids.Keys)
            {
                var material = unitOfWork.MaterialRepository.Get(key);
                if (material != null)
                {
                    materialName = material.Name;
                }

                foreach (var solid in solids[key])
                {
                    // Example: keys holding 2 and 1 solids give the names "B1", "B1_1" and "B1_2";
                    // the suffix counts across keys, not within each key.
                    if (0 < subscript)
                    {
                        elementName = $"{GetBlockName()}_{subscript}";
                    }

                    blockReferences.Add(prefabBlockReferenceBuilder.CreateBlockReference(beam, elementName, materialName));
                    subscript++;
                }
            }

            // Only the first reference carries the beam label. With an empty solids dictionary the
            // list is empty and this index throws ArgumentOutOfRangeException.
            BeamTag(blockReferences[0]);

            return blockReferences;
        }

        private IEnumerable<PrefabBlockReference> ShellBlockReferences()
        {
            var blockReference = prefabBlockReferenceBuilder.CreateBlockReference(shell, shell.ElementMark, shell.MaterialName);

            ShellTags(blockReference);

            return new List<PrefabBlockReference>
            {
                blockReference
            };
        }

        /// <summary>
        /// Places one label at the beam's mid-length. It is lifted along the element normal by
        /// (0.15 + max solid Y) × 1000 and pushed 150 sideways along normal × direction. Example:
        /// max Y 0.3 and length 6000 give a 450 lift and 3000 along the direction.
        /// </summary>
        private void BeamTag(PrefabBlockReference blockReference)
        {
            var transformation = beam.ElementTransformation;

            var direction = new Vector3D(transformation.Direction.X, transformation.Direction.Y, transformation.Direction.Z);

            var normalShift = transformation.Normal.DeepCopy()
                .Scale(0.15 + barSolidBuilder.GetMaxSize().Y)
                .Scale(1000);

            var shift = transformation.Normal.DeepCopy().CrossProduct(transformation.Direction);

            var position = transformation.Position.DeepCopy()
                .Add(normalShift).Add(transformation.Direction.DeepCopy().Scale(beam.Length / 2))
                .Add(shift.Scale(150));

            var point3D = new Point3D(position.X, position.Y, position.Z);
            // Text height is 300. Billboard keeps it facing the camera, and the rotation below
            // turns it to the beam's plan angle about the label point.
            var text = new Text(Plane.XY, point3D, transformation.ElementMark, 300)
            {
                Alignment = Text.alignmentType.MiddleCenter,
                EntityData = blockReference,
                Billboard = true
            };

            var rotateAngle = direction.AngleInXY;
            text.Rotate(rotateAngle, Vector3D.AxisZ, point3D);

            blockReference.Tags.Add(text);
        }

        /// <summary>
        /// Builds the shell label in a local frame and, for every type except FictitiousShell, a
        /// mirrored second label on the far face.
        /// </summary>
        private void ShellTags(PrefabBlockReference blockReference)
        {
            var transformation = shell.ElementTransformation;

            // Rounding to 12 decimals turns tiny floating-point components of the normal into
            // exact zeros before it is used as an axis and for angles.
            var roundedNormal = transformation.Normal.DeepCopy().Round(12);
            var direction = new Vector3D(transformation.Direction.X, transformation.Direction.Y, transformation.Direction.Z);
            var normal = new Vector3D(roundedNormal.X, roundedNormal.Y, roundedNormal.Z);
            var cross = Vector3D.Cross(normal, direction);

            var rotateAngle = direction.AngleInXY;

            var point = new Point3D();
            var text = new Text(Plane.XY, point, transformation.ElementMark, 300)
            {
                Alignment = Text.alignmentType.MiddleCenter,
                EntityData = blockReference
            };

            // The pivot is placed Depth + 50 below the local origin; for example, Depth 200 gives
            // Y = -250. It is then mapped into the frame built from direction, cross and normal.
            point.Y = shell.Depth * -1 - 50;
            point.TransformBy(new Transformation(Point3D.Origin, direction, cross, normal));
            text.Rotate(rotateAngle, Vector3D.AxisZ, point);
            text.Rotate(normal.AngleFromXY, direction, point);
            text.Rotate(direction.AngleFromXY, normal, point);

            text.Alignment = Text.alignmentType.TopLeft;

            // The clone is taken before text is moved to the element position, so each copy gets
            // the position translation exactly once.
            if (shell.ElementType != ElementType.FictitiousShell)
            {
                var paralelText = text.Clone() as Text;
                var depth = shell.Depth + 100;
                // Moves the copy across the shell thickness by Depth + 100 along the cross vector.
                // Backward and TopRight make it read correctly from that side.
                paralelText.Translate(cross.X * depth, cross.Y * depth, cross.Z * depth);
                paralelText.Alignment = Text.alignmentType.TopRight;
                paralelText.Backward = true;
                paralelText.Translate(transformation.Position.X, transformation.Position.Y, transformation.Position.Z);

                blockReference.Tags.Add(paralelText);
            }

            text.Translate(new Vector3D(transformation.Position.X, transformation.Position.Y, transformation.Position.Z));
            blockReference.Tags.Add(text);
        }

        /// <summary>
        /// The parameter shadows the field. Naming and order must stay identical to
        /// BarBlockReferences so that block names and reference names pair up.
        /// </summary>
        private IEnumerable<Block> Block(Dictionary<Guid, List<devDept.Eyeshot.Entities.Solid>> solids)
        {
            var blocks = new List<Block>();

            var subscript = 0;
            var elementName = GetBlockName();

            foreach (var key in solids.Keys)
            {
                foreach (var solid in solids[key])
                {
                    if (0 < subscript)
                    {
                        elementName = $"{GetBlockName()}_{subscript}";
                    }

                    blocks.Add(CreateBlock(elementName, solid));
                    subscript++;
                }
            }

            return blocks;
        }

        /// <summary>
        /// byMaterial makes the solid take its colour from its material. Box texture mapping is
        /// applied with 0.5 scale on both axes.
        /// </summary>
        private Block CreateBlock(string blockName, devDept.Eyeshot.Entities.Solid solid)
        {
            var block = new Block(blockName);

            solid.ColorMethod = colorMethodType.byMaterial;
            solid.ApplyTextureMapping(textureMappingType.Box, 0.5, 0.5);

            block.Entities.Add(solid);
            return block;
        }
    }
}
