using System;
using System.Collections;

namespace symmetry
{
    /// <summary>
    /// Encapsulation of a Spring force function that attempts to keep
    /// two connected springs at a given length. Hooke's law is used.
    /// </summary>
    public class Spring
    {

        /// <summary>
        /// Returns the SpringFactory instance for this class.
        /// </summary>
        public static SpringFactory Factory
        {
            get
            {
                // One factory is shared by every caller, so all springs come from and return to a
                // single pool.
                return s_factory;
            }

        }

        /// <summary>
        /// The first ForceItem (Particle) connected by this Spring.
        /// </summary>
        public ForceItem item1;
        /// <summary>
        /// The second ForceItem (Particle) connected by this Spring.
        /// </summary>
        public ForceItem item2;
        /// <summary>
        /// The rest length of this Spring.
        /// (How long it should be when not stretched.)
        /// </summary>
        public float length;
        /// <summary>
        /// The spring coefficient of this Spring
        /// </summary>
        public float coeff;

        /// <summary>
        /// Creates a new Spring connecting a and b with a rest length and
        /// spring coefficient.
        /// </summary>
        /// <param name="fi1">the first ForceItem (particle) connected by this Spring</param>
        /// <param name="fi2">the second ForceItem (particle) connected by this Spring</param>
        /// <param name="k">the spring coefficient</param>
        /// <param name="len">the rest length of the spring</param>
        public Spring(ForceItem fi1, ForceItem fi2, float k, float len)
        {
            item1 = fi1;
            item2 = fi2;
            coeff = k;
            length = len;
        }

        private static SpringFactory s_factory =new SpringFactory();
        

        /// <summary>
        /// Factory for constructing new Springs. Manages a pool of unused Springs
        /// to avoid generating excess garbage.
        /// </summary>
        public sealed class SpringFactory
        {
            /// <summary>
            /// The pool is an unsynchronized ArrayList, so calls from several threads need outside
            /// locking.
            /// </summary>
            private System.Collections.ArrayList springs;
            /// <summary>
            /// This is the pool cap: once 10000 springs are stored, reclaim drops further ones for
            /// the garbage collector instead of keeping them.
            /// </summary>
            private int maxSprings = 10000;

            public SpringFactory()
            {
                InitBlock();
            }

            private void InitBlock()
            {
                springs = new System.Collections.ArrayList();
            }

            /// <summary>
            /// Returns an instance of a Spring. This may be a recycled Spring used
            /// previously. All returned springs have their parameters set as if
            /// they were constructed anew.
            /// </summary>
            /// <param name="f1">the first ForceItem (particle) connected by this Spring</param>
            /// <param name="f2">the second ForceItem (particle) connected by this Spring</param>
            /// <param name="k">the spring coefficient</param>
            /// <param name="length">the rest length of the spring</param>
            /// <returns>a Spring instance</returns>
            public Spring getSpring(ForceItem f1, ForceItem f2, float k, float length)
            {
                // Takes from the end of the list, so removal shifts no elements.
                if (springs.Count > 0)
                {
                    // get & remove a spring from the store
                    // re-set the parameters
                    Spring s = (Spring) springs[springs.Count - 1];
                    springs.RemoveAt(springs.Count - 1);
                    // Every field is overwritten, so nothing from the spring's previous use
                    // carries over.
                    s.item1 = f1;
                    s.item2 = f2;
                    s.coeff = k;
                    s.length = length;
                    return s;
                }
                else
                {
                    // nothing to reclaim, create new
                    return new Spring(f1, f2, k, length);
                }
            }

            /// <summary>
            /// Reclaim a Spring for reuse. Ensures that the object references are
            /// properly nullified prior to storing the Spring for use again.
            /// </summary>
            /// <param name="s">the Spring to reclaim</param>
            public void  reclaim(Spring s)
            {
                // References are cleared even when the pool is full, so a reclaimed spring never
                // keeps its items reachable. coeff and length keep their old values until
                // getSpring overwrites them. A spring reclaimed twice is stored twice and could
                // later be handed to two callers.
                s.item1 = s.item2 = null;
                if (springs.Count < maxSprings)
                    springs.Add(s);
            }
        }
    }
}
