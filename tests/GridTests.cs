/*
 * Drives MyDataGrid on a shown form with raised mouse and key events. The tests cover 24-pixel row
 * layout under insert, remove and scrolling, selection and Delete, editing each kind of field with
 * its event, and FieldCollection operations. They also cover the level-detector row's combo box
 * and held spinner reporting through ChangesMade, and how a fractional Q is read back under a
 * decimal-comma culture.
 */
using WeldeLin.CustomGrid;
using static Tests.UserInput;

namespace Tests
{
    public class GridTests
    {
        // A press and release of the left button at (x, y) in the grid.
        static void Click(Control c, int x, int y)
        {
            Raise(c, "OnMouseDown", Mouse(x, y));
            Raise(c, "OnMouseUp", Mouse(x, y));
        }

        // The user types text into the editor the field opened on the grid and presses Enter.
        static void Type(MyDataGrid grid, string text)
        {
            // The editor is found among the grid's child controls; if the click opened none, box
            // stays null and setting Text throws.
            TextBoxBase box = null;
            foreach (Control c in grid.Controls)
                if (c is TextBoxBase) box = (TextBoxBase)c;
            box.Text = text;
            Raise(box, "OnKeyDown", new KeyEventArgs(Keys.Enter));
        }

        static MyDataGridItem Row(MyDataGrid grid, string name)
        {
            MyDataGridItem row = new MyDataGridItem(grid, name, 24);
            // Each test row holds one TextField 100 pixels wide, named like the row.
            row.ChildFields.Add(new TextField(row, 100, name, true));
            return row;
        }

        [Fact]
        public void GridAddsInsertsFindsScrollsAndDeletesRows()
        {
            using (Form form = new Form())
            {
                MyDataGrid grid = new MyDataGrid();
                form.Controls.Add(grid);
                form.Show();
                for (int i = 0; i < 10; i++)
                    grid.Add(Row(grid, "r" + i));
                // Ten rows of 24 pixels still fit, so no scroll bar is shown yet.
                Assert.False(grid.vScrollBar1.Visible);
                using (System.Drawing.Bitmap bmp = new System.Drawing.Bitmap(grid.Width, grid.Height))
                using (System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(bmp))
                    Raise(grid, "OnPaint", new PaintEventArgs(g, grid.ClientRectangle));
                MyDataGridItem inserted = Row(grid, "new");
                grid.Insert(inserted, 1);
                // Rows sit at index * 24, so inserting at 1 puts the new row at 24 and pushes the
                // old second row to 48.
                Assert.Equal(new[] { 0, 24, 48 }, new[] { ((MyDataGridItem)grid[0]).Location.Y, inserted.Location.Y, ((MyDataGridItem)grid[2]).Location.Y });
                grid.Add(Row(grid, "r10"));
                // With a twelfth row the content no longer fits and the scroll bar appears.
                Assert.True(grid.vScrollBar1.Visible);
                Assert.True(grid.Contains("new"));
                grid.RemoveAt("new");
                Assert.False(grid.Contains("new"));
                // Removing a row by name closes the gap, so the row after it moves up to 24.
                Assert.Equal(24, ((MyDataGridItem)grid[1]).Location.Y);

                grid.vScrollBar1.Value = 2;
                // Scrolling by 2 shifts every row up by 2 * 24 = 48 pixels.
                Assert.Equal(-48, ((MyDataGridItem)grid[0]).Location.Y);
                MyDataGridItem r5 = (MyDataGridItem)grid[5];
                Click(grid, 10, r5.Location.Y + 10);
                Assert.Same(r5, grid.SelectedItem);
                Raise(grid, "OnKeyDown", new KeyEventArgs(Keys.Delete));
                // Delete removes the selected row: 12 rows, minus the one removed by name and r5,
                // leaves 10.
                Assert.Equal(10, grid.Count);
                Assert.False(grid.Contains("r5"));
                // The row that moves into index 5 takes r5's place on screen.
                Assert.Equal(r5.Location.Y, ((MyDataGridItem)grid[5]).Location.Y);
                grid.Insert(Row(grid, "top"), 0);
                // The scroll offset of 48 still holds after an insert at the top, so the new first
                // row is drawn at -48.
                Assert.Equal(new[] { -48, -24 }, new[] { ((MyDataGridItem)grid[0]).Location.Y, ((MyDataGridItem)grid[1]).Location.Y });
            }
        }

