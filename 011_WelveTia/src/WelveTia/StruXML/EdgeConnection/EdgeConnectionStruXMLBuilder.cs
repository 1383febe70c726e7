/*
 * Writes edge connections into a shared fluent StruXML document, either as predefined point
 * supports or as edge-connection types in the connection library. Both public methods walk their
 * input once and start one fluent chain per connection. Each chain sets guid, name, detach mode
 * and twelve stiffness values, then adds only the plastic limits below one million, and ends with
 * Build. Detach modes are mapped by ConvertDetachType. Every object goes into the one injected
 * IFluentStruXML, so calls to both methods add to the same document.
 */
using System;
using System.Collections.Generic;
using Domain.DataTransferObject.Enums;
using Domain.Models.Dimension.EdgeConnection;
using Fluent.StruXML;
using PribeDex.Interop.StruXml.Data;

namespace WelveTia.StruXML.EdgeConnection
{
	public class EdgeConnectionStruXMLBuilder
	{
		/// <summary>
		/// Every builder chain in this class starts here, so all output lands in whatever document
		/// the caller injected.
		/// </summary>
		private readonly IFluentStruXML fluentStruXML;

		public EdgeConnectionStruXMLBuilder(IFluentStruXML fluentStruXML)
		{
			this.fluentStruXML = fluentStruXML;
		}

		/// <summary>
		/// Emits one predefined point support per edge connection. Unlike AddEdgeConnections, no
		/// friction coefficient is written. An empty sequence adds nothing.
		/// </summary>
		public void AddSupportConnections(IEnumerable<IEdgeConnection> edgeConnections)
		{
			foreach (IEdgeConnection edgeConnection in edgeConnections)
			{
				// The stiffness setters cover six directions, motion and rotation about local X, Y
				// and Z, each with a negative and a positive value, and all twelve are always
				// written.
				var builder = fluentStruXML.AddSupport().PredefinedType().PointSupport()
					.SetGuid(edgeConnection.Guid).SetName(edgeConnection.Name)
					.Detach(ConvertDetachType(edgeConnection.Detach))
					.MotionXNegative(edgeConnection.Stiffnesses.MovingLocalX.Negative)
					.MotionXPositive(edgeConnection.Stiffnesses.MovingLocalX.Positive)
					.MotionYNegative(edgeConnection.Stiffnesses.MovingLocalY.Negative)
					.MotionYPositive(edgeConnection.Stiffnesses.MovingLocalY.Positive)
					.MotionZNegative(edgeConnection.Stiffnesses.MovingLocalZ.Negative)
					.MotionZPositive(edgeConnection.Stiffnesses.MovingLocalZ.Positive)
					.RotationXNegative(edgeConnection.Stiffnesses.RotationLocalX.Negative)
					.RotationXPositive(edgeConnection.Stiffnesses.RotationLocalX.Positive)
					.RotationYNegative(edgeConnection.Stiffnesses.RotationLocalY.Negative)
					.RotationYPositive(edgeConnection.Stiffnesses.RotationLocalY.Positive)
					.RotationZNegative(edgeConnection.Stiffnesses.RotationLocalZ.Negative)
					.RotationZPositive(edgeConnection.Stiffnesses.RotationLocalZ.Positive);

				// A plastic limit is written only when it is below 10^6. For example, 250000 is
				// added as a force limit, while 1000000 or more adds no limit for that direction.
				// The same test repeats for each of the twelve limits.
				if (edgeConnection.PlasticLimits.MovingLocalX.Negative < Math.Pow(10, 6))
				{
					builder.PlasticLimitForceXNegative((double) edgeConnection.PlasticLimits.MovingLocalX.Negative);
				}

				if (edgeConnection.PlasticLimits.MovingLocalX.Positive < Math.Pow(10, 6))
				{
					builder.PlasticLimitForceXPositive((double) edgeConnection.PlasticLimits.MovingLocalX.Positive);
				}
				if (edgeConnection.PlasticLimits.MovingLocalY.Negative < Math.Pow(10, 6))
				{
					builder.PlasticLimitForceYNegative((double) edgeConnection.PlasticLimits.MovingLocalY.Negative);
				}

				if (edgeConnection.PlasticLimits.MovingLocalY.Positive < Math.Pow(10, 6))
				{
					builder.PlasticLimitForceYPositive((double) edgeConnection.PlasticLimits.MovingLocalY.Positive);
				}
				if (edgeConnection.PlasticLimits.MovingLocalZ.Negative < Math.Pow(10, 6))
				{
					builder.PlasticLimitForceZNegative((double) edgeConnection.PlasticLimits.MovingLocalZ.Negative);
				}

				if (edgeConnection.PlasticLimits.MovingLocalZ.Positive < Math.Pow(10, 6))
				{
					builder.PlasticLimitForceZPositive((double) edgeConnection.PlasticLimits.MovingLocalZ.Positive);
				}
				// Rotation limits use the moment setters, while the motion limits above use the
				// force setters.
				if (edgeConnection.PlasticLimits.RotationLocalX.Negative < Math.Pow(10, 6))
				{
					builder.PlasticLimitMomentXNegative((double) edgeConnection.PlasticLimits.RotationLocalX.Negative);
				}

				if (edgeConnection.PlasticLimits.RotationLocalX.Positive < Math.Pow(10, 6))
				{
					builder.PlasticLimitMomentXPositive((double) edgeConnection.PlasticLimits.RotationLocalX.Positive);
				}
				if (edgeConnection.PlasticLimits.RotationLocalY.Negative < Math.Pow(10, 6))
				{
					builder.PlasticLimitMomentYNegative((double) edgeConnection.PlasticLimits.RotationLocalY.Negative);
				}

				if (edgeConnection.PlasticLimits.RotationLocalY.Positive < Math.Pow(10, 6))
				{
					builder.PlasticLimitMomentYPositive((double) edgeConnection.PlasticLimits.RotationLocalY.Positive);
				}
				if (edgeConnection.PlasticLimits.RotationLocalZ.Negative < Math.Pow(10, 6))
				{
					builder.PlasticLimitMomentZNegative((double) edgeConnection.PlasticLimits.RotationLocalZ.Negative);
				}

				if (edgeConnection.PlasticLimits.RotationLocalZ.Positive < Math.Pow(10, 6))
				{
					builder.PlasticLimitMomentZPositive((double) edgeConnection.PlasticLimits.RotationLocalZ.Positive);
				}

				// Build is called only after every optional plastic limit has been applied to this
				// builder, so any new setter must be placed before it.
				builder.Build();
			}
		}

