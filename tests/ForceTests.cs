/*
 * Tests for the force simulation behind Stroke1, which keeps a ForceItem for each point and a
 * ForceSimulator that moves them. They check that simulated locations are copied back into the
 * stroke's points and that a step asks the forces in the Runge-Kutta pattern. They also check that
 * items, springs and the shared Spring.Factory pool are created, reused and released as expected.
 * Small Force classes record what the simulator passes them.
 */
using System;
using System.Collections;
using System.Drawing;
using Xunit;

namespace symmetry.Tests
{
    public class ForceTests
    {
        /// <summary>
        /// Only location slots 0 and 1 are set; velocity and force keep their starting values.
        /// </summary>
        static ForceItem Item(float x, float y)
        {
            ForceItem item = new ForceItem();
            item.location[0] = x;
            item.location[1] = y;
            return item;
        }

        static ArrayList Items(ForceSimulator sim)
        {
            ArrayList all = new ArrayList();
            IEnumerator e = sim.Items;
            while (e.MoveNext())
                all.Add(e.Current);
            return all;
        }

        // counts what the simulator hands a spring force
        class SpringCounter : Force
        {
            public int springs;
            /// <summary>
            /// With ItemForce false and isSpringForce true, the simulator must hand this force
            /// springs only. The item overload throws, so any call for an item fails the test.
            /// </summary>
            public bool ItemForce { get { return false; } }
            public bool isSpringForce() { return true; }
            public void getForce(ForceItem item) { throw new InvalidOperationException(); }
            public void getForce(Spring spring) { springs++; }
        }

        [Fact]
        public void AStrokesPointsFallUnderGravityAndMoveWithTheirItems()
        {
            // Points at x 50, 60 and 70 on y 50, each with an item at the same place.
            Stroke1 st = new Stroke1();
            for (int i = 0; i < 3; i++)
            {
                st.addPoint(new Point(50 + 10 * i, 50), i);
                st.addForceItem(Item(50 + 10 * i, 50));
            }
            st.addForce(new GravitationalForce());
            st.addSpeedlimit(1);

            using (Bitmap bmp = new Bitmap(200, 200))
            using (Graphics g = Graphics.FromImage(bmp))
                st.runForceSimulator(1000, 2, g);

            for (int i = 0; i < 3; i++)
            {
                // X must stay put and Y must fall from 50 to about 100. Each point's Y must equal
                // its item's y location truncated to int.
                Assert.Equal(50 + 10 * i, st.returnElement(i).X);
                Assert.InRange(st.returnElement(i).Y, 95, 105);
                Assert.Equal((int)st.returnForceItem(i).location[1], st.returnElement(i).Y);
            }

            // With a second gravitational force at direction 90 added, one more step must leave
            // point 0 exactly where it was.
            st.addForce(new GravitationalForce(GravitationalForce.DEFAULT_FORCE_CONSTANT, 90));
            Point before = st.returnElement(0);
            using (Bitmap bmp = new Bitmap(200, 200))
            using (Graphics g = Graphics.FromImage(bmp))
                st.runForceSimulator(1, 2, g);
            Assert.Equal(before, st.returnElement(0));
        }

        // notes where the simulator asks for the forces on an item
        class PlaceRecorder : Force
        {
            public ArrayList x = new ArrayList();
            public bool ItemForce { get { return true; } }
            public bool isSpringForce() { return false; }
            public void getForce(ForceItem item) { x.Add(item.location[0]); }
            public void getForce(Spring spring) { }
        }

        [Fact]
        public void AOnePointStrokeMovesAWholeRungeKuttaStep()
        {
            Stroke1 st = new Stroke1();
            st.addPoint(new Point(0, 0), 0);
            ForceItem item = Item(0, 0);
            // With x velocity 2 and 10 as the time step, the half step lies at x 10 and the full
            // step at 20, which are the places the recorder must see. The speed limit of 100 cuts
            // nothing.
            item.velocity[0] = 2;
            st.addForceItem(item);
            PlaceRecorder recorder = new PlaceRecorder();
            st.addForce(recorder);
            st.addSpeedlimit(100);

            using (Bitmap bmp = new Bitmap(100, 100))
            using (Graphics g = Graphics.FromImage(bmp))
                st.runForceSimulator(10, 2, g);

            // forces at the start, twice at the half step and at the full step
            Assert.Equal(new object[] { 0f, 10f, 10f, 20f }, recorder.x.ToArray());
            Assert.Equal(new Point(20, 0), st.returnElement(0));
        }

        [Fact]
        public void PointsJoinedToAnEarlierPointShareItsItem()
        {
            Stroke1 st = new Stroke1();
            ForceItem a = Item(0, 0), b = Item(10, 0), c = Item(20, 0);
            st.addForceItem(a);
            st.addForceItem(b);
            st.addForceItem(c);

            // Point 0 now uses b: a leaves the simulator, b also keeps slot 1, and b's y takes the
            // given point's y, 5.
            st.changePointsForces(new Point(5, 5), new ArrayList { 1, 0 });

            Assert.Same(b, st.returnForceItem(0));
            Assert.Same(b, st.returnForceItem(1));
            Assert.Same(c, st.returnForceItem(2));
            Assert.Equal(5, b.location[1]);
            Assert.Equal(new object[] { b, c }, Items(st.returnForceSimulator()).ToArray());
        }

