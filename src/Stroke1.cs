using System;
using System.Drawing;
using System.Collections;
	


namespace symmetry
{
	/// <summary>
	/// Holds one freehand stroke as parallel lists: points, their tick times and several per-point
	/// recognition scores, plus a force simulation whose items shadow the points by index.
	/// </summary>
	public class Stroke1 {
		
		public double radius=0; // oddaljenost od izhodišča (centra)    POLARNE KOORDINATE
		private int width;
		/// <summary>
		/// Every public member locks on this instance, so callers sharing a Stroke1 across threads
		/// get one operation at a time, but sequences of calls are not atomic.
		/// </summary>
		ArrayList oneStroke = new ArrayList();
		ArrayList time_intervals = new ArrayList();  
		public ArrayList pointRecognition = new ArrayList();
		ArrayList pointRecognitionAngle = new ArrayList();
		ArrayList pointRecognitionSpeed = new ArrayList();
		ArrayList pointRecognitionAcc = new ArrayList();
		ArrayList pointRecognitionAll = new ArrayList();
		
		/// SIMULATOR
		ArrayList pointForce = new ArrayList();
		ForceSimulator forceSim = new ForceSimulator();

		/// vsako potezo sem v Form1 tudi pobarval
		Color strokeColor = new Color();
		Point tockaK = new Point();  // pomozna tocka pri IPolyLine ali IPolygon
		bool sklenjenObjekt=false;
		public ArrayList markedCornersL=new ArrayList();
		public bool isConnected=false;
		public Point cPoint=new Point();

		public bool isCircle=false;

		public ArrayList tempMCL = new ArrayList();
		public ArrayList imenPovezav = new ArrayList();
		public ArrayList inkiPovezav = new ArrayList();

		public ArrayList vzporednePovezave = new ArrayList();
		public ArrayList sosednjiStroki = new ArrayList();

		// konstruktor
		public Stroke1() {
			lock(this) {  // thread safe stuff
				oneStroke.Clear();
			}
		}
		// dekonstruktor
		~Stroke1() {
			lock(this) {  // thread safe stuff
				oneStroke.Clear();
			}
		}
		// dodaj tocke v stroke
		public void addPoint(Point p, double tick) {
			lock(this) {  // thread safe stuff
				oneStroke.Add(p);
				time_intervals.Add(tick);
			}
		}
		public void insertPoint(Point p, double tick, int index) {
			lock(this) {  // thread safe stuff
				oneStroke.Insert(index, p);
				time_intervals.Insert(index, tick);
			}
		}
		public void addPoint(Point p, double tick, double recognition) {
			lock(this) {  // thread safe stuff
				oneStroke.Add(p);
				time_intervals.Add(tick);
				pointRecognition.Add(recognition);
			}
		}

		/// <summary>
		/// Replacing by remove then insert keeps the count unchanged; an index outside 0..Count-1
		/// throws.
		/// </summary>
		public void changePoint(Point p, int index) {
			lock(this) {  // thread safe stuff 
				oneStroke.RemoveAt(index);
				oneStroke.Insert(index, p);
			}
		}


