/*
 * Checks where lamps land on the layout model after marquee add and select, the block generator,
 * fast placement across ports, pasting a copied controller, and the lwf round trip. Each test
 * builds its own model, and the file tests work in their own temporary folder. Lamp positions are
 * compared as grid points in lamp-index order, so a changed run order fails even when the same
 * cells are filled.
 */
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using Led;
using Xunit;

namespace Ledt.Tests
{
    /// <summary>
    /// Jobs of the canvas and the auto wiring dialog, driven through CSystemTubeData as MainWnd
    /// drives it. With the default lamp distance 1 and no offset, a pixel is a grid position.
    /// </summary>
    public class LayoutTests
    {
        /// <summary>
        /// A 40 by 20 layout with the requested controller count; the lwf test reads this same size
        /// back. Each test gets a fresh model, so no state carries between tests.
        /// </summary>
        static CSystemTubeData NewLayout(int controls)
        {
            var data = new CSystemTubeData();
            data.SetSystemTube(40, 20);
            data.SetControlNum(controls);
            data.SetWorkMode(1, 0, 0);
            return data;
        }

        /// <summary>
        /// Reads one port's lamps in index order up to TubeMax, so list order is lamp order; an
        /// empty port gives an empty list.
        /// </summary>
        static List<Point> Lamps(CSystemTubeData data, int control, int port)
        {
            var list = new List<Point>();
            for (int i = 0; i < data.TubeMax(control, port); i++)
                list.Add(data.GetTubePoint(new CTubeData(control, port, i)));
            return list;
        }

        /// <summary>
        /// Pairs a flat x, y list into points; an odd count throws at the last x because xy[i + 1]
        /// is out of range.
        /// </summary>
        static List<Point> Points(params int[] xy)
        {
            var list = new List<Point>();
            for (int i = 0; i < xy.Length; i += 2)
                list.Add(new Point(xy[i], xy[i + 1]));
            return list;
        }

        [Fact]
        public void Marquee_add_places_the_block_on_the_current_port_in_S_order()
        {
            var data = NewLayout(1);
            data.SetRefPoint(2, 2);
            // MoveStateSet is expected to return 0 here.
            Assert.Equal(0, data.MoveStateSet(MoveState.MarqueeAdd));
            data.MoveStateEnd(5, 3);

            // The drag from (2,2) to (5,3) covers four columns by two rows: row 2 runs left to
            // right, and row 3 comes back right to left, giving the S order.
            Assert.Equal(Points(2, 2, 3, 2, 4, 2, 5, 2, 5, 3, 4, 3, 3, 3, 2, 3), Lamps(data, 0, 0));
        }

        [Fact]
        public void Marquee_add_in_Z_order_up_and_left_restarts_each_row_from_the_start_side()
        {
            var data = NewLayout(1);
            data.SetRefPoint(10, 10);
            data.MoveStateSet(MoveState.MarqueeAdd);
            // S_Z_Mode is set after MoveStateSet and still takes effect, so it is read at release.
            data.m_AutoGen.S_Z_Mode = 1;
            data.MoveStateEnd(8, 9);

            // From (10,10) to (8,9) every row starts again at x 10 and runs toward 8, and rows go
            // from y 10 to y 9, so both axes count away from the reference point.
            Assert.Equal(Points(10, 10, 9, 10, 8, 10, 10, 9, 9, 9, 8, 9), Lamps(data, 0, 0));
        }

        [Fact]
        public void Marquee_select_takes_the_cell_under_the_cursor_at_release()
        {
            var data = NewLayout(1);
            data.SetRefPoint(2, 3);
            data.MoveStateSet(MoveState.MarqueeAdd);
            // Adds eight lamps: indices 0 to 3 on row 3 (x 2 to 5), and 4 to 7 on row 4 (x 5 back
            // to 2).
            data.MoveStateEnd(5, 4);

            data.SetRefPoint(1, 2);
            data.MoveStateSet(MoveState.MarqueeSelect);
            // The box (1,2) to (5,4) includes the release cell, so all eight lamps are selected.
            data.MoveStateEnd(5, 4);
            for (int i = 0; i < 8; i++)
                Assert.Equal(1, data.TubeSelectMode(new CTubeData(0, 0, i)));

            data.SetRefPoint(1, 3);
            data.MoveStateSet(MoveState.MarqueeSelect);
            // A one-row box on row 3 selects lamps 0 to 3 and clears 4 to 7, so a new marquee
            // selection replaces the earlier one.
            data.MoveStateEnd(6, 3);
            for (int i = 0; i < 8; i++)
                Assert.Equal(i < 4 ? 1 : 0, data.TubeSelectMode(new CTubeData(0, 0, i)));
        }

        [Fact]
        public void Generated_block_runs_along_columns_first_when_taller_than_wide()
        {
            var gen = new CAutoPlaceTube();
            // Going by the results in this file, the arguments are columns, rows, x spacing and y
            // spacing: here 2 columns 2 apart and 3 rows 1 apart.
            gen.SetTubeNum(2, 3, 2, 1);
            gen.H_V_Mode = 1;

            // H_V_Mode 1 runs down the first column and then back up the second column at x 2,
            // starting at the given origin.
            Assert.Equal(Points(0, 0, 0, 1, 0, 2, 2, 2, 2, 1, 2, 0), gen.GenTubeData(new Point(0, 0)).TubePoint);
        }

