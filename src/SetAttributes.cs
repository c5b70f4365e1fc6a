namespace symmetry
{
	/// <summary>
	/// What Set_corner measured at the best point of the last corner.
	/// </summary>
	public class SetAttributes
	{
		public double angle;
		public double speed;
		public double linearR;
	}
}
