/*
 * Provides a Windows Forms canvas where freehand strokes are drawn and their corners are found
 * while the pen moves. Each point is scored from speed, angle and linearity values, and the
 * best-scoring points become corners. On release, curved stretches between corners are resampled
 * and smoothed by subdivision, straight strokes have their corners snapped by useTheForce, and a
 * round stroke whose ends meet is flagged as a circle. Finished strokes are kept in allSt, and
 * oneSt holds the stroke in progress. The drawing surface g and pen p are created by the first
 * paint through refreshScreenF and narisiObjekte1, and the mouse handlers draw with them, so
 * painting must come first. Static fields such as distance and subSampleSize are shared between
 * the handlers and the static subdivision method.
 */
namespace symmetry
{
        
	using System;
	using System.Collections;
	using System.ComponentModel;
	using System.Drawing;
	using System.Drawing.Drawing2D;
	using System.Windows.Forms;

	public partial class Test_data : System.Windows.Forms.Form
	{	
		/// <summary>
		/// Counts mouse presses and finished strokes, and is reset to 0 by menuItem8_Click and
		/// changeDisplay. While it is 0, each refresh method calls narisiObjekte1 instead of
		/// redrawing.
		/// </summary>
		private int objectDrawn;  
		/// <summary>
		/// Counts the points added to the current stroke. markSquare uses it as the upper bound
		/// when it redraws around an old marker, and mouse-up resets it.
		/// </summary>
		private int counter2=0;
		private bool mouseDown = false;
		/// <summary>
		/// presentR, brn, ugodnoS and ptR hold the single best point that markSquare tracks. The
		/// first call only records that point, and later calls move the marker when a higher score
		/// appears.
		/// </summary>
		private bool presentR = false;
		private int brn;
		private double ugodnoS;
		private Point ptR;
		public int squareIndex = 0;
		/// <summary>
		/// First point index that markSquareA searches from. After a corner at index i is found it
		/// becomes i + Cdist, so corners closer together than Cdist points are not marked.
		/// </summary>
		public int calcIndex = 0;
		/// <summary>
		/// Start index for the score loops in calcR. It is reset to 0 on mouse-up.
		/// </summary>
		public int bord = 0;
		private Point lastPoint = Point.Empty;
		/// <summary>
		/// Stroke being drawn. Mouse-up stores this object in allSt and then replaces the field
		/// with a new Stroke1, so the stored object stays in allSt.
		/// </summary>
		private Stroke1 oneSt = new Stroke1();
		/// <summary>
		/// Every finished stroke, in drawing order. Corner dragging, corner insertion and the
		/// point-search helpers all index into it.
		/// </summary>
		private Strokes1 allSt = new Strokes1();
		private ArrayList diffCorner1 = new ArrayList();
		private ArrayList diffCorner2 = new ArrayList();
		private int indexOfCorner=0;
		private Point p1, p2;
		ArrayList l1 = new ArrayList();
		ArrayList rectangle1 = new ArrayList();
		ArrayList rectangle2 = new ArrayList();
		Recognizer r = new Recognizer();
		/// <summary>
		/// Measures the time between mouse moves. The durations are summed into timer, so each
		/// point is stamped with the time elapsed since the press.
		/// </summary>
		HiPerfTimer clock1 = new HiPerfTimer();
		HiPerfTimer clock2 = new HiPerfTimer();
		private double timer = 0;

		/// <summary>
		/// Scroll values from the previous scroll event. Each scroll moves panel1 by the difference
		/// between the new and the previous value.
		/// </summary>
		private int LastScroll_V = 0;  
		private int LastScroll_H = 0;
		private SetAttributes saT = new SetAttributes();

		/// <summary>
		/// Created once from panel1 in narisiObjekte1 and shared by every drawing method. The
		/// methods change p's colour and width and set them back to black and 2 afterwards.
		/// </summary>
		Graphics g;
		Pen p,pG;

		/// <summary>
		/// Corner threshold, set to trackBar1.Value * 0.05. The track bar range 0–20 gives 0 to
		/// 1.0, and the default 15 gives 0.75. It stays 0 until the first refresh or scroll.
		/// </summary>
		private double Cprob;
		/// <summary>
		/// Minimum gap in points between corners found by markSquareA, copied from trackBar2 (1–30,
		/// default 15).
		/// </summary>
		private int Cdist;
		/// <summary>
		/// Corner being dragged with the right button, found at indexSq in the corner list of
		/// stroke indexAll. rightButtonDown is true while the drag lasts.
		/// </summary>
		private static Point rightButtonDownPoint;

		/// <summary>
		/// Merge distance in pixels, edited through textBox1. useTheForce joins corners closer than
		/// this and aligns coordinates that differ by less than this. findCircle and mergeCorners
		/// also use it.
		/// </summary>
		public static double distance = 30;
		/// <summary>
		/// Spacing, in stroke points, of the samples taken from a curved stretch before it is
		/// smoothed.
		/// </summary>
		public static int subdivisionDistance = 14;
		/// <summary>
		/// Window size for subdivision. Mouse-up rewrites it before each call, so subdivision
		/// always reads the value set for the current stroke or segment.
		/// </summary>
		public static int subSampleSize = 3;
		public static ArrayList blazList = new ArrayList();
		/// <summary>
		/// When true, the parameterless refreshScreen draws the corner polylines without the green
		/// corner squares. Mouse-up sets it back to false.
		/// </summary>
		public static bool drawShape = false;
		
		/// <summary>
		/// Largest mean deviation from the mean radius, in pixels, that findCircle still accepts as
		/// a circle.
		/// </summary>
		public static int circleLimit = 6;
		/// <summary>
		/// A linearity value above this between two corners makes returnMaxRec treat that stretch
		/// as curved.
		/// </summary>
		public static int curveLimit = 10;

		private static bool rightButtonDown = false;
		/// <summary>
		/// indexAll and indexSq are -1 until a right-button press lands within 10 px of a corner.
		/// </summary>
		private static int indexAll = -1;
		private static int indexSq = -1;

		/// <summary>
		/// Set by the Add corner button. The next left press inserts a corner instead of starting a
		/// stroke, and the flag is cleared whether or not a corner was added.
		/// </summary>
		private static bool addCornerButton = false;
	
		public static float omejitevHitrosti = 0.001f;
		public static long casovniKorak = 100;
		public static float gKonstanta = -1; //pospešek gravitacije
		public static int smerGravSile = 90; //v stopinjah
		public static float silaCirculalWall = 15f;
		public static float radijCirculalWall = 5f;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem menuItem8;
		private System.Windows.Forms.MenuItem menuItem4;
		private System.Windows.Forms.MenuItem menuItem9;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.TrackBar trackBar2;
		private System.Windows.Forms.TrackBar trackBar1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.VScrollBar vScrollBar1;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.StatusBar statusBar1;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.HScrollBar hScrollBar1;
		private System.Windows.Forms.CheckBox checkBox1;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox textBox1;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Button button2;
		private System.Windows.Forms.CheckBox checkBox2;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.RadioButton radioButton1;
		private System.Windows.Forms.RadioButton radioButton2;
		private System.Windows.Forms.RadioButton radioButton3;
		private System.Windows.Forms.RadioButton radioButton4;

		public static int pen_width = 2;

		/// <summary>
		/// Grid length in pixels to which useTheForce rounds the length between neighbouring
		/// corners.
		/// </summary>
		public static int forceDistance = 40;

		private System.ComponentModel.IContainer components = null;

