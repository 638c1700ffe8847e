global using System;
global using System.Collections;
global using System.Drawing;
global using System.IO;
global using System.Linq;
global using System.Reflection;
global using System.Runtime.Serialization.Formatters.Binary;
global using System.Windows.Forms;
global using Analog.Data;
global using Analog.Data.UI;
global using Analog.FixInt;
global using WeldeLin;
global using WeldeLin.Graphing;
global using Xunit;
using System.Diagnostics;

namespace Tests
{
    /// <summary>The user's input as a control receives it, through its protected On... methods as its window
    /// would call them: typed text with Enter, clicks, mouse presses and drags, keys, context menu items, and the
    /// host forms and message loop that the controls need.</summary>
    static class UserInput
    {
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        public static T Field<T>(object owner, string name) => (T)owner.GetType().GetField(name, Any).GetValue(owner);

        // The On... method taking e's type, looked for up the target's base types.
        public static void Raise(object target, string method, EventArgs e)
        {
            Type t = target.GetType();
            MethodInfo m = null;
            while (m == null && t != null)
            {
                m = t.GetMethod(method, Any, null, new[] { e.GetType() }, null);
                t = t.BaseType;
            }
            m.Invoke(target, new object[] { e });
        }

        public static MouseEventArgs Mouse(int x, int y, MouseButtons b = MouseButtons.Left) => new MouseEventArgs(b, 1, x, y, 0);

        // method is "OnMouseDown" or just "MouseDown".
        public static void Mouse(Control c, string method, int x, int y, MouseButtons b = MouseButtons.Left) =>
            Raise(c, method.StartsWith("On") ? method : "On" + method, Mouse(x, y, b));

        public static void Mouse(Control c, string method, Point p, MouseButtons b = MouseButtons.Left) => Mouse(c, method, p.X, p.Y, b);

        public static void Key(Control c, Keys k) => Raise(c, "OnKeyDown", new KeyEventArgs(k));

        // Text typed into a box and committed with Enter.
        public static void Type(Control box, string text)
        {
            box.Text = text;
            Key(box, Keys.Enter);
        }

        public static void Type(MySpinText spin, string text) => Type(spin.textbox1, text);

        public static void Type(object owner, string spinField, string text) => Type(Field<MySpinText>(owner, spinField), text);

        public static void Click(object owner, string buttonField) => Raise(Field<Control>(owner, buttonField), "OnClick", EventArgs.Empty);

        // A left press, click and release at (2, 2).
        public static void Click(Control c)
        {
            Raise(c, "OnMouseDown", Mouse(2, 2));
            Raise(c, "OnClick", EventArgs.Empty);
            Raise(c, "OnMouseUp", Mouse(2, 2));
        }

        public static void Press(Control c, int x, int y) => Raise(c, "OnMouseDown", Mouse(x, y));

        public static void Drag(Graph g, double fromX, double fromY, double toX, double toY)
        {
            Point a = g.ValueToPixelPosition(new DataPoint(fromX, fromY)), b = g.ValueToPixelPosition(new DataPoint(toX, toY));
            Mouse(g, "OnMouseDown", a);
            Mouse(g, "OnMouseMove", b);
            Mouse(g, "OnMouseUp", b);
        }

        // A click at (x, y) marks the spot that Add Point and Remove Point act on, as the right click
        // that opens the menu does; then the item is chosen.
        public static void Menu(Graph g, string item, double x = 0, double y = 0)
        {
            Point p = g.ValueToPixelPosition(new DataPoint(x, y));
            Mouse(g, "OnMouseDown", p);
            Mouse(g, "OnMouseUp", p);
            ContextMenu m = Field<ContextMenu>(g, "contextMenu1");
            m.MenuItems.Cast<MenuItem>().Single(i => i.Text == item).PerformClick();
        }

        // While the context menu that the next input opens runs its modal loop, the user picks item
        // `index` of it (Mono's menu tracker runs the item and closes; its loop fires no timers).
        public static void PickFromMenu(Control c, Func<Menu> menu, int index)
        {
            new System.Threading.Thread(() =>
            {
                System.Threading.Thread.Sleep(300);
                c.BeginInvoke((MethodInvoker)delegate
                {
                    Menu m = menu();
                    object tracker = typeof(Menu).GetField("tracker", Any).GetValue(m);
                    tracker.GetType().GetMethod("ExecFocusedItem", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(tracker, new object[] { m, m.MenuItems[index] });
                });
            }).Start();
        }

        public static string Text(params DataPoint[] points) =>
            string.Join(" ", points.Select(p => "(" + Math.Round(p.X) + "," + Math.Round(p.Y) + ")"));

        public static DataPoint[] Points(params double[] xy) =>
            Enumerable.Range(0, xy.Length / 2).Select(i => new DataPoint(xy[2 * i], xy[2 * i + 1])).ToArray();

        // f with the controls added, shown, its first messages handled.
        public static Form Show(Form f, params Control[] controls)
        {
            f.Controls.AddRange(controls);
            f.Show();
            Application.DoEvents();
            return f;
        }

        public static Form Host(params Control[] controls) => Show(new Form(), controls);

        // Lets the message loop run, so the panels' timers tick.
        public static void Pump(int ms)
        {
            Stopwatch w = Stopwatch.StartNew();
            while (w.ElapsedMilliseconds < ms)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
        }

        // Closes the message box that the next action opens; the timer stops once it has.
        public static Timer CloseNextDialog(Form owner)
        {
            Timer t = new Timer { Interval = 200 };
            t.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms)
                    if (f != owner && f.Modal) { t.Stop(); f.Close(); return; }
            };
            t.Start();
            return t;
        }

        // |H| in dB of a biquad at w = 2 pi f / fs, H(z) = (b0 + b1 z^-1 + b2 z^-2) / (1 + a1 z^-1 + a2 z^-2).
        public static double MagnitudeDb(FilterCoefficients c, double f, double fs)
        {
            double w = 2 * Math.PI * f / fs;
            double nr = c.B0 + c.B1 * Math.Cos(w) + c.B2 * Math.Cos(2 * w), ni = -c.B1 * Math.Sin(w) - c.B2 * Math.Sin(2 * w);
            double dr = 1 + c.A1 * Math.Cos(w) + c.A2 * Math.Cos(2 * w), di = -c.A1 * Math.Sin(w) - c.A2 * Math.Sin(2 * w);
            return 10 * Math.Log10((nr * nr + ni * ni) / (dr * dr + di * di));
        }
    }
}