		public void addRecognition(double recognition) {
			lock(this) {  // thread safe stuff
				pointRecognition.Add(recognition);
			}
		}
		public void addRecognitionAngle(double angle) {
			lock(this) {  // thread safe stuff
				pointRecognitionAngle.Add(angle);
			}
		}
		/// <summary>
		/// Indexer assignment requires the slot to exist already, so addRecognitionAngle must have
		/// been called at least index+1 times.
		/// </summary>
		public void ChangeRecognitionAngle(double angle, int index) {
			lock(this) {  // thread safe stuff
				pointRecognitionAngle[index] = angle;
			}
		}
		public void ChangeRecognition(double rec, int i) {
			lock(this) {  // thread safe stuff
				pointRecognition[i] = rec;
			}
		}
		public void addRecognitionAll(double d) {
			lock(this) {  // thread safe stuff
				pointRecognitionAll.Add(d);
			}
		}
		public void ChangeRecognitionAll(double d, int i) {
			lock(this) {  // thread safe stuff
				pointRecognitionAll[i] = d;
			}
		}
		public double returnRecognitionAngle(int i) {
			lock(this) {  // thread safe stuff
				return (double)pointRecognitionAngle[i];
			}
		}
		public double returnRecognitionAll(int i) {
			lock(this) {  // thread safe stuff
				return (double)pointRecognitionAll[i];
			}
		}
		public void addRecognitionSpeed(double speed) {
			lock(this) {  // thread safe stuff
				pointRecognitionSpeed.Add(speed);
			}
		}
		public double returnRecognitionSpeed(int i) {
			lock(this) {  // thread safe stuff
				return (double)pointRecognitionSpeed[i];
			}
		}
		public void addRecognitionAcc(double acc) {
			lock(this) {  // thread safe stuff
				pointRecognitionAcc.Add(acc);
			}
		}
		public double returnRecognitionAcc(int i) {
			lock(this) {  // thread safe stuff
				return (double)pointRecognitionAcc[i];
			}
		}
		public void clearPointRecognition() {
			lock(this) {  // thread safe stuff
				pointRecognition.Clear();
			}
		}
		public void clearPointRecognitionSpeed() {
			lock(this) {  // thread safe stuff 
				pointRecognitionSpeed.Clear();
			}
		}
		public void clearPointRecognitionAngle() {
			lock(this) {  // thread safe stuff 
				pointRecognitionAngle.Clear();
			}
		}
		public void clearPointRecognitionAll() {
			lock(this) {  // thread safe stuff 
				pointRecognitionAll.Clear();
			}
		}
		// za dodajanje trenutne tocke pri IPolyline in IPolygon
		public Point getPoint() {
			lock(this) {  // thread safe stuff
				return tockaK;
			}
		}
		public void setPoint(Point p) {
			lock(this) {  // thread safe stuff
				tockaK = p;
			}
		}
		// dodaj barvo in debelino crte (oz. kocke) v stroke
		public void addColor(Color c) {
			lock(this) {  // thread safe stuff
				strokeColor = c;
			}
		}
		public void addWidth(int w) {
			lock(this) {  // thread safe stuff
				width = w;
			}
		}
		// stevilo tock v tr. stroku
		public int numberOfPoints() {
			lock(this) {  // thread safe stuff
				return oneStroke.Count;
			}
		}
		// stevilo tock zabelezenih glede prepoznavo
		public int numberOfPointsA() {
			lock(this) {  // thread safe stuff
				return pointRecognitionAngle.Count;
			}
		}
		// vrni tocko "i" v tr. stroku
		public Point returnElement(int i){
			lock(this) {  // thread safe stuff
				return ((Point)oneStroke[i]);
			}
		}
		// vrni cas v tocki "i"
		public double returnTimeOfElement(int i){
			lock(this) {  // thread safe stuff
				return ((double)time_intervals[i]);
			}
		}
		// vrni prepoznavo v tocki "i"
		public double returnRecognition(int i){
			lock(this) {  // thread safe stuff
				return ((double)pointRecognition[i]);
			}
		}
		// vrni barvo stroka
		public Color returnColor() {
			lock(this) {  // thread safe stuff
				return strokeColor;
			}
		}
		// vrni debelino stroka
		public int returnWidth() {
			lock(this) {  // thread safe stuff
				return width;
			}
		}
		/// <summary>
		/// Same effect as ChangeRecognition, done by remove then insert; the index must already
		/// exist.
		/// </summary>
		public void changeRecognition(int i, double newRecog) {
			lock(this) {  // thread safe stuff
				pointRecognition.RemoveAt(i);
				pointRecognition.Insert(i, newRecog); 
			}
		}
		/// <summary>
		/// Out-of-range indexes are silently ignored here, and only the point list shrinks; times
		/// and recognition scores keep their old length.
		/// </summary>
		public void removePoint(int index) {   // poskušal sem dodat novo metodo, preko indeksa ... 
			lock(this) {  // thread safe stuff
				if ((index >= 0) && (index < oneStroke.Count))  { 
					oneStroke.RemoveAt(index);
				}
			}
		}
		
		/// <summary>
		/// Resets the point and connection data, force items and simulator, but leaves colour,
		/// pointRecognitionAll, markedCornersL and the polyline helper point as they were.
		/// </summary>
		public void clearStroke() {
			lock(this) {  // thread safe stuff
				oneStroke.Clear();
				time_intervals.Clear();
				pointRecognition.Clear();
				pointRecognitionAngle.Clear();
				pointRecognitionSpeed.Clear();
				pointRecognitionAcc.Clear();
				pointForce.Clear();           ///inserted on 26.11.2008
                forceSim.clear(); ///inserted on 26.11.2008
				imenPovezav.Clear();
				inkiPovezav.Clear();
				vzporednePovezave.Clear();
				sosednjiStroki.Clear();
				width = 0;
				}
		}

		public void spremeniVrstoObjekta(bool vrsta) {
			lock(this) {  // thread safe stuff
				sklenjenObjekt = vrsta;
			}
		}
		public bool vrniVrsto() {
			lock(this) {  // thread safe stuff
				return sklenjenObjekt;
			}
		}
		/// METODE za risanje z ForceSimulatorjem
		public void addForceItem(ForceItem forItm) {   // posameznim točkam dodajam forceItem
			lock(this) {  // thread safe stuff
				pointForce.Add(forItm);
				forceSim.addItem(forItm);
			}
		}

		public void addForce(Force force) {  // globalna sila za vse forceitemse	(točke)
			lock(this) {  // thread safe stuff
				forceSim.addForce(force);
			}
		}
		public void addSpring(ForceItem fi1, ForceItem fi2, float coeff, float length) {  // spojevalne sile med posameznimi točkami forceItemsov
			lock(this) {  // thread safe stuff
				forceSim.addSpring(fi1, fi2, coeff, length);
			}
		}
		public void addSpeedlimit(float speed) {
			lock(this) {  // thread safe stuff
				forceSim.SpeedLimit = speed;
			}
		}

