/*
 * Tests for the recognition and shape-fitting steps applied to single strokes. They cover corner
 * scoring, timed point insertion, klasificiraj, zaokroziKote alone and against a neighbour,
 * aliJeKrivulja, corner cutting in SubDivision, Line shrinking and point tests, and
 * klasificirajObjekt. Helpers build strokes from corners in integer five-pixel steps, so every
 * expected point can be worked out by hand.
 */
using System;
using System.Drawing;
using System.Threading.Tasks;
using Xunit;

namespace symmetry.Tests
{
    public class RecognizerLibraryTests
    {
        Recognizer2 r2 = new Recognizer2();

        static Stroke1 Polyline(params Point[] points)
        {
            Stroke1 st = new Stroke1();
            foreach (Point p in points)
                st.addPoint(p, 0);
            return st;
        }

        // the corners joined by points five pixels apart
        static Stroke1 Path(params Point[] corners)
        {
            Stroke1 st = Polyline(corners[0]);
            for (int c = 1; c < corners.Length; c++)
            {
                Point a = corners[c - 1], b = corners[c];
                // Each side is cut into whole five-pixel steps, rounding down, and the points use
                // integer division. For example, (0,0) to (80,0) gives 16 steps, adding x 5, 10,
                // ... 80 after the start.
                int steps = (int)Math.Sqrt((b.X - a.X) * (b.X - a.X) + (b.Y - a.Y) * (b.Y - a.Y)) / 5;
                for (int s = 1; s <= steps; s++)
                    st.addPoint(new Point(a.X + (b.X - a.X) * s / steps, a.Y + (b.Y - a.Y) * s / steps), 0);
            }
            return st;
        }

        static double Cross(Point a, Point b, Point c, Point d)
        {
            // Cross product of the directions a to b and c to d; zero means the two are parallel.
            return (b.X - a.X) * (d.Y - c.Y) - (b.Y - a.Y) * (d.X - c.X);
        }

        [Fact]
        public void CornerDetectorKeepsOneScorePerBlockAtTheCorner()
        {
            // a slightly rounded corner at point 18, in the block of points 10 to 19
            Stroke1 st = Path(new Point(0, 0), new Point(80, 0));
            // Path gave points 0 to 16; these three bend the turn as points 17 to 19, and twenty
            // points at x 90 follow, 40 points in all.
            st.addPoint(new Point(84, -1), 0);
            st.addPoint(new Point(87, -3), 0);
            st.addPoint(new Point(89, -6), 0);
            for (int k = 0; k < 20; k++)
                st.addPoint(new Point(90, -10 - 5 * k), 0);

            new Recognizer3().cornerDetector(2, 30, 2.8, st);

            // One score is kept per point, and only point 18 may be nonzero.
            Assert.Equal(st.numberOfPoints(), st.pointRecognition.Count);
            for (int i = 0; i < st.numberOfPoints(); i++)
            {
                if (i == 18)
                    Assert.InRange(st.returnRecognition(i), 1.3, 1.4);
                else
                    Assert.Equal(0, st.returnRecognition(i));
            }
        }

        [Fact]
        public void InsertPointKeepsEachTimeWithItsPoint()
        {
            Stroke1 st = new Stroke1();
            st.addPoint(new Point(0, 0), 1);
            st.addPoint(new Point(20, 0), 3);

            // Inserting time 2 at index 1 must shift the later point and its time together: x 0,
            // 10, 20 with times 1, 2, 3.
            st.insertPoint(new Point(10, 0), 2, 1);

            for (int i = 0; i < 3; i++)
            {
                Assert.Equal(10 * i, st.returnElement(i).X);
                Assert.Equal(i + 1, st.returnTimeOfElement(i));
            }
        }

        [Fact]
        public void KlasificirajReturnsTheTurnBetweenTwoSteps()
        {
            Assert.True(double.IsNaN(r2.klasificiraj(new Point(0, 0), 10, 0)));

            Assert.Equal(Math.PI / 2, r2.klasificiraj(new Point(10, 0), 0, 10), 6);
            Assert.Equal(0, r2.klasificiraj(new Point(10, 10), 0, 10), 6);
        }

        [Fact]
        public void ZaokroziKoteMakesNearParallelSidesParallelAndPutsTheLowestCoordinateOnZero()
        {
            // Sides 0 to 1 and 2 to 3 run along (100, 2) and (-100, 1). After zaokroziKote their
            // cross product must be 0, and the shape must be shifted so that its lowest x (-10
            // here) and its lowest y are both 0.
            Stroke1 st = Polyline(new Point(-10, 0), new Point(90, 2), new Point(90, 50), new Point(-10, 51));

            st = r2.zaokroziKote(st, null);

            Assert.Equal(0, Cross(st.returnElement(0), st.returnElement(1), st.returnElement(2), st.returnElement(3)));
            int minX = int.MaxValue, minY = int.MaxValue;
            for (int i = 0; i < st.numberOfPoints(); i++)
            {
                minX = Math.Min(minX, st.returnElement(i).X);
                minY = Math.Min(minY, st.returnElement(i).Y);
            }
            Assert.Equal(0, minX);
            Assert.Equal(0, minY);
        }

