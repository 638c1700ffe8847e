/*
 * Drives the control's hidden text box with Enter to open its editor window, changes a spin value,
 * closes the window and opens it again, checking that the window comes back with the value kept.
 */
using static Tests.UserInput;

namespace Tests
{
    public class MidnightModeTests
    {
        [Fact]
        public void TheEditorShowsAgainWithItsSettingsAfterTheUserClosedIt()
        {
            MidnightModeControl midnight = new MidnightModeControl();
            TextBox hidden = Field<TextBox>(midnight, "textBox1");
            hidden.Text = "edit";
            try
            {
                Key(hidden, Keys.Enter);
                Type(midnight.MME.mySpinText2, "500");
                midnight.MME.Close();
                Assert.False(midnight.MME.Visible);
                Key(hidden, Keys.Enter);
                Assert.True(midnight.MME.Visible);
                Assert.Equal(500, midnight.MME.mySpinText2.CurrentValue);
            }
            finally
            {
                // The editor window is disposed in finally so it is released even when an
                // assertion fails.
                midnight.MME.Dispose();
            }
        }
    }
}