        [Fact]
        public void CircularWallPushesAnItemInsideTowardTheCentre()
        {
            ForceItem item = Item(5, 0);
            // The item is 5 to the right of the centre of a radius-10 wall, so the push must be
            // straight left.
            new CircularWallForce(0, 0, 10).getForce(item);

            Assert.True(item.force[0] < 0);
            Assert.Equal(0, item.force[1], 6);
        }

        [Fact]
        public void TheSpringFactoryHandsBackAReclaimedSpringWithNewValues()
        {
            ForceItem a = Item(0, 0), b = Item(1, 1), c = Item(2, 2), d = Item(3, 3);
            Spring s = Spring.Factory.getSpring(a, b, 1, 2);
            // The pool is shared static state: the spring reclaimed here is the one the next
            // getSpring returns, with all four values replaced.
            Spring.Factory.reclaim(s);
            Assert.Null(s.item1);

            Spring again = Spring.Factory.getSpring(c, d, 3, 4);

            Assert.Same(s, again);
            Assert.Same(c, again.item1);
            Assert.Same(d, again.item2);
            Assert.Equal(3, again.coeff);
            Assert.Equal(4, again.length);
        }

        [Fact]
        public void ForceParametersReadAndWriteByIndexAndThrowOutsideTheRange()
        {
            GravitationalForce f = new GravitationalForce();
            Assert.Equal(2, f.ParameterCount);
            Assert.Equal("Direction", f.getParameterName(GravitationalForce.DIRECTION));
            Assert.Equal(GravitationalForce.DEFAULT_FORCE_CONSTANT, f.getParameter(GravitationalForce.GRAVITATIONAL_CONST));

            f.setParameter(GravitationalForce.DIRECTION, 45);
            Assert.Equal(45, f.getParameter(GravitationalForce.DIRECTION));

            // Only the indices of GRAVITATIONAL_CONST and DIRECTION are valid; 2 and -1 must throw
            // for get, set and name alike.
            Assert.Throws<IndexOutOfRangeException>(() => f.getParameter(2));
            Assert.Throws<IndexOutOfRangeException>(() => f.setParameter(-1, 0));
            Assert.Throws<IndexOutOfRangeException>(() => f.getParameterName(2));
        }

        [Fact]
        public void TheSpeedLimitCapsTheVelocityInEachIntegrator()
        {
            ForceSimulator sim = new ForceSimulator();
            ForceItem item = Item(0, 0);
            sim.addItem(item);
            sim.addForce(new GravitationalForce(1, -90));
            sim.SpeedLimit = 0.5f;

            // A constant force of 1 keeps speeding the item up, so its speed must end pinned at
            // the SpeedLimit of 0.5.
            sim.runSimulator(10);
            Assert.InRange(Math.Sqrt(item.velocity[0] * item.velocity[0] + item.velocity[1] * item.velocity[1]), 0.49, 0.5001);

            item.velocity[1] = 0;
            // The forces are summed again and EulerIntegrator is run directly on the simulator,
            // which must also cap the speed.
            sim.accumulate();
            new EulerIntegrator().integrate(sim, 10);
            Assert.InRange(Math.Sqrt(item.velocity[0] * item.velocity[0] + item.velocity[1] * item.velocity[1]), 0.49, 0.5001);
        }

        [Fact]
        public void AccumulateStartsEveryStepFromZeroForce()
        {
            ForceSimulator sim = new ForceSimulator();
            ForceItem item = Item(0, 0);
            item.force[0] = 100;
            item.force[1] = 100;
            sim.addItem(item);
            sim.addItem(item);
            sim.addForce(new GravitationalForce());

            // Two calls must leave exactly (0, DEFAULT_FORCE_CONSTANT). The preset 100s are
            // discarded at each call, and the item added twice is held only once.
            sim.accumulate();
            sim.accumulate();

            Assert.Equal(0, item.force[0], 6);
            Assert.Equal(GravitationalForce.DEFAULT_FORCE_CONSTANT, item.force[1], 6);
            Assert.Single(Items(sim));
        }

        [Fact]
        public void ClearLeavesNoItemOrSpringBehind()
        {
            Stroke1 st = new Stroke1();
            ForceItem a = Item(0, 0), b = Item(10, 0);
            st.addForceItem(a);
            st.addForceItem(b);
            SpringCounter counter = new SpringCounter();
            st.addForce(counter);
            // The reclaimed spring sits in the pool, so addSpring is expected to reuse it, which
            // lets the test see it filled with a, 2 and 5.
            Spring pooled = Spring.Factory.getSpring(a, b, 1, 1);
            Spring.Factory.reclaim(pooled);
            st.addSpring(a, b, 2, 5);
            ForceSimulator sim = st.returnForceSimulator();
            sim.accumulate();
            Assert.Equal(1, counter.springs);
            Assert.Same(a, pooled.item1);
            Assert.Equal(2, pooled.coeff);
            Assert.Equal(5, pooled.length);

            // clearStroke must drop every item and reclaim the spring. The next accumulate then
            // reaches no spring, so the count stays 1, and item1 is null again.
            st.clearStroke();
            sim.accumulate();

            Assert.Empty(Items(sim));
            Assert.Equal(1, counter.springs);
            Assert.Null(pooled.item1);
        }
    }
}
