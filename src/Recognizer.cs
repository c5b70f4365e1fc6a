using System.Drawing;

namespace symmetry
{
	/// <summary>
	/// Scores every point of a stroke by the pen's speed, the angle and the linearity around it.
	/// Each pass appends one value per point, in point order; n is the number of points to each
	/// side of point i. -1 (speed, angle) and -2 (linearity) mark a point with no value.
	/// </summary>
	public class Recognizer
	{
		private Recognizer2 r2 = new Recognizer2();

		// hitrost v tocki i: razdalja med tockama i-n in i+n deljena s casom med njima
		public void getSpeed(Stroke1 st, int n) {
			for (int i=0; i<st.numberOfPoints(); i++) {
				double time = 0;
				if (i-n >= 0 && i+n < st.numberOfPoints())
					time = st.returnTimeOfElement(i+n) - st.returnTimeOfElement(i-n);
				if (time > 0)
					st.addRecognitionSpeed(r2.pointDistance(st.returnElement(i-n), st.returnElement(i+n)) / time);
				else
					st.addRecognitionSpeed(-1);
			}
		}

		// kot v stopinjah v tocki i med tockama i-n in i+n: 180 na ravni crti, 90 v pravem kotu
		public void getAngle(Stroke1 st, int n) {
			for (int i=0; i<st.numberOfPoints(); i++) {
				if (i-n >= 0 && i+n < st.numberOfPoints()
					&& st.returnElement(i-n) != st.returnElement(i) && st.returnElement(i) != st.returnElement(i+n))
					st.addRecognitionAngle(r2.calcAngle(st.returnElement(i-n), st.returnElement(i), st.returnElement(i+n)));
				else
					st.addRecognitionAngle(-1);
			}
		}

		// oddaljenost tocke i od premice skozi tocki i-n in i+n, v pikslih
		public void getLinearity(Stroke1 st, int n) {
			Line l = new Line();
			for (int i=0; i<st.numberOfPoints(); i++) {
				if (i-n >= 0 && i+n < st.numberOfPoints() && st.returnElement(i-n) != st.returnElement(i+n)) {
					l.addFirstPoint(st.returnElement(i-n));
					l.addLastPoint(st.returnElement(i+n));
					st.addRecognition(l.distancToPoint(st.returnElement(i)));
				}
				else
					st.addRecognition(-2);
			}
		}
	}
}
