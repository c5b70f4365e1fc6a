using System;
using System.Collections;

namespace symmetry
{
	
	
    /// <summary>
    /// Integrator that computes positions by directly following the computed Forces.
    /// Specifically, a straightforward Euler method integration scheme is used.
    /// </summary>
    public class EulerIntegrator : Integrator
    {
        /// inherited
        public virtual void  integrate(ForceSimulator sim, long timestep)
        {
            float speedLimit = sim.SpeedLimit;

            IEnumerator iter = sim.Items;
            while (iter.MoveNext())
            {
                ForceItem item = (ForceItem)iter.Current;
                // Position moves with the velocity from before this step; velocity takes the new
                // force only afterward.
                item.location[0] += timestep * item.velocity[0];
                item.location[1] += timestep * item.velocity[1];
                // mass is a float, so this is float division; mass must be nonzero.
                float dt = timestep / item.mass;
                item.velocity[0] += dt * item.force[0];
                item.velocity[1] += dt * item.force[1];

                // enforce speed limit
                float vx = item.velocity[0], vy = item.velocity[1];
                float vt = (float) System.Math.Sqrt(vx * vx + vy * vy);
                // Rescales to exactly speedLimit while keeping direction. While speedLimit is not
                // negative, vt > speedLimit keeps vt from being zero here.
                if (vt > speedLimit)
                {
                    item.velocity[0] = speedLimit * vx / vt;
                    item.velocity[1] = speedLimit * vy / vt;
                }
            }
        }
    }
}
