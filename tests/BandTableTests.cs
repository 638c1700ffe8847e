using static Tests.UserInput;

namespace Tests
{
    public class BandTableTests
    {
        // Each band's cells lie in its own row, from the frequency box in column 1 to the colour marker in column 14.
        static void AssertBandsInTheirRows(TableLayoutPanel t, ArrayList freq, ArrayList color)
        {
            for (int i = 0; i < freq.Count; i++)
                Assert.Equal(new[] { new TableLayoutPanelCellPosition(1, i), new TableLayoutPanelCellPosition(14, i) },
                    new[] { t.GetPositionFromControl((Control)freq[i]), t.GetPositionFromControl((Control)color[i]) });
        }

        // Three bands in each band table; the form that shows both keeps handling its messages.
        [Fact]
        public void BandTablesLayTheirBandsOutInTheirColumnsAndTheFormStaysResponsive()
        {
            ParametricEQControl.TableLayout peq = new ParametricEQControl.TableLayout();
            MultSelectTblLyout mult = new MultSelectTblLyout { Top = 120 };
            for (int i = 0; i < 3; i++)
            {
                peq.RedrawTablelayout(i);
                mult.RedrawTablelayout(i);
            }
            AssertBandsInTheirRows(peq, peq.frequencyarr, peq.colorfieldarr);
            AssertBandsInTheirRows(mult, mult.frequencyarr, mult.colorfieldarr);
            // A band's fifteen shown controls fill the fifteen columns; the hidden coefficient box has a cell of its own
            // past them, so the rows hold where a hidden control gets no cell (Windows .NET) as where it does (Mono).
            Assert.Equal(15, mult.ColumnCount);
            Assert.Equal(new TableLayoutPanelCellPosition(15, 2), mult.GetCellPosition((Control)mult.iirCoefA1arr[2]));
            using (Form f = Host(peq, mult))
            {
                Pump(300);
                foreach (Control freq in new[] { (Control)peq.frequencyarr[2], (Control)mult.frequencyarr[2] })
                {
                    Assert.Equal(new Size(60, 20), freq.Size);
                    Assert.True(freq.Left > 23 && freq.Right < 23 + 65 + 8, "band 3's frequency box at " + freq.Bounds);
                }
            }
        }
    }
}
