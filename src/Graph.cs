using System.Collections;

namespace symmetry
{
	/// <summary>
	/// The groups of points that Draw_graph charts, in the order they are drawn.
	/// </summary>
	public class Graph
	{
		// seznam vseh skupin
		ArrayList rectangleList = new ArrayList();

		public int numberOfElements() {
			return rectangleList.Count;
		}
		public OneRectangle returnRect(int i) {
			return ((OneRectangle)rectangleList[i]);
		}
		public void addRectangle(OneRectangle r) {
			rectangleList.Add(r);
		}
		public void InsertRectangle(int index, OneRectangle r) {
			rectangleList.Insert(index, r);
		}
	}
}