		/// <summary>
		/// Removes from the simulator first while the item can still be looked up by index, then
		/// drops it from the list.
		/// </summary>
		public void removeForceItem(int index) {  // !!!  vgl. v simulator.cs removeItem()
			lock(this) {  // thread safe stuff
				forceSim.removeItem((ForceItem)pointForce[index]);
				pointForce.RemoveAt(index);
			}
		}
		public void changePointForce(Point p, int index) {  // premika tipa drag in drop
			lock(this) {  // thread safe stuff
				((ForceItem)pointForce[index]).location[0] = p.X;
				((ForceItem)pointForce[index]).location[1] = p.Y;
			}
		}
		/// <summary>
		/// The first index gets the new location; every later index is replaced by a reference to
		/// that same item, so those points move together from then on.
		/// </summary>
		public void changePointsForces(Point p, ArrayList indeksi) {  // v slučaju želje po drugačni točki (m3.BEZIER.INIO)
			lock(this) {  // thread safe stuff
				int index = (int)indeksi[0];   // v indeksih je mnogo odvečnih (in med 1 in maxparam) vkjučenih indeksov, nam pa dejansko odgovarja le prvi indeks - v kolikor je predlog sprejet
				IEnumerator enumerator = indeksi.GetEnumerator();
				ForceItem item = (ForceItem)pointForce[index];

				((ForceItem)pointForce[index]).location[0] = p.X;
				((ForceItem)pointForce[index]).location[1] = p.Y;

				enumerator.MoveNext(); // prvi indeks je že uporabljen

				while (enumerator.MoveNext()) {
					removeForceItem((int)enumerator.Current);
					// Removing at Current and inserting at the same Current keeps the list length
					// unchanged. The item was taken before the removal, which shifts the list when
					// Current is below index.
					pointForce.Insert((int)enumerator.Current, item);
					forceSim.addItem(item);
				}
			}
		}
		public ForceItem returnForceItem(int index) {
			lock(this) {
				return (ForceItem)pointForce[index];
			}
		}
		public IEnumerator returnForceIEnumerator() {
			lock(this) {  // thread safe stuff
				return pointForce.GetEnumerator();
			}
		}
		public ForceSimulator returnForceSimulator() {
			lock(this) {  // thread safe stuff
				return forceSim;
			}
		}
		// teci simulator
		public void runForceSimulator(long timestep, int pen_width, System.Drawing.Graphics g) {   
			lock(this) {  // thread safe stuff
				System.Drawing.Pen p = new System.Drawing.Pen(Color.White, pen_width);   //	pero
				Recognizer2 rec = new Recognizer2();
				int da = Form1.razdaljaMedStikalisciTock;   //	pretpostavljamo, da bodo imele vse stroke enako razdaljo med stičišči tock

				forceSim.runSimulator(timestep);    // current straining force of points

				// Assumes pointForce has at least as many items as oneStroke. A single point has no
				// neighbour, so no branch below draws for it.
				for (int i = 0; i < oneStroke.Count; i++) {
					Point g_i = new Point((int)((ForceItem)pointForce[i]).location[0], (int)((ForceItem)pointForce[i]).location[1]);
					if (rec.pointDistance(g_i, (Point)oneStroke[i]) > 10) {     // spreminjamo tocko, samo če je resnično ustrezna sprememba 
						
						// risuj objekt, ce ze obstaja vec kot ena tocka

						if (i==0 && oneStroke.Count > 1) {   // PRVA TOCKA
							g.DrawEllipse(p, ((Point)oneStroke[i]).X - da/2, ((Point)oneStroke[i]).Y - da/2, da, da);
							g.DrawEllipse(p, ((Point)oneStroke[i+1]).X - da/2, ((Point)oneStroke[i+1]).Y - da/2, da, da);
							g.DrawLine(p, (Point)oneStroke[i], (Point)oneStroke[i+1]);
						} 
						else if (i>0 && i<(oneStroke.Count-1))
						{
							g.DrawEllipse(p, ((Point)oneStroke[i]).X - da/2, ((Point)oneStroke[i]).Y - da/2, da, da);
							g.DrawEllipse(p, ((Point)oneStroke[i-1]).X - da/2, ((Point)oneStroke[i-1]).Y - da/2, da, da);
							g.DrawEllipse(p, ((Point)oneStroke[i+1]).X - da/2, ((Point)oneStroke[i+1]).Y - da/2, da, da);
							g.DrawLine(p, (Point)oneStroke[i], (Point)oneStroke[i+1]);
							g.DrawLine(p, (Point)oneStroke[i-1], (Point)oneStroke[i]);
						}
						else if (i>0 && i==(oneStroke.Count-1))     // ZADNJA TOCKA
						{
							g.DrawEllipse(p, ((Point)oneStroke[i-1]).X - da/2, ((Point)oneStroke[i-1]).Y - da/2, da, da);
							g.DrawEllipse(p, ((Point)oneStroke[i]).X - da/2, ((Point)oneStroke[i]).Y - da/2, da, da);
							g.DrawLine(p, (Point)oneStroke[i-1], (Point)oneStroke[i]);
						}

						// changePoint re-enters the lock already held by this thread, which
						// Monitor allows.
						changePoint(g_i, i);
					}					
				}
				p.Dispose();
			}
		}
		
	}
}