        [Fact]
        public void FieldsEditTheirValuesByMouseAndKeyboard()
        {
            using (Form form = new Form())
            {
                MyDataGrid grid = new MyDataGrid();
                // The seven fields take 430 pixels, so the grid and form are widened to keep every
                // field on screen.
                grid.Width = 800;
                form.Width = 900;
                form.Controls.Add(grid);
                form.Show();
                MyDataGridItem row = new MyDataGridItem(grid, "row", 24);
                TextField text = new TextField(row, 60, "a", false);
                NumericField number = new NumericField(row, 60, 1, false, -10, 10);
                NumericControlField spin = new NumericControlField(row, 80, 5, false, 0, 100);
                CheckBoxField check = new CheckBoxField(row, 30, "");
                ButtonField button = new ButtonField(row, 40, "Go");
                FormatField format = new FormatField(row, 60, "5.23", false);
                FunctionField function = new FunctionField(row, 100, "x", false);
                foreach (Field f in new Field[] { text, number, spin, check, button, format, function })
                    row.ChildFields.Add(f);
                grid.Add(row);
                string log = "";
                text.TextChanged += delegate { log += "text "; };
                number.ValueChanged += delegate { log += "number "; };
                spin.ValueChanged += delegate { log += "spin "; };
                check.CheckedChanged += delegate { log += "check "; };
                button.ButtonPressed += delegate { log += "button "; };
                format.ValueChanged += delegate { log += "format "; };
                function.VerifyRequested += delegate { log += "function "; };

                // Each click lands inside one field at y = 12, the middle of the 24-pixel row.
                Click(grid, text.ActualLocation.X + 30, 12);
                Type(grid, "hello");
                Click(grid, number.ActualLocation.X + 30, 12);
                Type(grid, "25");
                Click(grid, spin.ActualLocation.X + 50, 12);
                Type(grid, "7.5");
                Click(grid, check.ActualLocation.X + 15, 12);
                Click(grid, button.ActualLocation.X + 20, 12);
                Click(grid, format.ActualLocation.X + 30, 12);
                Type(grid, "8.20");
                Click(grid, function.ActualLocation.X + 30, 12);
                Type(grid, "sin(x)");

                // The log shows that each field raised its own event once, in the order the fields
                // were edited.
                Assert.Equal("text number spin check button format function ", log);
                Assert.Equal("hello", text.Text);
                // The number field's range is -10 to 10, so the typed 25 is stored as 10.
                Assert.Equal(10, number.Value);
                Assert.Equal(7.5, spin.Value);
                Assert.True(check.Checked);
                // The typed 8.20 is split into 8 integer bits and 20 fractional bits.
                Assert.Equal(new[] { 8, 20 }, new[] { format.IntegerWidth, format.FractionalWidth });
                Assert.Equal("sin(x)", function.Function);
            }
        }