        [Fact]
        public void ZaokroziKoteGledeNaSosedeAlignsAStrokeToItsNeighbour()
        {
            Strokes1 all = new Strokes1();
            all.addStroke(Polyline(new Point(0, 0), new Point(100, 40)));
            Stroke1 st = Polyline(new Point(0, 100), new Point(100, 143), new Point(100, 220));
            // The neighbour has slope 0.4 and the stroke's first segment 0.43. Aligning keeps
            // point 0 and puts point 1 at y 100 + 0.4 × 100 = 140.
            st.sosednjiStroki.Add(0);

            st = r2.zaokroziKoteGledeNaSosede(st, all, null);

            Assert.Equal(new Point(100, 140), st.returnElement(1));
            Assert.Equal(0, Cross(new Point(0, 0), new Point(100, 40), st.returnElement(0), st.returnElement(1)));
        }

        static Point OnCircle(double angle)
        {
            return new Point((int)Math.Round(150 + 100 * Math.Cos(angle)), (int)Math.Round(150 + 100 * Math.Sin(angle)));
        }

        [Fact]
        public void AliJeKrivuljaSubdividesASmoothCurveAndLeavesASharpTurnAlone()
        {
            Stroke1 polyline = new Stroke1(), drawn = new Stroke1();
            // Both strokes follow the quarter arc from π to 1.5π of the circle of radius 100 about
            // (150, 150): 12 points as the polyline and 61 as the drawn stroke.
            for (int i = 0; i <= 11; i++)
                polyline.addPoint(OnCircle(Math.PI * (1 + 0.5 * i / 11)), 0);
            for (int i = 0; i <= 60; i++)
                drawn.addPoint(OnCircle(Math.PI * (1 + 0.5 * i / 60)), 0);

            Stroke1 curve;
            using (Bitmap bmp = new Bitmap(300, 300))
            using (Graphics g = Graphics.FromImage(bmp))
                curve = r2.aliJeKrivulja(polyline, drawn, g);

            // Form1.krivulja is a static flag set by each call. A smooth arc must come back as a
            // new stroke ending on the last drawn point, staying within 90 to 102 of the centre
            // with at least 15 pixels between neighbours.
            Assert.True(Form1.krivulja);
            Assert.NotSame(polyline, curve);
            Assert.True(curve.numberOfPoints() >= 5);
            Assert.Equal(drawn.returnElement(60), curve.returnElement(curve.numberOfPoints() - 1));
            for (int i = 0; i < curve.numberOfPoints(); i++)
            {
                Point p = curve.returnElement(i);
                Assert.InRange(Math.Sqrt((p.X - 150) * (p.X - 150) + (p.Y - 150) * (p.Y - 150)), 90, 102);
                if (i > 0)
                    Assert.True(r2.pointDistance(curve.returnElement(i - 1), p) >= 15);
            }

            // A right-angle turn must come back as the very same stroke, with its points unchanged
            // and the flag cleared.
            Stroke1 turn = Polyline(new Point(0, 0), new Point(50, 0), new Point(50, 50), new Point(50, 100));
            using (Bitmap bmp = new Bitmap(300, 300))
            using (Graphics g = Graphics.FromImage(bmp))
                Assert.Same(turn, r2.aliJeKrivulja(turn, turn, g));
            Assert.False(Form1.krivulja);
            Assert.Equal(4, turn.numberOfPoints());
        }

        [Fact]
        public void SubdivisionReplacesTheMarkedCornersByTheCutCorners()
        {
            Stroke1 st = new Stroke1();
            st.markedCornersL.Add(new Point(0, 0));
            st.markedCornersL.Add(new Point(60, 0));
            st.markedCornersL.Add(new Point(60, 60));

            new SubDivision().subdivision(st, 3);

            // The middle corner (60,0) must be cut into more points while the first is kept. All
            // points must lie inside the triangle of the three corners, where x >= y, x <= 60 and
            // y >= 0.
            Assert.True(st.markedCornersL.Count > 3);
            Assert.DoesNotContain(new Point(60, 0), st.markedCornersL.ToArray());
            Assert.Equal(new Point(0, 0), st.markedCornersL[0]);
            foreach (Point p in st.markedCornersL)
                Assert.True(p.X >= p.Y && p.X <= 60 && p.Y >= 0);

            // an even number of corners: the last one still ends the list
            st.markedCornersL.Clear();
            foreach (Point p in new[] { new Point(0, 0), new Point(60, 0), new Point(60, 60), new Point(0, 60) })
                st.markedCornersL.Add(p);
            new SubDivision().subdivision(st, 3);
            Assert.Equal(new Point(0, 60), st.markedCornersL[st.markedCornersL.Count - 1]);

            // corners close together, drawn right to left: the points stay in drawing order
            st.markedCornersL.Clear();
            foreach (Point p in new[] { new Point(11, 0), new Point(10, 0), new Point(0, 0) })
                st.markedCornersL.Add(p);
            new SubDivision().subdivision(st, 3);
            // Corners one pixel apart and descending in x must stay non-increasing in x after
            // cutting.
            for (int i = 1; i < st.markedCornersL.Count; i++)
                Assert.True(((Point)st.markedCornersL[i]).X <= ((Point)st.markedCornersL[i - 1]).X);
        }

