namespace symmetry
{
    /// <summary>
    /// ForceItems represent entities within a physics simulation. ForceItems
    /// respond to forces exerted on them (as encapsulated in ForceSimulators),
    /// and track their mass, current velocity, and current location.
    /// </summary>
    public class ForceItem
    {
        /// <summary>
        /// current location
        /// </summary>
        public float[] location = new float[2];
        /// <summary>
        /// current velocity
        /// </summary>
        public float[] velocity = new float[2];
        /// <summary>
        /// current force the item is under
        /// </summary>
        public float[] force = new float[2];
        /// <summary>
        /// item mass, defaults to 1
        /// </summary>
        public float mass;
        /// <summary>
        /// previous location
        /// </summary>
        public float[] plocation = new float[2];
        /// <summary>
        /// Runge-Kutta coefficients for velocity
        /// </summary>
        public float[][] k = new float[4][];
        /// <summary>
        /// Runge-Kutta coefficients for acceleration
        /// </summary>
        public float[][] l = new float[4][];

        /// <summary>
        /// Initialize a new ForceItem. By deault the mass is set to 1.
        /// </summary>
        public ForceItem()
        {
            // Integrators divide the timestep by mass, so it must stay nonzero.
            mass = 1.0f;
            // Each Runge-Kutta stage holds an (x, y) pair. Integrators write into k[i] and l[i]
            // without allocating, so all four must exist before the first step.
            for (int i = 0; i < 4; i++)
                k[i] = new float[2];
            for (int i = 0; i < 4; i++)
                l[i] = new float[2];
        }
    }
}