        [Fact]
        public void ARowsFieldCollectionInsertsFindsCopiesAndRemovesItsFields()
        {
            MyDataGrid grid = new MyDataGrid();
            MyDataGridItem row = Row(grid, "a");
            Field a = (Field)row.ChildFields[0], b = new TextField(row, 50, "b", true), c = new TextField(row, 50, "c", true);
            int removed = 0;
            row.ChildFields.FieldRemoved += delegate { removed++; };
            // Add returns the new field's index, which is 1 after the row's first field.
            Assert.Equal(1, row.ChildFields.Add(b));
            row.ChildFields.Insert(0, c);
            // Fields are laid out left to right by their widths: c (50) at 0, a (100) at 50 and b
            // at 150.
            Assert.Equal(new[] { 0, 50, 150 }, new[] { c.Location.X, a.Location.X, b.Location.X });
            row.ChildFields.RemoveAt(1);
            // Removing index 1 drops a, so b moves to index 1 and a is no longer found.
            Assert.Equal(new[] { 1, -1 }, new[] { row.ChildFields.IndexOf(b), row.ChildFields.IndexOf(a) });
            Assert.True(row.ChildFields.Contains(c) && !row.ChildFields.Contains(a));
            Field[] copy = new Field[3];
            row.ChildFields.CopyTo(copy, 1);
            // The offset of 1 leaves the first slot of the target array untouched.
            Assert.Equal(new[] { null, c, b }, copy);
            Assert.Equal(2, new FieldCollection(copy.Skip(1).ToArray()).Count);
            row.ChildFields.Remove(c);
            Assert.Same(b, row.ChildFields[0]);

            // A row the grid drops is disposed, and its fields are dropped with it.
            grid.Add(row);
            grid.Remove(row);
            Assert.Empty(row.ChildFields);
            // FieldRemoved counted a, c and then b, the field dropped along with the row.
            Assert.Equal(3, removed);
        }

        [Fact]
        public void LevelDetectorRowKeepsItsTypeAndReportsComboAndSpinnerEditsToTheGrid()
        {
            using (Form form = new Form())
            {
                MyDataGrid grid = new MyDataGrid();
                form.Controls.Add(grid);
                form.Show();
                // The row starts at filter type 1 and frequency 1000, the value the spinner test
                // below counts down from.
                LevelDetectorGridItem row = new LevelDetectorGridItem(grid, "ld", 1, 1000, 1, 2);
                grid.Add(row);
                Assert.Equal(1, row.FilterType);
                int changes = 0;
                grid.ChangesMade += delegate { changes++; };
                ComboBoxField combo = (ComboBoxField)row.ChildFields[0];
                // The menu is read from the combo field's private field through a lambda, so it is
                // read only when the helper needs it; item 2 is chosen from the menu that the
                // following click on the drop arrow opens.
                PickFromMenu(grid, () => (Menu)typeof(ComboBoxField).GetField("contextmenu", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(combo), 2);
                Click(grid, combo.ClientRectangle.Right - 12, 12);
                Assert.Equal(2, row.FilterType);
                // Type 2 disables the third field and enables the fourth.
                Assert.False(((Field)row.ChildFields[2]).Enabled);
                Assert.True(((Field)row.ChildFields[3]).Enabled);
                Assert.Equal(1, changes);

                // Holding the spinner's lower half steps the frequency down while the timer runs.
                int x = ((Field)row.ChildFields[1]).ActualLocation.X + 10;
                Raise(grid, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, x, 16, 0));
                // Messages are pumped for about 350 ms so the spinner's timer can fire while the
                // button is held.
                for (DateTime end = DateTime.Now.AddMilliseconds(350); DateTime.Now < end; System.Threading.Thread.Sleep(10))
                    Application.DoEvents();
                Raise(grid, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, x, 16, 0));
                Assert.InRange(row.Frequency, 990, 999);
                // Each step raises one ChangesMade, so the count is the one combo change plus 1000
                // - Frequency steps of one unit each.
                Assert.Equal(1 + 1000 - row.Frequency, changes);
            }
        }

        [Fact]
        public void AFractionalIncrementKeepsItsDecimalsWhereTheCultureWritesADecimalComma()
        {
            System.Globalization.CultureInfo culture = System.Globalization.CultureInfo.CurrentCulture;
            // The current culture is switched to one that writes a decimal comma, and the finally
            // block restores it so other tests aren't affected.
            System.Globalization.CultureInfo.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
            try
            {
                LevelDetectorGridItem row = new LevelDetectorGridItem(new MyDataGrid(), "ld", 0, 1000, 1, 2);
                row.Q = 2.25;
                Assert.Equal(2.25, row.Q);
            }
            finally
            {
                System.Globalization.CultureInfo.CurrentCulture = culture;
            }
        }
    }
}
