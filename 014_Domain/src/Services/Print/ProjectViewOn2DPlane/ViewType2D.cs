/*
 * Lists the two projection styles, isometric and perspective, taken by
 * IProjectViewOn2DPlane.ProjectOn2DPlane.
 */
namespace Domain.Services.Print.ProjectViewOn2DPlane
{
    public enum ViewType2D
    {
        Isometric,
        Perspective
    }
}
