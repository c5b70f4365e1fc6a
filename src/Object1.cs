/*
 * Holds Line objects in insertion order, read back by zero-based index; removeLast drops the
 * newest one and, like an out-of-range index, throws on an empty list.
 */
using System;
using System.Collections;

namespace symmetry
{
	public class Object1 {  // ne morem ga klicati 'Object'
	
		// seznam vseh linij
		ArrayList lineList = new ArrayList();
	
		public Object1() {
		}
		~Object1() {
			lineList.Clear();
		}
		public void addLine(Line l) {
			lineList.Add(l);
		}
		public Line returnLine(int i) {
			return ((Line)lineList[i]);
		}
		public int returnNumberOfLines() {
			return lineList.Count;
		}
		public void removeLast() {
			lineList.RemoveAt(lineList.Count-1);
		}
		public void removeAll() {
			lineList.Clear();
		}
	}
}
