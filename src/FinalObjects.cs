/*
 * Declares FinalObjects, a class with no fields and only an empty constructor.
 */
namespace symmetry
{
	public class FinalObjects
	{

        public FinalObjects() {
		}

	}
}
