/*
 * A window where the user drags a stroke from one of two 30-pixel squares across a diagonal line
 * drawn between them, on a white panel, and each stroke point is scored. Each mouse move during a
 * drag adds the point with its accumulated time to oneSt. The Recognizer then recomputes speed,
 * angle and linearity, calcR merges them into one score per point, and chooseC marks or colours
 * the stroke according to the checked radio button. On release the stroke goes into allSt, the
 * best point's three measures go into sa, and a two-second timer moves to the next of three square
 * layouts. The Graphics and Pen are created on the first paint, and objectDrawn tells every
 * handler whether the current stroke is still open.
 */
namespace symmetry
{
	using System;
	using System.Drawing;
	using System.Collections;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.IO;

	/// <summary>
	/// Set_corner omogoča risanje kota prek zaslona in shranjevanje v datoteko.
	/// </summary>
	public class Set_corner : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Panel panel1;
		/// <summary>
		/// Set only when a press lands inside one of the current two squares; it gates point
		/// recording in MouseMove and finishing in MouseUp.
		/// </summary>
		private bool mouseDown = false;
		/// <summary>
		/// True once the gold marker has been placed for the current drag; MouseUp clears it so the
		/// next drag places a fresh one.
		/// </summary>
		private bool presentR  = false;
		/// <summary>
		/// Number of points added during the current drag; markSquare uses it to bound how far it
		/// redraws.
		/// </summary>
		private int counter2   = 0;
		/// <summary>
		/// Receives angle, speed and linearity of the best-scoring point at mouse up; every red
		/// repaint sets all three to -3, and the test window gets this same object.
		/// </summary>
		public SetAttributes sa = new SetAttributes();
		/// <summary>
		/// 0 while a stroke may be drawn, 1 after mouse up finished one, 2 after the next press on
		/// a finished stroke; Paint draws red for 0 and black otherwise.
		/// </summary>
		private int objectDrawn  = 0;
		/// <summary>
		/// Index 0 to 2 into diffCorner1 and diffCorner2, advanced by changeDisplay.
		/// </summary>
		private int indexOfCorner = 0;
		/// <summary>
		/// Stroke index of the point under the gold marker; MouseUp sets it to -1.
		/// </summary>
		private int brn;
		/// <summary>
		/// Score of the point currently under the gold marker; a new best must exceed it to move
		/// the marker.
		/// </summary>
		private double ugodnoS;
		private Point ptR;
		private Graphics g;
		private Pen p;
		private Point p1 = new Point();
		private Point p2 = new Point();
		private Point lastPoint = Point.Empty;
		private Stroke1 oneSt = new Stroke1();
		private Strokes1 allSt = new Strokes1();
		private ArrayList diffCorner1 = new ArrayList();// vsebuje pozicije ogljisc od enega pravokotnika
		private ArrayList diffCorner2 = new ArrayList();
		private ArrayList l1 = new ArrayList();
		/// <summary>
		/// Positions of the two squares, recorded when the user presses again after a stroke is
		/// finished.
		/// </summary>
		private ArrayList rectangle1 = new ArrayList();
		private ArrayList rectangle2 = new ArrayList();
		private Recognizer r = new Recognizer();
		/// <summary>
		/// Measures time between mouse events; the running sum goes into timer and is stored with
		/// each point.
		/// </summary>
		HiPerfTimer clock1 = new HiPerfTimer();
		HiPerfTimer clock2 = new HiPerfTimer();
		double timer = 0;
		private MainMenu mainMenu1;
		private MenuItem menuItem1;
		private MenuItem menuItem2;
		private MenuItem menuItem3;
		private MenuItem menuItem5;
		private MenuItem menuItem6;
		private MenuItem menuItem7;
		private MenuItem menuItem8;
		private SaveFileDialog saveFileDialog1;
		private MenuItem menuItem4;
		private MenuItem menuItem9;
		private Label label1;
		private MenuItem menuItem10;
		private MenuItem menuItem11;
		/// <summary>
		/// Interval 2000 ms; its single tick advances to the next layout after a finished stroke.
		/// </summary>
		private Timer timer1;
		private System.ComponentModel.IContainer components;
		private MenuItem menuItem12;
		private RadioButton radioButton1;
		private RadioButton radioButton2;
		private RadioButton radioButton3;
		private MenuItem menuItem13;
		private Test_data td;

