/*
 * Re-expresses points and directions given relative to one location and rotation so they sit the
 * same way relative to another. A placement is shifted to the old origin, turned by the inverted
 * old rotation, turned by the new rotation and shifted to the new location. Directions take only
 * the two rotations.
 */
using Common.Geometry;

namespace WelveTia.StruXML.ExportFormat.SingleElement;

public class RotateBetweenElement
{
    private readonly Point3D previouslyLocation;
    private readonly Quaternion previouslyRotation;
    private readonly Point3D newLocation;
    private readonly Quaternion newRotation;

    public RotateBetweenElement(Point3D previouslyLocation, Quaternion previouslyRotation, Point3D newLocation, Quaternion newRotation)
    {
        this.previouslyLocation = previouslyLocation;
        // The inverse is stored once here, so each Rotate call below undoes the old rotation
        // without inverting it again.
        this.previouslyRotation = previouslyRotation.DeepCopy()
            .Inverse();
        this.newLocation = newLocation;
        this.newRotation = newRotation;
    }
           
    public Point3D RotatePlacement(Point3D point)
    {
        return point
            .Subtract(this.previouslyLocation)
            .Rotate(this.previouslyRotation)
            .Rotate(this.newRotation)
            .Add(this.newLocation);
    }

    public Point3D RotateDirection(Point3D direction)
    {
        return direction
            .Rotate(this.previouslyRotation)
            .Rotate(this.newRotation);
    }
}
