/*
 * Tests that drive the Set_corner window as a user would, dragging a corner from one red square to
 * another. They check the recorded stroke, its scores and the move to the next pair. They also
 * exercise the menu items for exit, undo, new and save, and the Draw_graph and Draw_graph_2
 * windows. Form members are looked up by their names as strings, so renaming one breaks these
 * tests.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xunit;

namespace symmetry.Tests
{
    public class SetCornerTests : IDisposable
    {
        /// <summary>
        /// xUnit makes a new instance for each test, so each test starts with its own Set_corner,
        /// and Dispose closes every form left open, graph windows included.
        /// </summary>
        Set_corner form = Ui.Show<Set_corner>();

        public void Dispose()
        {
            // The list is copied first because disposing a form removes it from
            // Application.OpenForms during the loop.
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                f.Dispose();
        }

        // a corner from the first square up to the diagonal and across to the second square
        void DrawCorner()
        {
            // Starts in the first square at (115, 315), goes up 200 pixels, then right 300 into
            // the second square.
            Ui.Draw(form, true, new Point(115, 315), new Point(115, 115), new Point(415, 115));
        }

        Strokes1 Strokes()
        {
            return Ui.Get<Strokes1>(form, "allSt");
        }

        Panel Panel()
        {
            return Ui.Get<Panel>(form, "panel1");
        }

        [Fact]
        public void StartsWithItsMenusAndTheFirstPairOfRedSquares()
        {
            Assert.True(form.Visible);
            Assert.Equal(new[] { "File", "Edit", "Tools" }, new[] { form.Menu.MenuItems[0].Text, form.Menu.MenuItems[1].Text, form.Menu.MenuItems[2].Text });
            Assert.Equal(3, form.Menu.MenuItems[2].MenuItems.Count);
            Assert.True(Ui.CountPixels(Panel(), Color.Red) > 4 * 30 * 2);
        }

        [Fact]
        public void FileExitClosesTheWindow()
        {
            Ui.Activate(form);
            Ui.Click(form, "menuItem4");
            Assert.True(form.IsDisposed || !form.Visible);
        }

        [Fact]
        public void ACornerDrawnBetweenTheSquaresIsRecordedScoredAndTheNextPairFollows()
        {
            DrawCorner();
            // A drawn corner must leave gold on the panel and one stroke of over 150 points, whose
            // times never decrease and span more than 0.3 seconds.
            Assert.True(Ui.CountPixels(Panel(), Color.Gold) > 20);

            Assert.Equal(1, Strokes().numberOfStrokes());
            Stroke1 st = Strokes().returnStrokeObject(0);
            Assert.True(st.numberOfPoints() > 150);
            for (int i = 1; i < st.numberOfPoints(); i++)
                Assert.True(st.returnTimeOfElement(i) >= st.returnTimeOfElement(i - 1));
            Assert.True(st.returnTimeOfElement(st.numberOfPoints() - 1) > 0.3);
            for (int i = 0; i < st.numberOfPoints(); i++)
            {
                // These three getters are called only to show that they do not throw for any
                // index.
                st.returnRecognition(i);
                st.returnRecognitionAngle(i);
                st.returnRecognitionSpeed(i);
                Assert.InRange(st.returnRecognitionAll(i), 0, 1);
            }

            SetAttributes sa = form.sa;
            Assert.InRange(sa.angle, 60, 120);
            Assert.True(sa.speed >= 0);
            Assert.True(sa.linearR > 10);

            Ui.Pump(2600);
            // After the wait the next pair must be up, with indexOfCorner 1 and objectDrawn back
            // at 0.
            Assert.Equal(1, Ui.Get<int>(form, "indexOfCorner"));
            Assert.Equal(0, Ui.Get<int>(form, "objectDrawn"));
        }

        [Fact]
        public void Coloring2ColoursAStraightRunWhileDrawingAndTheStrokeIsStillScored()
        {
            Ui.Click(form, "radioButton2");

            // a level run of 50 points, whose linearities are all 0 until the turn
            Ui.Draw(form, true, new Point(115, 315), new Point(215, 315), new Point(215, 215));

            Assert.Equal(1, Strokes().numberOfStrokes());
            Stroke1 st = Strokes().returnStrokeObject(0);
            for (int i = 0; i < st.numberOfPoints(); i++)
                Assert.InRange(st.returnRecognitionAll(i), 0, 1);
            // The colour that returnColor gives for the middle point's combined score must appear
            // on at least 5 panel pixels.
            Color middle = (Color)Ui.Call(form, "returnColor", st.returnRecognitionAll(st.numberOfPoints() / 2));
            Assert.True(Ui.CountPixels(Panel(), middle) > 5);
        }

        [Fact]
        public void APressOutsideBothSquaresDrawsNothing()
        {
            // (300, 250) lies in neither square, so the whole drag must be ignored.
            Ui.Draw(form, true, new Point(300, 250), new Point(300, 150), new Point(415, 115));

            Assert.Equal(0, Strokes().numberOfStrokes());
            Assert.Equal(0, Ui.Get<Stroke1>(form, "oneSt").numberOfPoints());
            Assert.Equal(0, Ui.Get<int>(form, "objectDrawn"));
        }

        [Fact]
        public void UndoRemovesTheLastStrokeAndRedrawsTheSquares()
        {
            DrawCorner();
            // Drawing clears the red squares. Undo must bring them back, and the same pair must
            // still be waiting after the delay.
            Assert.True(Ui.CountPixels(Panel(), Color.Red) < 10);

            Ui.Click(form, "menuItem5");

            Assert.Equal(0, Strokes().numberOfStrokes());
            Assert.Equal(0, Ui.Get<int>(form, "objectDrawn"));
            Assert.True(Ui.CountPixels(Panel(), Color.Red) > 4 * 30 * 2);

            // the undone points are gone and the same pair waits for the corner again
            Assert.Equal(0, Ui.Get<Stroke1>(form, "oneSt").numberOfPoints());
            Ui.Pump(2600);
            Assert.Equal(0, Ui.Get<int>(form, "indexOfCorner"));
        }

        [Fact]
        public void UndoWithNothingDrawnDoesNothing()
        {
            Ui.Click(form, "menuItem5");

            Assert.Equal(0, Strokes().numberOfStrokes());
        }

        [Fact]
        public void NewClearsEveryStroke()
        {
            DrawCorner();
            Stroke1 drawn = Strokes().returnStrokeObject(0);

            // New must empty the stroke object itself, so a reference kept from before sees 0
            // points.
            Ui.Click(form, "menuItem8");

            Assert.Equal(0, Strokes().numberOfStrokes());
            Assert.Equal(0, drawn.numberOfPoints());
        }

        [Fact]
        public void SaveAsWritesALinePerPointAndADollarAfterEachStroke()
        {
            DrawCorner();
            Stroke1 st = Strokes().returnStrokeObject(0);
            string file = Path.GetTempFileName();
            // The temporary file is removed so that only what the save writes is read back. The
            // handler is then called directly, without the dialog.
            File.Delete(file);
            Ui.Get<SaveFileDialog>(form, "saveFileDialog1").FileName = file;

            Ui.Call(form, "saveFileDialog1_FileOk", null, new CancelEventArgs());

            string[] lines = File.ReadAllLines(file);
            File.Delete(file);
            Assert.Equal(st.numberOfPoints() + 1, lines.Length);
            Assert.Equal("$", lines[lines.Length - 1]);
            // Each point's line holds seven fields separated by a semicolon and a space, starting
            // with X and Y.
            string[] first = lines[0].Split(new[] { "; " }, StringSplitOptions.None);
            Assert.Equal(7, first.Length);
            Assert.Equal(st.returnElement(0).X.ToString(), first[0]);
            Assert.Equal(st.returnElement(0).Y.ToString(), first[1]);
        }

        Form Opened(Type t)
        {
            Form found = null;
            // The last matching form in Application.OpenForms is taken; if none matches, the test
            // fails.
            foreach (Form f in Application.OpenForms)
                if (f.GetType() == t)
                    found = f;
            Assert.NotNull(found);
            Ui.Pump(300);
            return found;
        }

        [Fact]
        public void DrawGraphGroupsThePointsByAngleClassAndDrawsBothViews()
        {
            DrawCorner();

            Ui.Click(form, "menuItem11");
            Form dg = Opened(typeof(Draw_graph));

            Graph graph = Ui.Get<Graph>(dg, "graph");
            // There must be at least two groups in ascending order of returnPovprecejKotov, one of
            // them of type 1 with a value between 30 and 150.
            Assert.True(graph.numberOfElements() >= 2);
            bool cornerGroup = false;
            for (int i = 0; i < graph.numberOfElements(); i++)
            {
                OneRectangle r = graph.returnRect(i);
                if (r.returnType() == 1)
                {
                    cornerGroup = true;
                    Assert.InRange(r.returnPovprecejKotov(), 30, 150);
                }
                if (i > 0)
                    Assert.True(graph.returnRect(i - 1).returnPovprecejKotov() <= r.returnPovprecejKotov());
            }
            Assert.True(cornerGroup);

            // menuItem5 of the graph window must draw red without yellow, and menuItem6 must bring
            // up yellow and green.
            Ui.Click(dg, "menuItem5");
            Assert.True(Ui.CountPixels(dg, Color.Red) > 50);
            Assert.Equal(0, Ui.CountPixels(dg, Color.Yellow));

            Ui.Click(dg, "menuItem6");
            Assert.True(Ui.CountPixels(dg, Color.Yellow) > 400);
            Assert.True(Ui.CountPixels(dg, Color.Green) > 20);
        }

        [Fact]
        public void AStrokeTooShortToScoreIsRecordedAndItsGroupIsCharted()
        {
            // three points, none with a window inside the stroke, so every score is 0
            Ui.Draw(form, true, new Point(115, 315), new Point(121, 315));

            // A three-point stroke is still recorded and its group's returnPovprecejKotov is -1.
            // The click runs on a task with a five-second wait, so a hang fails the test.
            Assert.Equal(1, Strokes().numberOfStrokes());
            Assert.Equal(-1, form.sa.angle);

            Ui.Click(form, "menuItem11");
            Form dg = Opened(typeof(Draw_graph));
            Assert.Equal(-1, Ui.Get<Graph>(dg, "graph").returnRect(0).returnPovprecejKotov());
            Assert.True(Task.Run(() => Ui.Call(Ui.Get<object>(dg, "menuItem5"), "PerformClick")).Wait(5000));
        }

        [Fact]
        public void PointsJustOutsideEitherCornerBandMakeTheirGroupInBetween()
        {
            // two points just below the upper band's 210 and eighteen far from both bands
            Stroke1 st = new Stroke1();
            for (int i = 0; i < 20; i++)
            {
                st.addPoint(new Point(i, 0), i);
                st.addRecognitionAngle(i < 2 ? 205 : 0);
            }
            Strokes1 all = new Strokes1();
            all.addStroke(st);
            Draw_graph dg = new Draw_graph();

            // inicialise must put these points in one group of type 3 with returnRazmerje 3/19.
            dg.inicialise(all);

            OneRectangle group = Ui.Get<Graph>(dg, "graph").returnRect(0);
            Assert.Equal(3, group.returnType());
            Assert.Equal(3.0 / 19, group.returnRazmerje(), 6);
        }

        [Fact]
        public void DrawGraph2OpensOnTheChartByClassAndItsToolsMenuStillSwitches()
        {
            // a short corner, so that the bars by class leave the blue line in sight
            Ui.Draw(form, true, new Point(115, 315), new Point(115, 215), new Point(215, 215));

            Ui.Click(form, "menuItem12");
            Form dg = Opened(typeof(Draw_graph_2));

            // Blue must show without yellow both on opening and after a repaint. menuItem5 then
            // hides the blue, and menuItem6 brings up yellow.
            Assert.True(Ui.CountPixels(dg, Color.Blue) > 10);
            Assert.Equal(0, Ui.CountPixels(dg, Color.Yellow));
            dg.Refresh();
            Assert.True(Ui.CountPixels(dg, Color.Blue) > 10);
            Assert.Equal(0, Ui.CountPixels(dg, Color.Yellow));

            Ui.Click(dg, "menuItem5");
            Assert.Equal(0, Ui.CountPixels(dg, Color.Blue));
            Ui.Click(dg, "menuItem6");
            Assert.True(Ui.CountPixels(dg, Color.Yellow) > 400);
        }
    }
}
