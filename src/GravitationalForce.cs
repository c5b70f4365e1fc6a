using System;

namespace symmetry
{
    /// <summary>
    /// Force function that applies a constant gravitation. This force function
    /// has two parameters: the overall constant (a multiplicative constant --
    /// higher numbers lead to graph separating out more) and the direction
    /// of the gravity (an angle expressed in degrees).
    /// </summary>
    public class GravitationalForce : AbstractForce
    {
		
        /// <summary>
        /// The parameter index for the gravitational constant.
        /// </summary>
        public const int GRAVITATIONAL_CONST = 0;
        /// <summary>
        /// The parameter index for the gravity direction.
        /// </summary>
        public const int DIRECTION = 1;
        /// <summary>
        /// The default force constant 
        /// </summary>
        public const float DEFAULT_FORCE_CONSTANT = 0.0001f;
        /// <summary>
        /// The default gravity direction 
        /// </summary>
        public const float DEFAULT_DIRECTION = - 90f;

        /// <summary>
        /// The order must match the GRAVITATIONAL_CONST and DIRECTION indices.
        /// </summary>
        private static readonly System.String[] pnames = new System.String[] {"GravitationalConstant", "Direction"};

        /// <summary>
        /// Initialize a new GravitationalForce with the given constant force and
        /// direction. The direction is expressed in degrees.
        /// </summary>
        /// <param name="forceConstant">the magnitude of the force to apply (proportional to
        /// the mass of each object)</param>
        /// <param name="direction">the direction of the gravitational force, expressed in
        /// degrees</param>
        public GravitationalForce(float forceConstant, float direction)
        {
            // Values are stored in index order: constant at 0, direction at 1.
            parameters = new float[]{forceConstant, direction};
        }

        /// <summary>
        /// Initialize a new GravitationalForce with default constant force and
        /// direction.
        /// </summary>
        public GravitationalForce() : this(DEFAULT_FORCE_CONSTANT, DEFAULT_DIRECTION)
        {
        }

        /// inherited
        public override bool ItemForce
        {
            get
            {
                return true;
            }
        }

        protected internal override System.String[] ParameterNames
        {
            get
            {
                return pnames;
            }
        }

        public override void  getForce(ForceItem item)
        {
            // The direction in degrees becomes radians with its sign turned, since y grows down
            // the screen: the default -90 pulls down (+y) and 90 pulls up.
            float theta = (float) (- parameters[DIRECTION] * System.Math.PI / 180);
            // Scaling by mass cancels the divide by mass in the integrators, so every item gets
            // the same acceleration.
            float v = parameters[GRAVITATIONAL_CONST] * item.mass;
            // Adds to the accumulated force instead of overwriting it, keeping forces applied
            // earlier in the same pass.
            item.force[0] = (float) (item.force[0] + System.Math.Cos(theta) * v);
            item.force[1] = (float) (item.force[1] + System.Math.Sin(theta) * v);
        }
    }
}
