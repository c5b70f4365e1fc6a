/*
 * Pushes each item along the line to a fixed circle's center, with strength scaled by its mass and
 * by the inverse square of its distance from the circle's edge. Only the constant can be tuned
 * through setParameter; the center and radius stay as constructed.
 */
using System;
namespace symmetry
{
    public class CircularWallForce : AbstractForce
    {
        public const int GRAVITATIONAL_CONST = 0;
        public const float DEFAULT_GRAV_CONSTANT = - 0.1f;

        private static System.String[] pnames = new System.String[]{"GravitationalConstant"};
        private float x, y, r;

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

        public CircularWallForce(float gravConst, float x, float y, float r)
        {
            parameters = new float[]{gravConst};
            this.x = x;
            this.y = y;
            this.r = r;
        }

        public CircularWallForce(float x, float y, float r) : this(DEFAULT_GRAV_CONSTANT, x, y, r)
        {
        }

        public override void  getForce(ForceItem item)
        {
            float[] p = item.location;
            float diffX = this.x - p[0];
            float diffY = this.y - p[1];
            float dist = (float) System.Math.Sqrt(diffX * diffX + diffY * diffY);
            float radiusdiff = this.r - dist;
            // The sign flips at the edge. With the default -0.1, r 100 and mass 1, a point 90 from
            // the center gets m 0.001 toward the center. A point at 110 gets -0.001, away from it,
            // so both sides are pushed off the wall.
            float m = (radiusdiff > 0 ? - 1 : 1) * parameters[GRAVITATIONAL_CONST] * item.mass / (radiusdiff * radiusdiff);

            // When the item sits on the center, a small random direction is used instead, each
            // component within plus or minus 0.01.
            if (dist == 0)
            {
                diffX = ((float)SupportClass.Random.NextDouble() - 0.5f) / 50;
                diffY = ((float)SupportClass.Random.NextDouble() - 0.5f) / 50;
                dist = (float) System.Math.Sqrt(diffX * diffX + diffY * diffY);
            }

            item.force[0] += m * diffX / dist;
            item.force[1] += m * diffY / dist;
        }
    }
}
