/*
 * Exercises the curve editors of WeldeLin.Compressor: the compressor editor, its high-resolution
 * form, the cross-fader editor with two curves, and the single cross-fader with its complement.
 * Tests drive them as a user would, dragging break points, picking context-menu commands and
 * pressing Ctrl+Z and Ctrl+Y, with positions given in curve units. They then compare the break
 * points through their text of (x,y) pairs. Tests that send keys to a form show it first and send
 * each key to the control that Focused finds. The checks cover a drag's limits and pushing,
 * adding, removing and flattening points, the undo history up to its full length, zooming, lock
 * mode and the complement curve.
 */
using System.Diagnostics;
using WeldeLin.Compressor;
using static Tests.UserInput;

namespace Tests
{
    public class CurveEditorTests
    {
        /// <summary>
        /// The compressor editor's starting curve has five points on the diagonal where output
        /// equals input, from -90 to 6.
        /// </summary>
        const string Default = "(-90,-90) (-72,-72) (-45,-45) (-20,-20) (6,6)";

        // The control holding the keyboard focus, which gets the keys the user types.
        static Control Focused(Control c) => c.Focused ? c : c.Controls.Cast<Control>().Select(Focused).FirstOrDefault(f => f != null);

        [Fact]
        public void DraggingABreakPointKeepsItWithinTheLimitsAndRaisesCurveChanged()
        {
            using (CurveEditorForm form = new CurveEditorForm())
            {
                CompressorCurveEditor ed = form.CurveEditor;
                int changed = 0;
                ed.CurveChanged += delegate { changed++; };
                // The form's MaxGain is 9: output stops at input + 9, and in push mode the points
                // to the right are lifted with it, each within its own limit.
                Drag(ed, -45, -45, -40, 10);
                DataPoint[] bp = ed.BreakPoints;
                Assert.True(changed > 0);
                // X lands within a unit of -40, and the Y asked for, 10, is cut to X + 9, which is
                // -31 for an X of exactly -40.
                Assert.InRange(bp[2].X, -41, -39);
                Assert.Equal(bp[2].X + 9, bp[2].Y, 4);
                // The next point, at -20, is lifted by the push to its own limit, -20 + 9 = -11.
                Assert.Equal("(-20,-11)", Text(bp[3]));
                // End points keep their X; output is not below -90 nor above 6 + 9.
                Drag(ed, -90, -90, -50, -100);
                // The end point is picked up where the push left it, and dragged up to 40 it stops
                // at 6 + 9 = 15 while its X stays 6.
                Drag(ed, 6, bp[4].Y, -10, 40);
                // The first point, dragged down to -100, stays at (-90,-90) because -90 is the
                // floor and its X cannot move.
                Assert.Equal("(-90,-90)", Text(ed.BreakPoints[0]));
                Assert.Equal("(6,15)", Text(ed.BreakPoints[4]));
                // Dragged past its neighbour in X, a point pushes it along, so X stays in order.
                Drag(ed, -72, -72, -20, -72);
                bp = ed.BreakPoints;
                // The -72 point dropped at X -20 carries the points at -40 and -20 along with it,
                // so all three end up at the same X near -20.
                Assert.Equal(bp[1].X, bp[2].X);
                Assert.Equal(bp[1].X, bp[3].X);
                Assert.InRange(bp[1].X, -21, -19);
            }
        }

