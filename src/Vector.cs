/*
 * A three-component vector. Set overwrites the components in place, while +, - and scalar * each
 * build a new Vector and leave the operands unchanged.
 */
using System;

namespace symmetry
{
	/// <summary>
	/// A vector of three components.
	/// </summary>
	public class Vector
	{
		private float x, y, z;

		public void Set(float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}
		public float X {
			get {
				return x;
			}
		}
		public float Y {
			get {
				return y;
			}
		}
		// dolzina vektorja
		public float DistanceFrom() {
			// Length over all three components, so (3, 4, 0) gives 5.
			return (float)Math.Sqrt(x*x + y*y + z*z);
		}
		public static Vector operator +(Vector a, Vector b) {
			Vector v = new Vector();
			v.Set(a.x + b.x, a.y + b.y, a.z + b.z);
			return v;
		}
		public static Vector operator -(Vector a, Vector b) {
			Vector v = new Vector();
			v.Set(a.x - b.x, a.y - b.y, a.z - b.z);
			return v;
		}
		public static Vector operator *(Vector a, float f) {
			Vector v = new Vector();
			v.Set(a.x * f, a.y * f, a.z * f);
			return v;
		}
	}
}
