using System.Collections;

namespace symmetry
{
    /// <summary>
    /// Holds the items, the springs and the forces of a simulation and moves the items one step
    /// at a time with a Runge-Kutta integrator.
    /// </summary>
    public class ForceSimulator
    {
        /// <summary>
        /// A set, so adding an item that is already held changes nothing.
        /// </summary>
        private SupportClass.HashSetSupport items = new SupportClass.HashSetSupport();
        private ArrayList springs = new ArrayList();
        private ArrayList forces = new ArrayList();
        private Integrator integrator = new RungeKuttaIntegrator();
        private float speedLimit = 1.0f;

        public float SpeedLimit
        {
            get
            {
                return speedLimit;
            }
            set
            {
                speedLimit = value;
            }
        }

        public IEnumerator Items
        {
            get
            {
                return items.GetEnumerator();
            }
        }

        public void addItem(ForceItem item)
        {
            items.Add(item);
        }

        public void removeItem(ForceItem item)
        {
            items.Remove(item);
        }

        public void addForce(Force f)
        {
            forces.Add(f);
        }

        public void addSpring(ForceItem item1, ForceItem item2, float coeff, float length)
        {
            springs.Add(Spring.Factory.getSpring(item1, item2, coeff, length));
        }

        /// <summary>
        /// Drops the items and hands the springs back to the factory; the forces stay.
        /// </summary>
        public void clear()
        {
            items.Clear();
            foreach (Spring s in springs)
                Spring.Factory.reclaim(s);
            springs.Clear();
        }

        /// <summary>
        /// Sets every item's force to 0, then applies each item force to every item and each
        /// spring force to every spring.
        /// </summary>
        public void accumulate()
        {
            foreach (ForceItem item in items)
            {
                item.force[0] = 0;
                item.force[1] = 0;
            }
            foreach (Force f in forces)
            {
                if (f.ItemForce)
                {
                    foreach (ForceItem item in items)
                        f.getForce(item);
                }
                else if (f.isSpringForce())
                {
                    foreach (Spring s in springs)
                        f.getForce(s);
                }
            }
        }

        public void runSimulator(long timestep)
        {
            accumulate();
            integrator.integrate(this, timestep);
        }
    }
}