        [Fact]
        public void MenuAndKeysEditTheBreakPointsWithUndoAndRedo()
        {
            using (CurveEditorForm form = new CurveEditorForm())
            {
                CompressorCurveEditor ed = form.CurveEditor;
                // The form is shown so that a control holds the keyboard focus for the Ctrl keys
                // below.
                Show(form);
                int changed = 0;
                ed.CurveChanged += delegate { changed++; };
                // The point added at (-30,-30) falls between -45 and -20, at index 3 of six.
                Menu(ed, "Add Point", -30, -30);
                Assert.Equal(6, ed.BreakPoints.Length);
                Assert.InRange(ed.BreakPoints[3].X, -31, -29);
                string added = Text(ed.BreakPoints);
                // The click near (-66,-70) removes the point at (-72,-72), leaving (-90,-90)
                // followed by (-45,-45).
                Menu(ed, "Remove Point", -66, -70);
                string removed = Text(ed.BreakPoints);
                // Where the removed point was, a drag finds no point to move.
                Drag(ed, -72, -72, -72, -50);
                Assert.Equal(removed, Text(ed.BreakPoints));
                Assert.Equal("(-90,-90) (-45,-45)", Text(ed.BreakPoints.Take(2).ToArray()));
                Drag(ed, -45, -45, -45, -60);
                Menu(ed, "Set To Flat");
                Assert.All(ed.BreakPoints, p => Assert.Equal(p.X, p.Y));
                // Four changes were counted: the add, the remove, the drag of -45 and the flat,
                // while the empty drag raised none.
                Assert.Equal(4, changed);

                // The empty drag also left no undo step: Ctrl+Z undoes the flat, then the drag,
                // then the menu Undo takes back the remove and then the add, ending at the
                // starting curve.
                Key(Focused(form), Keys.Control | Keys.Z);
                Assert.Equal("(-45,-60)", Text(ed.BreakPoints[1]));
                Key(Focused(form), Keys.Control | Keys.Z);
                Menu(ed, "Undo");
                Assert.Equal(added, Text(ed.BreakPoints));
                Menu(ed, "Undo");
                Assert.Equal(Default, Text(ed.BreakPoints));
                // Redo by key and then by menu walks forward again, first to the added curve and
                // then to the removed one.
                Key(Focused(form), Keys.Control | Keys.Y);
                Assert.Equal(added, Text(ed.BreakPoints));
                Menu(ed, "Redo");
                Assert.Equal(removed, Text(ed.BreakPoints));

                // Undo back over a curve with two points fewer restores every point of the state.
                ed.BreakPoints = Points(-90, -90, -40, -40, 6, 0);
                Menu(ed, "Set To Flat");
                Key(Focused(form), Keys.Control | Keys.Z);
                Assert.Equal(removed, Text(ed.BreakPoints));
            }
        }

        // With the history full (the start and 20 edits), a new edit after three undos is undone to
        // the curve it was made on, in each curve editor.
        [Fact]
        public void AnEditAfterUndoInAFullHistoryUndoesToTheCurveItWasMadeOn()
        {
            using (CurveEditorForm form = new CurveEditorForm())
            using (HiResolutionCurveEditorForm hi = new HiResolutionCurveEditorForm())
            using (XFaderCurveEditorForm xf = new XFaderCurveEditorForm())
            using (XFaderCurveEditorSingle single = new XFaderCurveEditorSingle())
            {
                EditAfterUndoInAFullHistory(form.CurveEditor, () => form.CurveEditor.BreakPoints);
                EditAfterUndoInAFullHistory(hi.HiResolutionCurveEditor, () => hi.HiResolutionCurveEditor.BreakPoints);
                EditAfterUndoInAFullHistory(xf.CurveEditor, () => xf.CurveEditor.BreakPoints1);
                // The single editor gets the same axes as in its other tests before its history is
                // filled.
                single.XMinimumValue = -90; single.XMaximumValue = 6; single.YMinimumValue = -100; single.YMaximumValue = 0;
                EditAfterUndoInAFullHistory(single, () => single.BreakPoints1);
            }
        }

        static void EditAfterUndoInAFullHistory(Graph ed, Func<DataPoint[]> points)
        {
            // The second to last point is used, so the drags move an inner point rather than an
            // end.
            int k = points().Length - 2;
            double x = points()[k].X, y = points()[k].Y;
            // Each of the 20 drags lowers the point by 2 from where the last one left it, so it
            // ends at y - 40 and the history holds the start and 20 edits.
            for (int i = 1; i <= 20; i++)
                Drag(ed, x, y - 2 * i + 2, x, y - 2 * i);
            // Three undos walk the point back up to y - 34.
            for (int i = 0; i < 3; i++)
                Key(ed, Keys.Control | Keys.Z);
            string before = Text(points());
            Assert.Equal(Math.Round(y - 34), Math.Round(points()[k].Y));
            // A new edit is made after the undos, and undoing it must return to the y - 34 curve
            // kept in before.
            Drag(ed, x, y - 34, x, y - 10);
            Key(ed, Keys.Control | Keys.Z);
            Assert.Equal(before, Text(points()));
        }

