using Common.InversionOfControl.FluentAPI;

namespace Common.Geometry.Builder.Quaternion;

/// <summary>
/// After the left vector, the up or the forward vector finishes the quaternion.
/// </summary>
public interface IQuaternionLeftVector3DBuilder : IUpVectorBuilder<global::Common.Geometry.Quaternion>, IForwardVectorBuilder<global::Common.Geometry.Quaternion>, IFluentInterface
{
}

/// <summary>
/// After the up vector, the left or the forward vector finishes the quaternion.
/// </summary>
public interface IQuaternionUpVector3DBuilder : ILeftVectorBuilder<global::Common.Geometry.Quaternion>, IForwardVectorBuilder<global::Common.Geometry.Quaternion>, IFluentInterface
{
}

/// <summary>
/// After the forward vector, the left or the up vector finishes the quaternion.
/// </summary>
public interface IQuaternionForwardVector3DBuilder : ILeftVectorBuilder<global::Common.Geometry.Quaternion>, IUpVectorBuilder<global::Common.Geometry.Quaternion>, IFluentInterface
{
}
