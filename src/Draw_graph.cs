/*
 * Windows Forms window that turns recognized strokes into charts. inicialise copies the strokes
 * into allSt and groups each stroke's per-point recognition angles into OneRectangle buckets,
 * which it keeps in graph in ascending order of returnPovprecejKotov. The Paint, Resize and menu
 * handlers then redraw one of three views: one bar per bucket labeled with its value, bars grouped
 * by type with a dividing line, or a scatter of every point's angle. All drawing goes through one
 * Graphics and one Pen, created on panel1 by the first drawing call and shared, so each routine
 * sets the pen's colour and width before use. Axis endpoints are computed once and later widened
 * when content runs past them, and the scroll bars slide the oversized panel1.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;

namespace symmetry
{
    public class Draw_graph : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.MainMenu mainMenu1;
        private System.Windows.Forms.MenuItem menuItem1;
        private System.Windows.Forms.MenuItem menuItem2;
        private System.Windows.Forms.MenuItem menuItem3;
        private System.Windows.Forms.StatusBar statusBar1;

        /// <summary>
        /// Created from panel1.CreateGraphics by the first drawing routine that runs and then kept;
        /// it is null until one of them has run.
        /// </summary>
        private System.Drawing.Graphics g;
        /// <summary>
        /// Shared pen; each routine sets its colour and width before drawing, and
        /// drawClasificationLine leaves it blue.
        /// </summary>
        private System.Drawing.Pen p;
        private System.Windows.Forms.HScrollBar hScrollBar1;
        private System.Windows.Forms.VScrollBar vScrollBar1;
        /// <summary>
        /// Last scroll values; the Scroll handlers move panel1 by the change from these, not by the
        /// absolute value.
        /// </summary>
        private int LastScroll_V = 0;
        private int LastScroll_H = 0;

        /// <summary>
        /// Axis endpoints, filled by drawLines on first use and reset by the Resize handler;
        /// drawing routines may move xAxis's last point when content runs past it.
        /// </summary>
        private Line yAxis = new Line();
        private Line xAxis = new Line();
        /// <summary>
        /// Set once drawLines has stored the axis coordinates; until then the Resize handler does
        /// nothing.
        /// </summary>
        private bool cordinatesRead = false;
        /// <summary>
        /// Buckets built by inicialise, kept in ascending order of returnPovprecejKotov.
        /// </summary>
        private Graph graph = new Graph();
        /// <summary>
        /// Copies of the strokes passed to inicialise, read by narisiGraf; oneSt is the stroke
        /// being filled during the copy and is replaced after each one is added.
        /// </summary>
        private Strokes1 allSt = new Strokes1();
        private Stroke1 oneSt = new Stroke1();
        
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.MenuItem menuItem4;
        protected System.Windows.Forms.MenuItem menuItem5;
        private System.Windows.Forms.MenuItem menuItem6;

        public Draw_graph()
        {
            InitializeComponent();
        }

        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Kodo, ki ga generira Windows Form Designer
        /// <summary>
        /// panel1 is a 5000-pixel square, much larger than the window, which the scroll bars slide
        /// around; its Enabled value is read from the application settings key panel1.Enabled.
        /// </summary>
        private void InitializeComponent() {
            System.Configuration.AppSettingsReader configurationAppSettings = new System.Configuration.AppSettingsReader();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Draw_graph));
            panel1        = new System.Windows.Forms.Panel();
            mainMenu1    = new System.Windows.Forms.MainMenu();
            menuItem1    = new System.Windows.Forms.MenuItem();
            menuItem3    = new System.Windows.Forms.MenuItem();
            menuItem2    = new System.Windows.Forms.MenuItem();
            menuItem4    = new System.Windows.Forms.MenuItem();
            menuItem5    = new System.Windows.Forms.MenuItem();
            menuItem6    = new System.Windows.Forms.MenuItem();
            statusBar1    = new System.Windows.Forms.StatusBar();
            hScrollBar1   = new System.Windows.Forms.HScrollBar();
            vScrollBar1   = new System.Windows.Forms.VScrollBar();
            panel2        = new System.Windows.Forms.Panel();
            panel2.SuspendLayout();
            SuspendLayout();
            // 
            // panel1
            // 
            panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
            panel1.BackColor = System.Drawing.Color.White;
            panel1.Enabled = ((bool)(configurationAppSettings.GetValue("panel1.Enabled", typeof(bool))));
            panel1.Location = new System.Drawing.Point(5, 0);
            panel1.Name = "panel1";
            panel1.Size = new System.Drawing.Size(5000, 5000);
            panel1.TabIndex = 0;
            panel1.Paint += new System.Windows.Forms.PaintEventHandler(panel1_Paint);
            // 
            // mainMenu1
            // 
            mainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                                 menuItem1,
                                                                                 menuItem4});
            // 
            // menuItem1
            // 
            menuItem1.Index = 0;
            menuItem1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                                 menuItem3,
                                                                                 menuItem2});
            menuItem1.Text = "File ";
            // 
            // menuItem3
            // 
            menuItem3.Index = 0;
            menuItem3.Text = "-";
            // 
            // menuItem2
            // 
            menuItem2.Index = 1;
            menuItem2.Text = "Exit";
            menuItem2.Click += new System.EventHandler(this.menuItem2_Click);
            // 
            // menuItem4
            // 
            menuItem4.Index = 1;
            menuItem4.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                                 menuItem5,
                                                                                 menuItem6});
            menuItem4.Text = "Tools";
            // 
            // menuItem5
            // 
            menuItem5.Checked = true;
            menuItem5.Index = 0;
            menuItem5.Text = "Histogram";
            menuItem5.Click += new System.EventHandler(this.menuItem5_Click);
            // 
            // menuItem6
            // 
            menuItem6.Index = 1;
            menuItem6.Text = "Graph";
            menuItem6.Click += new System.EventHandler(this.menuItem6_Click);
            // 
            // statusBar1
            // 
            statusBar1.Location = new System.Drawing.Point(0, 351);
            statusBar1.Name = "statusBar1";
            statusBar1.Size = new System.Drawing.Size(528, 22);
            statusBar1.TabIndex = 1;
            statusBar1.Text = "Ready";
            // 
            // hScrollBar1
            // 
            hScrollBar1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
            hScrollBar1.LargeChange = 200;
            hScrollBar1.Location = new System.Drawing.Point(0, 0);
            hScrollBar1.Maximum = 4700;
            hScrollBar1.Name = "hScrollBar1";
            hScrollBar1.Size = new System.Drawing.Size(512, 16);
            hScrollBar1.SmallChange = 100;
            hScrollBar1.TabIndex = 2;
            hScrollBar1.Scroll += new System.Windows.Forms.ScrollEventHandler(this.hScrollBar1_Scroll);
            // 
            // vScrollBar1
            // 
            vScrollBar1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Right));
            vScrollBar1.LargeChange = 200;
            vScrollBar1.Location = new System.Drawing.Point(512, 0);
            vScrollBar1.Maximum = 4800;
            vScrollBar1.Name = "vScrollBar1";
            vScrollBar1.Size = new System.Drawing.Size(16, 336);
            vScrollBar1.SmallChange = 100;
            vScrollBar1.TabIndex = 3;
            vScrollBar1.Scroll += new System.Windows.Forms.ScrollEventHandler(this.vScrollBar1_Scroll);
            // 
            // panel2
            // 
            panel2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
            panel2.Controls.Add(this.hScrollBar1);
            panel2.Location = new System.Drawing.Point(0, 336);
            panel2.Name = "panel2";
            panel2.Size = new System.Drawing.Size(536, 16);
            panel2.TabIndex = 4;
            // 
            // Draw_graph
            // 
            AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            ClientSize = new System.Drawing.Size(528, 373);
            Controls.Add(this.panel2);
            Controls.Add(this.vScrollBar1);
            Controls.Add(this.statusBar1);
            Controls.Add(this.panel1);
            Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            Menu = this.mainMenu1;
            Name = "Draw_graph";
            Text = "Draw_graph";
            Resize += new System.EventHandler(this.Draw_graph_Resize);
            panel2.ResumeLayout(false);
            ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Closes Form.ActiveForm rather than calling Close on this form directly.
        /// </summary>
        private void menuItem2_Click(object sender, System.EventArgs e) {
            Form.ActiveForm.Close();
        }


        /// <summary>
        /// Copies every point with its time and recognition angle into new Stroke1 objects appended
        /// to allSt, so narisiGraf reads these copies rather than the caller's strokes; each call
        /// appends another full copy.
        /// </summary>
        public void kopirajPodatke(Strokes1 allStrokes) {
            int i = 0;
            int j = 0;
 
            for (i = 0; i < allStrokes.numberOfStrokes(); i++) {
                Stroke1 st = allStrokes.returnStrokeObject(i);
                for (j = 0; j < st.numberOfPoints(); j++) {
                    oneSt.addPoint(st.returnElement(j),st.returnTimeOfElement(j));
                    oneSt.addRecognitionAngle(st.returnRecognitionAngle(j));
                }
                allSt.addStroke(oneSt);
                // Replacing oneSt after adding it keeps each stroke in allSt a separate object.
                oneSt = new Stroke1();
            }
        }

        /// <summary>
        /// Calls kopirajPodatke, then splits each stroke's points by recognition angle into two
        /// buckets: r (type 1) holds angles within 30 to 150 or 210 to 330, ends included, and r1
        /// (type 2) holds all others. Each bucket with more than one point is inserted into graph
        /// before the first bucket whose returnPovprecejKotov is larger, which keeps graph sorted
        /// ascending, with equal values placed after existing ones. Buckets are added on every
        /// call, so repeated calls accumulate them.
        /// </summary>
        public void inicialise(Strokes1 allStrokes) {
            int i = 0;
            int j = 0;
            Stroke1 st;

            OneRectangle r;
            OneRectangle r1;
            OneRectangle err;
            double angle = 0;

            kopirajPodatke(allStrokes);

            for (i = 0; i < allStrokes.numberOfStrokes(); i++) {
                r = new OneRectangle();
                r1 = new OneRectangle();
                r.addType(1);
                r1.addType(2);
                // Counters for r1's points: vrednostA counts angles within 10 degrees outside a
                // type-1 band (20 to 30, 150 to 160, 200 to 210, 330 to 340, ends excluded) and
                // vrednostB counts the rest. Both start at 1, so the ratio below never divides by
                // zero.
                double vrednostA = 1;
                double vrednostB = 1;

                st = allStrokes.returnStrokeObject(i);
                for (j = 0; j < st.numberOfPoints(); j++) {
                    angle = st.returnRecognitionAngle(j);

                    if ((angle >= 30 && angle <= 150) || (angle >= 210 && angle <= 330)) {
                        r.increaseNumElements();
                        r.addOgelDegree(angle);
                    }
                    else {
                        if (((angle > 20) && (angle < 30)) || ((angle > 150) && (angle < 160)) || ((angle > 200) && (angle < 210)) ||
                            ((angle > 330) && (angle < 340))) {
                            vrednostA++;
                        }
                        else {
                            vrednostB++;
                        }
                        r1.increaseNumElements();
                        r1.addOgelDegree(angle);
                    }
                }
                
                // Example: 3 near-band points and 20 others give 4/21, about 0.19, so r1 gets
                // ratio 0.19 and addType(3); with no near-band points and 9 others, 1/10 is
                // exactly 0.1 and neither call happens. Ratios above 1 are stored as 1.
                if (((vrednostA / vrednostB) > 0.1)) {
                    if(vrednostA/vrednostB>1)
                        r1.addRazmerje(1);
                    else
                    r1.addRazmerje(vrednostA/vrednostB);
                    r1.addType(3);
                }

                // Buckets with zero or one point are not stored.
                if (r.returnNumOfElem() > 1) {
                    if (graph.numberOfElements() > 0) {
                        
                        for (j = 0; j < graph.numberOfElements(); j++) {
                            err = graph.returnRect(j);
                            if (err.returnPovprecejKotov() > r.returnPovprecejKotov()) {
                                graph.InsertRectangle(j,r);
                                break;
                            }
                        }
                        // j reaches the count only when no larger value was found and the loop
                        // didn't break, so the bucket goes at the end.
                        if (j == graph.numberOfElements())
                            graph.addRectangle(r);
                    }
                    else 
                        graph.addRectangle(r);
                }

                // Same sorted insert for r1; because it runs after r's, an equal value puts r1
                // after r.
                if (r1.returnNumOfElem() > 1) {
                    if (graph.numberOfElements() > 0) {
                        
                        for (j = 0; j < graph.numberOfElements(); j++) {
                            err = graph.returnRect(j);
                            if (err.returnPovprecejKotov() > r1.returnPovprecejKotov()) {
                                graph.InsertRectangle(j,r1);
                                break;
                            }
                        }                        
                        if (j == graph.numberOfElements())
                            graph.addRectangle(r1);
                    }
                    else 
                        graph.addRectangle(r1);
                }
            }
        }

        /// <summary>
        /// Draws through g from CreateGraphics, not e.Graphics. The view shown follows
        /// menuItem5.Checked, then menuItem6.Checked; with neither it is the chart by class.
        /// </summary>
        private void panel1_Paint(object sender, System.Windows.Forms.PaintEventArgs e) {
            
            if (menuItem5.Checked)
                narisiObjekte1();
            else if (menuItem6.Checked)
                narisiGraf();
            else
                narisiObjekte();
            
        }

        /// <summary>
        /// Draws bars grouped by bucket type: first every type-1 bucket, then every type-3 bucket,
        /// then a blue line at the x where type 3 begins, then every type-2 bucket, each group in
        /// graph's order. Bars sit 1 pixel above the x axis and start 10 pixels right of the y
        /// axis.
        /// </summary>
        protected void narisiObjekte() {
            int j = 0;
            int razmik = 1;
            int visina = 1;
            double razmerje = 0;
            OneRectangle r;
            Point start = new Point();
            Point newStart = new Point();
            
            if (g == null) {
                g = panel1.CreateGraphics();
                p = new Pen(Color.Red);
                Controls.Add(panel1);
            }
            g.Clear(Color.White); 
            drawLines();
           
            start.X = yAxis.returnFirstPoint().X;
            start.Y = xAxis.returnFirstPoint().Y;
            start.X += 10;

            for (j = 0; j < graph.numberOfElements(); j++) {
                r = graph.returnRect(j);
                if (r.returnType() == 1) {
                    // Size search: the width starts at 6 and grows until the height,
                    // count*10/width in integer division, drops to count*10-10 or less. Buckets in
                    // graph hold at least two points, so the first pass already ends the loop; for
                    // 5 points the height is 50/6 = 8 and the width 7.
                    visina = 100000;
                    razmik = 6;
                    while (visina > (((r.returnNumOfElem() * 10)-10))) {
                        visina = r.returnNumOfElem()*10/razmik;
                        razmik += 1;
                    }
                    razmerje = 1;
                    drawRectangle(1,start.X,start.Y-visina-1,razmik,visina,razmerje);
                    start.X = start.X + razmik;
                }
            }

            // Records where the type-3 bars begin, which is where the blue dividing line is drawn.
            newStart.X = start.X;
            for (j = 0; j < graph.numberOfElements(); j++) {
                r = graph.returnRect(j);
                if (r.returnType() == 3) {
                    visina = 100000;
                    razmik = 6;
                    while (visina > (((r.returnNumOfElem() * 10)-10))) {
                        visina = r.returnNumOfElem()*10/razmik;
                        razmik += 1;
                    }
                    razmerje = r.returnRazmerje();
                    drawRectangle(3,start.X,start.Y-visina-1,razmik,visina,razmerje);
                    start.X = start.X + razmik;
                }
            }
            
            drawClasificationLine(newStart.X);

            for (j = 0; j < graph.numberOfElements(); j++) {
                r = graph.returnRect(j);
                if (r.returnType() == 2) {
                    visina = 100000;
                    razmik = 6;
                    while (visina > (((r.returnNumOfElem() * 10)-10))) {
                        visina = r.returnNumOfElem()*10/razmik;
                        razmik += 1;
                    }
                    razmerje = 0;
                    drawRectangle(2,start.X,start.Y-visina-1,razmik,visina,razmerje);
                    start.X = start.X + razmik;
                }
            }

            // The axis has already been drawn, so the widened end is only stored; it shows on the
            // next redraw unless the Resize handler resets it first.
            if ((vScrollBar1.Location.X-20)<start.X) {
                xAxis.addLastPoint(start.X+20,panel2.Location.Y - 20);
            }
        }
        /// <summary>
        /// Draws one bar per bucket in graph's order, so bars rise from left to right by
        /// returnPovprecejKotov. Each bar is sized from that value and labeled with it truncated to
        /// an integer; type 1 is filled red, type 2 is only outlined and type 3 is filled to its
        /// ratio.
        /// </summary>
        private void narisiObjekte1() {
            int j = 0;
            int razmik = 1;
            int visina = 1;
            int visinaFakt = 20;
            double razmerje = 0;
            OneRectangle r;
            Point start = new Point();
            Point newStart = new Point();

            System.Drawing.Font printFont = new System.Drawing.Font("Arial", 8);

            if (g == null) {
                g = panel1.CreateGraphics();
                p = new Pen(Color.Red);
                Controls.Add(panel1);
            }
            g.Clear(Color.White); 
            drawLines();
           
            start.X = yAxis.returnFirstPoint().X;
            start.Y = xAxis.returnFirstPoint().Y;
            start.X += 10;

            for (j = 0; j < graph.numberOfElements(); j++) {
                r = graph.returnRect(j);
                
                visina = 100000;
                razmik = 25;
                // Example: an average of 90 gives height 1800/25 = 72 and width 26 on the first
                // pass. An average of 0.5 or less can't get below its bound, so a height of 0 ends
                // the loop as well.
                while (visina > (((r.returnPovprecejKotov() * visinaFakt) - 10)) && visina > 0) {
                    visina = (int)(r.returnPovprecejKotov() * visinaFakt / razmik);
                    razmik++;
                }

                if (r.returnType() == 1) {
                    razmerje = 1;
                    drawRectangle(1,start.X,start.Y-visina-1,razmik,visina,razmerje);
                    start.X = start.X + razmik;
                }
                else if (r.returnType() == 2) {
                    razmerje = 0;
                    drawRectangle(2,start.X,start.Y-visina-1,razmik,visina,razmerje);
                    start.X = start.X + razmik;

                    newStart.X = start.X;
                }
                else if (r.returnType() == 3) {
                    razmerje = r.returnRazmerje();
                    drawRectangle(3,start.X,start.Y-visina-1,razmik,visina,razmerje);
                    start.X = start.X + razmik;
                }
                // The label sits over the bar just drawn: start.X has already moved past that bar,
                // so start.X - razmik is its left edge. p.Brush takes the pen's current colour,
                // which is black after any drawRectangle call.
                g.DrawString(((int)r.returnPovprecejKotov()).ToString(),printFont, p.Brush, start.X-razmik, start.Y-visina - 20);
            }
            printFont.Dispose();
            
            // Same deferred widening of the x axis as in narisiObjekte.
            if ((vScrollBar1.Location.X - 20) < start.X) {
                xAxis.addLastPoint(start.X + 20, panel2.Location.Y - 30);
            }
        }

        /// <summary>
        /// Draws both axes with a 3-pixel black pen. Their coordinates come from the Location
        /// values of panel1, panel2 and vScrollBar1 within the form, but they are drawn through g,
        /// in panel1's own coordinates. The values are read only on the first call, so a later
        /// widening of xAxis is kept.
        /// </summary>
        private void drawLines() {
            p.Width = 3;
            p.Color = Color.Black;
            p.Alignment = PenAlignment.Center;
            // yAxis gets its arrow at its first point, xAxis at its last.
            p.StartCap = LineCap.ArrowAnchor;
            if (!cordinatesRead) {
                yAxis.addFirstPoint(panel1.Location.X + 20, panel1.Location.Y + 10);
                yAxis.addLastPoint(panel1.Location.X + 20, panel2.Location.Y - 10);
                xAxis.addFirstPoint(panel1.Location.X, panel2.Location.Y - 30);
                xAxis.addLastPoint(vScrollBar1.Location.X - 20, panel2.Location.Y - 30);
                cordinatesRead = true;
            }
            Point r;
            Point r1;
            
            r = yAxis.returnFirstPoint();
            r1 = yAxis.returnLastPoint();
            
            g.DrawLine(p, r, r1);

            // The caps switch between the two lines so the x axis gets its arrow only at its far
            // end; EndCap is then reset so later lines drawn with p have no arrow.
            p.StartCap = LineCap.Round;
            p.EndCap = LineCap.ArrowAnchor;
            r = xAxis.returnFirstPoint();
            r1 = xAxis.returnLastPoint();
           
            g.DrawLine(p, r, r1);
            p.EndCap = LineCap.Round;
        }

        /// <param name="which">
        /// 1 - red
        /// 2 - black
        /// 3 - in between
        /// </param>
        private void drawRectangle(int which, int x, int y, int sirina, int visina, double razmerje) {
            // Draws a bar whose top-left corner is (x, y), sirina wide and visina tall, with a
            // 3-pixel outline.
            p.Width = 3;
            if (g == null) {
                g = panel1.CreateGraphics();
                p = new Pen(Color.Red);
                Controls.Add(panel1);
            }
            Rectangle r;
            if (which == 1) {
                p.Color = Color.Red;
                r = new Rectangle(x, y, sirina, visina);
                g.FillRectangle(p.Brush, r);
                p.Color = Color.Black;
                g.DrawRectangle(p, r);
            }
            else if (which == 2) {
                r = new Rectangle(x, y, sirina, visina);
                p.Color = Color.Black;
                g.DrawRectangle(p, r);
            }
            else {
                // Mixed bar: red fills the bottom razmerje share, then the rectangle is stretched
                // back up to cover the whole bar for the black outline. Example: y 100, visina 40
                // and razmerje 0.25 fill y 130 to 140, and the outline spans 100 to 140. Both
                // products are truncated, so the outline can come out one pixel short: visina 7
                // with razmerje 0.5 gives a height of 3 + 3 = 6.
                p.Color = Color.Red;
                r = new Rectangle(x, y + visina - (int)(visina*razmerje), sirina, (int)(visina * razmerje));
                g.FillRectangle(p.Brush, r);
                r.Y = r.Y - visina + (int)(visina * razmerje);
                r.Height = r.Height + (int)(visina * (1 - razmerje));
                p.Color = Color.Black;
                g.DrawRectangle(p, r);
            }
        }

        /// <summary>
        /// Draws a 2-pixel blue vertical line from the x axis up to the top of the y axis. It
        /// leaves p blue, so callers must set the colour again before drawing.
        /// </summary>
        private void drawClasificationLine(int x) {
            p.Color = Color.Blue;
            p.Width = 2;
            g.DrawLine(p, x, xAxis.returnFirstPoint().Y, x, yAxis.returnFirstPoint().Y);
        }

        /// <summary>
        /// Moves panel1 opposite to the scroll by the change since the last value: going from 0 to
        /// 100 moves it up 100, and going back to 60 then moves it down 40.
        /// </summary>
        private void vScrollBar1_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e) {
            Point r = new Point();
            r.X = panel1.Location.X;
            r.Y = panel1.Location.Y - e.NewValue + LastScroll_V;
            LastScroll_V = e.NewValue;
            panel1.Location = r;
        }

        /// <summary>
        /// Same delta rule horizontally; the Point constructor and the two assignments after it
        /// compute the same values.
        /// </summary>
        private void hScrollBar1_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e) {
            Point r = new Point(panel1.Location.X - e.NewValue + LastScroll_H, panel1.Location.Y);
            r.X = panel1.Location.X - e.NewValue + LastScroll_H;
            r.Y = panel1.Location.Y;
            LastScroll_H = e.NewValue;
            panel1.Location = r;
        }

        /// <summary>
        /// Runs only after drawLines has stored the axes, and every drawing routine creates g
        /// before it reaches drawLines, so g is already set here. It recomputes the axis ends from
        /// the current layout, which drops any earlier widening of xAxis, then redraws the view
        /// chosen by the menu checks.
        /// </summary>
        private void Draw_graph_Resize(object sender, System.EventArgs e) {
            if (cordinatesRead) {
                g.Clear(Color.White);
                yAxis.addFirstPoint(panel1.Location.X + 20, panel1.Location.Y + 10);
                yAxis.addLastPoint(panel1.Location.X + 20, panel2.Location.Y - 10);
                xAxis.addFirstPoint(panel1.Location.X, panel2.Location.Y - 30);
                xAxis.addLastPoint(vScrollBar1.Location.X - 20, panel2.Location.Y - 30);
                cordinatesRead = true;
                if (menuItem5.Checked)
                    narisiObjekte1();
                else if (menuItem6.Checked)
                    narisiGraf();
                else
                    narisiObjekte();
            }
        }

        /// <summary>
        /// Draws at once, then updates the checks so later Paint and Resize calls redraw the same
        /// view; both menu handlers leave exactly one of menuItem5 and menuItem6 checked.
        /// </summary>
        private void menuItem5_Click(object sender, System.EventArgs e) {        
            narisiObjekte1();
            menuItem6.Checked = false;
            menuItem5.Checked = true;
        }

        private void menuItem6_Click(object sender, System.EventArgs e) {
            narisiGraf();
            menuItem6.Checked = true;
            menuItem5.Checked = false;
        }

        /// <summary>
        /// Draws a scatter of every copied point's recognition angle in stroke order, 3 pixels
        /// apart, against a y scale of 10 to 360 degrees. Each point is coloured by
        /// returnClassColor and has a tick under it.
        /// </summary>
        private void narisiGraf() {
            ColorChanger CC = new ColorChanger();
            int i = 0;
            int k = 0;
            int fakt = 6;
            double fakt1 = 0.1;
            Stroke1 st;
            Point r = new Point();
            System.Drawing.Font printFont = new System.Drawing.Font("Arial", 7);
            
            // Scale search: fakt1 grows in steps of 0.1 while 360 degrees times fakt1, plus the
            // 6-pixel offset, still fits above the x axis, then steps back once and is never set
            // below 0.1. Example: an axis at y 300 stops at 0.9 and settles on 0.8, since 288 + 6
            // = 294 fits. It reads xAxis as last stored, before drawLines runs below.
            while (0 < (xAxis.returnFirstPoint().Y - fakt1 * 360 - fakt)) {
                fakt1 = fakt1 + 0.1;
            }
            fakt1 = fakt1 - 0.1;
            if (fakt1 <= 0)
                fakt1 = 0.1; 

            if (g == null) {
                g = panel1.CreateGraphics();
                p = new Pen(Color.Black);
                p.Width = 2;
                Controls.Add(panel1);
            }
            else {
                p.Color = Color.Black;
                p.Width = 2;
            }
            g.Clear(Color.White);
            drawLines();

            r.X = yAxis.returnFirstPoint().X;
            r.Y = xAxis.returnFirstPoint().Y;
            
            g.DrawString("Kot(v stopinjah)",printFont, p.Brush, 0, 0);

            // Draws 36 tick marks at 10-degree steps; each label sits 20 pixels to the left and 6
            // pixels up so it centres on its tick.
            for (i = 1; i < 37; i++) {
                k = 10 * i;
                g.DrawString(k.ToString(),printFont, p.Brush,r.X-20,(float)(r.Y - 10 * i * fakt1 - fakt) - 6);
                g.DrawLine(p, r.X - 2, (int)(r.Y - 10 * i * fakt1 - fakt),
                    r.X + 2, (int)(r.Y - 10 * i * fakt1 - fakt));
                // Yellow guides at 30 and 150 degrees mark the edges of returnClassColor's red
                // band.
                if (k == 30) {
                    p.Color = Color.Yellow;
                    p.Width = 2;
                    g.DrawLine(p, r.X + 3, (int)(r.Y - 10 * i * fakt1 - fakt),
                        xAxis.returnLastPoint().X, (int)(r.Y - 10 * i * fakt1 - fakt));
                    p.Color = Color.Black;
                    p.Width = 2;
                }
                if (k == 150) {
                    p.Color = Color.Yellow;
                    p.Width = 2;
                    g.DrawLine(p, r.X + 3, (int)(r.Y - 10 * i * fakt1 - fakt),
                        xAxis.returnLastPoint().X, (int)(r.Y - 10 * i * fakt1 - fakt));
                    p.Color = Color.Black;
                    p.Width = 2;
                }
            }

            r.X = r.X + 5;
            for (i = 0; i < allSt.numberOfStrokes(); i++) {
                st = allSt.returnStrokeObject(i);
                for (k = 0; k < st.numberOfPoints(); k++) {
                    p.Color = returnClassColor(st.returnRecognitionAngle(k));
                    p.Width = 2;
                    // Draws each point as a 2-pixel circle angle*fakt1+6 pixels above the axis,
                    // with a 4-pixel tick below the axis marking its position.
                    g.DrawEllipse(p, r.X, r.Y - (int)(st.returnRecognitionAngle(k)*fakt1) - fakt, 2, 2);
                    p.Color = Color.Black;
                    p.Width = 1;
                    g.DrawLine(p, r.X, r.Y, r.X, r.Y + 4);
                    r.X = r.X + 3;
                }
            }
            p.Width = 2;
            g.DrawString("Zaporedne stevilke tock", printFont, p.Brush, r.X + 20, r.Y);
            printFont.Dispose();

            // Same deferred widening of the x axis as in the bar views.
            if ((vScrollBar1.Location.X - 20) < r.X) {
                xAxis.addLastPoint(r.X + 20, panel2.Location.Y - 30);
            }
        }

        /// <summary>
        /// Maps an angle from 0 to 360 linearly onto -1 to 1; 90 gives -0.5 and 180 gives 0.
        /// </summary>
        private double angleToColor(double angle) {
            return (angle/360*2 - 1);
        }

        /// <summary>
        /// Red is strictly between 30 and 150, blue is 30 or below, and green is 150 and above.
        /// inicialise instead counts 30 and 150 in its type-1 range and also 210 to 330, so those
        /// angles are blue or green here.
        /// </summary>
        private Color returnClassColor(double angle) {
            if ((angle > 30) && (angle < 150)) {
                return Color.Red;
            }
            if (angle <= 30) {
               return Color.Blue;
            }
            return Color.Green;
        }
    }
}
