using System;
using System.Drawing;
using System.Collections;

namespace symmetry
{
    public class Recognizer2
    {
        
        
        /// <summary>
        /// Tolerance in degrees. Segment pairs within this angle of 0 or 180 are treated as
        /// parallel.
        /// </summary>
        public static int odsopanjeOdVzporednosti = 10; //Koliko stopinj je dopustno za robno vzporednost
        /// <summary>
        /// Relative length tolerance: a length ratio within 1 +/- 0.1 is snapped to exactly 1, so
        /// nearly equal parallel edges become equal.
        /// </summary>
        public static double ocutlivostVelikosti = 0.1; //Po tej vrednosti pri funkciji zaokroziKote() le to zaokrozuje

        /// <summary>
        /// Previous direction vector used by klasificiraj, kept from its last call. It starts as
        /// (0,0), which gives a zero side and a NaN angle on the first call.
        /// </summary>
        private Point lastVektor = Point.Empty;

        public Recognizer2()
        {
        }

        /// <summary>
        /// Metoda za hitro prepoznavanje na osnovi smeri
        /// </summary>
        /// <param name="last"> zadnja tocka v seznamu (vecja ko je, hitreje pride do koncne tocke</param>
        /// <param name="x"></param>
        /// <param name="y">Koordinati nove tocke</param>
        /// <returns>Burniev faktor, na osnovi katerega zaznavamo smeri</returns>
        public double klasificiraj(Point last, int x, int y)
        {
            // The triangle is built at last: t1 is the new step and t2 is the previous step, so
            // the returned angle is the turn between consecutive direction vectors.
            Point t1 = new Point(last.X + x, last.Y + y);
            Point t2 = new Point(last.X + lastVektor.X, last.Y + lastVektor.Y);
            Point t3 = new Point(last.X, last.Y);

            double c1 = 0, c2 = 0, c3 = 0;

            c1 = pointDistance(t3, t1);
            c2 = pointDistance(t3, t2);
            c3 = pointDistance(t1, t2);

            lastVektor = new Point(x, y);
            return angleBetweenPoints(c1, c2, c3);

        }
        /// <summary>
        /// Trivialna metoda za izracun razdalje med tockama v 2D
        /// </summary>
        /// <param name="p1">Tocka 1</param>
        /// <param name="p2">Tocka 2</param>
        /// <returns>Razdalja med tockama</returns>
        public double pointDistance(Point p1, Point p2)
        {
            return Math.Sqrt(Math.Pow(p2.X - p1.X, 2) + Math.Pow(p2.Y - p1.Y, 2));
        }
        /// <summary>
        /// Metoda za izracun kota na osnovi razdalj med tockama, po formuli Alfa=arc cos((a^2 + b^2 -c^2)/(2*a*b))
        /// </summary>
        /// <param name="a">Stranica a trikotnika</param>
        /// <param name="b">Stranica b trikotnika</param>
        /// <param name="c">Stranica c trikotnika</param>
        /// <returns>Kot v trikotniku gledano iz tocke na presecisku dveh dolzin</returns>
        public double angleBetweenPoints(double a, double b, double c)
        {
            
            // Returns radians, in [0, PI] for valid triangles. Rounding can take the cosine of a
            // straight run just past -1, so it is held to [-1, 1].
            return Math.Acos(Math.Max(-1, Math.Min(1, (a * a + b * b - c * c) / (2 * a * b))));
            
        }
        /// <summary>
        /// Metoda ugotovi, ali je smer katerega posamezna tocka ze vsebuje
        /// </summary>
        /// <param name="x1">X prve tocke</param>
        /// <param name="x2">X druge tocke</param>
        /// <returns>True, ce sta si x-a enaka, sicer false</returns>
        public bool vrniPredznak(int x1, int x2)
        {
            // Zero counts as both signs, so (0, -5) and (0, 5) both return true.
            if (x1 >= 0 && x2 >= 0)
                return true;
            if (x1 <= 0 && x2 <= 0)
                return true;
            return false;
        }
        /// <summary>
        /// Metoda izracuna kot trikotnika ki ga tvorijo tri tocke v 2D
        /// </summary>
        /// <param name="p1">Tocka 1</param>
        /// <param name="p2">Tocka 2</param>
        /// <param name="p3">Tocka 3</param>
        /// <returns>Kot v stopinjah v dolocenem trikotniku</returns>
        public double calcAngle(Point p1, Point p2, Point p3)
        {
           
            double c1 = 0, c2 = 0, c3 = 0, alfa = 0;

            c1 = pointDistance(p1, p2);
            c2 = pointDistance(p2, p3);
            c3 = pointDistance(p1, p3);

            alfa = angleBetweenPoints(c1, c2, c3);
            
            // Radians to degrees, e.g. PI/2 becomes 90.
            alfa = alfa / Math.PI * 180;
            return alfa;
        }
        /// <summary>
        /// Metoda zaokrozi kote v potezi
        /// </summary>
        /// <param name="st">Stroke iz (x,y) koordinatami</param>
        /// <param name="g">Graphics objekt, na katerem izpisujemo nevidne crte pri PNG grafiki</param>
        public Stroke1 zaokroziKote(Stroke1 st, Graphics g)
        {
            int i = 0;

            for (i = 0; i < st.numberOfPoints() - 1; i++)
            {
                // Drops one of two consecutive identical points, because zero-length segments
                // would make the angle division below divide by zero. Removing shifts later points
                // down, so a run of three duplicates can leave one pair behind.
                if (st.returnElement(i).Equals(st.returnElement(i + 1)))
                {
                    st.removePoint(i);
                }
            }

            Console.WriteLine("----------------------------------");

            double smerXP1YP1 = 0.0, smerXP1YP2 = 0.0, smerXP2YP1 = 0, smerXP2YP2 = 0;

            double uAxbx, uBxbx, uBxby, vAddUA, vAddUB;
            Point P1, P2, P3, P4;
            Point P01;

            ArrayList sucPointsI = new ArrayList();
            ArrayList sucPointsJ = new ArrayList();

            int k = 0;
            P01 = new Point();
            
           for (i = 0; i < st.numberOfPoints() - 1; i++)
            {
                //order(n^2/2)

                P1 = st.returnElement(i);
                P2 = st.returnElement(i+1);

                smerXP1YP1 = P2.X - P1.X;
                smerXP1YP2 = P2.Y - P1.Y;

                vAddUA = Math.Sqrt(smerXP1YP1 * smerXP1YP1 + smerXP1YP2 * smerXP1YP2);

                for (int j = i + 1; j < st.numberOfPoints() - 1; j++)
                {
                    // Segments already snapped as the second member of a pair are skipped, so each
                    // one is realigned at most once.
                    if (!(sucPointsI.Contains(j)))
                    {
                        P3 = st.returnElement(j);
                        P4 = st.returnElement(j+1);
                        
                        smerXP2YP1 = (P4.X - P3.X);
                        smerXP2YP2 = (P4.Y - P3.Y);

                        vAddUB = Math.Sqrt(smerXP2YP1 * smerXP2YP1 + smerXP2YP2 * smerXP2YP2);

                        uAxbx = smerXP1YP1 * smerXP2YP1 + smerXP1YP2 * smerXP2YP2;
                        // Cosine of the angle between segment i and segment j, then converted to
                        // degrees; 0 means same direction and 180 means opposite.
                        uAxbx = uAxbx / (vAddUA * vAddUB);
                        uAxbx = Math.Acos(uAxbx);
                        uAxbx = uAxbx / Math.PI * 180;

                        if (uAxbx < odsopanjeOdVzporednosti || uAxbx > 180 - odsopanjeOdVzporednosti)
                        {
                            double ss = 0;
                            if (uAxbx > 180 - odsopanjeOdVzporednosti)
                            {
                                // Antiparallel case: segment j is rebuilt as the reverse of
                                // segment i, scaled by the length ratio, so only its direction
                                // changes unless the lengths are near equal.
                                ss = vAddUB/vAddUA;
                                if(Math.Abs(ss-1) <= ocutlivostVelikosti)
                                    ss = 1;
                                P4.X = P3.X - (int)(smerXP1YP1 * ss);
                                P4.Y = P3.Y - (int)(smerXP1YP2 * ss);
                            }
                            else
                            {
                                double ss1 = 0;
                                ss1 = vAddUB / vAddUA;
                                if (Math.Abs(ss1 - 1) <= ocutlivostVelikosti)
                                    ss1 = 1;
                                P4.X = P3.X + (int)(smerXP1YP1 * ss1);
                                P4.Y = P3.Y + (int)(smerXP1YP2 * ss1);
                            }

                            // Offset by which point j+1 moved. Every later point is shifted by the
                            // same amount so the rest of the stroke keeps its shape and stays
                            // connected.
                            uBxbx = P4.X - st.returnElement(j + 1).X;
                            uBxby = P4.Y -st.returnElement(j + 1).Y;

                            //zagotovimo, da bosta koordinati 100%  koncna, lahko je tudi boljse med zaokrozitvijo...
                            for (k = j + 2; k < st.numberOfPoints(); k++)
                            {
                                if (k != j + 1)
                                {
                                    P1 = st.returnElement(k);
                                    P1.Offset((int)uBxbx, (int)uBxby);
                                    
                                    st.changePoint(P1, k);
                                }
                            }

                            // sucPointsI[n] and sucPointsJ[n] form a pair of parallel segment
                            // indices, later read back together.
                            sucPointsI.Add(j);
                            sucPointsJ.Add(i);

                            st.changePoint(P4, j + 1);

                        }
                    }
                }
            }//konec 2 fore
           // Shifts the whole stroke by its most negative coordinate, so the lowest lands on 0.
           // E.g. X values -3 and -5 shift everything right by 5.
           int posymX = 0;
           int posymY = 0;
           for (i = 0; i < st.numberOfPoints(); i++)
           {
               P01 = st.returnElement(i);
               if (P01.X < posymX) posymX = P01.X;
               if (P01.Y < posymY) posymY = P01.Y;
           }
           for (i = 0; i < st.numberOfPoints(); i++)
           {
               P01 = st.returnElement(i);
               P01.Offset(-posymX, -posymY);

               st.changePoint(P01, i);
           }


            // Records segment midpoints in pairs (segment i, then segment j) into
            // vzporednePovezave, so consumers must read them two at a time.
            if (aliNarsiemOdvisnost)
            {
                for (int jj = 0; jj < sucPointsI.Count; jj++)
                {
                    i = (int)sucPointsJ[jj];
                    int j = (int)sucPointsI[jj];

                    P01 = new Point();
                    P01.X = (st.returnElement(i).X + st.returnElement(i + 1).X) / 2;
                    P01.Y = (st.returnElement(i).Y + st.returnElement(i + 1).Y) / 2;
                    st.vzporednePovezave.Add(P01);

                    P01.X = (st.returnElement(j).X + st.returnElement(j + 1).X) / 2;
                    P01.Y = (st.returnElement(j).Y + st.returnElement(j + 1).Y) / 2;
                    st.vzporednePovezave.Add(P01);
                }
            }

            sucPointsJ.Clear(); sucPointsI.Clear();

            return st;
        }//konec funkcije
        /// <summary>
        /// Funkcije, ki zaokrozuje in sinhronizira cim vec obrisov, da so lepo povezani
        /// </summary>
        /// <param name="st">Trenutni obravnavan obris</param>
        /// <param name="allSt">Seznam vseh trenutnih obrisov</param>
        /// <param name="g">OBjekt na katerem se izpisuje nevidna crta pri PNG grafiki</param>
        /// <returns>Dodatno sinhroniziran obris, ki je nalasje iz Recognizer2.zaokroziKote()</returns>
        public Stroke1 zaokroziKoteGledeNaSosede(Stroke1 st, Strokes1 allSt, Graphics g)
        {
            int i = 0;

            

            // odstranimo konkurencne tocke
            for (i = 0; i < st.numberOfPoints() - 1; i++)
            {
                if (st.returnElement(i).Equals(st.returnElement(i + 1)))
                {
                    st.removePoint(i);
                }
            }

            double smerXP1YP1 = 0.0, smerXP1YP2 = 0.0, smerXP2YP1 = 0, smerXP2YP2 = 0;

            double uAxbx, uBxbx, uBxby, vAddUA, vAddUB;
            Point P1, P2, P3, P4;

            ArrayList sucPointsI = new ArrayList();
            ArrayList sucPointsJ = new ArrayList();
            ArrayList sucPointsStroke = new ArrayList();

            int k = 0;
            int sosed = 0;

            //Pojdemo cez vsakega soseda s trenutnega obrisa
            //order(n)
            for (sosed = 0; sosed < st.sosednjiStroki.Count; sosed++)
            {
                //acquire st2
                Stroke1 stt = allSt.returnStrokeObject((int)st.sosednjiStroki[sosed]);

                //order(n^2/2)
                for (i = 0; i < stt.numberOfPoints() - 1; i++)
                {
                    P1 = stt.returnElement(i);
                    P2 = stt.returnElement(i + 1);

                    smerXP1YP1 = P2.X - P1.X;
                    smerXP1YP2 = P2.Y - P1.Y;

                    vAddUA = Math.Sqrt(smerXP1YP1 * smerXP1YP1 + smerXP1YP2 * smerXP1YP2);

                    // Segments of st are aligned to segments of each neighbour stroke stt. Only st
                    // is modified; neighbours are read only.
                    for (int j = 0; j < st.numberOfPoints() - 2; j++)
                    {
                        if (!(sucPointsI.Contains(j)))
                        {
                            P3 = st.returnElement(j);
                            P4 = st.returnElement(j + 1);

                            smerXP2YP1 = (P4.X - P3.X);
                            smerXP2YP2 = (P4.Y - P3.Y);

                            vAddUB = Math.Sqrt(smerXP2YP1 * smerXP2YP1 + smerXP2YP2 * smerXP2YP2);

                            uAxbx = smerXP1YP1 * smerXP2YP1 + smerXP1YP2 * smerXP2YP2;
                            uAxbx = uAxbx / (vAddUA * vAddUB);
                            uAxbx = Math.Acos(uAxbx);
                            uAxbx = uAxbx / Math.PI * 180;

                            if (uAxbx < odsopanjeOdVzporednosti || uAxbx > 180 - odsopanjeOdVzporednosti)
                            {
                                double ss = 0;
                                if (uAxbx > 180 - odsopanjeOdVzporednosti)
                                {
                                    ss = vAddUB / vAddUA;
                                    if (Math.Abs(ss - 1) <= ocutlivostVelikosti)
                                        ss = 1;
                                    P4.X = P3.X - (int)(smerXP1YP1 * ss);
                                    P4.Y = P3.Y - (int)(smerXP1YP2 * ss);
                                }
                                else
                                {
                                    double ss1 = 0;
                                    ss1 = vAddUB / vAddUA;
                                    if (Math.Abs(ss1 - 1) <= ocutlivostVelikosti)
                                        ss1 = 1;
                                    P4.X = P3.X + (int)(smerXP1YP1 * ss1);
                                    P4.Y = P3.Y + (int)(smerXP1YP2 * ss1);
                                }

                                uBxbx = P4.X - st.returnElement(j + 1).X;
                                uBxby = P4.Y - st.returnElement(j + 1).Y;

                                //zagotovimo, da bosta koordinati 100%  koncna, lahko je tudi boljse med zaokrozitvijo...
                                for (k = j + 2; k < st.numberOfPoints() - 1; k++)
                                {
                                    if (k != j + 1)
                                    {
                                        P1 = st.returnElement(k);
                                        P1.Offset((int)uBxbx, (int)uBxby);
                                        
                                        st.changePoint(P1, k);
                                    }
                                }

                                sucPointsI.Add(j);
                                sucPointsJ.Add(i);
                                // Keeps the neighbour stroke index so each pair can later be
                                // resolved to the right stroke.
                                sucPointsStroke.Add(st.sosednjiStroki[sosed]);

                                st.changePoint(P4, j + 1);
                            }
                        }
                    }
                }
                //konec 2 fore
            }

            //edge cases, kjer se tocka ne poveze 
            for (i = 0; i < st.numberOfPoints() - 2; i++)
            {
                P1 = st.returnElement(i);
                P2 = st.returnElement(i + 1);

                // Straightens nearly vertical or horizontal edges: coordinates within 20 pixels
                // are copied from the previous point.
                if (Math.Abs(P1.X - P2.X) < 20)
                {
                    P2.X = P1.X;
                    st.changePoint(P2, i + 1);
                }
                if (Math.Abs(P1.Y - P2.Y) < 20)
                {
                    P2.Y = P1.Y;
                    st.changePoint(P2, i + 1);
                }
            }
            // The last segment is handled in reverse: the second-to-last point is moved onto the
            // final point, so the stroke end stays fixed. At least two points are required here.
            P1 = st.returnElement(st.numberOfPoints() - 2);
            P2 = st.returnElement(st.numberOfPoints() - 1);

            if (Math.Abs(P1.X - P2.X) < 20)
            {
                P1.X = P2.X;
                st.changePoint(P1, st.numberOfPoints() - 2);
            }
            if (Math.Abs(P1.Y - P2.Y) < 20)
            {
                P1.Y = P2.Y;
                st.changePoint(P1, st.numberOfPoints() - 2);
            }

            int tt = 0; 
            Stroke1 st11;

            if (aliNarsiemOdvisnost)
            {
                for (int jj = 0; jj < sucPointsI.Count; jj++)
                {
                    i = (int)sucPointsJ[jj];
                    tt = (int)sucPointsStroke[jj];
                    int j = (int)sucPointsI[jj];

                    st11 = allSt.returnStrokeObject(tt);

                    P3 = new Point();
                    // Midpoint of segment i of the neighbour stroke, not of st. It is added before
                    // the midpoint of st's segment j.
                    P3.X = (st11.returnElement(i).X + st11.returnElement(i + 1).X) / 2;
                    P3.Y = (st11.returnElement(i).Y + st11.returnElement(i + 1).Y) / 2;
                    st.vzporednePovezave.Add(P3);

                    P3.X = (st.returnElement(j).X + st.returnElement(j + 1).X) / 2;
                    P3.Y = (st.returnElement(j).Y + st.returnElement(j + 1).Y) / 2;

                    st.vzporednePovezave.Add(P3);

                }
            }
            sucPointsJ.Clear(); sucPointsI.Clear(); sucPointsStroke.Clear();

            return st;
        }
        
