using System.Collections;

namespace symmetry
{
	/// <summary>
	/// Keeps the drawn strokes in drawing order.
	/// </summary>
	public class Strokes1
	{
		// seznam vseh potez
		ArrayList strokesList = new ArrayList();

		public void addStroke(Stroke1 st) {
			strokesList.Add(st);
		}
		public int numberOfStrokes() {
			return strokesList.Count;
		}
		public Stroke1 returnStrokeObject(int i) {
			return ((Stroke1)strokesList[i]);
		}
		public void clearStrokes() {
			for (int i=0; i<strokesList.Count; i++) {
				((Stroke1)strokesList[i]).clearStroke();
			}
			strokesList.Clear();
		}
		/// <summary>
		/// Empties the last stroke before dropping it; with no stroke it does nothing.
		/// </summary>
		public void clearLastStroke() {
			if (strokesList.Count == 0)
				return;
			((Stroke1)strokesList[strokesList.Count-1]).clearStroke();
			strokesList.RemoveAt(strokesList.Count-1);
		}
	}
}
