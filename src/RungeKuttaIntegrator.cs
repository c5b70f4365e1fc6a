/*
 * Advances every simulator item one step with a fourth-order Runge-Kutta scheme. Each of four
 * passes over sim.Items records a position increment in item.k and a velocity increment in item.l,
 * then moves the item to the next trial position. sim.accumulate() between passes refreshes
 * item.force at those positions, so each pass reads the forces left by the previous one.
 * item.plocation holds the starting position so trial positions can be rebuilt from it.
 */
using System;
using System.Collections;

namespace symmetry
{
    /// <summary>
    /// Implementation of a fourth-order Runge-Kutta integration scheme for
    /// computing positions with forces.
    /// </summary>
    public class RungeKuttaIntegrator : Integrator
    {
        /// inherited
        public virtual void  integrate(ForceSimulator sim, long timestep)
        {
            float speedLimit = sim.SpeedLimit;

            // setup and compute k0 and l0 values
            // k0 = h f(tn, yn)
            // l0 = h g(tn, yn)
            float dx, dy, v, dt;
            float[][] k, l;
            // The first pass uses item.force as it stands on entry, so forces for the current
            // positions must already be accumulated before integrate is called.
            IEnumerator iter = sim.Items;
            while (iter.MoveNext())
            {
                ForceItem item = (ForceItem) iter.Current;
                // timestep is converted to float before the division, so timestep 2 with mass 4
                // gives dt 0.5.
                dt = timestep / item.mass;
                k = item.k; l = item.l;

                item.plocation[0] = item.location[0];
                item.plocation[1] = item.location[1];

                // k0 uses the velocity at the start of the step, with no speed limit applied.
                k[0][0] = timestep * item.velocity[0];
                k[0][1] = timestep * item.velocity[1];

                l[0][0] = dt * item.force[0];
                l[0][1] = dt * item.force[1];

                item.location[0] += 1.0f / 2 * k[0][0];
                item.location[1] += 1.0f / 2 * k[0][1];
            }

            // This runs only after every item has moved, so forces come from one consistent set of
            // trial positions.
            sim.accumulate();

            // compute k1 and l1 values
            // k1 = h f(tn+h/2, yn + 1/2 k0)
            // l1 = h g(tn+h/2, yn + 1/2 l0)
            iter = sim.Items;
            while (iter.MoveNext())
            {
                ForceItem item = (ForceItem) iter.Current;
                dt = timestep / item.mass;
                k = item.k; l = item.l;

                dx = item.velocity[0] + 1.0f / 2 * l[0][0];
                dy = item.velocity[1] + 1.0f / 2 * l[0][1];
                v = (float) System.Math.Sqrt(dx * dx + dy * dy);
                // The trial velocity is clamped to speedLimit and keeps its direction: (3, 4) with
                // limit 2 becomes (1.2, 1.6).
                if (v > speedLimit)
                {
                    dx = speedLimit * dx / v;
                    dy = speedLimit * dy / v;
                }

                k[1][0] = timestep * dx;
                k[1][1] = timestep * dy;

                l[1][0] = dt * item.force[0];
                l[1][1] = dt * item.force[1];

                // Each pass rebuilds the trial position from plocation instead of adding to the
                // last trial position.
                item.location[0] = item.plocation[0] + 1.0f / 2 * k[1][0];
                item.location[1] = item.plocation[1] + 1.0f / 2 * k[1][1];
            }

            sim.accumulate();

            // compute k2 and l2 values
            // k2 = h f(tn+h/2, yn + 1/2 k1)
            // l2 = h g(tn+h/2, yn + 1/2 l1)
            iter = sim.Items;
            while (iter.MoveNext())
            {
                ForceItem item = (ForceItem) iter.Current;
                dt = timestep / item.mass;
                k = item.k; l = item.l;

                dx = item.velocity[0] + 1.0f / 2 * l[1][0];
                dy = item.velocity[1] + 1.0f / 2 * l[1][1];
                v = (float) System.Math.Sqrt(dx * dx + dy * dy);
                if (v > speedLimit)
                {
                    dx = speedLimit * dx / v;
                    dy = speedLimit * dy / v;
                }

                k[2][0] = timestep * dx;
                k[2][1] = timestep * dy;

                l[2][0] = dt * item.force[0];
                l[2][1] = dt * item.force[1];

                // The last stage's forces are taken at the full step.
                item.location[0] = item.plocation[0] + k[2][0];
                item.location[1] = item.plocation[1] + k[2][1];
            }

            sim.accumulate();

            // compute k3 and l3 values
            // k3 = h f(tn+1, yn + k2)
            // l3 = h g(tn+1, yn + l2)
            // compute new position and velocity using RK4 technique
            iter = sim.Items;
            while (iter.MoveNext())
            {
                ForceItem item = (ForceItem) iter.Current;
                dt = timestep / item.mass;
                k = item.k; l = item.l;
                float[] p = item.plocation;

                dx = item.velocity[0] + l[2][0];
                dy = item.velocity[1] + l[2][1];
                v = (float) System.Math.Sqrt(dx * dx + dy * dy);
                if (v > speedLimit)
                {
                    dx = speedLimit * dx / v;
                    dy = speedLimit * dy / v;
                }

                k[3][0] = timestep * dx;
                k[3][1] = timestep * dy;

                l[3][0] = dt * item.force[0];
                l[3][1] = dt * item.force[1];

                // The RK4 weights are 1, 2, 2, 1 over 6. If every k x-component is 6, the step is
                // (6 + 6)/6 + (6 + 6)/3 = 6, the same as one constant-velocity step.
                item.location[0] = p[0] + 1.0f / 6 * (k[0][0] + k[3][0]) + 1.0f / 3 * (k[1][0] + k[2][0]);
                item.location[1] = p[1] + 1.0f / 6 * (k[0][1] + k[3][1]) + 1.0f / 3 * (k[1][1] + k[2][1]);

                dx = 1.0f / 6 * (l[0][0] + l[3][0]) + 1.0f / 3 * (l[1][0] + l[2][0]);
                dy = 1.0f / 6 * (l[0][1] + l[3][1]) + 1.0f / 3 * (l[1][1] + l[2][1]);
                v = (float) System.Math.Sqrt(dx * dx + dy * dy);
                // Here the limit applies to the combined velocity increment, not to the velocity
                // it is added to.
                if (v > speedLimit)
                {
                    dx = speedLimit * dx / v;
                    dy = speedLimit * dy / v;
                }

                item.velocity[0] += dx;
                item.velocity[1] += dy;
            }
        }
    }
}