        [Fact]
        public void Marquee_extent_is_held_within_the_screen_and_counts_follow_the_spacing()
        {
            var gen = new CAutoPlaceTube();
            gen.SetMaxSize(10, 5);
            gen.SetGridSize(3, 2);
            gen.SetTotalSize(20, 4);

            // Width 20 is held to the maximum of 10, while height 4 fits under 5. Counts round up:
            // 10 over spacing 3 gives 4, and 4 over spacing 2 gives 2.
            Assert.Equal(new[] { 10, 4, 4, 2 }, new[] { gen.width, gen.height, gen.m_TubeW, gen.m_TubeH });
        }

        [Fact]
        public void Fast_placement_with_fill_ports_repeats_the_block_below_on_the_later_ports()
        {
            var data = NewLayout(1);
            // Three columns and two rows, both spaced 2.
            data.m_AutoGen.SetTubeNum(3, 2, 2, 2);
            data.m_AutoGen.Fill_Sub = 1;
            data.SetCurrentPort(0, 6);
            data.MoveStateSet(MoveState.FastPlace);
            // With Fill_Sub set, the block placed at (1,1) on port 6 repeats on port 7 shifted
            // down by 4, which is its two rows at spacing 2, so the copies stack without
            // overlapping.
            data.MoveStateEnd(1, 1);

            Assert.Equal(Points(1, 1, 3, 1, 5, 1, 5, 3, 3, 3, 1, 3), Lamps(data, 0, 6));
            Assert.Equal(Points(1, 5, 3, 5, 5, 5, 5, 7, 3, 7, 1, 7), Lamps(data, 0, 7));
        }

        [Fact]
        public void Pasting_a_copied_controller_moves_its_box_corner_to_the_cell_under_the_cursor()
        {
            var data = NewLayout(2);
            data.SetDisplaySize(100, 100);
            data.SetOffset(10, 5);
            data.SetCurrentPort(1, 3);
            // AddTube takes canvas pixels and subtracts the offset (10,5), so these lamps are
            // stored at grid (2,1) and (3,1).
            data.AddTube(12, 6);
            data.AddTube(13, 6);

            // A new controller's box starts at the origin, so each lamp moves by the cursor's cell.
            data.CopyControlformList(1);
            data.SetAddStickIndex(0);
            data.MoveStateSet(MoveState.CpyAdd);
            // The cursor (30,25) less the offset is cell (20,20), and adding that to (2,1) and
            // (3,1) gives the expected (22,21) and (23,21) on controller 0, port 3.
            data.MoveStateEnd(30, 25);

            Assert.Equal(Points(22, 21, 23, 21), Lamps(data, 0, 3));
        }

        [Fact]
        public void Saved_lwf_reads_back_the_same_layout()
        {
            var data = NewLayout(2);
            data.SetCurrentPort(0, 0);
            foreach (var p in Points(1, 1, 2, 1, 3, 1, 3, 2)) data.AddTube(p.X, p.Y);
            data.SetCurrentPort(1, 2);
            foreach (var p in Points(7, 7, 8, 8, 9, 9)) data.AddTube(p.X, p.Y);
            // The port colours are set so that the round trip carries more than positions.
            data.SetPortTubeColor(1, 2, Color.Red.ToArgb());
            data.SetPortWireColor(1, 2, Color.Blue.ToArgb());
            // Controller index -1 is accepted as the current port, and its lamps are saved and
            // read back like any other port's.
            data.SetCurrentPort(-1, 0);
            data.AddTube(15, 15);
            data.AddTube(16, 15);

            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            string lwf = Path.Combine(dir, "plan.lwf"), xml = Path.Combine(dir, "plan.xml");
            data.WriteSystemTubeDataToXml(xml);
            // The lwf is made from the xml path just written, and 0 means the write worked. The
            // file then begins with the ASCII tag lwf.
            Assert.Equal(0, data.WriteSystemTubeDataToLwf(xml, lwf));
            Assert.Equal("lwf", System.Text.Encoding.ASCII.GetString(File.ReadAllBytes(lwf), 0, 3));

            var back = new CSystemTubeData();
            // Reading mirrors the write: the lwf read returns 1 on success and also takes the xml
            // path, and then the xml is read into the same model.
            Assert.Equal(1, back.ReadSystemTubeDataFormLwf(lwf, xml));
            back.ReadSystemTubeDataFormXml(xml);

            // The test expects Compare to return false when nothing differs, so False here means
            // the layouts match.
            Assert.False(data.Compare(back));
            Assert.Equal(new Point(40, 20), back.GetSystemTube());
            Assert.Equal(Points(7, 7, 8, 8, 9, 9), Lamps(back, 1, 2));
            Assert.Equal(Points(15, 15, 16, 15), Lamps(back, -1, 0));
            Directory.Delete(dir, true);
        }

        [Fact]
        public void An_empty_or_short_lwf_is_refused()
        {
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            string bad = Path.Combine(dir, "bad.lwf"), xml = Path.Combine(dir, "bad.xml");
            var data = new CSystemTubeData();

            File.WriteAllBytes(bad, new byte[0]);
            // A zero-length file and a 41-byte file of zeros are both refused with -1, unlike the
            // 1 a good read returns.
            Assert.Equal(-1, data.ReadSystemTubeDataFormLwf(bad, xml));
            File.WriteAllBytes(bad, new byte[41]);
            Assert.Equal(-1, data.ReadSystemTubeDataFormLwf(bad, xml));
            Directory.Delete(dir, true);
        }
    }
}
