namespace symmetry
{
	/// <summary>
	/// Form1 is the main window of the larger drawing program that this code is part of. Here it
	/// holds only the two values that Stroke1 and Recognizer2 share with it.
	/// </summary>
	public class Form1
	{
		/// <summary>
		/// Size in pixels of the circle drawn at each point of a stroke.
		/// </summary>
		public static int razdaljaMedStikalisciTock = 10;
		/// <summary>
		/// Set by Recognizer2.aliJeKrivulja when the last stroke came back as a curve.
		/// </summary>
		public static bool krivulja = false;
	}
}
