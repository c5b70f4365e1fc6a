using System;
using System.Drawing;

namespace symmetry
{
    /// <summary>
    /// Summary description for Recognizer3.
    /// </summary>
    public class Recognizer3
    {
        /// <summary>
        /// Trietov algoritem za iskanje kotov
        /// </summary>
        /// <param name="Dmin">Minimalna razdalja med tocznimi kandidati za kot</param>
        /// <param name="Dmax">Maxiamlana razdalja med tocznimi kandidati za kot</param>
        /// <param name="AlfaMax">Maksimalni kot med tockami</param>
        /// <param name="st">Stroke, ki ga dobimo kot argument in na katerem se spreminjajo vrednosti recognitiona</param>
        public void cornerDetector(double Dmin, double Dmax, double AlfaMax, Stroke1 st)
        {
            
            double d13 = 0; double d12 = 0; double d23 = 0; double aplha = 0;
            // Reset to AlfaMax for every point, so "still equal to AlfaMax" later means no window
            // k qualified as a corner.
            double previousTmpAlpha = AlfaMax;

            // The first point can never be a corner, so it is scored 0 to keep recognition index i
            // aligned with point i.
            st.addRecognition(0.0);

            Point P1, P2, P3;

            for (int i = 1; i < st.numberOfPoints()-1; i++)
            {
                
                // The window grows outward symmetrically: k=1 compares neighbours i-1 and i+1, k=2
                // compares i-2 and i+2, and so on, until a test fails or the stroke ends.
                int k = 1; 
                previousTmpAlpha = AlfaMax;
                P2 = st.returnElement(i);
                

                while( i-k>=0 && i+k<st.numberOfPoints() ){

                    P1 = st.returnElement(i - k);
                    P3 = st.returnElement(i + k);

                    d13 = pointDistance(P2, P3);
                    d12 = pointDistance(P1, P2);
                    d23 = pointDistance(P1, P3);
                    aplha = angleBetweenPoints(d13, d12, d23);


                    // Both arms must lie within [Dmin, Dmax] and the angle must be at most
                    // AlfaMax. The smallest qualifying angle is kept, so the sharpest opening
                    // wins.
                    if (Math.Pow(Dmin, 2) <= Math.Pow(d13, 2) && Math.Pow(d13, 2) <= Math.Pow(Dmax, 2) 
                        && Math.Pow(Dmin, 2) <= Math.Pow(d12, 2) && Math.Pow(d12, 2) <= Math.Pow(Dmax, 2)
                        && aplha <= AlfaMax)
                    {
                        previousTmpAlpha = Math.Min(previousTmpAlpha, aplha);
                    }
                    
                    else
                    {

                    // The first failing window ends the search. If no earlier window qualified,
                    // the score is 0. Otherwise it is PI minus the sharpest angle, e.g. 60 degrees
                    // gives a score of 120 degrees in radians.
                    if (previousTmpAlpha == AlfaMax)
                            {
                                st.addRecognition(0.0); break;
                            }
                        else { st.addRecognition(Math.PI - previousTmpAlpha); 
                               break;
                        }
                    }

                    k++;

                    // Reaching the stroke end also ends the search and records a score. If nothing
                    // qualified, this records PI - AlfaMax rather than 0.
                    if (i - k < 0 || i + k >= st.numberOfPoints()) { st.addRecognition(Math.PI - previousTmpAlpha); break; }
                }

            }
            
            //dodamo kot za tocko, kjer se konca seznam
            st.addRecognition(0.0);

            //prilagoditev algoritmu

            for (int i = 0; i < st.numberOfPoints(); i += 10)
            {
                // Non-maximum suppression in blocks of ten: within i..i+9 only the strongest score
                // survives and the others are set to 0.
                int sl = i;
                for (int j = i + 1; j < st.numberOfPoints() && j < i + 10; j++)
                {


                        // sl holds the current block maximum. On a tie the later point j is
                        // zeroed, so the earlier one wins.
                        if (st.returnRecognition(j) > st.returnRecognition(sl))
                        {
                            st.changeRecognition(sl, 0);
                            sl = j;
                        }
                        else 
                        {
                            st.changeRecognition(j, 0);
                        }
                   

                }

            }

        }

        //Metode za izracun potrebnih razdalj in kotov
        private double pointDistance(Point p1, Point p2)
        {
            return Math.Sqrt(Math.Pow(p2.X - p1.X, 2) + Math.Pow(p2.Y - p1.Y, 2));
        }
        private double angleBetweenPoints(double a, double b, double c)
        {
            // Law of cosines gives the angle between sides a and b. A zero-length side divides by
            // zero, and the result is NaN, which fails the AlfaMax test.
            return Math.Acos((a * a + b * b - c * c) / (2 * a * b));
        }
        
    }
}