        [Fact]
        public void TheZoomToolZoomsToTheDraggedRectangleAndBack()
        {
            using (CurveEditorForm form = new CurveEditorForm())
            {
                CompressorCurveEditor ed = form.CurveEditor;
                // A press on the zoom tool at (5,5) turns zoom mode on, so the next drag selects a
                // rectangle instead of moving a point.
                Mouse(ed.ZoomTool, "OnMouseDown", new Point(5, 5));
                Assert.True(ed.Zoomable);
                Drag(ed, -60, -20, -20, -60);
                // The dragged corners, (-60,-20) and (-20,-60), set both axis ranges to -60 to
                // -20, and the curve itself is untouched.
                Assert.Equal(new[] { -60.0, -20, -60, -20 }, new[] { ed.XMinimumValue, ed.XMaximumValue, ed.YMinimumValue, ed.YMaximumValue });
                Assert.Equal(Default, Text(ed.BreakPoints));
                // A press at (30,5) on the tool turns zoom off and restores the full axes, with
                // the Y top at 15, which is 6 plus the MaxGain of 9.
                Mouse(ed.ZoomTool, "OnMouseDown", new Point(30, 5));
                Assert.False(ed.Zoomable);
                Assert.Equal(new[] { -90.0, 6, -90, 15 }, new[] { ed.XMinimumValue, ed.XMaximumValue, ed.YMinimumValue, ed.YMaximumValue });
            }
        }
        [Fact]
        public void CrossFaderDragAndMenuChangeEachCurveAndRaiseItsEvent()
        {
            using (XFaderCurveEditorForm form = new XFaderCurveEditorForm())
            {
                XFaderCurveEditor ed = form.CurveEditor;
                int c1 = 0, c2 = 0;
                ed.Curve1Changed += delegate { c1++; };
                ed.Curve2Changed += delegate { c2++; };
                // Curve 2 runs from (-90,6) down to (6,-90), and the press near (-71,-13) picks
                // one of its points, so only Curve2Changed counts this drag.
                Drag(ed, -71, -13, -60, -30);
                Assert.Equal("(-90,6) (-60,-30) (-42,-42)", Text(ed.BreakPoints2.Take(3).ToArray()));
                Assert.Equal(new[] { 0, 1 }, new[] { c1, c2 });
                // Curve 1's end point keeps its X of 6 and takes the Y asked for, -50.
                Drag(ed, 6, 6, -20, -50);
                Assert.Equal("(6,-50)", Text(ed.BreakPoints1[4]));
                // Dragged past its neighbour, a point pushes it along: the curve stays in X order.
                Drag(ed, -72, -72, -30, -72);
                Assert.Equal("(-90,-90) (-30,-72) (-30,-45) (-20,-20)", Text(ed.BreakPoints1.Take(4).ToArray()));
                // By now curve 1 has changed twice and curve 2 once.
                Assert.Equal(new[] { 2, 1 }, new[] { c1, c2 });

                Menu(ed, "Set To Flat");
                Assert.All(ed.BreakPoints1, p => Assert.Equal(p.X, p.Y));
                // Flat puts curve 1 on the diagonal and curve 2 on its mirror Y = -X - 84, from
                // (-90,6) to (6,-90), and each curve counts one change.
                Assert.All(ed.BreakPoints2, p => Assert.Equal(-p.X - 84, p.Y));
                Assert.Equal(new[] { 3, 2 }, new[] { c1, c2 });
                // The point (-30,-54) lies on the flat curve 2, since -(-30) - 84 = -54, so the
                // new point goes into curve 2 as its fourth of six.
                Menu(ed, "Add Point", -30, -54);
                Assert.Equal(6, ed.BreakPoints2.Length);
                Assert.InRange(ed.BreakPoints2[3].X, -31, -29);
                // The remove also acts on curve 2, taking its point at -42, so -60 is now followed
                // by the added point near -30 while curve 1 keeps five points and a count of 3.
                Menu(ed, "Remove Point", -40, -36);
                Assert.Equal("(-90,6) (-60,-24) (-30,-53)", Text(ed.BreakPoints2.Take(3).ToArray()));
                Assert.Equal(new[] { 3, 4 }, new[] { c1, c2 });
                Assert.Equal(5, ed.BreakPoints1.Length);
            }
        }

