/*
 * Holds four corner points and draws them as a closed quadrilateral after clearing the target
 * Graphics. The corners are set either all four directly or from three, with the fourth derived so
 * the shape is a parallelogram.
 */
using System.Drawing;

namespace symmetry
{
	public class Pravokotnik
	{
        private Point p1;
        private Point p2;
        private Point p3;
        private Point p4;

        public Pravokotnik() {
            p1 = new Point();
            p2 = new Point();
            p3 = new Point();
            p4 = new Point();
        }

        public void addPoints(Point r1, Point r2, Point r3, Point r4) {
            p1.X = r1.X;
            p1.Y = r1.Y;
            p2.X = r2.X;
            p2.Y = r2.Y;
            p3.X = r3.X;
            p3.Y = r3.Y;
            p4.X = r4.X;
            p4.Y = r4.Y;
        }

        public void addPoints(Point r1, Point r2, Point r3) {
            p1.X = r1.X;
            p1.Y = r1.Y;
            p2.X = r2.X;
            p2.Y = r2.Y;
            p3.X = r3.X;
            p3.Y = r3.Y;
            // p4 = p1 + p3 - p2, so p2 and p4 are opposite corners; for example (0,0), (10,0) and
            // (10,5) give (0,5).
            p4.X = p1.X - (p2.X - p3.X);
            p4.Y = p1.Y - (p2.Y - p3.Y);
        }

        public void narisiPrav(Pen p, Graphics g) {
            g.Clear(Color.White); 
            g.DrawLine(p, p1, p2);
            g.DrawLine(p, p2, p3);
            g.DrawLine(p, p3, p4);
            g.DrawLine(p, p4, p1);
        }
	}
}