		/// <summary>
		/// Only the controls are built here; the Graphics, Pen and square positions are created on
		/// the first paint.
		/// </summary>
		public Set_corner()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
				// g and p are created by this form itself, so it disposes them along with the
				// designer components.
				if (g != null) g.Dispose();
				if (p != null) p.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Configuration.AppSettingsReader configurationAppSettings = new System.Configuration.AppSettingsReader();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Set_corner));
			this.panel1 = new System.Windows.Forms.Panel();
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.menuItem8 = new System.Windows.Forms.MenuItem();
			this.menuItem7 = new System.Windows.Forms.MenuItem();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			this.menuItem9 = new System.Windows.Forms.MenuItem();
			this.menuItem4 = new System.Windows.Forms.MenuItem();
			this.menuItem3 = new System.Windows.Forms.MenuItem();
			this.menuItem6 = new System.Windows.Forms.MenuItem();
			this.menuItem5 = new System.Windows.Forms.MenuItem();
			this.menuItem10 = new System.Windows.Forms.MenuItem();
			this.menuItem11 = new System.Windows.Forms.MenuItem();
			this.menuItem12 = new System.Windows.Forms.MenuItem();
			this.menuItem13 = new System.Windows.Forms.MenuItem();
			this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
			this.label1 = new System.Windows.Forms.Label();
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.radioButton1 = new System.Windows.Forms.RadioButton();
			this.radioButton2 = new System.Windows.Forms.RadioButton();
			this.radioButton3 = new System.Windows.Forms.RadioButton();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.Color.White;
			this.panel1.Location = new System.Drawing.Point(16, 64);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(560, 352);
			this.panel1.TabIndex = 0;
			this.panel1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panel1_MouseUp);
			this.panel1.Paint += new System.Windows.Forms.PaintEventHandler(this.panel1_Paint);
			this.panel1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.panel1_MouseMove);
			this.panel1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panel1_MouseDown);
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.menuItem1,
																					  this.menuItem3,
																					  this.menuItem10});
			// 
			// menuItem1
			// 
			this.menuItem1.Index = 0;
			this.menuItem1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.menuItem8,
																					  this.menuItem7,
																					  this.menuItem2,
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
			// menuItem7
			// 
			this.menuItem7.Enabled = false;
			this.menuItem7.Index = 1;
			this.menuItem7.Text = "Next";
			this.menuItem7.Click += new System.EventHandler(this.menuItem7_Click);
			// 
			// menuItem2
			// 
			this.menuItem2.Index = 2;
			this.menuItem2.Text = "Save As";
			this.menuItem2.Click += new System.EventHandler(this.menuItem2_Click);
			// 
			// menuItem9
			// 
			this.menuItem9.Index = 3;
			this.menuItem9.Text = "-";
			// 
			// menuItem4
			// 
			this.menuItem4.Index = 4;
			this.menuItem4.Text = "Exit";
			this.menuItem4.Click += new System.EventHandler(this.menuItem4_Click);
			// 
			// menuItem3
			// 
			this.menuItem3.Index = 1;
			this.menuItem3.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.menuItem6,
																					  this.menuItem5});
			this.menuItem3.Text = "Edit";
			this.menuItem3.Popup += new System.EventHandler(this.menuItem1_Popup);
			// 
			// menuItem6
			// 
			this.menuItem6.Enabled = false;
			this.menuItem6.Index = 0;
			this.menuItem6.Text = "Clear Corner";
			this.menuItem6.Visible = false;
			// 
			// menuItem5
			// 
			this.menuItem5.Index = 1;
			this.menuItem5.Text = "Undo";
			this.menuItem5.Click += new System.EventHandler(this.menuItem5_Click);
			// 
			// menuItem10
			// 
			this.menuItem10.Index = 2;
			this.menuItem10.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					   this.menuItem11,
																					   this.menuItem12,
																					   this.menuItem13});
			this.menuItem10.Text = "Tools";
			// 
			// menuItem11
			// 
			this.menuItem11.Index = 0;
			this.menuItem11.Text = "Draw Graph";
			this.menuItem11.Click += new System.EventHandler(this.menuItem11_Click);
			// 
			// menuItem12
			// 
			this.menuItem12.Index = 1;
			this.menuItem12.Text = "Draw graph 2";
			this.menuItem12.Click += new System.EventHandler(this.menuItem12_Click);
			// 
			// menuItem13
			// 
			this.menuItem13.Index = 2;
			this.menuItem13.Text = "Test input data";
			this.menuItem13.Click += new System.EventHandler(this.test_input_data_button_click);
			// 
			// saveFileDialog1
			// 
			this.saveFileDialog1.AddExtension = ((bool)(configurationAppSettings.GetValue("saveFileDialog1.AddExtension", typeof(bool))));
			this.saveFileDialog1.CheckFileExists = ((bool)(configurationAppSettings.GetValue("saveFileDialog1.CheckFileExists", typeof(bool))));
			this.saveFileDialog1.CheckPathExists = ((bool)(configurationAppSettings.GetValue("saveFileDialog1.CheckPathExists", typeof(bool))));
			this.saveFileDialog1.CreatePrompt = ((bool)(configurationAppSettings.GetValue("saveFileDialog1.CreatePrompt", typeof(bool))));
			this.saveFileDialog1.DefaultExt = ((string)(configurationAppSettings.GetValue("saveFileDialog1.DefaultExt", typeof(string))));
			this.saveFileDialog1.DereferenceLinks = ((bool)(configurationAppSettings.GetValue("saveFileDialog1.DereferenceLinks", typeof(bool))));
			this.saveFileDialog1.FileName = ((string)(configurationAppSettings.GetValue("saveFileDialog1.FileName", typeof(string))));
			this.saveFileDialog1.Filter = ((string)(configurationAppSettings.GetValue("saveFileDialog1.Filter", typeof(string))));
			this.saveFileDialog1.FilterIndex = ((int)(configurationAppSettings.GetValue("saveFileDialog1.FilterIndex", typeof(int))));
			this.saveFileDialog1.InitialDirectory = ((string)(configurationAppSettings.GetValue("saveFileDialog1.InitialDirectory", typeof(string))));
			this.saveFileDialog1.OverwritePrompt = ((bool)(configurationAppSettings.GetValue("saveFileDialog1.OverwritePrompt", typeof(bool))));
			this.saveFileDialog1.RestoreDirectory = ((bool)(configurationAppSettings.GetValue("saveFileDialog1.RestoreDirectory", typeof(bool))));
			this.saveFileDialog1.ShowHelp = ((bool)(configurationAppSettings.GetValue("saveFileDialog1.ShowHelp", typeof(bool))));
			this.saveFileDialog1.Title = ((string)(configurationAppSettings.GetValue("saveFileDialog1.Title", typeof(string))));
			this.saveFileDialog1.ValidateNames = ((bool)(configurationAppSettings.GetValue("saveFileDialog1.ValidateNames", typeof(bool))));
			this.saveFileDialog1.FileOk += new System.ComponentModel.CancelEventHandler(this.saveFileDialog1_FileOk);
			// 
			// label1
			// 
			this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 15F,
				System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point,
				((System.Byte)(238)));
			this.label1.Location = new System.Drawing.Point(24, 16);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(552, 48);
			this.label1.TabIndex = 0;
			this.label1.Text = "Please draw a corner between two rectangles and a line";
			// 
			// timer1
			// 
			this.timer1.Interval = 2000;
			this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
			// 
			// radioButton1
			// 
			this.radioButton1.Location = new System.Drawing.Point(72, 432);
			this.radioButton1.Name = "radioButton1";
			this.radioButton1.Size = new System.Drawing.Size(80, 24);
			this.radioButton1.TabIndex = 1;
			this.radioButton1.Text = "Coloring";
			// 
			// radioButton2
			// 
			this.radioButton2.Location = new System.Drawing.Point(162, 432);
			this.radioButton2.Name = "radioButton2";
			this.radioButton2.Size = new System.Drawing.Size(80, 24);
			this.radioButton2.TabIndex = 2;
			this.radioButton2.Text = "Coloring 2";
			// 
			// radioButton3
			// 
			this.radioButton3.Checked = true;
			this.radioButton3.Location = new System.Drawing.Point(252, 432);
			this.radioButton3.Name = "radioButton3";
			this.radioButton3.Size = new System.Drawing.Size(90, 24);
			this.radioButton3.TabIndex = 3;
			this.radioButton3.TabStop = true;
			this.radioButton3.Text = "Show corner";
			// 
			// Set_corner
			//
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(608, 461);
			this.Controls.Add(this.radioButton3);
			this.Controls.Add(this.radioButton2);
			this.Controls.Add(this.radioButton1);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.label1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Menu = this.mainMenu1;
			this.Name = "Set_corner";
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Windows Forms needs a single-threaded apartment on the UI thread.
		/// </summary>
		[STAThread]
		static void Main()
		{
			Application.Run(new Set_corner());
		}

		/** Odvisno od tega kateri korak je trenutno izveden se poklice ena od metod, ki narise kot med
		 * dvema pravokotnikoma in narisano stroko.
		 */
		private void panel1_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			// objectDrawn 0 redraws the layout in red for a new stroke; once the stroke is
			// finished the same scene is drawn in black.
			if(objectDrawn==0)
				this.narisiObjekte1(); // Red corner
			else             
				this.narisiObjekte2();// Black corner
		}

		/**
		* Ob prvem klicu se ustvari grafika in se klice metoda getPositionsOfCorners(), ki doloci pozicije kotov.
		* Nato se nariseta oba pravokotnika, diagonala in stroka.
		*/
		private void narisiObjekte1() 
		{
			Line ch = new Line();

			// Graphics from CreateGraphics is not persistent, so every Paint redraws the whole
			// scene through it.
			if(this.g == null) 
			{
				this.g = this.panel1.CreateGraphics();
				this.p = new Pen(Color.FromName("Black"));
				this.p.Width = 2;
				this.p.EndCap = System.Drawing.Drawing2D.LineCap.Round; // Rounded ends of line
				this.p.LineJoin = System.Drawing.Drawing2D.LineJoin.Round;// Rounded joint between lines
				this.Controls.Add(this.panel1);
				// The layout lists are filled only here, so the other handlers that index them
				// rely on a paint having happened first.
				this.getPositionsOfCorners();
			} 
			this.g.Clear(Color.White);// Background			
			this.p.Color = System.Drawing.Color.FromName("Red");// Color of Corner

			p1 = (Point) diffCorner1[indexOfCorner];// gitting first rectangle of corner
			this.g.DrawRectangle(p, p1.X, p1.Y, 30, 30);// drawing it on the screen

			p2 = (Point) diffCorner2[indexOfCorner];// gitting seccond rectangle of corner
			this.g.DrawRectangle(p, p2.X, p2.Y, 30, 30);// drawing it on the screen

			ch.addFirstPoint(p1.X, p1.Y);
			ch.addLastPoint(p2.X, p2.Y);

			if(p1.X < p2.X) 
			{
				// The second pair spans 100 pixels around (p1.X, p2.Y); layout 0, with squares at
				// (100,300) and (400,100), gives (150,50) and (50,150), the same line
				// whereIsCorner draws directly.
				ch.addFirstPoint(p1.X + 50, p2.Y - 50);
				ch.addLastPoint(p1.X - 50, p2.Y + 50);
			} 
			else 
			{
				// Layout 2 has its first square right of the second, (300,200) against (100,100),
				// so the diagonal runs the other way.
				ch.addFirstPoint(p1.X - 50, p2.Y - 50);
				ch.addLastPoint(p1.X + 50, p2.Y + 50);
			}

			this.g.DrawLine(p, ch.returnFirstPoint(), ch.returnLastPoint());// Gets diagonal line
			
			p.Color = System.Drawing.Color.FromName("Black");
			
			// For strokes drawed in previous states, draw with black.
			for(int i = 0; i < this.oneSt.numberOfPoints() - 1; i++)
			{
				this.g.DrawLine(p, this.oneSt.returnElement(i), this.oneSt.returnElement(i+1));
			}
			// -3 marks that no finished stroke result is stored yet.
			sa.angle = -3;
			sa.speed = -3;
			sa.linearR = -3;
		}

		/*
		* Klice se v paintu. Kot trenutnega koraka in stroka se narisejo s crno barvo.
		*/
		private void narisiObjekte2()
		{
			Line l = new Line();
			this.g.Clear(Color.White);
			p.Color = System.Drawing.Color.FromName("Black");
			p1 = (Point) diffCorner1[indexOfCorner];
			this.g.DrawRectangle(p, p1.X, p1.Y, 30, 30);

			p2 = (Point) diffCorner2[indexOfCorner];
			this.g.DrawRectangle(p, p2.X, p2.Y, 30, 30);

			l.addFirstPoint(p1.X, p1.Y);
			l.addLastPoint(p2.X, p2.Y);

			if(p1.X < p2.X) 
			{
				l.addFirstPoint(p1.X + 50, p2.Y - 50);
				l.addLastPoint(p1.X - 50, p2.Y + 50);
			} 
			else 
			{
				l.addFirstPoint(p1.X - 50, p2.Y - 50);
				l.addLastPoint(p1.X + 50, p2.Y + 50);
			}
			this.g.DrawLine(p, l.returnFirstPoint(), l.returnLastPoint());

			for(int i = 0; i < this.oneSt.numberOfPoints() - 1; i++)
			{
				this.g.DrawLine(p, this.oneSt.returnElement(i), this.oneSt.returnElement(i+1));
			}
		}

		/** Pozicije pravokotnikov za vse tri korake */
		private void getPositionsOfCorners() 
		{
			// Three layouts as top-left corners: 0 is (100,300)/(400,100), 1 is
			// (200,200)/(300,100), 2 is (300,200)/(100,100); p1 serves only as a scratch value,
			// and each Add stores a boxed copy of the struct.
			p1.X = 100;
			p1.Y = 300;

			this.diffCorner1.Add(p1);// diffCorner1 je veriga tock, ki predstavljajo levo gornje tocke Pravokotnika

			p1.X = 200;
			p1.Y = 200;
			this.diffCorner1.Add(p1);

			p1.X = 300;
			p1.Y = 200;
			this.diffCorner1.Add(p1);

			p1.X = 400;
			p1.Y = 100;
			this.diffCorner2.Add(p1);// diffCorner2 je veriga tock, ki predstavljajo zgornje tocke pravokotnika

			p1.X = 300;
			p1.Y = 100;
			this.diffCorner2.Add(p1);

			p1.X = 100;
			p1.Y = 100;
			this.diffCorner2.Add(p1);
		}

		private void panel1_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			this.p1 = (Point) this.diffCorner1[this.indexOfCorner];
			this.p2 = (Point) this.diffCorner2[this.indexOfCorner];

			// Inclusive hit test on a 30-pixel square; for layout 0 the first square accepts x
			// 100..130 and y 300..330.
			if(e.X >= p1.X && e.X <= p1.X + 30 && e.Y >= p1.Y && e.Y <= p1.Y + 30) // na prvem od dvojice pravokotnikov, ki oblikujeta kot
			{
				this.mouseDown = true;
			}

			if(e.X >= p2.X && e.X <= p2.X + 30 && e.Y >= p2.Y && e.Y <= p2.Y + 30) // na drugem od dvojice pravokotnikov, ki oblikujeta kot
			{
				this.mouseDown = true;
			}

			// A press after a finished stroke records the two squares and moves objectDrawn to 2,
			// so the stroke stays closed and Paint keeps drawing black.
			if(this.objectDrawn == 1) 
			{
				this.p1 = (Point) this.diffCorner1[this.indexOfCorner];
				this.p2 = (Point) this.diffCorner2[this.indexOfCorner];

				this.rectangle1.Add(this.p1);// The first rectangle of diff corner
				this.rectangle2.Add(this.p2);// The second rectangle of diff corner

				this.objectDrawn++;
			}
			// The elapsed-time sum restarts at every press, so stored times are relative to the
			// start of the drag.
			this.timer = 0;
			this.clock1.Start();
		}

		/** Med risanjem se vsaka tocka s svojim casom doda v stroko, ocene se izracunajo na novo
		 * in chooseC() narise, kar zahteva izbrani gumb.
		 */
		private void panel1_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Points are recorded only for a drag that began on a square while no stroke is
			// finished.
			if(this.mouseDown && this.objectDrawn == 0)
			{
				Point pt = new Point(e.X, e.Y);
				// Stopping and restarting the clock around each read makes timer the sum of the
				// intervals between events.
				this.clock1.Stop();
				this.timer += this.clock1.Duration;
				this.clock1.Start();
				this.oneSt.addPoint(pt, this.timer);
				this.counter2++;
				// Scoring needs at least one segment; with one point nothing is drawn yet.
				if(this.oneSt.numberOfPoints() > 1)
				{
					oneSt.clearPointRecognition();
					oneSt.clearPointRecognitionAngle();
					oneSt.clearPointRecognitionSpeed();
					r.getSpeed(oneSt, 3);
					r.getAngle(oneSt, 2);
					r.getLinearity(oneSt, 15);
					this.calcR(oneSt);
					// The new point and the one before it form the segment chooseC may draw.
					this.chooseC(pt, this.oneSt.returnElement(this.oneSt.numberOfPoints() - 2));
				}
			}
		}

		private void panel1_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(this.objectDrawn == 0) 
			{
				if(mouseDown && oneSt.numberOfPoints() > 0)
				{
					// Moving objectDrawn to 1 stops MouseMove from adding further points to this
					// stroke.
					this.objectDrawn++;
					this.oneSt.addWidth(2);// The width of the stroke
					this.oneSt.addColor(this.p.Color);
					this.allSt.addStroke(this.oneSt);// All strokes

					Point ptT;

					ptT = this.whereIsCorner();// est the point in stroke which belongs to the corner
					this.oneSt.setPoint(ptT);
					// Old recognition lists are cleared before the recognizer passes append to
					// them; otherwise index i would read values from an earlier run.
					oneSt.clearPointRecognitionAll();
					oneSt.clearPointRecognition();
					oneSt.clearPointRecognitionAngle();
					oneSt.clearPointRecognitionSpeed();
					r.getSpeed(oneSt, 3);// Get speed information
					r.getAngle(oneSt, 2);//Get angles
					r.getLinearity(oneSt, 15);// Recognise the linearity
					// Maxima used to normalise linearity and speed to 0..1 in the loop below.
					double dMax = 0, speedMax = 0;
					for(int i = 0; i < oneSt.numberOfPoints(); i++)
					{
						if(oneSt.returnRecognitionSpeed(i) > speedMax)
							speedMax = oneSt.returnRecognitionSpeed(i);
						if(oneSt.returnRecognition(i) > dMax)
							dMax = oneSt.returnRecognition(i);
					}

					double dSpeed, dLinearity, dAngle;

					double maxQuality = 0;
					int maxIndex = 0;
					for(int i = 0; i < oneSt.numberOfPoints(); i++)
					{
						if(oneSt.returnRecognition(i) != -2)
							dLinearity = oneSt.returnRecognition(i)/dMax;
						else
							dLinearity = 0;
						// Angle scores peak at 90 and fall off linearly both ways: 45 and 135 both
						// give 0.5, and 0 or 180 give 0.
						if(oneSt.returnRecognitionAngle(i) != -1)
						{
							if(oneSt.returnRecognitionAngle(i) <= 90)
								dAngle = oneSt.returnRecognitionAngle(i)/90;
							else
								dAngle = 1 - ((oneSt.returnRecognitionAngle(i)-90)/90);
						}
						else
							dAngle = 0;
						// Slower points score higher: speed 2 with speedMax 4 gives 0.5. With
						// linearity 4 of dMax 8 (0.5) and angle 90 (1), the mean is (0.5+1+0.5)/3
						// ≈ 0.667.
						if(oneSt.returnRecognitionSpeed(i) != -1)
							dSpeed = 1 - oneSt.returnRecognitionSpeed(i)/speedMax;
						else
							dSpeed = 0;

						oneSt.addRecognitionAll((dLinearity+dSpeed+dAngle)/3);

						// Strict greater-than keeps the earliest point on ties, and maxIndex stays
						// 0, the first point, when every score is 0 or below.
						if((dLinearity+dSpeed+dAngle)/3 > maxQuality)
						{
							maxQuality = (dLinearity+dSpeed+dAngle)/3;
							maxIndex = i;
						}
					}

					// The raw measures of the best point, not their normalised scores, are handed
					// to sa.
					sa.angle = oneSt.returnRecognitionAngle(maxIndex);
					sa.speed = oneSt.returnRecognitionSpeed(maxIndex);
					sa.linearR = oneSt.returnRecognition(maxIndex);
					ptT = oneSt.returnElement(0);
					this.p.Width = 8;
					// Coloring mode repaints the finished stroke 8 pixels wide, each segment
					// coloured by the score of its end point.
					if(this.radioButton1.Checked)
					{
						for(int i = 1; i < this.oneSt.numberOfPoints(); i++)
						{
							if(oneSt.returnRecognitionAll(i) >= 0 && oneSt.returnRecognitionAll(i)<=1)
							{
								p.Color = returnColor(oneSt.returnRecognitionAll(i));
							}
							else
							{
								p.Color = Color.White;
								Console.WriteLine("Vrednost tocke {0} ni na intervalu (0,1)!!!", oneSt.returnRecognitionAll(i));
							}
							this.g.DrawLine(p, ptT, oneSt.returnElement(i));
							
							ptT = oneSt.returnElement(i);
						}
					}
					// After two seconds the tick moves to the next layout unless Undo stops the
					// timer first.
					timer1.Start();
				}
			}

			// These resets run on every release, including presses that never started a stroke.
			this.mouseDown = false;
			this.counter2 = 0;
			this.presentR = false;
			this.brn = -1;

			this.p.Width = 2;
			this.p.Color = Color.Black;
		}

		private Color returnColor(double dC)
		{
			Color wantedColor;
			double dRed, dGreen, dBlue;
			// Three logistic curves of the score feed the channels, because Color.FromArgb takes
			// red, green, blue in that order.
			dRed = (1/(1+  Math.Exp(-10*(dC-0.6))));
			dGreen = (1/(1+  Math.Exp(10*(dC-0.5))));
			double dC2 = (1/(1+  Math.Exp(10*(dC-0.4))));
			dBlue =(1/(1+  Math.Exp(-10*(dC-0.75))));
			double dGreen2 = 1-Math.Pow(dC2,2)-dBlue;
			dGreen *= 256;
			dGreen2 *= 256;
			dRed *= 256;
			// Score 0 gives (254,8,0), mostly red; 0.5 gives (128,218,68), green; 1 gives
			// (1,19,251), blue.
			wantedColor = Color.FromArgb((int) dGreen, (int) dGreen2, (int) dRed);
			return  wantedColor;
		}// end metode ReturnColor()

		private void saveFileDialog1_FileOk(object sender, System.ComponentModel.CancelEventArgs e)
		{
			int i = 0, j = 0;

			Point pTt;

			Stroke1 pom = null;

			// Opening with append true adds to an existing file instead of replacing it.
			StreamWriter writer = new StreamWriter(this.saveFileDialog1.FileName, true);

			if(this.allSt.numberOfStrokes() > 0)
			{
				for(j = 0; j < this.allSt.numberOfStrokes(); j++)
				{
					pom = this.allSt.returnStrokeObject(j); 

					for(i = 0; i < pom.numberOfPoints(); i++)
					{
						pTt = pom.returnElement(i);
						// Each line holds X; Y; angle; linearity; speed; time; combined score.
						writer.Write(pTt.X.ToString()+"; "+pTt.Y.ToString()+"; ");
						// The "#.00" format drops the leading zero, so 0.5 is written as ".50" and
						// 0 as ".00".
						writer.Write(	"{0:#.00}; {1:#.00}; {2:#.00}; ",pom.returnRecognitionAngle(i),pom.returnRecognition(i),pom.returnRecognitionSpeed(i));
						writer.Write("{0:#.00}; {1:#.00}",pom.returnTimeOfElement(i), pom.returnRecognitionAll(i));
						
						writer.WriteLine("");
					}// end for
					// A "$" line separates one stroke from the next.
					writer.WriteLine("$");
				}// end for
			}// end if
			
			writer.Close();
			this.saveFileDialog1.Dispose();
		}// end Save_As_Dialog()

		private void menuItem2_Click(object sender, System.EventArgs e)
		{
			this.saveFileDialog1.ShowDialog();
		}

		

		// Undo
		private void menuItem5_Click(object sender, System.EventArgs e)
		{
			// Undo redraws the current layout in red and drops the last stroke; stopping timer1
			// keeps a pending layout change from firing.
			Line l = new Line();

			this.g.Clear(Color.White);// background
			this.p.Color = System.Drawing.Color.FromName("Red");

			p1 = (Point) diffCorner1[indexOfCorner];
			this.g.DrawRectangle(p, p1.X, p1.Y, 30, 30);

			p2 = (Point) diffCorner2[indexOfCorner];
			this.g.DrawRectangle(p, p2.X, p2.Y, 30, 30);

			l.addFirstPoint(p1.X, p1.Y);
			l.addLastPoint(p2.X, p2.Y);

			if(p1.X < p2.X) 
			{
				l.addFirstPoint(p1.X + 50, p2.Y - 50);
				l.addLastPoint(p1.X - 50, p2.Y + 50);
			} else {
				l.addFirstPoint(p1.X - 50, p2.Y - 50);
				l.addLastPoint(p1.X + 50, p2.Y + 50);
			}
			this.g.DrawLine(p, l.returnFirstPoint(), l.returnLastPoint());
			p.Color = System.Drawing.Color.FromName("Black");

			this.allSt.clearLastStroke();
			this.oneSt = new Stroke1();
			this.timer1.Stop();
			this.objectDrawn = 0;
		}

		private void menuItem1_Popup(object sender, System.EventArgs e)
		{
			this.lastPoint = Point.Empty;
		}

		// Clear Corner
		private void menuItem6_Click(object sender, System.EventArgs e)
		{
			this.objectDrawn = 1;
			this.g.Clear(Color.White);//Background
			this.p.Color = System.Drawing.Color.FromName("Red");

			this.p1 = (Point) this.diffCorner1[this.indexOfCorner];
			this.g.DrawRectangle(p, p1.X, p1.Y, 30, 30);
			
			this.p2 = (Point) this.diffCorner2[this.indexOfCorner];
			this.g.DrawRectangle(p, p2.X, p2.Y, 30, 30);

			// The +15 offsets place this diagonal around the square centres instead of the
			// corners.
			this.g.DrawLine(p, this.p1.X - 50 + 15, this.p2.Y + 50 + 15, this.p1.X + 50 + 15, this.p2.Y - 50 + 15);

			this.p.Color = System.Drawing.Color.FromName("Black");
			for(int i = 0; i < this.oneSt.numberOfPoints()-1; i++)
			{
				this.g.DrawLine(p, this.oneSt.returnElement(i), this.oneSt.returnElement(i+1));
			}
		}

		// New
		private void menuItem8_Click(object sender, System.EventArgs e)
		{
			// New keeps the current layout but discards every stored stroke.
			Line l = new Line();

			this.g.Clear(Color.White);//Background
			this.p.Color = System.Drawing.Color.FromName("Red");

			this.p1 = (Point) diffCorner1[this.indexOfCorner];
			this.g.DrawRectangle(p, p1.X, p1.Y, 30, 30);

			this.p2 = (Point) diffCorner2[this.indexOfCorner];
			this.g.DrawRectangle(p, p2.X, p2.Y, 30, 30);

			l.addFirstPoint(p1.X, p1.Y);
			l.addLastPoint(p2.X, p2.Y);

			if(p1.X < p2.X) {
				l.addFirstPoint(p1.X + 50, p2.Y - 50);
				l.addLastPoint(p1.X - 50, p2.Y + 50);
			} else {
				l.addFirstPoint(p1.X - 50, p2.Y - 50);
				l.addLastPoint(p1.X + 50, p2.Y + 50);
			}
			this.g.DrawLine(p, l.returnFirstPoint(), l.returnLastPoint());
	
			this.p.Color = System.Drawing.Color.FromName("Black");
			this.p.Width = 2;

			this.allSt.clearStrokes();// Remove everything
			this.allSt = new Strokes1();

			this.oneSt = new Stroke1();
			this.objectDrawn = 0;
		}

		// Next
		private void menuItem7_Click(object sender, System.EventArgs e)
		{
			this.changeDisplay();
		}

		public void changeDisplay()
		{
			Line l = new Line();

			this.g.Clear(Color.White);//Background

			// Cycles 0, 1, 2, 0 through the three layouts.
			if(this.indexOfCorner < 2) {
				this.indexOfCorner++;
			} else {
				this.indexOfCorner = 0;
			}

			this.p.Color = System.Drawing.Color.FromName("Red");

			p1 = (Point) this.diffCorner1[this.indexOfCorner];
			this.g.DrawRectangle(p, p1.X, p1.Y, 30, 30);

			p2 = (Point) this.diffCorner2[this.indexOfCorner];
			this.g.DrawRectangle(p, p2.X, p2.Y, 30, 30);

			l.addFirstPoint(p1.X, p1.Y);
			l.addLastPoint(p2.X, p2.Y);

			if(p1.X < p2.X) {
				l.addFirstPoint(p1.X + 50, p2.Y - 50);
				l.addLastPoint(p1.X - 50, p2.Y + 50);
			} else {
				l.addFirstPoint(p1.X - 50, p2.Y - 50);
				l.addLastPoint(p1.X + 50, p2.Y + 50);
			}
			this.g.DrawLine(p, l.returnFirstPoint(), l.returnLastPoint());
	
			this.p.Color = System.Drawing.Color.FromName("Black");
			this.p.Width = 2;
			// Strokes already in allSt stay stored; only the open stroke is reset.
			this.oneSt = new Stroke1();
			this.objectDrawn = 0;
		}

		private void menuItem4_Click(object sender, System.EventArgs e)
		{
			// Closes whichever form is active, which may be a graph or test window opened from
			// this one.
			Form.ActiveForm.Close();
		}

		private Point whereIsCorner()
		{
			// Witch point is the cros point between corner and stroke
			// cornr is linear formula, stroke is pieces of lines.
			int i; 
			int distancM = 0;
			// l joins the two square centres; the corner point is the stroke point farthest from
			// this line.
			Line l = new Line();

			// Draw line again
			p1 = (Point) diffCorner1[this.indexOfCorner];
			p2 = (Point) diffCorner2[this.indexOfCorner];
			p.Color = Color.Black;
			this.g.DrawRectangle(p, p1.X, p1.Y, 30, 30);
			this.g.DrawRectangle(p, p2.X, p2.Y, 30, 30);
			if(p1.X< p2.X)
				this.g.DrawLine(p, p1.X-50, p2.Y+50, p1.X+50, p2.Y-50);
			else
				this.g.DrawLine(p, p1.X-50, p2.Y-50, p1.X+50, p2.Y+50);
			l.addFirstPoint(p1.X+15,p1.Y+15);
			l.addLastPoint(p2.X+15,p2.Y+15);
			distancM = 0;
			for(i = 0; i < oneSt.numberOfPoints(); i++)
			{
				
				// Strict greater-than keeps the first of equally distant points; if no point lies
				// farther than 0, the top-left of the second square is returned, since p1 was last
				// set to p2's value.
				if(l.distancToPoint(this.oneSt.returnElement(i)) > distancM)
				{
					distancM = l.distancToPoint(this.oneSt.returnElement(i));
					p1 = oneSt.returnElement(i);
				}
			} 
			return  p1;
		}

		public Recognizer returnRecognizer()
		{
			return this.r;
		}

		private void menuItem11_Click(object sender, System.EventArgs e)
		{
			Draw_graph dg = new Draw_graph();
			dg.Show();
			dg.inicialise(this.allSt);
		}

		private void timer1_Tick(object sender, System.EventArgs e)
		{
			// Stopping after the first tick makes the timer a one-shot delay.
			this.changeDisplay();
			this.timer1.Stop();
		}

		private void menuItem12_Click(object sender, System.EventArgs e)
		{
			Draw_graph_2 dg = new Draw_graph_2();
			dg.Show();
			dg.inicialise(this.allSt);
			// Both initialisers receive the same stroke collection.
			dg.inicialiseS(this.allSt);
		}

		private void markSquare(int distance)
		{
			int i = 0;
			int indexM = 0;

			// Starts at index 0 and keeps the highest combined score not above 1; index 0 wins
			// whenever nothing later beats it.
			for(i = 0; i < oneSt.numberOfPoints(); i++)
			{
				if(oneSt.returnRecognitionAll(i) > oneSt.returnRecognitionAll(indexM) && oneSt.returnRecognitionAll(i)<= 1.0)
				{
					indexM = i;
				}
			}// end for

			// The first scoring of a drag places a 10-pixel gold square centred on the best point.
			if(this.presentR == false)
			{
				ugodnoS = oneSt.returnRecognitionAll(indexM);
				this.presentR = true;
				ptR = oneSt.returnElement(indexM);
				this.p.Color = Color.Gold;
				g.DrawRectangle(p, ptR.X-5, ptR.Y-5, 10,10);
				this.brn = indexM;
				p.Color = System.Drawing.Color.FromName("Black");
			}
			else if(oneSt.returnRecognitionAll(indexM) > ugodnoS && oneSt.returnRecognitionAll(indexM) <= 1)
			{
				ugodnoS = oneSt.returnRecognitionAll(indexM);
				this.p.Color = Color.White;// White draw out square
				g.DrawRectangle(p, ptR.X-5, ptR.Y-5, 10,10);
				this.p.Color = Color.Black;// Orginal is Black
				if(brn-10 < 0)
					i = 0;
				else
					i = brn-10;
				// Repaints stroke segments within 10 points of the old marker, capped at counter2
				// - distance - 1; with brn 4, counter2 30 and distance 2, j runs 0..13.
				for(int j = i; j < brn + 10 && j < counter2-distance-1; j++)
				{
					g.DrawLine(p,oneSt.returnElement(j), oneSt.returnElement(j+1));
				}
				// The full red repaint also clears any white erase marks left behind, and sets sa
				// back to -3.
				narisiObjekte1();

				brn = indexM;
				ptR = oneSt.returnElement(brn);
			
				this.p.Color = Color.FromName("Gold");
				g.DrawRectangle(p, ptR.X-5, ptR.Y-5, 10,10);
				p.Color = System.Drawing.Color.FromName("Black");
				
			}// end else if
		}// end metode markSquare()

		public void calcR(Stroke1 oneSt)
		{
			double dMax = 0, speedMax = 0;
			// Old combined scores are cleared first because addRecognitionAll appends, so index i
			// matches point i.
			oneSt.clearPointRecognitionAll();
			
			for(int i = 0; i < oneSt.numberOfPoints(); i++)
			{
				if(oneSt.returnRecognitionSpeed(i) > speedMax)
					speedMax = oneSt.returnRecognitionSpeed(i);
				if(oneSt.returnRecognition(i) > dMax)
					dMax = oneSt.returnRecognition(i);
			}

			double dSpeed, dLinearity, dAngle;

			// Uses the same normalisation and averaging as MouseUp, without picking a best point.
			for(int i = 0; i < oneSt.numberOfPoints(); i++)
			{
				if(oneSt.returnRecognition(i) != -2)
					dLinearity = oneSt.returnRecognition(i)/dMax;
				else
					dLinearity = 0;
				if(oneSt.returnRecognitionAngle(i) != -1)
				{
					if(oneSt.returnRecognitionAngle(i) <= 90)
						dAngle = oneSt.returnRecognitionAngle(i)/90;
					else
						dAngle = 1 - ((oneSt.returnRecognitionAngle(i)-90)/90);
				}
				else
					dAngle = 0;
				if(oneSt.returnRecognitionSpeed(i) != -1)
					dSpeed = 1 - oneSt.returnRecognitionSpeed(i)/speedMax;
				else
					dSpeed = 0;

				oneSt.addRecognitionAll((dLinearity+dSpeed+dAngle)/3);
			}

		}

		public void chooseC(Point pMousePos, Point lastPoint)
		{
			if(this.radioButton3.Checked == true)// Marked indetify point
			{
				// Show corner mode updates the gold marker, then draws only the newest segment.
				markSquare(2);
				this.g.DrawLine(p, pMousePos, lastPoint);
			}
			else if(this.radioButton2.Checked == true)// coloring version 2
			{
				// Coloring 2 repaints the whole stroke 7 pixels wide on every move; scores outside
				// 0..1 are drawn black.
				p.Width = 7;

				for(int j = 0; j < oneSt.numberOfPoints()-1; j++)
				{
					pMousePos = oneSt.returnElement(j);
					lastPoint = oneSt.returnElement(j+1);
					if(oneSt.returnRecognitionAll(j) >= 0 && oneSt.returnRecognitionAll(j) <= 1)
					{
						p.Color = returnColor(oneSt.returnRecognitionAll(j));
					}
					else
						p.Color = Color.Black;
					
					this.g.DrawLine(p,pMousePos, lastPoint);
				}
				p.Color = Color.Black;
				p.Width = 2;
			}
			else if(this.radioButton1.Checked == true)// coloring
			{
				// Coloring mode draws plain segments while dragging and colours them at mouse up.
				this.g.DrawLine(p, pMousePos, lastPoint);
			}
		}

		private void test_input_data_button_click(object sender, System.EventArgs e)
		{
			this.td = new Test_data();
			this.td.Show();
			// The test window receives the same SetAttributes object, so later changes to sa are
			// visible to it.
			this.td.SetLimit(this.sa);
			
		}

		
	}// end klase Set_corner
}