        // In lock mode a point of either curve dragged past its neighbour stops at the neighbour's X.
        [Fact]
        public void CrossFaderLockModeKeepsEachCurveInXOrder()
        {
            using (XFaderCurveEditorForm form = new XFaderCurveEditorForm())
            {
                XFaderCurveEditor ed = form.CurveEditor;
                // In lock mode a point dragged past its neighbour stops at the neighbour's X
                // instead of pushing it along.
                ed.SetXMode = XFaderCurveEditor.Mode.Lock;
                Drag(ed, -72, -72, -30, -72);
                // Curve 1's -72 point, dragged to -30, stops at -45, the X of the next point.
                Assert.Equal("(-90,-90) (-45,-72) (-45,-45)", Text(ed.BreakPoints1.Take(3).ToArray()));
                Drag(ed, -71, -13, -30, -13);
                // Curve 2's point near -71, dragged to -30, likewise stops at -42.
                Assert.Equal("(-90,6) (-42,-13) (-42,-42)", Text(ed.BreakPoints2.Take(3).ToArray()));
            }
        }

        [Fact]
        public void CrossFaderUndoAndRedoRestoreCurveTwoAndItsHandles()
        {
            using (XFaderCurveEditorForm form = new XFaderCurveEditorForm())
            {
                XFaderCurveEditor ed = form.CurveEditor;
                Show(form);
                string start = Text(ed.BreakPoints2);
                // A drag and an add on curve 2 make two undo steps.
                Drag(ed, -71, -13, -60, -30);
                Menu(ed, "Add Point", -30, -54);
                string edited = Text(ed.BreakPoints2);
                Key(Focused(form), Keys.Control | Keys.Z);
                // One Ctrl+Z drops the added point and leaves the dragged one at (-60,-30).
                Assert.Equal("(-90,6) (-60,-30) (-42,-42) (-20,-64) (6,-90)", Text(ed.BreakPoints2));
                Key(Focused(form), Keys.Control | Keys.Z);
                Assert.Equal(start, Text(ed.BreakPoints2));
                // Two Ctrl+Y bring both edits back.
                Key(Focused(form), Keys.Control | Keys.Y);
                Key(Focused(form), Keys.Control | Keys.Y);
                Assert.Equal(edited, Text(ed.BreakPoints2));
                // The point that Redo brought back has its handle where it lies.
                Drag(ed, ed.BreakPoints2[3].X, ed.BreakPoints2[3].Y, -30, -70);
                Assert.Equal("(-30,-70)", Text(ed.BreakPoints2[3]));
            }
        }

        [Fact]
        public void CrossFaderPointBroughtBackByUndoTakesADrag()
        {
            using (XFaderCurveEditorForm form = new XFaderCurveEditorForm())
            {
                XFaderCurveEditor ed = form.CurveEditor;
                Show(form);
                // The added point is undone, then the point at -45 is removed and brought back,
                // and the drag must find the restored point and move it.
                Menu(ed, "Add Point", -30, -30);
                Key(Focused(form), Keys.Control | Keys.Z);
                Menu(ed, "Remove Point", -45, -45);
                Key(Focused(form), Keys.Control | Keys.Z);
                Drag(ed, -45, -45, -45, -60);
                Assert.Equal("(-45,-60)", Text(ed.BreakPoints1[2]));
            }
        }