        [Fact]
        public void ALineShrinksToALengthAndTellsItsPointsWhateverItsSlope()
        {
            Line level = new Line();
            level.addFirstPoint(0, 50);
            level.addLastPoint(100, 50);
            // The call runs on a task with a five-second wait, so a call that never returns fails
            // the test rather than stalling it. Shrinking the level line to 10 keeps its midpoint
            // 50, giving x 45 to 55.
            Assert.True(Task.Run(() => level.setSize(10)).Wait(5000));
            Assert.Equal(new Point(45, 50), level.returnFirstPoint());
            Assert.Equal(new Point(55, 50), level.returnLastPoint());

            Line sloped = new Line(), fromOrigin = new Line(), upright = new Line();
            sloped.addFirstPoint(1, 0);
            sloped.addLastPoint(100, 50);
            fromOrigin.addFirstPoint(0, 0);
            fromOrigin.addLastPoint(100, 50);
            upright.addFirstPoint(50, 0);
            upright.addLastPoint(50, 100);
            sloped.CreateLine();
            fromOrigin.CreateLine();
            upright.CreateLine();

            // From (1,0) to (100,50), y at x 50 is 49 × 50 / 99, about 24.7, so (50,25) lies on
            // the line and (50,40) does not. The upright line has no finite slope, and (52,60) is
            // two pixels off it.
            Assert.True(sloped.isPointOnLine(new Point(50, 25)));
            Assert.False(sloped.isPointOnLine(new Point(50, 40)));
            Assert.True(fromOrigin.isPointOnLine(new Point(50, 25)));
            Assert.True(upright.isPointOnLine(new Point(50, 60)));
            Assert.False(upright.isPointOnLine(new Point(52, 60)));
        }

        // a rectangle drawn from its top left corner, round to its top right, bottom right, bottom
        // left and back, with its angles measured
        static Stroke1 ClosedRectangle(bool bentTop)
        {
            // Sides of 100 and 60 in five-pixel steps give 1 + 20 + 12 + 20 + 12 = 65 points.
            // bentTop lifts the top side's inner points 1 to 19 on a sine arch up to 15 pixels
            // above y 20.
            Stroke1 st = Path(new Point(20, 20), new Point(120, 20), new Point(120, 80), new Point(20, 80), new Point(20, 20));
            if (bentTop)
                for (int i = 1; i < 20; i++)
                    st.changePoint(new Point(20 + 5 * i, 20 - (int)(15 * Math.Sin(Math.PI * i / 20))), i);
            new Recognizer().getAngle(st, 2);
            st.spremeniVrstoObjekta(true);
            return st;
        }

        [Fact]
        public void KlasificirajObjektRewritesAThreeCornerClosedStrokeAsItsOutlineAndDrawsIt()
        {
            Stroke1 st = ClosedRectangle(false);
            using (Bitmap bmp = new Bitmap(200, 200))
            {
                // The clean rectangle must return 0, draw red over the middles of the top, right
                // and left sides, and be rewritten as its five corner points.
                using (Graphics g = Graphics.FromImage(bmp))
                    Assert.Equal(0, new Constraints().klasificirajObjekt(st, new Pen(Color.Black, 2), g));

                Assert.Equal(Color.Red.ToArgb(), bmp.GetPixel(70, 20).ToArgb());
                Assert.Equal(Color.Red.ToArgb(), bmp.GetPixel(120, 50).ToArgb());
                Assert.Equal(Color.Red.ToArgb(), bmp.GetPixel(20, 50).ToArgb());
            }
            Assert.Equal(new[] { new Point(20, 20), new Point(120, 20), new Point(120, 80), new Point(20, 80), new Point(20, 20) },
                new[] { st.returnElement(0), st.returnElement(1), st.returnElement(2), st.returnElement(3), st.returnElement(4) });
            Assert.Equal(5, st.numberOfPoints());

            Stroke1 bent = ClosedRectangle(true);
            int points = bent.numberOfPoints();
            // The arched top must return -1 and leave the stroke's points as drawn.
            using (Bitmap bmp = new Bitmap(200, 200))
            using (Graphics g = Graphics.FromImage(bmp))
                Assert.Equal(-1, new Constraints().klasificirajObjekt(bent, new Pen(Color.Black, 2), g));
            Assert.Equal(points, bent.numberOfPoints());
        }
    }
}
