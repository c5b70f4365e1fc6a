/*
 * Keeps Object1 groups in insertion order; removeLast and removeAll empty each removed group's
 * line list before dropping it, so other holders of that group see it empty.
 */
using System.Collections;

namespace symmetry
{
	public class allObjects
	{
		// V TEJ KLASI HRANIM VSE OBJEKTE V NOTRANJI ARRAYLIST
		
		// seznam vseh objektov
		ArrayList objectsList = new ArrayList();
	
		public allObjects() {
		}
		~allObjects() {
			objectsList.Clear();
		}
		public void addObject(Object1 l) {
			objectsList.Add(l);
		}
		public Object1 returnObject(int i) {
			return ((Object1)objectsList[i]);
		}
		public int returnNumberOfObjects() {
			return objectsList.Count;
		}

		public void removeLast() {
			// An empty list makes this index -1, so the read throws before anything changes.
			Object1 l = (Object1)objectsList[objectsList.Count-1];
			l.removeAll();
			objectsList.RemoveAt(objectsList.Count-1);
		}
		public void removeAll() {
			Object1 l;
			for (int i=0; i<objectsList.Count; i++) {
				l = (Object1)objectsList[i];
				l.removeAll();
			}
			objectsList.Clear();
		}
	}
}
