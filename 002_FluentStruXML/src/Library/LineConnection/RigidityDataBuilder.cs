namespace Fluent.StruXML.Library.LineConnection
{
    using Common;
    using PribeDex.Interop.StruXml.Data;
    using Supports.Common;
    using Supports.Rigidity;

    /// <summary>
    /// Building sequence for rigidity data type.
    /// </summary>
    /// <typeparam name="T">Generic type.</typeparam>
    public class RigidityDataBuilder<T> : IFrictionConnectionBuilder<T>
    {
        /// <summary>
        /// Every setter returns this value; it stays at its default until SetThisBuilder is called.
        /// </summary>
        private T builder;
        private readonly IFluentStruXML fluentStruXML;
        private readonly Rigidity_data_type3 rigidityDataType3;

        /// <summary>
        /// Initializes a new instance of the <see cref="RigidityDataBuilder{T}"/> class.
        /// </summary>
        /// <param name="fluentStruXML">Fluent StruXML interface.</param>
        /// <param name="input">Active rigidity type.</param>
        public RigidityDataBuilder(IFluentStruXML fluentStruXML, Rigidity_data_type3 input)
        {
            this.fluentStruXML = fluentStruXML;
            // This is the same object held by the connection type, so its fields are written
            // directly and not copied.
            this.rigidityDataType3 = input;
        }

        /// <summary>
        /// Lets the owning builder hand itself back as T, so one chain can alternate between this
        /// class and its owner.
        /// </summary>
        internal void SetThisBuilder(T inputBuilder)
        {
            this.builder = inputBuilder;
        }

        /// <summary>
        /// Input the X-Negative stiffness value of the connection type.
        /// </summary>
        /// <param name="motion">Input stiffness as a double value.</param>
        /// <returns>Builder for setting X-Positive movement.</returns>
        public T MotionXNegative(double motion)
        {
            // Motions must be non-null; LineConnectionTypeBuilder.SetName creates it.
            this.rigidityDataType3.Motions.X_neg = motion;
            return this.builder;
        }

        /// <summary>
        /// Input the X-Positive stiffness value of the connection type.
        /// </summary>
        /// <param name="motion">Input stiffness as a double value.</param>
        /// <returns>Builder for setting Y-Negative movement.</returns>
        public T MotionXPositive(double motion)
        {
            this.rigidityDataType3.Motions.X_pos = motion;
            return this.builder;
        }

        /// <summary>
        /// Input the Y-Negative stiffness value of the connection type.
        /// </summary>
        /// <param name="motion">Input stiffness as a double value.</param>
        /// <returns>Builder for setting Y-Positive movement.</returns>
        public T MotionYNegative(double motion)
        {
            this.rigidityDataType3.Motions.Y_neg = motion;
            return this.builder;
        }

        /// <summary>
        /// Input the Y-Positive stiffness value of the connection type.
        /// </summary>
        /// <param name="motion">Input stiffness as a double value.</param>
        /// <returns>Builder for setting Z-Negative movement.</returns>
        public T MotionYPositive(double motion)
        {
            this.rigidityDataType3.Motions.Y_pos = motion;
            return this.builder;
        }

        /// <summary>
        /// Input the Z-Negative stiffness value of the connection type.
        /// </summary>
        /// <param name="motion">Input stiffness as a double value.</param>
        /// <returns>Builder for setting Z-Positive movement.</returns>
        public T MotionZNegative(double motion)
        {
            this.rigidityDataType3.Motions.Z_neg = motion;
            return this.builder;
        }

        /// <summary>
        /// Input the Z-Positive stiffness value of the connection type.
        /// </summary>
        /// <param name="motion">Input stiffness as a double value.</param>
        /// <returns>Builder for setting X-Negative rotation.</returns>
        public T MotionZPositive(double motion)
        {
            this.rigidityDataType3.Motions.Z_pos = motion;
            return this.builder;
        }

        /// <summary>
        /// Input the X-Negative rotation of the connection type.
        /// </summary>
        /// <param name="rotation">Input rotation as a double value.</param>
        /// <returns>Builder for setting X-Positive rotation.</returns>
        public T RotationXNegative(double rotation)
        {
            // Rotations is created together with Motions in SetName, so the rotation setters share
            // the same precondition.
            this.rigidityDataType3.Rotations.X_neg = rotation;
            return this.builder;
        }

        /// <summary>
        /// Input the X-Positive rotation of the connection type.
        /// </summary>
        /// <param name="rotation">Input rotation as a double value.</param>
        /// <returns>Builder for setting Y-Negative rotation.</returns>
        public T RotationXPositive(double rotation)
        {
            this.rigidityDataType3.Rotations.X_pos = rotation;
            return this.builder;
        }

        /// <summary>
        /// Input the Y-Negative rotation of the connection type.
        /// </summary>
        /// <param name="rotation">Input rotation as a double value.</param>
        /// <returns>Builder for setting Y-Positive rotation.</returns>
        public T RotationYNegative(double rotation)
        {
            this.rigidityDataType3.Rotations.Y_neg = rotation;
            return this.builder;
        }

        /// <summary>
        /// Input the Y-Positive rotation of the connection type.
        /// </summary>
        /// <param name="rotation">Input rotation as a double value.</param>
        /// <returns>Builder for setting Z-Negative rotation.</returns>
        public T RotationYPositive(double rotation)
        {
            this.rigidityDataType3.Rotations.Y_pos = rotation;
            return this.builder;
        }

        /// <summary>
        /// Input the Z-Negative rotation of the connection type.
        /// </summary>
        /// <param name="rotation">Input rotation as a double value.</param>
        /// <returns>Builder for setting Z-Positive rotation.</returns>
        public T RotationZNegative(double rotation)
        {
            this.rigidityDataType3.Rotations.Z_neg = rotation;
            return this.builder;
        }

        /// <summary>
        /// Input the Z-Positive rotation of the connection type.
        /// </summary>
        /// <param name="rotation">Input rotation as a double value.</param>
        /// <returns>Builder for setting X-Negative plastic force limit.</returns>
        public T RotationZPositive(double rotation)
        {
            this.rigidityDataType3.Rotations.Z_pos = rotation;
            return this.builder;
        }

        /// <summary>
        /// Input the X-Negative plastic force limit of the connection type.
        /// </summary>
        /// <param name="force">Input plastic force limit as a double value.</param>
        /// <returns>Builder for setting X-Positive plastic force limit.</returns>
        public T PlasticLimitForceXNegative(double force)
        {
            // Writes into the plastic force limits object created in SetName.
            this.rigidityDataType3.Plastic_limit_forces.X_neg = force;
            return this.builder;
        }

        /// <summary>
        /// Input the X-Positive plastic force limit of the connection type.
        /// </summary>
        /// <param name="force">Input plastic limit force as a double value.</param>
        /// <returns>Builder for setting Y-Negative plastic force limit.</returns>
        public T PlasticLimitForceXPositive(double force)
        {
            this.rigidityDataType3.Plastic_limit_forces.X_pos = force;
            return this.builder;
        }

        /// <summary>
        /// Input the Y-Negative plastic force limit of the connection type.
        /// </summary>
        /// <param name="force">Input plastic limit force as a double value.</param>
        /// <returns>Builder for setting Y-Positive plastic force limit.</returns>
        public T PlasticLimitForceYNegative(double force)
        {
            this.rigidityDataType3.Plastic_limit_forces.Y_neg = force;
            return this.builder;
        }

        /// <summary>
        /// Input the Y-Positive plastic force limit of the connection type.
        /// </summary>
        /// <param name="force">Input plastic limit force as a double value.</param>
        /// <returns>Builder for setting Z-Negative plastic force limit.</returns>
        public T PlasticLimitForceYPositive(double force)
        {
            this.rigidityDataType3.Plastic_limit_forces.Y_pos = force;
            return this.builder;
        }

        /// <summary>
        /// Input the Z-Negative plastic force limit of the connection type.
        /// </summary>
        /// <param name="force">Input plastic limit force as a double value.</param>
        /// <returns>Builder for setting Z-Positive plastic force limit.</returns>
        public T PlasticLimitForceZNegative(double force)
        {
            this.rigidityDataType3.Plastic_limit_forces.Z_neg = force;
            return this.builder;
        }

        /// <summary>
        /// Input the Z-Positive plastic force limit of the connection type.
        /// </summary>
        /// <param name="force">Input plastic limit force as a double value.</param>
        /// <returns>Builder for setting X-Negative plastic limit moment.</returns>
        public T PlasticLimitForceZPositive(double force)
        {
            this.rigidityDataType3.Plastic_limit_forces.Z_pos = force;
            return this.builder;
        }

        /// <summary>
        /// Input the X-Negative plastic limit moment of the connection type.
        /// </summary>
        /// <param name="force">Input plastic limit moment as a double value.</param>
        /// <returns>Builder for setting X-Positive plastic moment limit.</returns>
        public T PlasticLimitMomentXNegative(double force)
        {
            // Moment limits go into their own object, separate from the force limits, though the
            // parameter is named force.
            this.rigidityDataType3.Plastic_limit_moments.X_neg = force;
            return this.builder;
        }

        /// <summary>
        /// Input the X-Positive plastic limit moment of the connection type.
        /// </summary>
        /// <param name="force">Input plastic limit moment as a double value.</param>
        /// <returns>Builder for setting Y-Negative plastic moment limit.</returns>
        public T PlasticLimitMomentXPositive(double force)
        {
            this.rigidityDataType3.Plastic_limit_moments.X_pos = force;
            return this.builder;
        }

        /// <summary>
        /// Input the Y-Negative plastic limit moment of the connection type.
        /// </summary>
        /// <param name="force">Input plastic limit moment as a double value.</param>
        /// <returns>Builder for setting Y-Positive plastic moment limit.</returns>
        public T PlasticLimitMomentYNegative(double force)
        {
            this.rigidityDataType3.Plastic_limit_moments.Y_neg = force;
            return this.builder;
        }

        /// <summary>
        /// Input the Y-Positive plastic limit moment of the connection type.
        /// </summary>
        /// <param name="force">Input plastic limit moment as a double value.</param>
        /// <returns>Builder for setting Z-Negative plastic moment limit.</returns>
        public T PlasticLimitMomentYPositive(double force)
        {
            this.rigidityDataType3.Plastic_limit_moments.Y_pos = force;
            return this.builder;
        }

        /// <summary>
        /// Input the Z-Negative plastic limit moment of the connection type.
        /// </summary>
        /// <param name="force">Input plastic limit moment as a double value.</param>
        /// <returns>Builder for setting Z-Positive plastic moment limit.</returns>
        public T PlasticLimitMomentZNegative(double force)
        {
            this.rigidityDataType3.Plastic_limit_moments.Z_neg = force;
            return this.builder;
        }

        /// <summary>
        /// Input the Z-Positive plastic limit moment of the connection type.
        /// </summary>
        /// <param name="force">Input plastic limit moment as a double value.</param>
        /// <returns>Builder for setting detach type of the connection.</returns>
        public T PlasticLimitMomentZPositive(double force)
        {
            this.rigidityDataType3.Plastic_limit_moments.Z_pos = force;
            return this.builder;
        }

        /// <summary>
        /// Input the detach settings for the connection.
        /// </summary>
        /// <param name="detachType">Detach type setting.</param>
        /// <returns>Builder for setting friction of the connection.</returns>
        public T Detach(Detach_type detachType)
        {
            // Replaces the default Detach_type value set in SetName.
            this.rigidityDataType3.Detach = detachType;
            return this.builder;
        }

        /// <summary>
        /// Input the friction factor for every load case. If zero or less is input, 0.3 is assumed and used for all load cases.
        /// </summary>
        /// <param name="friction">Input frication as a double value.</param>
        /// <returns>Builder for all previous settings.</returns>
        public T Friction(double friction)
        {
            this.rigidityDataType3.Friction = friction;

            // Any value of zero or below is replaced by 0.3. For example, -1 and 0 both store 0.3,
            // while 0.05 is kept as given.
            if (this.rigidityDataType3.Friction <= 0)
            {
                this.rigidityDataType3.Friction = 0.3;
            }

            return this.builder;
        }

        /// <summary>
        /// Build method to finish the builder sequence.
        /// </summary>
        /// <returns>Fluent StruXML interface.</returns>
        public IFluentStruXML Build()
        {
            // No validation happens here; the rigidity values are already in the database through
            // the shared object.
            return this.fluentStruXML;
        }
    }
}
