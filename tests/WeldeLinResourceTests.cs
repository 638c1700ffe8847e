/*
 * Creates each listed WeldeLin control by reflection, fills its constructor with placeholder
 * arguments and checks that it, or one of its child controls, ends up with a bitmap or resource
 * loaded. Failures are collected by name with a reason and asserted together at the end.
 */
using System.Collections.Generic;

namespace Tests
{
    public class WeldeLinResourceTests
    {
        // Every control that loads an embedded bitmap or a .resx resource.
        static readonly string[] Controls =
        {
            "AllPass", "BassBoost", "ClipperCtrl", "DCInput", "DeEmphasis", "EQPlus", "FilterGroupPlus", "FirstOrder",
            "FlangeCtrl", "Inverter", "LinearGain", "LogicCtrl", "Loudness", "LoudnessExtCTRL", "LoudnessLH", "MaxxBassCtrl",
            "MidnightModeControl", "MultSelectFltrCellCtrl", "TSXTCtrl", "ValueHoldControl", "PEQ.PEQCtrl",
            "Compressor.TableEditorRMS", "SurroundSound.PositionWindow",
        };

        /// <summary>
        /// Placeholder for a constructor parameter: an array type gets a three-element array of
        /// default elements, any other type whatever Activator.CreateInstance builds for it.
        /// </summary>
        static object Argument(Type type) =>
            type.IsArray ? Array.CreateInstance(type.GetElementType(), 3) : Activator.CreateInstance(type);

        // What the controls load: pictures, background images, BitmapBox bitmaps and knob tick lists.
        static int Loaded(Control control) =>
            new[] { "Image", "BackgroundImage", "B1", "MajorTickPositions" }
                .Count(name => control.GetType().GetProperty(name)?.GetValue(control) != null)
            + control.Controls.Cast<Control>().Sum(Loaded);

        [Fact]
        public void ControlsAreCreatedWithTheirBitmapsAndResources()
        {
            Assembly weldeLin = typeof(WeldeLin.BitmapBox).Assembly;
            List<string> failed = new List<string>();
            foreach (string name in Controls)
            {
                // Dotted entries such as "PEQ.PEQCtrl" resolve into nested namespaces under
                // WeldeLin.
                Type type = weldeLin.GetType("WeldeLin." + name);
                if (type == null) { failed.Add(name + ": no such control"); continue; }
                // Only the first constructor in the order reflection returns them is exercised.
                ConstructorInfo ctor = type.GetConstructors()[0];
                try
                {
                    // Loaded counts matching non-null properties over the control and its children
                    // recursively, so a zero means nothing loaded anywhere in the tree.
                    using (Control control = (Control)ctor.Invoke(ctor.GetParameters().Select(p => Argument(p.ParameterType)).ToArray()))
                        if (Loaded(control) == 0) failed.Add(name + ": nothing loaded");
                }
                catch (TargetInvocationException e)
                {
                    // Invoke wraps an exception thrown by the constructor, so the inner message is
                    // the one worth recording.
                    failed.Add(name + ": " + e.InnerException.Message);
                }
            }
            // Asserting once lists every failing control instead of stopping at the first.
            Assert.Empty(failed);
        }
    }
}
