namespace symmetry
{
	/// <summary>
	/// One group of points of one class: its type, how many points it holds, the average of
	/// their angles and, for type 3, the share of points near a band edge.
	/// </summary>
	public class OneRectangle
	{
		private int type;
		private int numElements = 0;
		private double sumOfDegrees = 0;
		private int numOfDegrees = 0;
		private double razmerje = 0;

		public void addType(int t) {
			type = t;
		}
		public int returnType() {
			return type;
		}
		public void increaseNumElements() {
			numElements++;
		}
		public int returnNumOfElem() {
			return numElements;
		}
		public void addOgelDegree(double degree) {
			sumOfDegrees += degree;
			numOfDegrees++;
		}
		// povprecje dodanih kotov, 0 brez kotov
		public double returnPovprecejKotov() {
			if (numOfDegrees == 0)
				return 0;
			return sumOfDegrees / numOfDegrees;
		}
		public void addRazmerje(double r) {
			razmerje = r;
		}
		public double returnRazmerje() {
			return razmerje;
		}
	}
}
