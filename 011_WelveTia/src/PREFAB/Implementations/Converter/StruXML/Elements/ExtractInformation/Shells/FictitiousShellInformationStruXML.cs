/*
 * Presents a StruXML virtual shell through the fictitious-shell and cover mark interfaces. It
 * exposes the same outline, identity and plane point as the other shell adapters. It also passes
 * through the shell's density, its membrane, flexural and shear stiffness, and its T1, T2, Alfa_1
 * and Alfa_2 values. Orientation is built from the shell's own local x and y axes. Thickness,
 * material and span direction are fixed defaults, and the internal-panel list is a new empty list
 * on each call.
 */
using Common.Geometry;
using Common.Geometry.Builder.Quaternion;
using Domain.DataTransferObject.Enums;
using Domain.DataTransferObject.Stiffness;
using Domain.Models.Dimension.Stiffness;
using PribeDex.Interop.StruXml.Data;
using System;
using System.Collections.Generic;
using System.Linq;

namespace PREFAB.Implementations.Converter.StruXML.Elements.ExtractInformation.Shells
{

    public class FictitiousShellInformationStruXML : IFictiousShellInformation, ICoverMarkInformation, IElementMarkInformation
    {
        private readonly Virtual_shell_type shell;

        public FictitiousShellInformationStruXML(Virtual_shell_type shell)
        {
            this.shell = shell;
        }

        public List<Contour_type> GetGeometry()
        {
            return shell.Region.Contour;
        }

        public Contour_type GetOuterGeometry()
        {
            // The first contour is treated as the outer boundary; an empty list throws
            // ArgumentOutOfRangeException.
            return GetGeometry()[0];
        }

        public Guid GetElementGuid()
        {
            // The element and mark GUIDs are parsed from the same string, so both identify the
            // shell itself; text that is not a GUID throws FormatException.
            return new Guid(shell.Guid);
        }
        public Guid GetMarkGuid()
        {
            return new Guid(shell.Guid);
        }

        public string GetName()
        {
            return shell.Name;
        }

        public ElementType GetElementType()
        {
            return ElementType.FictitiousShell;
        }

        public string GetMaterialGuid()
        {
            return null;
        }

        public double GetThickness()
        {
            return 0;
        }

        public Ver_align GetAlignment()
        {
            return Ver_align.Center;
        }

        public Point3D GetPointOnPlane()
        {
            // Uses the first point of the outer contour's first edge; a contour without edges
            // throws InvalidOperationException.
            Edge_type edge = GetOuterGeometry().Edge.First();
            return new Point3D(edge.Point[0].X, edge.Point[0].Y, edge.Point[0].Z);
        }

        public Point3D GetSpanDirection()
        {
            return null;
        }

        public Quaternion GetQuaternion()
        {
            // The builder gets local x first and local y second; if either axis is missing on the
            // shell, this throws NullReferenceException.
            Point_type_3d localx = shell.Local_x;
            Point_type_3d localy = shell.Local_y;
            return Quaternion
                .NewQuaternion()
                .DictionX(localx.X, localx.Y, localx.Z)
                .DictionY(localy.X, localy.Y, localy.Z);
        }

        public List<Internal_panel_type> GetInternalPanels()
        {
            return new List<Internal_panel_type>();
        }

        public double GetDensity()
        {
            return shell.Density;
        }

        public MatrixStiffnessFEM GetMembraneStiffness()
        {
            // Builds a new MatrixStiffnessFEM from the four membrane components each time it is
            // called; Membrane_stiffness must be set on the shell.
            return new MatrixStiffnessFEM
            {
                XX = shell.Membrane_stiffness.Xx,
                XY = shell.Membrane_stiffness.Xy,
                YY = shell.Membrane_stiffness.Yy,
                GXY = shell.Membrane_stiffness.Gxy
            };
        }
        public MatrixStiffnessFEM GetFlexuralStiffness()
        {
            // Uses the same component mapping as the membrane matrix, taken from the flexural
            // stiffness block instead.
            return new MatrixStiffnessFEM
            {
                XX = shell.Flexural_stiffness.Xx,
                XY = shell.Flexural_stiffness.Xy,
                YY = shell.Flexural_stiffness.Yy,
                GXY = shell.Flexural_stiffness.Gxy
            };
        }
        public ShearStiffnessFEM GetShearStiffness()
        {
            // Only the two transverse components, XZ and YZ, are carried over.
            return new ShearStiffnessFEM
            {
                XZ = shell.Shear_stiffness.Xz,
                YZ = shell.Shear_stiffness.Yz
            };
        }

        public double GetT1()
        {
            return shell.T1;
        }

        public double GetT2()
        {
            return shell.T2;
        }

        public double GetAlfa1()
        {
            return shell.Alfa_1;
        }

        public double GetAlfa2()
        {
            return shell.Alfa_2;
        }
    }
}
