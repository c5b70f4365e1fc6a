/*
 * Drives the Test_data form with mouse input and checks how strokes are classified. A closed
 * four-sided path gets corners on horizontal and vertical edges, a full round path becomes a
 * circle, and a gentle open arc keeps many points on its curve. It also checks the corner squares
 * and dragging a corner. Each test gets a fresh form from the constructor, and Dispose releases it
 * together with its main window.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace symmetry.Tests
{
    public class TestDataTests : IDisposable
    {
        Set_corner main = Ui.Show<Set_corner>();
        Test_data form;

        public TestDataTests()
        {
            Ui.Click(main, "menuItem13");
            form = Ui.Get<Test_data>(main, "td");
            Ui.Pump(300);
        }

        public void Dispose()
        {
            form.Dispose();
            main.Dispose();
        }

        Stroke1 Drawn(int i)
        {
            return Ui.Get<Strokes1>(form, "allSt").returnStrokeObject(i);
        }

        void DrawRectangle(bool release = true)
        {
            // Traces a 200 by 150 rectangle clockwise on screen and ends on its start point, so
            // the stroke is closed.
            Ui.Draw(form, release, new Point(100, 100), new Point(300, 100), new Point(300, 250), new Point(100, 250), new Point(100, 100));
        }

        /// <summary>
        /// Returns n + 1 points on a circle around (cx, cy). The from and to values are angles in
        /// multiples of π, stepped evenly, with coordinates truncated to int. For example, Arc(450,
        /// 200, 80, 0, 2, 120) is a full turn in 3-degree steps that starts at (530, 200).
        /// </summary>
        static Point[] Arc(int cx, int cy, int radius, double from, double to, int n)
        {
            Point[] points = new Point[n + 1];
            for (int i = 0; i <= n; i++)
            {
                double a = Math.PI * (from + (to - from) * i / n);
                points[i] = new Point((int)(cx + radius * Math.Cos(a)), (int)(cy + radius * Math.Sin(a)));
            }
            return points;
        }

        [Fact]
        public void AClosedFourSidedStrokeGetsItsCornersWhileDrawingAndComesBackSquared()
        {
            DrawRectangle(false);
            // Three corners are marked before the release. After the release the closed stroke has
            // five, and each pair of neighbours shares an X or a Y.
            Assert.Equal(3, Ui.Get<Stroke1>(form, "oneSt").markedCornersL.Count);
            Ui.Mouse(form, "MouseUp", 100, 100);

            Stroke1 st = Drawn(0);
            Assert.False(st.isCircle);
            Assert.Equal(5, st.markedCornersL.Count);
            for (int i = 0; i < 4; i++)
            {
                Point a = (Point)st.markedCornersL[i], b = (Point)st.markedCornersL[i + 1];
                Assert.True(a.X == b.X || a.Y == b.Y, a + " and " + b);
            }
        }

        [Fact]
        public void ARoundStrokeBecomesACircle()
        {
            Ui.Trace(form, Arc(450, 200, 80, 0, 2, 120));

            Stroke1 st = Drawn(0);
            Assert.True(st.isCircle);
            // Allows 5 pixels either way around the traced radius of 80.
            Assert.InRange(st.radius, 75, 85);
        }

        [Fact]
        public void AnOpenGentlyCurvedStrokeIsSmoothed()
        {
            // Traces a 126-degree arc of radius 250, from 1.15π to 1.85π. Every kept point must
            // stay within 10 pixels of that radius.
            Ui.Trace(form, Arc(420, 380, 250, 1.15, 1.85, 100));

            Stroke1 st = Drawn(0);
            Assert.False(st.isCircle);
            Assert.True(st.markedCornersL.Count > 10);
            foreach (Point p in st.markedCornersL)
                Assert.InRange(Math.Sqrt((p.X - 420) * (p.X - 420) + (p.Y - 380) * (p.Y - 380)), 240, 260);
        }

        [Fact]
        public void ShowCornerShowsAndHidesTheCornerSquares()
        {
            DrawRectangle();
            Assert.True(Ui.CountPixels(form, Color.DarkRed) > 100);

            Ui.Get<CheckBox>(form, "checkBox2").Checked = false;
            Assert.Equal(0, Ui.CountPixels(form, Color.DarkRed));

            Ui.Get<CheckBox>(form, "checkBox2").Checked = true;
            Assert.True(Ui.CountPixels(form, Color.DarkRed) > 100);
        }

        [Fact]
        public void WithAnimateOnARightButtonDragMovesACorner()
        {
            DrawRectangle();
            Ui.Get<CheckBox>(form, "checkBox1").Checked = true;
            Point corner = (Point)Drawn(0).markedCornersL[2];

            // The press lands 3 pixels off the corner, and ten moves of (4, 3) add up to (40, 30).
            // The corner must end at its old place plus (40, 30), both before and after the
            // release.
            Ui.Mouse(form, "MouseDown", corner.X + 3, corner.Y + 3, MouseButtons.Right);
            for (int i = 1; i <= 10; i++)
                Ui.Mouse(form, "MouseMove", corner.X + 4 * i, corner.Y + 3 * i, MouseButtons.Right);
            Assert.Equal(new Point(corner.X + 40, corner.Y + 30), (Point)Drawn(0).markedCornersL[2]);
            Ui.Mouse(form, "MouseUp", corner.X + 40, corner.Y + 30, MouseButtons.Right);

            Assert.Equal(new Point(corner.X + 40, corner.Y + 30), (Point)Drawn(0).markedCornersL[2]);
        }
    }
}