		/// <summary>
		/// Emits one edge-connection type into the connection library per input item. It has the
		/// same stiffness and plastic-limit rules as AddSupportConnections, plus the friction
		/// coefficient.
		/// </summary>
		public void AddEdgeConnections(IEnumerable<IEdgeConnection> edgeConnections)
		{
			foreach (IEdgeConnection edgeConnection in edgeConnections)
			{
				// Friction is set here and nowhere in AddSupportConnections, so a change to one
				// chain has to be copied to the other by hand.
				var builder = fluentStruXML.AddConnectionToLibrary().AddEdgeConnectionType()
					.SetGuid(edgeConnection.Guid).SetName(edgeConnection.Name)
					.Detach(ConvertDetachType(edgeConnection.Detach))
					.Friction(edgeConnection.FrictionCoefficient)
					.MotionXNegative(edgeConnection.Stiffnesses.MovingLocalX.Negative)
					.MotionXPositive(edgeConnection.Stiffnesses.MovingLocalX.Positive)
					.MotionYNegative(edgeConnection.Stiffnesses.MovingLocalY.Negative)
					.MotionYPositive(edgeConnection.Stiffnesses.MovingLocalY.Positive)
					.MotionZNegative(edgeConnection.Stiffnesses.MovingLocalZ.Negative)
					.MotionZPositive(edgeConnection.Stiffnesses.MovingLocalZ.Positive)
					.RotationXNegative(edgeConnection.Stiffnesses.RotationLocalX.Negative)
					.RotationXPositive(edgeConnection.Stiffnesses.RotationLocalX.Positive)
					.RotationYNegative(edgeConnection.Stiffnesses.RotationLocalY.Negative)
					.RotationYPositive(edgeConnection.Stiffnesses.RotationLocalY.Positive)
					.RotationZNegative(edgeConnection.Stiffnesses.RotationLocalZ.Negative)
					.RotationZPositive(edgeConnection.Stiffnesses.RotationLocalZ.Positive);
				
				// The limits follow the same below-10^6 rule as the support chain. Here too, a
				// value of 10^6 or more means that direction gets no plastic limit.
				if (edgeConnection.PlasticLimits.MovingLocalX.Negative < Math.Pow(10, 6))
				{
					builder.PlasticLimitForceXNegative((double) edgeConnection.PlasticLimits.MovingLocalX.Negative);
				}

				if (edgeConnection.PlasticLimits.MovingLocalX.Positive < Math.Pow(10, 6))
				{
					builder.PlasticLimitForceXPositive((double) edgeConnection.PlasticLimits.MovingLocalX.Positive);
				}
				if (edgeConnection.PlasticLimits.MovingLocalY.Negative < Math.Pow(10, 6))
				{
					builder.PlasticLimitForceYNegative((double) edgeConnection.PlasticLimits.MovingLocalY.Negative);
				}

				if (edgeConnection.PlasticLimits.MovingLocalY.Positive < Math.Pow(10, 6))
				{
					builder.PlasticLimitForceYPositive((double) edgeConnection.PlasticLimits.MovingLocalY.Positive);
				}
				if (edgeConnection.PlasticLimits.MovingLocalZ.Negative < Math.Pow(10, 6))
				{
					builder.PlasticLimitForceZNegative((double) edgeConnection.PlasticLimits.MovingLocalZ.Negative);
				}

				if (edgeConnection.PlasticLimits.MovingLocalZ.Positive < Math.Pow(10, 6))
				{
					builder.PlasticLimitForceZPositive((double) edgeConnection.PlasticLimits.MovingLocalZ.Positive);
				}
				if (edgeConnection.PlasticLimits.RotationLocalX.Negative < Math.Pow(10, 6))
				{
					builder.PlasticLimitMomentXNegative((double) edgeConnection.PlasticLimits.RotationLocalX.Negative);
				}

				if (edgeConnection.PlasticLimits.RotationLocalX.Positive < Math.Pow(10, 6))
				{
					builder.PlasticLimitMomentXPositive((double) edgeConnection.PlasticLimits.RotationLocalX.Positive);
				}
				if (edgeConnection.PlasticLimits.RotationLocalY.Negative < Math.Pow(10, 6))
				{
					builder.PlasticLimitMomentYNegative((double) edgeConnection.PlasticLimits.RotationLocalY.Negative);
				}

				if (edgeConnection.PlasticLimits.RotationLocalY.Positive < Math.Pow(10, 6))
				{
					builder.PlasticLimitMomentYPositive((double) edgeConnection.PlasticLimits.RotationLocalY.Positive);
				}
				if (edgeConnection.PlasticLimits.RotationLocalZ.Negative < Math.Pow(10, 6))
				{
					builder.PlasticLimitMomentZNegative((double) edgeConnection.PlasticLimits.RotationLocalZ.Negative);
				}

				if (edgeConnection.PlasticLimits.RotationLocalZ.Positive < Math.Pow(10, 6))
				{
					builder.PlasticLimitMomentZPositive((double) edgeConnection.PlasticLimits.RotationLocalZ.Positive);
				}
				
				// Each connection is built on its own before the loop moves on, so no builder is
				// shared between iterations.
				builder.Build();
			}
		}

		/// <summary>
		/// DetachEnum.None and any value not listed here fall through to Detach_type.Empty. A new
		/// enum member is therefore exported as no detach until a case is added for it.
		/// </summary>
		private Detach_type ConvertDetachType(DetachEnum detachEnum)
		{
			switch (detachEnum)
			{
				case DetachEnum.XLocalDirectionCompression:
					return Detach_type.X_comp;
				case DetachEnum.XLocalDirectionTension:
					return Detach_type.X_tens;
				case DetachEnum.YLocalDirectionCompression:
					return Detach_type.Y_comp;
				case DetachEnum.YLocalDirectionTension:
					return Detach_type.Y_tens;
				case DetachEnum.ZLocalDirectionCompression:
					return Detach_type.Z_comp;
				case DetachEnum.ZLocalDirectionTension:
					return Detach_type.Z_tens;
				case DetachEnum.None:
				default:
					return Detach_type.Empty;
			}
		}
	}
}
