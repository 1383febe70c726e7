/*
 * Declares two centre-of-gravity lookups for a section material Guid, each returning a 2D point,
 * one by elasticity modulus and one by density.
 */
using Common.Geometry;
using System;

namespace Domain.Services.Section
{
    public interface ISectionService
    {
        Point2D CenterOfGravityByElasticityModulus(Guid sectionMaterial);
        Point2D CenterOfGravityByDensity(Guid sectionMaterialGuid);
    }
}