        /// <summary>
        /// Ali zapisujemo vzporedne povezave
        /// </summary>
        public bool aliNarsiemOdvisnost = false; 
        
        /// <summary>
        ///  Metoda za prepoznavanje poteze, ki je krivulja
        /// </summary>
        /// <param name="str">podatni obris iz koordinat</param>
        /// <param name="dejanskiStorke">eksaktni obris</param>
        /// <param name="g"> objekt na katerem izpisujemo nevidne crte PNG grafike</param>
        /// <returns></returns>
        public Stroke1 aliJeKrivulja(Stroke1 str, Stroke1 dejanskiStorke, Graphics g)
        {
            Point p1,p2,p3, p12;
                p12 = new Point();
            double d1 = 0, d2 = 0, kot = 0;
            int dx1 = 0, dy1 = 0, dx2 = 0, dy2 = 0;
            int i;

            // Maximum allowed turn in degrees between consecutive segments. A larger turn means
            // the stroke is not treated as a smooth curve.
            double potriba = 50;

            Pen vmesnaCrtaZKoncnimiTockami = new Pen(Color.Blue, 2);

            // Global flag, set true only when a curve is produced.
            Form1.krivulja = false;

            Stroke1 stc = new Stroke1();
            
            //Preverimo vse koordinate v obrisu, dokler ne najdemo koordinate, ki ne zadovoljuje pogoja
            for (i = 0; i < str.numberOfPoints() - 2; i++)
            {
                p1 = str.returnElement(i);
                p2 = str.returnElement(i + 1);
                p3 = str.returnElement(i + 2);

                dx1 = p2.X - p1.X;
                dy1 = p2.Y - p1.Y;
                d1 = Math.Sqrt(dx1 * dx1 + dy1 * dy1);

                dx2 = p3.X - p2.X;
                dy2 = p3.Y - p2.Y;
                d2 = Math.Sqrt(dx2 * dx2 + dy2 * dy2);
                p12.X = p1.X + dx2;
                p12.Y = p1.Y + dy2;
                kot = dx1 * dx2 + dy1 * dy2;
                kot = kot / (d1 * d2);
                kot = Math.Acos(kot);
                kot = kot / Math.PI * 180;

                Console.WriteLine(kot);
                // Stops at the first sharp turn. A NaN angle from a zero-length segment also fails
                // the check, so it stops here as well.
                if (!(kot < potriba))
                {
                    break;
                }
            }

            Console.WriteLine(i + " " + str.numberOfPoints());
            // After a full pass i equals the count minus 2, so adding 2 gives the point count only
            // when no turn broke the loop.
            i += 2;

            //Predpogoj iskanju najboljsih tock za krivuljo je, da vse koordinate ustrezajo krivulji
            if (i == str.numberOfPoints())
            {

                //Zmanjsamo st. tock za 20/100
                   for (i = 0; i < dejanskiStorke.numberOfPoints(); i += 5)
                    {
                        // Keeps every fifth point as control points, e.g. 50 points give 10.
                        dejanskiStorke.markedCornersL.Add(dejanskiStorke.returnElement(i));
                    }

                   SubDivision sdd = new SubDivision();
                   sdd.subSampleSize = dejanskiStorke.markedCornersL.Count;
                   sdd.subdivision(dejanskiStorke, 3);
                
                stc.addColor(str.returnColor());
                stc.addWidth(str.returnWidth());

                str.clearStroke(); //Spraznimo obrisa za lazje prepisovanje novih podatkov

                // Each control point is added and drawn to the next; the last one, which starts no
                // line, is added after the loop.
                for (i = 0; i < dejanskiStorke.markedCornersL.Count - 1; i++)
                {
                    stc.addPoint((Point)dejanskiStorke.markedCornersL[i], 0.0);
                        g.DrawLine(vmesnaCrtaZKoncnimiTockami, (Point)dejanskiStorke.markedCornersL[i], (Point)dejanskiStorke.markedCornersL[i + 1]);
                }
                if (i < dejanskiStorke.markedCornersL.Count)
                    stc.addPoint((Point)dejanskiStorke.markedCornersL[i], 0.0);
                vmesnaCrtaZKoncnimiTockami.Dispose();
                
                double minimalnaDistanca = 15;

                //Brisemo tocke, ki so prevelikokrat skupaj, kar bi naprej pripeljalo do spikov
                for (i = 0; i < stc.numberOfPoints() - 1; i++)
                {
                    p1 = stc.returnElement(i);
                    p2 = stc.returnElement(i + 1);

                    dx1 = p2.X - p1.X;
                    dy1 = p2.Y - p1.Y;
                    d1 = Math.Sqrt(dx1 * dx1 + dy1 * dy1);

                    // Points closer than 15 pixels are removed. i-- rechecks the same point
                    // against its new neighbour. The last point is the curve's end, so the one
                    // before it goes instead, and the point before that is checked next.
                    if (d1 < minimalnaDistanca)
                    {
                        if (i > 0 && i + 1 == stc.numberOfPoints() - 1)
                        {
                            stc.removePoint(i);
                            i--;
                        }
                        else
                            stc.removePoint(i + 1);
                        i--;
                    }
                }

                Form1.krivulja = true;

                return stc;

            }
            vmesnaCrtaZKoncnimiTockami.Dispose();
            return str;

        }
    }
}