        [Fact]
        public void CrossFaderSetToFlatIsOneUndoStep()
        {
            using (XFaderCurveEditorForm form = new XFaderCurveEditorForm())
            {
                XFaderCurveEditor ed = form.CurveEditor;
                Show(form);
                // There is one drag on each curve before the flat.
                Drag(ed, -45, -45, -45, -60);
                Drag(ed, -71, -13, -71, -30);
                string edited = Text(ed.BreakPoints1) + Text(ed.BreakPoints2);
                Menu(ed, "Set To Flat");
                // A single Ctrl+Z restores both curves, so flattening both is one history step.
                Key(Focused(form), Keys.Control | Keys.Z);
                Assert.Equal(edited, Text(ed.BreakPoints1) + Text(ed.BreakPoints2));
            }
        }

        [Fact]
        public void SingleCrossFaderKeepsItsCurveBelowZeroDecibelsWithThePowerComplementBeside()
        {
            using (XFaderCurveEditorSingle ed = new XFaderCurveEditorSingle())
            {
                // The single editor is used on its own, with X from -90 to 6 and Y from -100 to 0.
                ed.XMinimumValue = -90; ed.XMaximumValue = 6; ed.YMinimumValue = -100; ed.YMaximumValue = 0;
                int changed = 0;
                ed.Curve1Changed += delegate { changed++; };
                // The point at (-45,-51), dragged up to 10, stops just below 0, between -0.001 and
                // -0.000001, and raises one change.
                Drag(ed, -45, -51, -40, 10);
                Assert.Equal(1, changed);
                Assert.InRange(ed.BreakPoints1[2].Y, -0.001, -1e-6);
                // Where the complement is above its -90 floor, the two gains add up to one.
                DataPoint[] curve = ed.Curves[1].Points.ToArray(), complement = ed.Curves[2].Points.ToArray();
                // Curves 1 and 2 are taken as the drawn curve and its complement, sampled at the
                // same 33 places.
                Assert.Equal(33, complement.Length);
                for (int i = 0; i < 33; i++)
                    if (complement[i].Y > -90)
                        Assert.Equal(1, Math.Pow(10, curve[i].Y / 20) + Math.Pow(10, complement[i].Y / 20), 6);
                // Some complement point lies above -30, so the complement does not stay on its
                // floor.
                Assert.Contains(complement, p => p.Y > -30);

                // Setting BreakPoints1 in code makes no undo step, so one Ctrl+Z undoes the
                // earlier drag and brings back the starting curve.
                ed.BreakPoints1 = Points(-90, -96, -40, -20, 6, -1);
                Key(ed, Keys.Control | Keys.Z);
                Assert.Equal("(-90,-96) (-72,-78) (-45,-51) (-20,-26) (6,0)", Text(ed.BreakPoints1));

                // Flat lies on the diagonal up to the same top, and the complement stays a number.
                Menu(ed, "Set To Flat");
                Assert.Equal("(-90,-90) (-72,-72) (-45,-45) (-20,-20) (6,0)", Text(ed.BreakPoints1));
                // Even at the end point (6,0), every drawn point stays just below 0 dB.
                Assert.All(ed.Curves[1].Points.ToArray(), p => Assert.InRange(p.Y, -90, -1e-6));
                Assert.DoesNotContain(ed.Curves[2].Points.ToArray(), p => double.IsNaN(p.Y));
            }
        }

        [Fact]
        public void SingleCrossFaderPointBroughtBackByUndoTakesADrag()
        {
            using (XFaderCurveEditorSingle ed = new XFaderCurveEditorSingle())
            {
                ed.XMinimumValue = -90; ed.XMaximumValue = 6; ed.YMinimumValue = -100; ed.YMaximumValue = 0;
                // The added point is undone, and the point at (-45,-51) is removed and brought
                // back before it is dragged to -70.
                Menu(ed, "Add Point", -30, -40);
                Key(ed, Keys.Control | Keys.Z);
                Menu(ed, "Remove Point", -45, -51);
                Key(ed, Keys.Control | Keys.Z);
                Drag(ed, -45, -51, -45, -70);
                Assert.Equal("(-45,-70)", Text(ed.BreakPoints1[2]));
            }
        }
    }
}
