/*
 * Tests the wiring dialog by building it with the same setup calls, pressing its OK button through
 * the control tree and reading the result into a fresh CAutoPlaceTube with GetConfig. Each test
 * owns its form through using, so it is disposed after the assertions.
 */
using System.Drawing;
using System.Windows.Forms;
using Led;
using Xunit;

namespace Ledt.Tests
{
    /// <summary>
    /// The auto wiring dialog as MainWnd sets it up for 自动布线 and key A (size mode 0). It is a
    /// form, so these run under an X display (the README's test command gives one).
    /// </summary>
    public class AutoSortWndTests
    {
        static autosortwnd OpenDialog()
        {
            var wnd = new autosortwnd();
            wnd.SetFillMode(0);
            wnd.SetSizeMode(0);
            // Gives a grid of 10 by 8, which the second test deliberately exceeds.
            wnd.SetMaxSize(new Point(10, 8));
            return wnd;
        }

        static void Press(autosortwnd wnd, string name)
        {
            // PerformClick raises Click only on a visible, enabled button, so the form is shown
            // first.
            wnd.Show();
            ((Button)wnd.Controls.Find(name, true)[0]).PerformClick();
        }

        [Fact]
        public void OK_without_clicking_a_picture_takes_the_first_picture_it_shows_selected()
        {
            using (var wnd = OpenDialog())
            {
                var gen = new CAutoPlaceTube();
                // Starting every mode at 1 means an all-zero result proves GetConfig overwrote
                // them.
                gen.H_V_Mode = 1;
                gen.U_D_Mode = 1;
                gen.L_R_Mode = 1;

                Press(wnd, "btnOk");
                wnd.GetConfig(gen);

                Assert.Equal(new[] { 0, 0, 0 }, new[] { gen.H_V_Mode, gen.U_D_Mode, gen.L_R_Mode });
            }
        }

        [Fact]
        public void Count_and_spacing_that_reach_past_the_grid_are_taken_without_an_error()
        {
            using (var wnd = OpenDialog())
            {
                var count = (NumericUpDown)wnd.Controls.Find("tubeW", true)[0];
                var spacing = (NumericUpDown)wnd.Controls.Find("gridW", true)[0];
                count.Value = 6;
                spacing.Value = 2;

                var gen = new CAutoPlaceTube();
                Press(wnd, "btnOk");
                wnd.GetConfig(gen);

                // Six tubes two apart give a width of 11, one past the grid's width of 10.
                Assert.Equal(new[] { 6, 2, 11 }, new[] { gen.m_TubeW, gen.m_GridW, gen.width });
            }
        }
    }
}
