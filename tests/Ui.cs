using System;
using System.Diagnostics;
using System.Drawing;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using Xunit;

// The forms share one display, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace symmetry.Tests
{
    /// <summary>
    /// Drives the program's forms as a user would: shows them, raises mouse events on their
    /// panel1, reaches their handlers and fields, and reads what they drew on the screen.
    /// </summary>
    static class Ui
    {
        const BindingFlags All = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

        public static T Show<T>() where T : Form, new()
        {
            T f = new T();
            f.Show();
            Pump(300);
            return f;
        }

        public static void Pump(int ms)
        {
            Stopwatch sw = Stopwatch.StartNew();
            do
            {
                Application.DoEvents();
                Thread.Sleep(5);
            } while (sw.ElapsedMilliseconds < ms);
        }

        static MemberInfo Find(Type t, string name)
        {
            for (; t != null; t = t.BaseType)
            {
                MemberInfo[] m = t.GetMember(name, All);
                if (m.Length > 0)
                    return m[0];
            }
            throw new MissingMemberException(name);
        }

        public static object Call(object o, string method, params object[] args)
        {
            try
            {
                return ((MethodInfo)Find(o.GetType(), method)).Invoke(o, args);
            }
            catch (TargetInvocationException e)
            {
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
        }

        public static T Get<T>(object o, string field)
        {
            return (T)((FieldInfo)Find(o.GetType(), field)).GetValue(o);
        }

        /// <summary>Clicks a menu item or button through its own Click event.</summary>
        public static void Click(object o, string field)
        {
            Call(Get<object>(o, field), "PerformClick");
            Pump(100);
        }

        /// <summary>Raises MouseDown, MouseMove or MouseUp on the form's panel1.</summary>
        public static void Mouse(Form f, string what, int x, int y, MouseButtons b = MouseButtons.Left)
        {
            Call(Get<Panel>(f, "panel1"), "On" + what, new MouseEventArgs(b, what == "MouseMove" ? 0 : 1, x, y, 0));
        }

        /// <summary>
        /// Draws a stroke through the corners given, two pixels a move and a few milliseconds
        /// apart, pausing at each inner corner as a hand does, and ends it with mouse-up unless
        /// told not to.
        /// </summary>
        public static void Draw(Form f, bool release, params Point[] corners)
        {
            Mouse(f, "MouseDown", corners[0].X, corners[0].Y);
            for (int c = 1; c < corners.Length; c++)
            {
                Point a = corners[c - 1], b = corners[c];
                int steps = (int)Math.Max(1, Math.Sqrt((b.X - a.X) * (b.X - a.X) + (b.Y - a.Y) * (b.Y - a.Y)) / 2);
                for (int s = 1; s <= steps; s++)
                {
                    Mouse(f, "MouseMove", a.X + (b.X - a.X) * s / steps, a.Y + (b.Y - a.Y) * s / steps);
                    Thread.Sleep(3);
                }
                if (c < corners.Length - 1)
                    Thread.Sleep(300);
            }
            if (release)
                Mouse(f, "MouseUp", corners[corners.Length - 1].X, corners[corners.Length - 1].Y);
            Pump(50);
        }

        /// <summary>Moves the pen along points given one by one, without pauses.</summary>
        public static void Trace(Form f, Point[] points)
        {
            Mouse(f, "MouseDown", points[0].X, points[0].Y);
            foreach (Point p in points)
            {
                Mouse(f, "MouseMove", p.X, p.Y);
                Thread.Sleep(3);
            }
            Mouse(f, "MouseUp", points[points.Length - 1].X, points[points.Length - 1].Y);
            Pump(50);
        }

        /// <summary>Counts the pixels of one colour that the control shows on the screen.</summary>
        public static int CountPixels(Control c, Color colour)
        {
            Pump(50);
            Rectangle r = c.RectangleToScreen(c.ClientRectangle);
            int n = 0;
            using (Bitmap bmp = new Bitmap(r.Width, r.Height))
            {
                using (Graphics g = Graphics.FromImage(bmp))
                    g.CopyFromScreen(r.Location, Point.Empty, r.Size);
                for (int x = 0; x < r.Width; x++)
                    for (int y = 0; y < r.Height; y++)
                        if (bmp.GetPixel(x, y).ToArgb() == colour.ToArgb())
                            n++;
            }
            return n;
        }

        [DllImport("libX11.so.6")] static extern IntPtr XOpenDisplay(IntPtr name);
        [DllImport("libX11.so.6")] static extern IntPtr XDefaultRootWindow(IntPtr display);
        [DllImport("libX11.so.6")] static extern IntPtr XInternAtom(IntPtr display, string name, bool onlyIfExists);
        [DllImport("libX11.so.6")] static extern int XChangeProperty(IntPtr display, IntPtr w, IntPtr property, IntPtr type, int format, int mode, ref IntPtr data, int n);
        [DllImport("libX11.so.6")] static extern int XCloseDisplay(IntPtr display);

        /// <summary>
        /// Makes the form the active window, as a window manager does when the user clicks it.
        /// Xvfb runs none, so the root window's _NET_ACTIVE_WINDOW is set here instead.
        /// </summary>
        public static void Activate(Form f)
        {
            IntPtr d = XOpenDisplay(IntPtr.Zero);
            IntPtr handle = f.Handle;
            XChangeProperty(d, XDefaultRootWindow(d), XInternAtom(d, "_NET_ACTIVE_WINDOW", false), (IntPtr)33, 32, 0, ref handle, 1);
            XCloseDisplay(d);
            Pump(100);
        }
    }
}
