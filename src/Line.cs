using System;
using System.Drawing;

namespace symmetry
{
	public class Line
	{
		private string color;
		private int width;
		Point p1=Point.Empty;
		Point p2=Point.Empty;

		// globalne spremenljivke
		double a=0;
		double n=0;
		int upX=0;
		int upY=0;
		int downX=0;
		int downY=0;

		// konstruktor
		public Line() {
		}
		// dekonstruktor
		~Line() {
			p1.X=0;
			p1.Y=0;
			p2.X=0;
			p2.Y=0;
		}
		// dodajam prvo točko linije
		public void addFirstPoint(Point p3) {
			p1 = p3;
		}
		// dodajam zadnjo točko linije
		public void addLastPoint(Point p4) {
			p2 = p4;
		}
		public void addFirstPoint(int x, int y) {
			p1 = new Point(x, y);
		}
		public void addLastPoint(int x, int y) {
			p2 = new Point(x, y);
		}
		public void addColor(string s) {
			color = s;
		}
		public void addWidth(int w) {
			width = w;
		}
		public Point returnFirstPoint() {
			return p1;
		}
		public Point returnLastPoint() {
			return p2;
		}
		public string returnColor() {
			return color;
		}
		public int returnWidth() {
			return width;
		}
		// premikanje linije
		public void moveLine(int x, int y) {
			p1.X = p1.X +x;
			p2.X = p2.X + x;
			p1.Y = p1.Y + y;
			p2.Y = p2.Y +y;
		}
		// premikanje linije, pri cemer vhodni parameter predstavlja vektor premika
		public void moveLine(Point p3) {
			p1.X = p1.X + p3.X;
			p2.X = p2.X + p3.X;
			p1.Y = p1.Y + p3.Y;
			p2.Y = p2.Y +p3.Y;
		}
		// spreminjam velikost linije
		public void setSize(int length) {
			// Steps both ends toward each other one pixel in x and in y, an axis on which they
			// already meet staying put, until the integer length is at most the target; a target
			// below zero never ends the loop.
			while ((int)Math.Sqrt(Math.Pow((double)(p2.X-p1.X),2) + Math.Pow((double)(p1.Y-p2.Y),2))>length) {
				int smerX = Math.Sign(p1.X-p2.X);
				int smerY = Math.Sign(p1.Y-p2.Y);
				p1.X = p1.X -smerX;
				p1.Y = p1.Y -smerY;
				p2.X = p2.X +smerX;
				p2.Y = p2.Y +smerY;
			}
		}
		/// <summary>
		/// Slope and intercept of y = a*x + n from the two end points, in floating point. A
		/// vertical line (equal X) has none; isPointOnLine then goes by its bounds alone.
		/// </summary>
		public void CreateLine () {
			n=(double)(p1.Y*p2.X)/(p2.X-p1.X) - (double)(p1.X*p2.Y)/(p2.X-p1.X);
			a = (double)(p2.Y - p1.Y)/(p2.X - p1.X);

			if (p1.X>=p2.X) {
				upX = p1.X;
				downX = p2.X;
			}
			else {
				upX = p2.X;
				downX = p1.X;
			}

			if (p1.Y>=p2.Y) {
				upY = p1.Y;
				downY = p2.Y;
			}
			else {
				upY = p2.Y;
				downY = p1.Y;
			}
		}
		public bool isPointOnLine(Point po) {
			if (po.X <= upX && po.X >= downX 
				&& po.Y <= upY && po.Y >= downY ) {
				
				// Truncated to int before comparing, so the 5-pixel tolerance is measured against
				// a whole-pixel y.
				double x=(int)(a*po.X + n);
				
				if (upX == downX || (Math.Abs(x-po.Y)) <= 5) {   // 5 je za radiu dovolj natančen "gumi"?
					return true;
				}
				else {
					return false;
				}
			}
			else {
				return false;
			}
		}
		// razdalja med točko in premico
		public int distancToPoint(Point p3){
			int d = 0;

		d = (int)(Math.Abs((p2.X-p1.X)*(p1.Y-p3.Y)-(p1.X-p3.X)*(p2.Y-p1.Y))/Math.Sqrt(Math.Pow((double)(p2.X-p1.X),2)+Math.Pow((double)(p2.Y-p1.Y),2)));
			
		return d;
		}
	
	}
}
