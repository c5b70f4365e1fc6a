/*
 * Tests whether a drawn stroke is a rectangle. It finds up to three near-right-angle corners and
 * checks that the points between them lie close to straight lines. On success it draws the shape
 * in red and rewrites the stroke as a closed four-corner outline. klasificirajObjekt runs the test
 * and calls aliSoTockeNaCrti for each side.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Collections;

namespace symmetry
{
   
    public class Constraints
    {
        private Recognizer2 recog = new Recognizer2();
        private System.Array twoFoundObjects = new System.Array[2];
        /// <summary>
        /// The largest point-to-line distance, in coordinate units, that aliSoTockeNaCrti still
        /// counts as straight.
        /// </summary>
        private int odstopanjeMedKotoma = 10;
        /// <summary>
        /// How many degrees a point's recognition angle may differ from 90 and still count as a
        /// corner.
        /// </summary>
        private int odstopanjeOdKota = 30;

        public Constraints()
        {
        }

        public int klasificirajObjekt(Stroke1 st, Pen p, Graphics g)
        {
            int ang = 0;
            int counter = 0;
            int conterizlomi = 0;
            Point zacasna = new Point(0,0);
            Point zacasna2 = new Point(0, 0);
            ArrayList zdruzenaTocka = new ArrayList();
            zdruzenaTocka.Add(st.returnElement(0));

            for (ang = 1; ang < st.numberOfPoints() - 1; ang++)
            {
                zacasna2 = st.returnElement(ang);

                // Every corner raises conterizlomi, but only the first three are checked and kept.
                // A bent side breaks out of the loop, so the count stays below 3 and -1 is
                // returned.
                if (Math.Abs(st.returnRecognitionAngle(ang) - 90) <= odstopanjeOdKota)
                {
                    if (conterizlomi<3) 
                    {
                        if(aliSoTockeNaCrti(counter,ang,st,g))
                        {
                        zdruzenaTocka.Add(zacasna2);
                        counter = ang;
                        }
                        else
                        {
                            break;
                        }
                    }
                    conterizlomi++;
                }
            }
            // The side from the third corner to the stroke's last point must also be straight;
            // setting -1 marks failure.
            if(conterizlomi == 3)           
            {
                if(!aliSoTockeNaCrti(counter, st.numberOfPoints() - 1, st, g) )
                {
                    conterizlomi = -1;
                }
            }
            if (conterizlomi == 3 && st.vrniVrsto())
            {

                Pravokotnik pravokotnik = new Pravokotnik();
                pravokotnik.addPoints((Point)zdruzenaTocka[0], (Point)zdruzenaTocka[1], (Point)zdruzenaTocka[2]);
              
                // Whatever color the pen had on entry, it is left black afterwards.
                p.Color = Color.Red;
                pravokotnik.narisiPrav(p, g);
                p.Color = Color.Black;
                st.clearStroke();
                st.addPoint((Point)zdruzenaTocka[0],0);
                st.addPoint((Point)zdruzenaTocka[1],0);
                st.addPoint((Point)zdruzenaTocka[2],0);
                // The fourth corner completes a parallelogram: first point minus (corner 1 minus
                // corner 2). With (0,0), (10,0) and (10,5) it is (0,5). The first point is then
                // added again to close the outline.
                zacasna.X = ((Point)zdruzenaTocka[0]).X-(((Point)zdruzenaTocka[1]).X - ((Point)zdruzenaTocka[2]).X);
                zacasna.Y = ((Point)zdruzenaTocka[0]).Y - (((Point)zdruzenaTocka[1]).Y - ((Point)zdruzenaTocka[2]).Y);
                st.addPoint(zacasna,0);
                st.addPoint((Point)zdruzenaTocka[0],0);
                return 0;
            }
            return -1;

        }

        public bool aliSoTockeNaCrti(int indexL , int indexH , Stroke1 st , Graphics g)
        {
            int d = 0;

            Point start = st.returnElement(indexL);
            Point end = st.returnElement(indexH);
            Point temp;


            for (int i = indexL+1; i < indexH -1; i++)
            {
                temp = st.returnElement(i);
                // This is the perpendicular distance of temp from the line through start and end,
                // truncated to int. For start (0,0), end (10,0) and temp (5,3) it is 30 / 10 = 3.
                d = (int)(Math.Abs((end.X - start.X) * (start.Y - temp.Y) - (start.X - temp.X) * (end.Y - start.Y)) / Math.Sqrt(Math.Pow((end.X - start.X), 2) + Math.Pow((end.Y - start.Y), 2)));
                if(d >= odstopanjeMedKotoma)
                {
                    return false;
                }
            }
            return true;
           
        }
            
    }
}
