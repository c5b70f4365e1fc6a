/*
 * Tests for Recognizer's per-point speed, angle and linearity scores on strokes built point by
 * point. They include the markers left where a window runs past an end of the stroke or the data
 * gives no value.
 */
using System.Drawing;
using Xunit;

namespace symmetry.Tests
{
    public class RecognizerTests
    {
        Recognizer r = new Recognizer();

        // An L on its side: a diagonal run with uneven steps, as a hand draws, a right-angle
        // corner at point 20, then a second diagonal run; a point every 10 ms. It is scored with
        // the windows that the forms use.
        Stroke1 ScoredL()
        {
            Stroke1 st = new Stroke1();
            // Steps cycle through 2, 1 and 1 pixels. Points 0 to 19 each lead up-right to the next
            // and later ones lead down-right, so point 20 of 41 is the apex.
            int[] steps = { 2, 1, 1 };
            Point p = new Point(0, 100);
            for (int i = 0; i <= 40; i++)
            {
                st.addPoint(p, i * 0.01);
                int s = steps[i % 3];
                p = i < 20 ? new Point(p.X + s, p.Y - s) : new Point(p.X + s, p.Y + s);
            }
            r.getSpeed(st, 3);
            r.getAngle(st, 2);
            r.getLinearity(st, 15);
            return st;
        }

        [Fact]
        public void AnLScoresARightAngleAtItsCornerAStraightAngleOnItsRunsAndItsLargestLinearityAtTheCorner()
        {
            Stroke1 st = ScoredL();

            Assert.Equal(st.numberOfPoints(), st.numberOfPointsA());
            Assert.InRange(st.returnRecognitionAngle(20), 89, 91);
            for (int i = 2; i < 18; i++)
                Assert.InRange(st.returnRecognitionAngle(i), 179, 180);
            for (int i = 23; i < 39; i++)
                Assert.InRange(st.returnRecognitionAngle(i), 179, 180);

            for (int i = 15; i < 26; i++)
                if (i != 20)
                    Assert.True(st.returnRecognition(i) < st.returnRecognition(20));
            Assert.True(st.returnRecognition(20) > 10);
            Assert.True(st.returnRecognitionSpeed(10) > 0);
        }

        [Fact]
        public void PointsWhoseWindowLeavesTheStrokeGetNoValue()
        {
            Stroke1 st = ScoredL();

            // Points closer to either end than the window get a marker: speed -1 below index 3,
            // angle -1 below 2, linearity -2 below 15, and the same counted from the far end.
            int last = st.numberOfPoints() - 1;
            Assert.Equal(-1, st.returnRecognitionSpeed(2));
            Assert.Equal(-1, st.returnRecognitionSpeed(last - 2));
            Assert.NotEqual(-1, st.returnRecognitionSpeed(3));
            Assert.Equal(-1, st.returnRecognitionAngle(1));
            Assert.Equal(-1, st.returnRecognitionAngle(last - 1));
            Assert.Equal(-2, st.returnRecognition(14));
            Assert.Equal(-2, st.returnRecognition(last - 14));
            Assert.NotEqual(-2, st.returnRecognition(15));
        }

        [Fact]
        public void PointsWithNoTimeBetweenThemGetNoSpeedAndRepeatedPointsNoAngleOrLinearity()
        {
            Stroke1 st = new Stroke1();
            for (int i = 0; i < 7; i++)
                st.addPoint(new Point(i * 5, 0), 1.0);
            r.getSpeed(st, 3);
            Assert.Equal(-1, st.returnRecognitionSpeed(3));

            Stroke1 still = new Stroke1();
            for (int i = 0; i < 31; i++)
                still.addPoint(new Point(7, 7), i);
            r.getAngle(still, 2);
            r.getLinearity(still, 15);
            Assert.Equal(-1, still.returnRecognitionAngle(15));
            Assert.Equal(-2, still.returnRecognition(15));
        }
    }
}