		public Test_data()
		{
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// panel1 is 5000×5000 and scrolling moves the panel itself. The scroll bar maxima (4800
		/// vertical, 4700 horizontal) bound how far it can be moved. Both track bars start at 15,
		/// and the Clear button shares menuItem8_Click with File &gt; New.
		/// </summary>
		private void InitializeComponent()
		{
			this.panel1 = new System.Windows.Forms.Panel();
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.menuItem8 = new System.Windows.Forms.MenuItem();
			this.menuItem9 = new System.Windows.Forms.MenuItem();
			this.menuItem4 = new System.Windows.Forms.MenuItem();
			this.button1 = new System.Windows.Forms.Button();
			this.trackBar1 = new System.Windows.Forms.TrackBar();
			this.trackBar2 = new System.Windows.Forms.TrackBar();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.vScrollBar1 = new System.Windows.Forms.VScrollBar();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.label5 = new System.Windows.Forms.Label();
			this.checkBox2 = new System.Windows.Forms.CheckBox();
			this.button2 = new System.Windows.Forms.Button();
			this.label4 = new System.Windows.Forms.Label();
			this.textBox1 = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.checkBox1 = new System.Windows.Forms.CheckBox();
			this.radioButton4 = new System.Windows.Forms.RadioButton();
			this.radioButton1 = new System.Windows.Forms.RadioButton();
			this.radioButton2 = new System.Windows.Forms.RadioButton();
			this.radioButton3 = new System.Windows.Forms.RadioButton();
			this.statusBar1 = new System.Windows.Forms.StatusBar();
			this.panel3 = new System.Windows.Forms.Panel();
			this.hScrollBar1 = new System.Windows.Forms.HScrollBar();
			((System.ComponentModel.ISupportInitialize)(this.trackBar1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBar2)).BeginInit();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.panel1.Location = new System.Drawing.Point(16, 144);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(5000, 5000);
			this.panel1.TabIndex = 15;
			this.panel1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panel1_MouseUp);
			this.panel1.Paint += new System.Windows.Forms.PaintEventHandler(this.panel1_Paint);
			this.panel1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.panel1_MouseMove);
			this.panel1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panel1_MouseDown);
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.menuItem1});
			// 
			// menuItem1
			// 
			this.menuItem1.Index = 0;
			this.menuItem1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.menuItem8,
																					  this.menuItem9,
																					  this.menuItem4});
			this.menuItem1.Text = "File";
			this.menuItem1.Popup += new System.EventHandler(this.menuItem1_Popup);
			// 
			// menuItem8
			// 
			this.menuItem8.Index = 0;
			this.menuItem8.Text = "New";
			this.menuItem8.Click += new System.EventHandler(this.menuItem8_Click);
			// 
			// menuItem9
			// 
			this.menuItem9.Index = 1;
			this.menuItem9.Text = "-";
			// 
			// menuItem4
			// 
			this.menuItem4.Index = 2;
			this.menuItem4.Text = "Exit";
			this.menuItem4.Click += new System.EventHandler(this.menuItem4_Click);
			// 
			// button1
			// 
			this.button1.Location = new System.Drawing.Point(24, 88);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(80, 24);
			this.button1.TabIndex = 4;
			this.button1.Text = "Clear";
			this.button1.Click += new System.EventHandler(this.menuItem8_Click);
			// 
			// trackBar1
			// 
			this.trackBar1.Location = new System.Drawing.Point(8, 16);
			this.trackBar1.Maximum = 20;
			this.trackBar1.Name = "trackBar1";
			this.trackBar1.Size = new System.Drawing.Size(144, 42);
			this.trackBar1.TabIndex = 6;
			this.trackBar1.Value = 15;
			this.trackBar1.Scroll += new System.EventHandler(this.track_bar1_scroll);
			// 
			// trackBar2
			// 
			this.trackBar2.Location = new System.Drawing.Point(288, 8);
			this.trackBar2.Maximum = 30;
			this.trackBar2.Minimum = 1;
			this.trackBar2.Name = "trackBar2";
			this.trackBar2.Size = new System.Drawing.Size(144, 42);
			this.trackBar2.TabIndex = 7;
			this.trackBar2.Value = 15;
			this.trackBar2.Visible = false;
			this.trackBar2.Scroll += new System.EventHandler(this.track_bar2_scroll);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(296, 48);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(152, 16);
			this.label1.TabIndex = 8;
			this.label1.Text = "Distance between corners";
			this.label1.Visible = false;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(40, 56);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(96, 16);
			this.label2.TabIndex = 9;
			this.label2.Text = "Corner sensitivity";
			// 
			// vScrollBar1
			// 
			this.vScrollBar1.Anchor = (System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.vScrollBar1.LargeChange = 200;
			this.vScrollBar1.Location = new System.Drawing.Point(592, 140);
			this.vScrollBar1.Maximum = 4800;
			this.vScrollBar1.Name = "vScrollBar1";
			this.vScrollBar1.Size = new System.Drawing.Size(16, 289);
			this.vScrollBar1.SmallChange = 100;
			this.vScrollBar1.TabIndex = 11;
			this.vScrollBar1.Scroll += new System.Windows.Forms.ScrollEventHandler(this.vScrollBar1_scroll);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.label5,
																					this.checkBox2,
																					this.button2,
																					this.label4,
																					this.textBox1,
																					this.label3,
																					this.checkBox1,
																					this.radioButton4,
																					this.label2,
																					this.trackBar2,
																					this.label1,
																					this.trackBar1,
																					this.radioButton1,
																					this.radioButton2,
																					this.radioButton3,
																					this.button1});
			this.groupBox1.Location = new System.Drawing.Point(0, 0);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(5000, 128);
			this.groupBox1.TabIndex = 12;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Izbira parametrov";
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(208, 52);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(48, 16);
			this.label5.TabIndex = 16;
			this.label5.Text = "show corner";
			// 
			// checkBox2
			// 
			this.checkBox2.Checked = true;
			this.checkBox2.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBox2.Location = new System.Drawing.Point(184, 48);
			this.checkBox2.Name = "checkBox2";
			this.checkBox2.Size = new System.Drawing.Size(16, 24);
			this.checkBox2.TabIndex = 15;
			this.checkBox2.Text = "checkBox2";
			this.checkBox2.CheckedChanged += new System.EventHandler(this.show_corners_click);
			// 
			// button2
			// 
			this.button2.Location = new System.Drawing.Point(544, 72);
			this.button2.Name = "button2";
			this.button2.Size = new System.Drawing.Size(48, 40);
			this.button2.TabIndex = 14;
			this.button2.Text = "Add corner";
			this.button2.Visible = false;
			this.button2.Click += new System.EventHandler(this.add_corner_click);
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(520, 40);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(88, 16);
			this.label4.TabIndex = 13;
			this.label4.Text = "merge distance";
			this.label4.Visible = false;
			// 
			// textBox1
			// 
			this.textBox1.Location = new System.Drawing.Point(464, 40);
			this.textBox1.Name = "textBox1";
			this.textBox1.Size = new System.Drawing.Size(48, 20);
			this.textBox1.TabIndex = 12;
			this.textBox1.Text = "30";
			this.textBox1.Visible = false;
			this.textBox1.KeyUp += new System.Windows.Forms.KeyEventHandler(this.text_box_press);
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(208, 24);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(48, 16);
			this.label3.TabIndex = 11;
			this.label3.Text = "animate";
			// 
			// checkBox1
			// 
			this.checkBox1.Location = new System.Drawing.Point(184, 24);
			this.checkBox1.Name = "checkBox1";
			this.checkBox1.Size = new System.Drawing.Size(16, 16);
			this.checkBox1.TabIndex = 10;
			this.checkBox1.Text = "checkBox1";
			this.checkBox1.CheckedChanged += new System.EventHandler(this.conect_corners_click);
			// 
			// radioButton4
			// 
			this.radioButton4.Location = new System.Drawing.Point(256, 88);
			this.radioButton4.Name = "radioButton4";
			this.radioButton4.Size = new System.Drawing.Size(88, 24);
			this.radioButton4.TabIndex = 5;
			this.radioButton4.Text = "Show all";
			this.radioButton4.Visible = false;
			// 
			// radioButton1
			// 
			this.radioButton1.Location = new System.Drawing.Point(328, 88);
			this.radioButton1.Name = "radioButton1";
			this.radioButton1.Size = new System.Drawing.Size(80, 24);
			this.radioButton1.TabIndex = 1;
			this.radioButton1.Text = "Coloring";
			this.radioButton1.Visible = false;
			// 
			// radioButton2
			// 
			this.radioButton2.Location = new System.Drawing.Point(432, 88);
			this.radioButton2.Name = "radioButton2";
			this.radioButton2.Size = new System.Drawing.Size(80, 24);
			this.radioButton2.TabIndex = 2;
			this.radioButton2.Text = "Coloring 2";
			this.radioButton2.Visible = false;
			// 
			// radioButton3
			// 
			this.radioButton3.Location = new System.Drawing.Point(160, 88);
			this.radioButton3.Name = "radioButton3";
			this.radioButton3.Size = new System.Drawing.Size(90, 24);
			this.radioButton3.TabIndex = 3;
			this.radioButton3.Text = "Show corner";
			this.radioButton3.Visible = false;
			// 
			// statusBar1
			// 
			this.statusBar1.Location = new System.Drawing.Point(0, 445);
			this.statusBar1.Name = "statusBar1";
			this.statusBar1.Size = new System.Drawing.Size(608, 16);
			this.statusBar1.TabIndex = 13;
			this.statusBar1.Text = "statusBar1";
			// 
			// panel3
			// 
			this.panel3.Anchor = (System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.panel3.BackColor = System.Drawing.Color.Silver;
			this.panel3.Location = new System.Drawing.Point(16, 429);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(592, 16);
			this.panel3.TabIndex = 14;
			// 
			// hScrollBar1
			// 
			this.hScrollBar1.Anchor = (System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.hScrollBar1.BackColor = System.Drawing.Color.White;
			this.hScrollBar1.LargeChange = 200;
			this.hScrollBar1.Location = new System.Drawing.Point(16, 429);
			this.hScrollBar1.Maximum = 4700;
			this.hScrollBar1.Name = "hScrollBar1";
			this.hScrollBar1.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.hScrollBar1.Size = new System.Drawing.Size(577, 15);
			this.hScrollBar1.SmallChange = 100;
			this.hScrollBar1.TabIndex = 12;
			this.hScrollBar1.Scroll += new System.Windows.Forms.ScrollEventHandler(this.hScrollBar1_scroll);
			// 
			// Test_data
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(608, 461);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.hScrollBar1,
																		  this.panel3,
																		  this.statusBar1,
																		  this.groupBox1,
																		  this.vScrollBar1,
																		  this.panel1});
			this.Menu = this.mainMenu1;
			this.Name = "Test_data";
			((System.ComponentModel.ISupportInitialize)(this.trackBar1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBar2)).EndInit();
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion


		/// <summary>
		/// Every repaint redraws all strokes. The first paint also creates g and p, because
		/// objectDrawn is still 0 at that point.
		/// </summary>
		private void panel1_Paint(object sender, PaintEventArgs e)
		{
			this.refreshScreenF();
		}

		/// <summary>
		/// Creates the shared graphics object and the round-capped black pen of width 2 on the
		/// first call only. Later calls do nothing because g is already set.
		/// </summary>
		private void narisiObjekte1()
		{
			if(g==null)
			{
				g = panel1.CreateGraphics();
				p = new Pen(Color.FromName("Black"));
				p.Width = 2;
				p.EndCap = LineCap.Round;
				p.LineJoin = LineJoin.Round;
				this.Controls.Add(this.panel1);
			}
		}
		
		/// <summary>
		/// A right press with checkBox1 checked starts a corner drag. An armed Add corner press
		/// inserts a corner. Any other press starts a new stroke.
		/// </summary>
		private void panel1_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Checks every corner of every stroke and does not stop early, so when several corners
			// lie within 10 px, the last one found is dragged.
			if(e.Button == MouseButtons.Right && checkBox1.Checked)
			{
				double st;
				Point tP;
				tP = new Point(e.X, e.Y);
				Stroke1 s2;
				for(int i=0; i<allSt.numberOfStrokes(); i++)
				{
					s2 = allSt.returnStrokeObject(i);
					for(int j=0; j<s2.markedCornersL.Count; j++)
					{
						st = pointDistance((Point)s2.markedCornersL[j], tP);
						// Radius of 10 px for picking a corner. Example: a press at (105,100)
						// picks a corner at (100,100), which is 5 px away.
						if(st<10.0)
						{
							rightButtonDownPoint = (Point)s2.markedCornersL[j];
							rightButtonDown = true;
							indexAll = i;
							indexSq = j;
						}
					}
				}
				return;
			}
			// Finds the stroke point nearest the press, across all strokes. The search only
			// accepts points closer than 1000 px.
			if(addCornerButton)
			{
				int change;
				int ii=-1;
				int jj=-1;
				int cornerIndex=-1;
				int rresult;
				double lastDistance=0;
				double lastDistance2=0;
				double medDistance;

				Stroke1 st1;
				Point tP;
				Point tP1;
				tP1 = new Point(e.X, e.Y);
				tP= tP1;
				// lastDistance starts at 1000 so the first point checked becomes the first
				// candidate.
				lastDistance=1000.0;
				for(int k=0; k<allSt.numberOfStrokes(); k++)
				{
					st1 = allSt.returnStrokeObject(k);
					for(int l=0; l<st1.numberOfPoints(); l++)
					{
						medDistance = pointDistance(st1.returnElement(l), tP1);
						if(medDistance<lastDistance)
						{
							lastDistance = medDistance;
							ii=l;
							jj=k;
							tP = st1.returnElement(l);
						}
					}
				}
				
				
				// A corner is added only if the press is within 10 px of a drawn point. The
				// snapped point tP is what gets inserted, not the raw press position.
				if(lastDistance<10)
				{
					st1 = allSt.returnStrokeObject(jj);
					change=1;
					lastDistance2=1000.0;
					for(int ll=0; ll<st1.markedCornersL.Count; ll++)
					{
						medDistance = pointDistance((Point)st1.markedCornersL[ll], tP);
						// When an existing corner is already within 10 px of the snapped point,
						// nothing is inserted. Otherwise the nearest corner is remembered as the
						// neighbour for the insertion.
						if(medDistance<10)
						{
							change=0;
							break;
						}
						else
						{
							if(medDistance<lastDistance2)
							{
								lastDistance2 = medDistance;
								cornerIndex = ll;
							}
						}
					}
					// The neighbour must also be a point of the stroke, so its index can be found.
					// That index gives the time used to decide on which side to insert.
					if(change==1 && returnPointIndexS(st1, (Point)st1.markedCornersL[cornerIndex]) != -1 )
					{
						rresult= returnPointIndexS(st1, (Point)st1.markedCornersL[cornerIndex]);
						// Insertion follows drawing order. If the new point was drawn after the
						// nearest corner, it goes after that corner, otherwise before it. Example:
						// the new point at time 0.8 and the corner at time 0.5 puts it just after
						// the corner.
						if(st1.returnTimeOfElement(ii) > st1.returnTimeOfElement(rresult))
						{
							cornerIndex++;
						}
						st1.markedCornersL.Insert(cornerIndex, tP);
						p.Color = Color.Red;
						g.DrawRectangle(p, tP1.X-5, tP1.Y-5, 10, 10);
					}
				}
				addCornerButton = false;
				return;
			}
			// Starts a stroke by resetting the elapsed time and starting clock1. Mouse-move only
			// records points while mouseDown is true.
			mouseDown = true;
			objectDrawn++;
			timer = 0;
			clock1.Start();		
		}

		/// <summary>
		/// While drawing, each point goes into the stroke with its time, the scores are computed
		/// again and markSquareA marks the corners found so far. While a corner is dragged with
		/// the right button, the corner follows the pointer.
		/// </summary>
		private void panel1_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(mouseDown)
			{
				Point pt = new Point(e.X, e.Y);
				clock1.Stop();
				// Adds the time since the previous move to the running total and restarts the
				// clock, so each point's time is measured from the press.
				timer += clock1.Duration;
				clock1.Start();
				oneSt.addPoint(pt, timer);
				counter2++;
				if(oneSt.numberOfPoints() > 1)
				{
					g.DrawLine(p, oneSt.returnElement(oneSt.numberOfPoints()-2), pt);
				}
				// All per-point values are cleared and computed again for the whole stroke on
				// every move, then calcR and markSquareA run on the new values.
				oneSt.clearPointRecognition();
				oneSt.clearPointRecognitionAngle();
				oneSt.clearPointRecognitionSpeed();
				r.getSpeed(oneSt, 3);
				r.getAngle(oneSt, 2);
				r.getLinearity(oneSt, 15);
				calcR(oneSt);
				markSquareA(2);
			}
			else if(rightButtonDown)
			{
				// Moves the dragged corner to the pointer and repaints everything, so the
				// connected polylines follow the drag.
				rightButtonDownPoint = new Point(e.X, e.Y);
				allSt.returnStrokeObject(indexAll).markedCornersL[indexSq] = rightButtonDownPoint;
				refreshScreenF();
			}
		}

		/// <summary>
		/// On release, the stroke is stored and its corners are refined. Strokes marked only at
		/// their ends are checked as a whole for curvature. Otherwise each pair of neighbouring
		/// corners is checked. Curved parts get smoothed sample points, and if no part is curved
		/// the corners are snapped by useTheForce.
		/// </summary>
		private void panel1_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			Point intP, intP20;
			Stroke1 s2= new Stroke1();
			Stroke1 s3= new Stroke1();
			Stroke1 s4 = new Stroke1();
			int curveBend=0;
			int cornerIndex;
			int tempI;
			int imamoVse=1;
			
			int toCopyIndex;
			int indexZ;
			int stevilo;
			int indexK;
			int masterIndex;
			int copyBackIndex;

			// Runs only for a left-button stroke with at least one point. This also guarantees the
			// point count is not zero for addFirstLastSquare and findCircle.
			if(mouseDown==true && oneSt.numberOfPoints()>0)
			{
				objectDrawn++;
				
				oneSt.addWidth(2);
				oneSt.addColor(p.Color);
				allSt.addStroke(oneSt);
				// Adds the first and last points as corners, so the corner list always has at
				// least two entries. A count of exactly 2 therefore means markSquareA marked no
				// corner while drawing.
				this.addFirstLastSquare();

				// s2 collects the corners that match a point of any stored stroke. Each takes the
				// oneSt point, with its time, at the index returnPointIndex reports. That index is
				// the last match over all strokes.
				for(int sqr=0; sqr < oneSt.markedCornersL.Count; sqr++)
				{
					if(findPoint((Point)oneSt.markedCornersL[sqr])==true)
					{
						toCopyIndex = returnPointIndex((Point)oneSt.markedCornersL[sqr]);
						s2.addPoint(oneSt.returnElement(toCopyIndex), oneSt.returnTimeOfElement(toCopyIndex));
					}
				}
				// Clears the combined scores and recomputes the per-point values for the finished
				// stroke. The combined scores are rebuilt further down.
				oneSt.clearPointRecognitionAll();
				oneSt.clearPointRecognition();
				oneSt.clearPointRecognitionAngle();
				oneSt.clearPointRecognitionSpeed();
	
				r.getSpeed(oneSt, 3);
				r.getAngle(oneSt,2);
	
				r.getLinearity(oneSt, 15);

				// Both branches copy the current corners into tempMCL before changing them, so
				// refreshScreenStroke can later erase their old markers.
				if(oneSt.markedCornersL.Count == 2)
				{
					for(masterIndex=0; masterIndex<oneSt.markedCornersL.Count; masterIndex++ )
					{
						oneSt.tempMCL.Add((Point)oneSt.markedCornersL[masterIndex]);
					}
					imamoVse=0;
					// The whole stroke is checked for curvature. If it is curved, the corners are
					// replaced by a sample every subdivisionDistance points plus the last point.
					if(this.returnMaxRec(oneSt, 0, (oneSt.numberOfPoints()-1) ) )
					{
						oneSt.markedCornersL.Clear();
						indexZ=0;
						while(indexZ<oneSt.numberOfPoints() )
						{
							oneSt.markedCornersL.Add(oneSt.returnElement(indexZ));
							indexZ+=subdivisionDistance;
						}
						oneSt.markedCornersL.Add(oneSt.returnElement(oneSt.numberOfPoints()-1));
						// Example with subdivisionDistance 14 and 100 points: samples at 0, 14 …
						// 98 plus point 99 give 9 corners. The remainder is 2, which is below 14/4
						// = 3, so sample 98 is removed as too close to 99, and subSampleSize
						// becomes 8.
						curveBend = oneSt.numberOfPoints()%subdivisionDistance;
						if(curveBend < subdivisionDistance/4)
						{
							cornerIndex = oneSt.markedCornersL.Count;
							if(curveBend != 0)
							{
								oneSt.markedCornersL.RemoveAt(cornerIndex-2);
							}
							// With 110 points the remainder is 12, so nothing is removed and
							// subSampleSize is 110/14 + 2 = 9, equal to the 9 corners. In both
							// examples the whole sample list forms one subdivision window.
							subSampleSize = oneSt.numberOfPoints()/subdivisionDistance + 1;
						}
						else
						{
							subSampleSize = oneSt.numberOfPoints()/subdivisionDistance + 2;
						}
						// The guard matters because subdivision runs no window and leaves an empty
						// corner list when there are fewer corners than subSampleSize.
						if(oneSt.markedCornersL.Count >= subSampleSize)
						{
							oneSt = subdivision(oneSt,3);
						}
					}
				}
				else
				{
					// s4 is the corner list being built. Smoothed points for each curved segment
					// are inserted into it, and at the end it is copied back into oneSt.
					s4.markedCornersL.Clear();
					for(toCopyIndex=0; toCopyIndex<oneSt.markedCornersL.Count; toCopyIndex++)
					{
						oneSt.tempMCL.Add((Point)oneSt.markedCornersL[toCopyIndex]);
						s4.markedCornersL.Add((Point)oneSt.markedCornersL[toCopyIndex]);
					}
				
					for(stevilo=0; stevilo<oneSt.markedCornersL.Count-1; stevilo++)
					{
						intP20 = (Point)oneSt.markedCornersL[stevilo];
						intP = (Point)oneSt.markedCornersL[stevilo+1];
						// returnPointIndexS gives the last index at which the corner occurs in the
						// stroke, or -1 if it does not occur.
						indexZ = returnPointIndexS(oneSt, intP20);
						indexK = returnPointIndexS(oneSt, intP);
						Console.WriteLine("indexZ:{0}, indexK:{1},stevilo tock: {2}", indexZ, indexK, oneSt.numberOfPoints());
						if(indexZ == -1 || indexK == -1)
						{
							Console.WriteLine("tocke p1: {0},{1} in p2: {2},{3}", intP20.X, intP20.Y, intP.X, intP.Y);
						}
						// Segments between consecutive corners are handled independently. Any
						// curved segment clears imamoVse, so useTheForce is skipped for the whole
						// stroke.
						if(indexZ < oneSt.numberOfPoints() && indexK < oneSt.numberOfPoints() && returnMaxRec(oneSt, indexZ, indexK) ==true)
						{
							imamoVse=0;
							Console.WriteLine("Imamo krivuljo med tockama {0} in {1}",indexZ, indexK);
							s3.markedCornersL.Clear();
							for(tempI=indexZ; tempI<=indexK; tempI+=subdivisionDistance)
							{
								s3.markedCornersL.Add(oneSt.returnElement(tempI));
							}
							// The last sample taken is indexK only when indexK lay exactly on the
							// sampling grid. In that case the end point is not appended again.
							if(tempI-subdivisionDistance!=indexK)
							{
								s3.markedCornersL.Add(oneSt.returnElement(indexK));
							}
							// Setting subSampleSize to the sample count makes the whole segment a
							// single subdivision window, so the check below always passes.
							subSampleSize = s3.markedCornersL.Count;
							{
								if(s3.markedCornersL.Count >= subSampleSize)
								{
									s3 = subdivision(s3,3);
								}
							}
							// If s3's first point equals a corner in s4, the interior smoothed
							// points go in right after that corner. The end point is excluded. If
							// no corner matches, nothing is inserted.
							for(cornerIndex=0; cornerIndex<s4.markedCornersL.Count; cornerIndex++)
							{
								if( (Point)s3.markedCornersL[0] == (Point)s4.markedCornersL[cornerIndex])
								{
									for(tempI=1; tempI<s3.markedCornersL.Count-1; tempI++)
									{
										s4.markedCornersL.Insert(cornerIndex+tempI, ( (Point)s3.markedCornersL[tempI] )    );
									}
									break;
								}
							}
						}
					}
					// The original corners, plus any inserted smoothing points, replace oneSt's
					// corner list.
					oneSt.markedCornersL.Clear();
					for(copyBackIndex=0; copyBackIndex<s4.markedCornersL.Count; copyBackIndex++)
					{
						oneSt.markedCornersL.Add( (Point)s4.markedCornersL[copyBackIndex] );
					}
					// Only for strokes with no curved segment. The snapped points from s2
					// overwrite the corners in the same positions, and any extra points are
					// appended.
					if(imamoVse==1)
					{
						s2 = this.useTheForce(s2);
						for(cornerIndex=0; cornerIndex<s2.numberOfPoints(); cornerIndex++)
						{
							if(cornerIndex < oneSt.markedCornersL.Count)
							{
								oneSt.markedCornersL[cornerIndex] = s2.returnElement(cornerIndex);
							}
							else
							{
								oneSt.markedCornersL.Add(s2.returnElement(cornerIndex));
							}
						}
					}
				}
 
				// The circle test runs after the corners are final, because it compares the first
				// and last corners. refreshScreenStroke then draws the result.
				oneSt = this.findCircle(oneSt);	
				this.refreshScreenStroke(oneSt);	
				drawShape = false;

				double max = 0;
				double speedMax = 0;
				
				for(int j=0; j<oneSt.numberOfPoints(); j++)
				{
					if(oneSt.returnRecognitionSpeed(j) > speedMax)
					{
						speedMax = oneSt.returnRecognitionSpeed(j) ;
					}
					if(oneSt.returnRecognition(j) > max)
					{
						max = oneSt.returnRecognition(j);
					}
				}

				double dLinearity;
				double dAngle;
				double dSpeed;

				// Rebuilds one combined score per point: the mean of normalised linearity, an
				// angle term and inverse speed. Sentinel values (-2 for linearity, -1 for angle
				// and speed) contribute 0.
				for(int j=0; j<oneSt.numberOfPoints(); j++)
				{
					if(oneSt.returnRecognition(j) != -2)
					{
						dLinearity = oneSt.returnRecognition(j)/(max);
					}
					else
					{
						dLinearity = 0;
					}
				
					if(oneSt.returnRecognitionAngle(j) != -1)
					{
						if(oneSt.returnRecognitionAngle(j) <= 90)
						{
							// Unlike calcR, angles up to 90 scale linearly here. Example: 45 gives
							// 0.5 and 135 gives 1 - 45/90 = 0.5.
							dAngle = oneSt.returnRecognitionAngle(j)/90;
						}
						else
						{
							dAngle = 1-( ( oneSt.returnRecognitionAngle(j)-90 ) /90);
						}
					}
					else
					{
						dAngle = 0;
					}
			
					if(oneSt.returnRecognitionSpeed(j) != -1)
					{
						dSpeed = ( 1 - ( oneSt.returnRecognitionSpeed(j) / speedMax )  );
					}
					else
					{
						dSpeed = 0;
					}
					oneSt.addRecognitionAll( (dLinearity+dSpeed+dAngle)/3);
				}
				// Draws the stroke 8 px wide, coloured by score, when radioButton1 is checked.
				// Scores outside 0..1 are drawn white.
				p.Width = 8;
				if(radioButton1.Checked)
				{
					for(int j=1; j<oneSt.numberOfPoints(); j++)
					{
						lastPoint = oneSt.returnElement(j-1);
						if(oneSt.returnRecognitionAll(j)>=0 && oneSt.returnRecognitionAll(j)<=1)
						{
							p.Color = this.returnColor(oneSt.returnRecognitionAll(j));
						}
						else
						{
							p.Color = Color.White;
							Console.WriteLine("Vrednost tocke {0} ni na intervalu (0,1)!!!", oneSt.returnRecognitionAll(j));
						}
						intP = oneSt.returnElement(j);
						g.DrawLine(p, lastPoint, intP);
					}
				}
			}	

			// Per-stroke state is reset on every release, including after a right-button drag or a
			// corner insertion.
			mouseDown=false;
			counter2=0;
			presentR=false;
			brn = -1;
			oneSt = new Stroke1();
			squareIndex = 0;
			calcIndex = 0;
			bord = 0;
			p.Width = 2;
			// Ends a corner drag. The position already set during mouse-move is written to the
			// stroke's corner list.
			if(rightButtonDown == true)
			{
				rightButtonDown = false;
				Stroke1 s1 = allSt.returnStrokeObject(indexAll);
				s1.markedCornersL[indexSq] = rightButtonDownPoint;
			}
		}

		/// <summary>
		/// Maps a score in 0..1 to a colour through logistic curves centred at 0.4, 0.5, 0.6 and
		/// 0.75, each with slope 10. Each curve's result, below 1, is scaled by 256.
		/// </summary>
		private Color returnColor(double dC)
		{
			Color output;
			double helpG;
			double red=0;
			double green=0;
			double blue=0;

			helpG = 1/(1+ Math.Exp( -10*(dC - 0.6)) );
			blue = helpG;

			helpG = 1/(1+ Math.Exp(10*(dC - 0.5)) );
			green = helpG;

			helpG = 1/(1+ Math.Exp(10*(dC - 0.4)) );
			red = helpG;

			helpG = 1/(1+ Math.Exp(-10*(dC - 0.75)) );
			red = 1 - Math.Pow(red, 2) - helpG;

			green = green*256;
			red = red*256;
			blue = blue*256;

			// The arguments go in the order green, red, blue. Example: dC 0.6 gives green 68, red
			// 205 and blue 128, so the call is FromArgb(68, 205, 128).
			output = Color.FromArgb( (int)green , (int)red , (int)blue);

			return output;
		}

		private void menuItem1_Popup(object sender, System.EventArgs e)
		{
			lastPoint = Point.Empty;
		}

		/// <summary>
		/// Clears the canvas and all strokes. Resetting objectDrawn to 0 means the next refresh
		/// draws nothing until a new stroke starts.
		/// </summary>
		private void menuItem8_Click(object sender, System.EventArgs e)
		{
			g.Clear(Color.White);
			p.Width = 2;
			allSt.clearStrokes();
			allSt = new Strokes1();
			oneSt = new Stroke1();
			objectDrawn = 0;
		}

		private void menuItem7_Click(object sender, System.EventArgs e)
		{
			changeDisplay();
		}

		/// <summary>
		/// Cycles indexOfCorner through 0, 1, 2 and resets the pen and the current stroke.
		/// </summary>
		public void changeDisplay()
		{
			if(indexOfCorner<2)
				indexOfCorner++;
			else
				indexOfCorner=0;
			p.Color = Color.FromName("Black");
			p.Width = 2;
			oneSt = new Stroke1();
			objectDrawn = 0;
		}

		private void menuItem4_Click(object sender, System.EventArgs e)
		{
			Form.ActiveForm.Close();
		}

	
		/// <summary>
		/// Returns the point of the current stroke with the greatest distancToPoint from a new
		/// Line. If no point gives more than 0, the previous p1 is returned.
		/// </summary>
		private Point whereIsCorner()
		{
			int i;
			int maxDist=0;
			Line l = new Line();
			maxDist=0;
			for(i=0; i<oneSt.numberOfPoints(); i++)
			{
				if(l.distancToPoint(oneSt.returnElement(i))>maxDist)
				{
					maxDist = l.distancToPoint(oneSt.returnElement(i));
					p1 = oneSt.returnElement(i);
				}
			}
			return p1;
		}

		public Recognizer returnRecognizer()
		{
			return r;
		}

		/// <summary>
		/// Moves one gold marker to the highest-scoring point. A score only counts if it is at most
		/// 1, and the search starts with point 0 as the best.
		/// </summary>
		private void markSquare(int distance)
		{
			int indeks;
			int indeksSquare=0;
			for(indeks=0; indeks<oneSt.numberOfPoints(); indeks++)
			{
				if(oneSt.returnRecognitionAll(indeks)>oneSt.returnRecognitionAll(indeksSquare) &&
					oneSt.returnRecognitionAll(indeks)<=1)
				{
					indeksSquare=indeks;
				}
			}
			// The first call only records and marks the best point. Later calls redraw only when a
			// better score appears.
			if(presentR == false)
			{
				ugodnoS = oneSt.returnRecognitionAll(indeksSquare);
				presentR = true;
				ptR = oneSt.returnElement(indeksSquare);
				p.Color = Color.Gold;
				g.DrawRectangle(p, ptR.X-5, ptR.Y-5, 10, 10);
				brn = indeksSquare;
				p.Color = Color.FromName("Black");
			}
			else
			{
				// The old marker is painted over in white. The stroke segments within 10 points of
				// it are then redrawn in black, limited by counter2 - distance - 1.
				if(oneSt.returnRecognitionAll(indeksSquare)>ugodnoS &&
					oneSt.returnRecognitionAll(indeksSquare)<=1)
				{
					ugodnoS = oneSt.returnRecognitionAll(indeksSquare);
					p.Color = Color.FromName("White");
					g.DrawRectangle(p, ptR.X-5, ptR.Y-5, 10, 10);
					p.Color = Color.Black;
					for(int k=brn-10>0 ? brn-10:0; k<brn+10 &&  k<counter2-distance-1; k++)
					{
						g.DrawLine(p, oneSt.returnElement(k), oneSt.returnElement(k+1));
					}
					this.narisiObjekte1();
					brn = indeksSquare;
					ptR = oneSt.returnElement(brn);
					p.Color = Color.FromName("Gold");
					g.DrawRectangle(p, ptR.X-5, ptR.Y-5, 10, 10);
					p.Color = Color.FromName("Black");
				}
			}
		}

		/// <summary>
		/// Fills the combined score for every point from bord onward, using the same formula as
		/// mouse-up except for the angle term. Linearity is divided by its maximum and speed by its
		/// maximum.
		/// </summary>
		public void calcR(Stroke1 oneSt)
		{
			double max = 0;
			double speedMax = 0;
			double dLinearity;
			for(int i=bord; i<oneSt.numberOfPoints(); i++)
			{
				if(oneSt.returnRecognitionSpeed(i)>speedMax)
				{
					speedMax = oneSt.returnRecognitionSpeed(i);
				}
				if(oneSt.returnRecognition(i)>max)
				{
					max = oneSt.returnRecognition(i);
				}
			}
			// The list of combined scores is expected to hold one entry fewer than the points, so
			// the newest point's score is appended and the earlier ones are rewritten in place.
			for(int j=bord; j<oneSt.numberOfPoints(); j++)
			{
				if(oneSt.returnRecognition(j) != -2)
				{
					dLinearity = oneSt.returnRecognition(j)/(max);
				}
				else
				{
					dLinearity = 0;
				}
				double dAngle;
				if(oneSt.returnRecognitionAngle(j) != -1)
				{
					// Any angle up to 90 scores 1. Above that the score falls linearly. Example:
					// 120 gives 1 - 30/90 ≈ 0.67.
					if(oneSt.returnRecognitionAngle(j) <= 90)
					{
						dAngle = 1;
					}
					else
					{
						dAngle = 1-( ( oneSt.returnRecognitionAngle(j)-90 ) /90);
					}
				}
				else
				{
					dAngle = 0;
				}
				double dSpeed;
				if(oneSt.returnRecognitionSpeed(j) != -1)
				{
					dSpeed = ( 1 - ( oneSt.returnRecognitionSpeed(j) / speedMax )  );
				}
				else
				{
					dSpeed = 0;						
				}
				if(j >= oneSt.numberOfPoints()-1)
				{
					oneSt.addRecognitionAll((dLinearity+dSpeed+dAngle)/3);
				}
				else
				{
					oneSt.ChangeRecognitionAll((dLinearity+dSpeed+dAngle)/3, j);
				}
			}
		}

		/// <summary>
		/// Picks the drawing mode from the radio buttons. Checking stops at the first checked
		/// button, in the order 3, 2, 1, 4.
		/// </summary>
		public void chooseC(Point pMousePos, Point lastPoint)
		{
			if(radioButton3.Checked)
			{
				this.markSquare(2);
				g.DrawLine(p, pMousePos, lastPoint);
			}
			else if(radioButton2.Checked)
			{
				p.Width = 7;
				for(int k=0; k<oneSt.numberOfPoints()-1; k++)
				{
					pMousePos = oneSt.returnElement(k);
					lastPoint = oneSt.returnElement(k+1);
					if(oneSt.returnRecognitionAll(k)>=0 && oneSt.returnRecognitionAll(k)<=1)
					{
						p.Color = returnColor(oneSt.returnRecognitionAll(k));
					}
					else
					{
						p.Color = Color.Black;
					}
					g.DrawLine(p, pMousePos, lastPoint);
				}
				p.Color = Color.Black;
				p.Width = 2;
			}
			else if(radioButton1.Checked)
			{
				g.DrawLine(p, pMousePos, lastPoint);
			}
			else if(radioButton4.Checked)
			{
				this.markSquareA(2);
				g.DrawLine(p, pMousePos, lastPoint);
			}
		}

		/// <summary>
		/// Marks a corner at the best score from calcIndex onward, considering only scores of at
		/// most 1. The best starts as point 0, so a later point must beat point 0's score to be
		/// chosen.
		/// </summary>
		private void markSquareA(int distance)
		{
			int indeks;
			int indeksSquare=0;
			for(indeks=calcIndex; indeks<oneSt.numberOfPoints(); indeks++)
			{
				if(oneSt.returnRecognitionAll(indeks)>oneSt.returnRecognitionAll(indeksSquare) &&
					oneSt.returnRecognitionAll(indeks)<=1)
				{
					indeksSquare=indeks;
				}
			}
			// Example with Cprob 0.75 and Cdist 15: a best score of 0.8 at index 40 is marked, and
			// the next search starts at index 55.
			if(oneSt.returnRecognitionAll(indeksSquare)>Cprob)
			{
				calcIndex = indeksSquare + Cdist;
				squareIndex = indeksSquare;
				ptR = oneSt.returnElement(indeksSquare);
				p.Color = Color.Gold;
				g.DrawRectangle(p, ptR.X-5, ptR.Y-5, 10, 10);
				p.Color = Color.FromName("Black");
				oneSt.markedCornersL.Add(ptR);
			}
		}

		public void SetLimit(SetAttributes sa)
		{
			saT = sa;
		}
		
		private void track_bar2_scroll(object sender, System.EventArgs e)
		{
			this.Cdist = trackBar2.Value;
			this.statusBar1.Text = "Corner distance: " + Cdist + "points";
		}
		
		/// <summary>
		/// Updates the threshold right away. Every refresh also recomputes it from the track bar.
		/// </summary>
		private void track_bar1_scroll(object sender, System.EventArgs e)
		{
			this.Cprob = trackBar1.Value*0.05;
			this.statusBar1.Text = "Corner sensitivity: " + Cprob;
		}
		
		/// <summary>
		/// Example: with LastScroll_H at 100 and a new value of 300, panel1 moves 200 px to the
		/// left.
		/// </summary>
		private void hScrollBar1_scroll(object sender, System.Windows.Forms.ScrollEventArgs e)
		{
			Point newLoc = new Point(panel1.Location.X-e.NewValue+LastScroll_H, panel1.Location.Y);
			newLoc.X = panel1.Location.X-e.NewValue+LastScroll_H;
			newLoc.Y = panel1.Location.Y;
			LastScroll_H = e.NewValue;
			panel1.Location = newLoc;
		} 
		
		private void vScrollBar1_scroll(object sender, System.Windows.Forms.ScrollEventArgs e)
		{
			Point newLoc = new Point();
			newLoc.X = panel1.Location.X;
			newLoc.Y = panel1.Location.Y-e.NewValue+LastScroll_V;
			LastScroll_V=e.NewValue;
			panel1.Location = newLoc;
		} 
		
		/// <summary>
		/// Needs at least one point, which mouse-up guarantees. Marks the first and last points
		/// with gold squares.
		/// </summary>
		private void addFirstLastSquare()
		{
			oneSt.markedCornersL.Insert(0, oneSt.returnElement(0));
			oneSt.markedCornersL.Add(oneSt.returnElement(oneSt.numberOfPoints()-1));
			Point aa = (Point)oneSt.markedCornersL[0];
			p.Color = Color.Gold;
			g.DrawRectangle(p, aa.X-5, aa.Y-5, 10, 10);
			aa = (Point)oneSt.markedCornersL[oneSt.markedCornersL.Count-1];
			g.DrawRectangle(p, aa.X-5, aa.Y-5, 10, 10);
			p.Color = Color.Black;
		}
		
		public double pointDistance(Point p1, Point p2)
		{
			return Math.Sqrt( Math.Pow(p2.X-p1.X, 2) + Math.Pow(p2.Y-p1.Y, 2) );
		}
		
		/// <summary>
		/// For every pair of strokes k ≤ i, moves any corner of s2 that lies within distance of a
		/// corner of s1 onto that corner. Inside the same stroke the moved corner is removed
		/// instead.
		/// </summary>
		private void mergeCorners()
		{
			Stroke1 s1;
			Stroke1 s2;
			double temp;
			for(int k=0; k<allSt.numberOfStrokes(); k++)
			{
				s1 = allSt.returnStrokeObject(k);
				for(int i=k; i<allSt.numberOfStrokes(); i++)
				{
					s2 = allSt.returnStrokeObject(i);
					for(int j=0; j<s1.markedCornersL.Count; j++)
					{
						for(int kk=0; kk<s2.markedCornersL.Count; kk++)
						{
							temp = this.pointDistance((Point)s1.markedCornersL[j], (Point)s2.markedCornersL[kk]);
							// The != compares the boxed Point objects by reference. A corner that
							// already holds the same box as s1's corner is skipped, but equal
							// coordinates in separate boxes still count as different.
							if(distance >= temp && s1.markedCornersL[j] != s2.markedCornersL[kk])
							{
								s2.markedCornersL[kk] = s1.markedCornersL[j];
								if(s1==s2)
								{
									s2.markedCornersL.RemoveAt(kk);
								}
							}
						}
					}
				}
			}
		}	

		private void conect_corners_click(object sender, System.EventArgs e)
		{

		}

		/// <summary>
		/// With checkBox1 checked or drawShape set, draws the corner polylines for all strokes.
		/// Otherwise draws the current stroke's circle if it is one, or else all raw strokes with
		/// small gold squares.
		/// </summary>
		private void refreshScreen()
		{
			if(checkBox1.Checked == true || drawShape == true)
			{
				this.Cdist = trackBar2.Value;
				this.Cprob = trackBar1.Value*0.05;
				if(objectDrawn == 0)
				{
					this.narisiObjekte1();
				}
				else
				{
					g.Clear(Color.White);
					p.Width = 2;
					p.Color = Color.Black;
					for(int i=0; i<allSt.numberOfStrokes(); i++)
					{
						Stroke1 sq = allSt.returnStrokeObject(i);
						for(int j=0; j<sq.markedCornersL.Count-1; j++)
						{
							Point intP = (Point)sq.markedCornersL[j];
							Point intP2 = (Point)sq.markedCornersL[j+1];
							g.DrawLine(p, intP, intP2);
						}
						for(int j=0; j<sq.markedCornersL.Count; j++)
						{
							if(drawShape == false)
							{
								Point intP = (Point)sq.markedCornersL[j];
								p.Color = Color.Green;
								g.DrawRectangle(p, intP.X-5, intP.Y-5, 10, 10);
							}
						}
						p.Color = Color.FromName("Black");
					}
					p.Color = Color.FromName("Black");
				}
				p.Color = Color.Black;
			}
			else
			{
				// Draws only the current stroke's fitted circle, with its radius truncated to
				// whole pixels, and does not clear the canvas first.
				if(oneSt.isCircle == true)
				{
					p.Color = Color.Green;
					double radius1 = ((int)oneSt.radius);
					g.DrawEllipse(p, (int)(oneSt.cPoint.X-radius1) , (int)(oneSt.cPoint.Y-radius1) , (int)(2*radius1), (int)(2*radius1)); 
					p.Color = Color.Black;
				}
				else
				{
				this.Cdist = trackBar2.Value;
				this.Cprob = trackBar1.Value*0.05;
				if(objectDrawn == 0)
				{
					this.narisiObjekte1();
				}
				else
				{
					g.Clear(Color.White);
					p.Width = 2;
					p.Color = Color.Black;
					for(int i=0; i<allSt.numberOfStrokes(); i++)
					{
						Stroke1 sq = allSt.returnStrokeObject(i);
						for(int j=0; j<sq.numberOfPoints()-1; j++)
						{
							Point intP = sq.returnElement(j);
							Point intP2 = sq.returnElement(j+1);
							g.DrawLine(p, intP, intP2);
						}
						for(int j=0; j<sq.markedCornersL.Count; j++)
						{
							Point intP = (Point)sq.markedCornersL[j];
							p.Color = Color.Gold;
							g.DrawRectangle(p, intP.X-5, intP.Y-5, 5, 5);
						}
						p.Color = Color.Black;
					}
					p.Color = Color.FromName("Black");
				}
				}
			}
		}

		/// <summary>
		/// Draws one stroke in colour co, with its corner squares in co1. With checkBox1 checked it
		/// draws the corner polyline on top of the canvas without clearing it. Otherwise it clears
		/// the canvas and draws the raw stroke.
		/// </summary>
		private void refreshScreen(int strokeIndex, Color co, Color co1)
		{
			if(checkBox1.Checked == true)
			{
				this.Cdist = trackBar2.Value;
				this.Cprob = trackBar1.Value*0.05;
				if(objectDrawn == 0)
				{
					this.narisiObjekte1();
				}
				else
				{
					p.Width = 2;
					p.Color = co;
					Stroke1 s1 = allSt.returnStrokeObject(strokeIndex);
					for(int j=0; j<s1.markedCornersL.Count-1; j++)
					{
						Point intP = (Point)s1.markedCornersL[j];
						Point intP2 = (Point)s1.markedCornersL[j+1];
						g.DrawLine(p, intP, intP2);
					}
					// A stroke whose ends were merged by useTheForce gets a closing line from the
					// last corner back to the first.
					if(s1.isConnected == true)
					{
						Point intP = (Point)s1.markedCornersL[0];
						Point intP2 = (Point)s1.markedCornersL[s1.markedCornersL.Count-1];
						g.DrawLine(p, intP, intP2);
					}
					for(int j=0; j<s1.markedCornersL.Count; j++)
					{
						Point intP = (Point)s1.markedCornersL[j];
						p.Color = co1;
						g.DrawRectangle(p, intP.X-5, intP.Y-5, 10, 10);
					}
					p.Color = Color.FromName("Black");
					p.Color = Color.FromName("Black");
				}
				p.Color = Color.Black;
			}
			else
			{
				this.Cdist = trackBar2.Value;
				this.Cprob = trackBar1.Value*0.05;
				if(objectDrawn == 0)
				{
					this.narisiObjekte1();
				}
				else
				{
					g.Clear(Color.White);
					p.Width = 2;

					p.Color = co;
					
					
					Stroke1 s1 = allSt.returnStrokeObject(strokeIndex);
					for(int j=0; j<s1.numberOfPoints()-1; j++)
					{
						Point intP = s1.returnElement(j);
						Point intP2 = s1.returnElement(j+1);
						g.DrawLine(p, intP, intP2);
					}
					for(int j=0; j<s1.markedCornersL.Count; j++)
					{
						Point intP = (Point)s1.markedCornersL[j];
						p.Color = Color.Gold;
						g.DrawRectangle(p, intP.X-5, intP.Y-5, 10, 10);
					}
					p.Color = Color.Black;
					p.Color = Color.FromName("Black");
				}
			}
		}
		
		/// <summary>
		/// Clears the canvas and draws one stroke's raw points, with an aquamarine square at every
		/// point. The stroke must have at least one point.
		/// </summary>
		private void refreshScreen(Stroke1 s1)
		{
			this.Cdist = trackBar2.Value;
			this.Cprob = trackBar1.Value*0.05;
			if(objectDrawn == 0)
			{
				this.narisiObjekte1();
			}
			else
			{
				g.Clear(Color.White);
				p.Width = 2;
				p.Color = Color.Black;
				Point intP, intP2;
				for(int j=0; j<s1.numberOfPoints()-1; j++)
				{
					intP = s1.returnElement(j);
					intP2 = s1.returnElement(j+1);
					p.Color = Color.Black;
					g.DrawLine(p, intP, intP2);
					p.Color = Color.Aquamarine;
					g.DrawRectangle(p, intP.X-5, intP.Y-5, 10, 10);
				}
				// The loop draws squares only for segment start points, so the last point gets its
				// square here.
				intP2 = s1.returnElement(s1.numberOfPoints()-1);
				g.DrawRectangle(p, intP2.X-5, intP2.Y-5, 10, 10);
				p.Color = Color.FromName("Black");
			}
			p.Color = Color.Black;
		}

		/// <summary>
		/// Redraws every stroke from stored data: a circle for strokes flagged isCircle, otherwise
		/// the polyline through the corners, with dark red squares when checkBox2 is checked.
		/// </summary>
		public void refreshScreenF()
		{
			this.Cdist = trackBar2.Value;
			this.Cprob = trackBar1.Value*0.05;
			if(objectDrawn == 0)
			{
				this.narisiObjekte1();
			}
			else
			{
				g.Clear(Color.White);

				p.Width = 2;	

				for(int i=0; i<allSt.numberOfStrokes(); i++)
				{
					Stroke1 s1 = allSt.returnStrokeObject(i);
					p.Color = Color.Black;

					// The radius is truncated to whole pixels before the circle's bounding box is
					// computed.
					if(s1.isCircle == true)
					{
						double rad2 = ((int)s1.radius);
						g.DrawEllipse(p, (int)(s1.cPoint.X-rad2) , (int)(s1.cPoint.Y-rad2) , (int)(2*rad2), (int)(2*rad2));
					}
					else
					{
						p.Color = Color.Black;

						for(int j=0; j<s1.markedCornersL.Count-1; j++)
						{
							p.Color = Color.Black;
							Point intP = (Point)s1.markedCornersL[j];
							Point intP2 = (Point)s1.markedCornersL[j+1];
							g.DrawLine(p, intP, intP2);
						}
				
						if(checkBox2.Checked == true)
						{
							p.Color = Color.DarkRed;
							for(int j=0; j<s1.markedCornersL.Count; j++)
							{
								Point intP = (Point)s1.markedCornersL[j];
								g.DrawRectangle(p, intP.X-5, intP.Y-5, 10, 10);
							}
						}
					}
				}
			}
			p.Color = Color.Black;
		}

		/// <summary>
		/// Replaces the freehand stroke just finished with its recognised form. Corners are shown
		/// first, the raw stroke and old corner markers are painted over in white, and then the
		/// polyline or circle is drawn.
		/// </summary>
		public void refreshScreenStroke(Stroke1 s1)
		{
			HiPerfTimer h = new HiPerfTimer();
			this.Cdist = trackBar2.Value;
			this.Cprob = trackBar1.Value*0.05;
			double time=0;
			// With checkBox1 (labelled "animate") checked, the method spins on the calling thread
			// until the accumulated Duration reaches 1, so each drawing step stays visible.
			if(checkBox1.Checked == true)
			{
				h.Start();
				while(time < 1)
				{
					h.Stop();
					time += h.Duration;
					h.Start();
				}
				h.Stop();
				time = 0;
			}
				
			if(objectDrawn == 0)
			{
				this.narisiObjekte1();
			}
			else
			{
				p.Width = 2;
			
				if(s1.isCircle == true)
				{
					if(checkBox1.Checked == true)
					{
						h.Start();
						while(time < 1)
						{
							h.Stop();
							time += h.Duration;
							h.Start();
						}
						h.Stop();
						time = 0;
					}
					p.Color = Color.White;
					for(int j=0; j<s1.numberOfPoints()-1; j++)
					{
						Point intP = s1.returnElement(j);
						Point intP2 = s1.returnElement(j+1);
						g.DrawLine(p, intP, intP2);
					}
					// tempMCL holds the corners from before resampling, so their markers are
					// erased in white.
					for(int j=0; j<s1.tempMCL.Count; j++)
					{
						Point intP = (Point)s1.tempMCL[j];
						g.DrawRectangle(p, intP.X-5, intP.Y-5, 10, 10);
					}
					for(int j=0; j<s1.tempMCL.Count; j++)
					{
						Point intP = (Point)s1.tempMCL[j];
						g.DrawRectangle(p, intP.X-5, intP.Y-5, 10, 10);
					}

					p.Color = Color.Black;
					double radius1 = ((int)s1.radius);
					g.DrawEllipse(p, (int)(s1.cPoint.X-radius1) , (int)(s1.cPoint.Y-radius1) , (int)(2*radius1), (int)(2*radius1)); 
				}
				else
				{
					p.Color = Color.DarkRed;
					for(int j=0; j<s1.markedCornersL.Count; j++)
					{
						Point intP = (Point)s1.markedCornersL[j];
						g.DrawRectangle(p, intP.X-5, intP.Y-5, 10, 10);
					}
					if(checkBox1.Checked == true)
					{
						h.Start();
						while(time < 1)
						{
							h.Stop();
							time += h.Duration;
							h.Start();
						}
						h.Stop();
						time = 0;
					}
					p.Color = Color.White;
					for(int j=0; j<s1.numberOfPoints()-1; j++)
					{
						Point intP = s1.returnElement(j);
						Point intP2 = s1.returnElement(j+1);
						g.DrawLine(p, intP, intP2);
					}

					p.Color = Color.White;
					for(int j=0; j<s1.tempMCL.Count; j++)
					{
						Point intP = (Point)s1.tempMCL[j];
						g.DrawRectangle(p, intP.X-5, intP.Y-5, 10, 10);
					}
	
					if(checkBox2.Checked == true)
					{
						p.Color = Color.DarkRed;
						for(int j=0; j<s1.markedCornersL.Count; j++)
						{
							Point intP = (Point)s1.markedCornersL[j];
							g.DrawRectangle(p, intP.X-5, intP.Y-5, 10, 10);
						}
					}
					else
					{
						p.Color = Color.White;
						for(int j=0; j<s1.markedCornersL.Count; j++)
						{
							Point intP = (Point)s1.markedCornersL[j];
							g.DrawRectangle(p, intP.X-5, intP.Y-5, 10, 10);
						}
					}
	
					p.Color = Color.Black;
					for(int j=0; j<s1.markedCornersL.Count-1; j++)
					{
						Point intP = (Point)s1.markedCornersL[j];
						Point intP2 = (Point)s1.markedCornersL[j+1];
						g.DrawLine(p, intP, intP2);
					}
				}
			}
			p.Color = Color.Black;
		}

		/// <summary>
		/// The merge distance is parsed on every key release. If the text does not parse, distance
		/// keeps its previous value.
		/// </summary>
		private void text_box_press(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			try
			{
				distance = System.Convert.ToDouble(textBox1.Text);
			}
			catch
			{
				Console.WriteLine("Napaèen vnos v polje 'merge distance'!");
			}
		}

		private void add_corner_click(object sender, System.EventArgs e)
		{
			statusBar1.Text = "Left click on the stroke to add new corner!";
			addCornerButton = true;
		}

		/// <summary>
		/// True when any stroke in allSt contains a point with exactly these coordinates. It checks
		/// every point and does not stop at the first match.
		/// </summary>
		private bool findPoint(Point p1)
		{
			Stroke1 s1;
			bool toRet=false;
			for(int k=0; k<allSt.numberOfStrokes(); k++)
			{
				s1 = allSt.returnStrokeObject(k);
				for(int i=0; i<s1.numberOfPoints(); i++)
				{
					if(s1.returnElement(i)==p1)
					{
						toRet = true;
					}
				}
			}
			return toRet;
		}

		/// <summary>
		/// Returns the index of the last exact match over all strokes in order, so a match in a
		/// later stroke overrides earlier ones. Returns -1 if none.
		/// </summary>
		private int returnPointIndex(Point p1)
		{
			Stroke1 s1;
			int toRet = -1;
			for(int k=0; k<allSt.numberOfStrokes(); k++)
			{
				s1 = allSt.returnStrokeObject(k);
				for(int i=0; i<s1.numberOfPoints(); i++)
				{
					if(s1.returnElement(i)==p1)
					{
						toRet = i;
					}
				}
			}
			return toRet;
		}

		/// <summary>
		/// Returns the last index of p1 within s1, or -1. Repeated points therefore resolve to
		/// their latest occurrence.
		/// </summary>
		private int returnPointIndexS(Stroke1 s1, Point p1)
		{
			int toRet = -1;
			for(int i=0; i<s1.numberOfPoints(); i++)
			{
				if(s1.returnElement(i)==p1)
				{
					toRet = i;
				}
			}
			return toRet;
		}

		/// <summary>
		/// Snaps the points of a straight stroke. Points closer than distance are merged, neighbour
		/// lengths are rounded to multiples of forceDistance, and then nearly equal X or Y
		/// coordinates are made equal. The stroke is modified in place and returned.
		/// </summary>
		private Stroke1 useTheForce(Stroke1 st1)
		{
			Vector v1;
			Vector v2;
			Vector v3;
			Point p4;
			double distanceMed;
			int numberOfPointsInOneStroke = st1.numberOfPoints();
			double remainder;
			double toInsert;
			v1 = new Vector();
			v2 = new Vector();
			v3 = new Vector();
			double value;
			p4 = new Point(0,0);
			// Example with distance 30: points at (100,100) and (110,105) are 11 px apart, so the
			// second one moves to (100,100). Merging the first point with the last sets
			// isConnected.
			for(int ii=0; ii<st1.numberOfPoints(); ii++)
			{
				for(int jj=0; jj<st1.numberOfPoints(); jj++)
				{
					if(ii != jj)
					{
						distanceMed = pointDistance(st1.returnElement(ii), st1.returnElement(jj));
						// distanceMed is taken before the merge. After a merge v3 has zero length,
						// so the error branch sets value to 0 and the neighbour stays on point ii.
						if(distanceMed < distance)
						{
							st1.changePoint(st1.returnElement(ii), jj);
							if(ii==0 && jj == st1.numberOfPoints()-1)
							{
								st1.isConnected = true;
							}
						}
						// Only neighbours in the list (jj = ii ± 1) get their length rounded. The
						// end point jj is moved along the ii→jj direction and ii stays fixed.
						// Example with forceDistance 40: a 50 px segment leaves remainder 10, so
						// toInsert is -10 and the segment becomes 40 px. A 70 px segment leaves
						// remainder 30, so toInsert is +10 and the segment becomes 80 px.
						if(ii == jj-1 || ii == jj+1)
						{
							remainder = distanceMed % Test_data.forceDistance;
							if(remainder > Test_data.forceDistance/2)
							{
								toInsert = Test_data.forceDistance - remainder;
								remainder -= Test_data.forceDistance/2;
								remainder *= 20;
							}
							else
							{
								toInsert = -remainder;
								remainder = 100 - remainder * 20;
								remainder = -remainder;
							}							
							v1.Set(st1.returnElement(ii).X, st1.returnElement(ii).Y, 0);
							v2.Set(st1.returnElement(jj).X, st1.returnElement(jj).Y, 0);
							v3 = v2 - v1;
							// value scales the segment to its old length plus toInsert. Example:
							// 50 px with toInsert -10 gives 0.8, so the end point lands 40 px from
							// ii.
							if(v3.DistanceFrom() != 0)
							{
								value = ((v3.DistanceFrom() + toInsert)/v3.DistanceFrom());
							}
							else 
							{
								System.Console.Error.WriteLine("Error: Vector size is zero!");
								value = 0;
							}
							
							v3 *= (float)value;
							v2 = v1 + v3;
							p4.X = (int)(v2.X);
							p4.Y = (int)(v2.Y);
							
							st1.changePoint(p4, jj);
						}
					}
				}

			}
			Point icp1 = new Point(0,0);
			Point icp2 = new Point(0,0);
			// Example with distance 30: (100,200) and (120,400) differ by 20 in X, so the second
			// point's X becomes 100 and the segment turns vertical. Their Y values differ by 200
			// and are left alone.
			for(int ii=0; ii<st1.numberOfPoints(); ii++)
			{
				icp1 = st1.returnElement(ii);
				for(int jj=0; jj<st1.numberOfPoints(); jj++)
				{
					icp2 = st1.returnElement(jj);
					if(ii != jj)
					{
						if(Math.Abs(icp1.X - icp2.X) < distance)
						{
							icp2.X = icp1.X;
							st1.changePoint(icp2, jj);
						}
						if(Math.Abs(icp1.Y - icp2.Y) < distance)
						{
							icp2.Y = icp1.Y;
							st1.changePoint(icp2, jj);
						}
					}
				}			
			}		
			return st1;

		}

		/// <summary>
		/// Smooths the corner list in windows of subSampleSize points that overlap by one point.
		/// Example: 7 corners with size 3 give windows 0–2, 2–4 and 4–6. Each window's refined
		/// points are appended to one list, truncated to integers, and they replace the corners in
		/// place.
		/// </summary>
		public static Stroke1 subdivision(Stroke1 str1, int numOfLoops)
		{
			ArrayList stFirst = new ArrayList();
			ArrayList stSecond = new ArrayList();
			ArrayList stFirstFinal = new ArrayList();
			PointF p1, p22, temp;
			temp = new PointF();
			Point tempInt = new Point(0,0);
			Point tempInt2 = new Point(0,0);
			Point add = new Point(0,0);
			// No window runs when there are fewer corners than subSampleSize, and the corner list
			// then ends up empty.
			for(int z1=0; z1<str1.markedCornersL.Count-Test_data.subSampleSize+1; z1+=Test_data.subSampleSize-1)
			{
				stFirst.Clear();
				for(int jj=z1; jj<z1+Test_data.subSampleSize; jj++)
				{
					add = (Point)str1.markedCornersL[jj];
					temp.X = add.X;
					temp.Y = add.Y;
					stFirst.Add(temp);
				}
				// Each loop inserts midpoints twice, so n points become 2n-1 and then 4n-3. A
				// smoothing pass follows.
				for(int i=0; i<numOfLoops; i++)
				{
					stSecond.Clear();
					for(int j=0; j<stFirst.Count; j++)
					{
						stSecond.Add(((PointF)stFirst[j]));
					}
		
					for(int j=0; j<stFirst.Count-1; j++)
					{
						p1 = (PointF)stFirst[j];
						p22 = (PointF)stFirst[j+1];
						double xTemporary = ( (p1.X+p22.X) /2);
						double yTemporary = ( (p1.Y+p22.Y) /2);
						PointF te = new PointF((float)xTemporary, (float)yTemporary);

						// Finds point j in the growing copy by its truncated coordinates and
						// inserts the midpoint after the first match. The second pass matches
						// exact PointF values instead.
						int indeksOO = 0;
						for(; indeksOO<stSecond.Count; indeksOO++)
						{
							p1 = (PointF)stSecond[indeksOO];
							p22 = (PointF)stFirst[j];
							tempInt.X = (int)p1.X;
							tempInt.Y = (int)p1.Y;
							tempInt2.X = (int)p22.X;
							tempInt2.Y = (int)p22.Y;
							if(tempInt == tempInt2)
							{
								break;
							}
						}
						stSecond.Insert(indeksOO+1, te);
					}
					stFirst.Clear();
					for(int j=0; j<stSecond.Count; j++)
					{
						stFirst.Add(((PointF)stSecond[j]));
					}
					stSecond.Clear();
					for(int j=0; j<stFirst.Count; j++)
					{
						stSecond.Add(((PointF)stFirst[j]));
					}
					for(int j=0; j<stFirst.Count-1; j++)
					{
						p1 = (PointF)stFirst[j];
						p22 = (PointF)stFirst[j+1];
						double xTemporary = ( (p1.X+p22.X) /2);
						double yTemporary = ( (p1.Y+p22.Y) /2);
						PointF te = new PointF((float)xTemporary, (float)yTemporary);

						int indeksOO = 0;
						for(; indeksOO<stSecond.Count; indeksOO++)
						{
							
							p1 = (PointF)stSecond[indeksOO];
							p22 = (PointF)stFirst[j];
							if(p1 == p22)
							{
								break;
							}
						}
						stSecond.Insert(indeksOO+1, te);
					}
					stFirst.Clear();
					for(int j=0; j<stSecond.Count; j++)
					{
						stFirst.Add(((PointF)stSecond[j]));
					}

	
					// Where the midpoint of points j and j+2 truncates to a different pixel than
					// point j+1, the point is pulled toward its neighbours.
					for(int j=0; j<stFirst.Count-2; j++)
					{
						{
							p1 = (PointF)stFirst[j];
							p22 = (PointF)stFirst[j+2];
							double xTemporary = ( (p1.X+p22.X) /2);
							double yTemporary = ( (p1.Y+p22.Y) /2);
							PointF te = new PointF((float)xTemporary, (float)yTemporary);
							p1 = te;
							p22 = (PointF)stFirst[j+1];
							tempInt.X = (int)p1.X;
							tempInt.Y = (int)p1.Y;
							tempInt2.X = (int)p22.X;
							tempInt2.Y = (int)p22.Y;
							// Looks up point j in stSecond, inserts te at its position and removes
							// the three entries from there, so three points become one.
							if(tempInt != tempInt2)
							{
								for(int l=0; l<stSecond.Count-2; l++)
								{
									p1 = (PointF)stSecond[l];
									p22 = (PointF)stFirst[j];
									tempInt.X = (int)p1.X;
									tempInt.Y = (int)p1.Y;
									tempInt2.X = (int)p22.X;
									tempInt2.Y = (int)p22.Y;
									if(tempInt == tempInt2)
									{
										stSecond.Insert(l, te);
										stSecond.RemoveAt(l+1);
										stSecond.RemoveAt(l+1);
										stSecond.RemoveAt(l+1);
										break;
									}
								}
							}
						}
					}
					
					stFirst.Clear();
					for(int j=0; j<stSecond.Count; j++)
					{
						stFirst.Add(((PointF)stSecond[j]));
					}
				}
				// Each window's result is appended as a whole, so the point shared by two windows
				// is added once for each window that still contains it.
				for(int j=0; j<stFirst.Count; j++)
				{
					stFirstFinal.Add(((PointF)stFirst[j]));
				}
			}
			// The corner list is cleared here and refilled with integer points. Every caller
			// checks the count against subSampleSize before calling.
			str1.markedCornersL.Clear();
			for(int i=0; i<stFirstFinal.Count; i++)
			{
				temp = (PointF)stFirstFinal[i];
				tempInt2.X = (int)temp.X;
				tempInt2.Y = (int)temp.Y;
				str1.markedCornersL.Add(tempInt2);
			}
			return str1;
		}

		/// <summary>
		/// Fits a circle using the centroid as centre and the mean distance to it as radius. It
		/// requires a non-empty stroke and at least one corner.
		/// </summary>
		public Stroke1 findCircle(Stroke1 str1)
		{
			int sumx=0;
			int sumy=0;
			Point tP1;
			double radius_1=0;
			double sum2=0;
			
			for(int i=0; i<str1.numberOfPoints(); i++)
			{
				tP1 = str1.returnElement(i);
				sumx += tP1.X;
				sumy += tP1.Y;
			}
			// Integer division truncates the centroid. Example: X values 10, 11 and 11 sum to 32,
			// giving 10.
			sumx /= str1.numberOfPoints();
			sumy /= str1.numberOfPoints();
			str1.cPoint.X = sumx;
			str1.cPoint.Y = sumy;
			
			for(int i=0; i<str1.numberOfPoints(); i++)
			{
				radius_1 += pointDistance(str1.returnElement(i), str1.cPoint);
			}
			radius_1 /= str1.numberOfPoints();
			str1.radius = radius_1;
			double radius_2;
			for(int i=0; i<str1.numberOfPoints(); i++)
			{
				radius_2 = this.pointDistance(str1.returnElement(i), str1.cPoint);
				sum2 += Math.Abs(radius_1-radius_2);
			}
			sum2 /= str1.numberOfPoints();
			// Example with circleLimit 6: distances of 48 to 52 around a mean radius of 50 give a
			// mean deviation near 1.5, which passes. The first and last corners must also lie
			// within distance of each other.
			if(sum2<circleLimit)
			{
				double lDist = this.pointDistance((Point)str1.markedCornersL[0], (Point)str1.markedCornersL[str1.markedCornersL.Count-1]);
				if(lDist<Test_data.distance)
				{
					str1.isCircle = true;
				}
			}
			return str1;
		}

		/// <summary>
		/// Reports whether any linearity value between the two indexes, each moved 10 points
		/// inward, exceeds curveLimit. Example: indexes 0 and 99 check points 10 to 89.
		/// </summary>
		public bool returnMaxRec(Stroke1 s1, int indexZ, int indexK)
		{
			bool help=false;
			indexZ+=10;
			indexK-=10;
			// Stretches of 20 points or fewer leave an empty range, so the loop does not run and
			// the result is false.
			if(indexZ < s1.numberOfPoints() && indexK >0)
			{
				for(int i=indexZ; i<=indexK; i++)
				{
					if(s1.returnRecognition(i)>Test_data.curveLimit)
					{
						help = true;
						break;
					}
				}
			}
			return help;
		}

		private void show_corners_click(System.Object sender, System.EventArgs evt)
		{
			this.refreshScreenF();
		} 

	}
}
