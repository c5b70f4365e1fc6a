using System.Collections;
using System.Drawing;

namespace symmetry
{
	/// <summary>
	/// Smooths the marked corners of a stroke by corner cutting over overlapping windows.
	/// </summary>
	public class SubDivision
	{
		/// <summary>
		/// Windows of 3 points that advance by 2, so neighbouring windows share an end point; with
		/// 5 corners the windows start at 0 and 2. The last window takes what is left, so with 4
		/// corners the windows are 0..2 and 2..3.
		/// </summary>
		public int subSampleSize=3;
		public SubDivision()
		{
		}

		/// <summary>
		/// Replaces markedCornersL in place and returns the same stroke; with fewer than two
		/// corners the list ends up empty.
		/// </summary>
		public Stroke1 subdivision(Stroke1 str1, int numOfLoops)
		{
			ArrayList Vold=new ArrayList();
			ArrayList Vnew=new ArrayList();
			ArrayList newV=new ArrayList();

			PointF pf1, pf2;

			for(int i=0; i<str1.markedCornersL.Count-1; i+=subSampleSize-1)
			{
				Vold.Clear();
				for(int j=i; j<i+subSampleSize && j<str1.markedCornersL.Count; j++)
				{
					Point p=(Point)str1.markedCornersL[j];
					pf1=new PointF();
					pf1.X=p.X;
					pf1.Y=p.Y;
					Vold.Add(pf1);
				}

				for(int k=0; k<numOfLoops; k++)
				{
					Vnew.Clear();
					for(int k1=0; k1<Vold.Count; k1++)
					{
						Vnew.Add((PointF)Vold[k1]);
					}
					// Each midpoint is inserted right after the entry that is the old point, which
					// doubles the segment count per pass.
					for(int l=0; l<Vold.Count-1; l++)
					{
						pf1=(PointF)Vold[l];
						pf2=(PointF)Vold[l+1];
						double x=(pf1.X+pf2.X)/2;
						double y=(pf1.Y+pf2.Y)/2;
					
						PointF np=new PointF((float)x, (float)y);
						int p;
						for(p=0; p<Vnew.Count; p++)
						{
							pf1=(PointF)Vnew[p];
							pf2=(PointF)Vold[l];
							if(pf1==pf2)
							{
								break;
							}
						}
						Vnew.Insert(p+1, np);
					}
					Vold.Clear();
					for(int l=0; l<Vnew.Count; l++)
					{
						Vold.Add((PointF)Vnew[l]);
					}
					Vnew.Clear();
					for(int m=0; m<Vold.Count; m++)
					{
						Vnew.Add((PointF)Vold[m]);
					}
					
					for(int n=0; n<Vold.Count-1; n++)
					{
						pf1=(PointF)Vold[n];
						pf2=(PointF)Vold[n+1];
						double x=(pf1.X+pf2.X)/2;
						double y=(pf1.Y+pf2.Y)/2;
					
						PointF np=new PointF((float)x, (float)y);
						int p;
						for(p=0; p<Vnew.Count; p++)
						{
							pf1=(PointF)Vnew[p];
							pf2=(PointF)Vold[n];
							if(pf1==pf2)
							{
								break;
							}
						}
						Vnew.Insert(p+1, np);
					}
					Vold.Clear();
					for(int l=0; l<Vnew.Count; l++)
					{
						Vold.Add((PointF)Vnew[l]);
					}
					// Where the average of a point's two neighbours differs from the point, that
					// averaged point takes the place of the middle three entries, cutting the
					// corner.
					for(int l=0; l<Vold.Count-2; l++)
					{
						pf1=(PointF)Vold[l];
						pf2=(PointF)Vold[l+2];
						double x=(pf1.X+pf2.X)/2;
						double y=(pf1.Y+pf2.Y)/2;
					
						PointF np=new PointF((float)x, (float)y);
						pf1=np;
						pf2=(PointF)Vold[l+1];
						

						Point Pnew=new Point();
						Pnew.X=(int)pf1.X;
						Pnew.Y=(int)pf1.Y;
						Point Pold=new Point();
						Pold.X=(int)pf2.X;
						Pold.Y=(int)pf2.Y;
						if(Pnew!=Pold)
						{
							for(int l1=0; l1<Vnew.Count-2; l1++)
							{
								pf1=(PointF)Vnew[l1];
								pf2=(PointF)Vold[l];
								if(pf1==pf2)
								{
									Vnew.Insert(l1, np);
									Vnew.RemoveAt(l1+1);  // ta dva!
									Vnew.RemoveAt(l1+1);
									Vnew.RemoveAt(l1+1);
									break;
								}
							}
						}
						
					}
					Vold.Clear();
					for(int m=0; m<Vnew.Count; m++)
					{
						Vold.Add((PointF)Vnew[m]);
					}

				}
				// Shared window end points are appended once per window, so the joined list
				// repeats them.
				for(int m=0; m<Vold.Count; m++)
				{
					newV.Add((PointF)Vold[m]);
				}
			}

			///////////////////////////////////////////////////
			///////////////////////////////////////////////////

			str1.markedCornersL.Clear();
			for(int r=0; r<newV.Count; r++)
			{
				pf1=(PointF)newV[r];
				Point p=new Point();
				p.X=(int)pf1.X;
				p.Y=(int)pf1.Y;
				
				str1.markedCornersL.Add(p);
			}
			
			return str1;
		}
	}
}
