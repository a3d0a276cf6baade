/*
 * Checks the ini reader and writer and the DXF import through the program's own classes. Ini tests
 * write into a random temporary folder. DXF tests build a minimal drawing text, read it with
 * GetDxfData, and load it into a fresh layout with InputReadDxftoSystemTube.
 */
using System;
using System.IO;
using System.Linq;
using Led;
using Xunit;

namespace Ledt.Tests
{
    /// <summary>
    /// The ini file and the DXF import, through the program's own classes and the stand-ins that
    /// the build puts next to the assemblies.
    /// </summary>
    public class StubTests
    {
        [Fact]
        public void Ini_values_are_written_once_and_read_back()
        {
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(Path.Combine(dir, "Ini"));
            var ini = new IniFileReadAndWrite(dir + "\\ini\\Config_wire.ini");
            string longValue = new string('x', 300);

            // WriteValue takes the section, then the value, then the key, while ReadValue takes
            // the section and then the key.
            ini.WriteValue("information", "/tmp/x/plan.lwf", "filepath");
            ini.WriteValue("information", "4", "pointNum");
            // Writing pointNum a second time replaces its line rather than adding a new one, as
            // the single-line check below confirms.
            ini.WriteValue("information", "7", "pointNum");
            ini.WriteValue("other", longValue, "value");

            // Section and key match regardless of case: they were written as information and
            // filepath and are read as Information and FilePath.
            Assert.Equal("/tmp/x/plan.lwf", ini.ReadValue("Information", "FilePath"));
            Assert.Equal("7", ini.ReadValue("information", "pointNum"));
            // A key that was never written reads as an empty string.
            Assert.Equal("", ini.ReadValue("information", "ControlNum"));
            // A 300-character value comes back cut to its first 254 characters.
            Assert.Equal(longValue.Substring(0, 254), ini.ReadValue("other", "value"));
            Assert.Single(File.ReadAllLines(Path.Combine(dir, "Ini", "Config_wire.ini")), l => l.StartsWith("pointNum"));
            Directory.Delete(dir, true);
        }

        [Fact]
        public void Missing_ini_file_reads_as_empty()
        {
            var ini = new IniFileReadAndWrite(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName()));
            // A file that does not exist reads as empty instead of throwing.
            Assert.Equal("", ini.ReadValue("information", "filepath"));
        }

        static string Dxf(params double[][] polylines)
        {
            // DXF group codes: 0 starts a section or entity, 2 names a section, 8 is the layer, 90
            // the vertex count, and 10 and 20 a vertex's x and y. The header holds a point at
            // (99,99), which the import does not count toward the layout's extent.
            var text = "0\nSECTION\n2\nHEADER\n10\n99\n20\n99\n0\nENDSEC\n0\nSECTION\n2\nENTITIES\n";
            foreach (var poly in polylines)
            {
                text += "0\nLWPOLYLINE\n8\n0\n90\n" + poly.Length / 2 + "\n";
                for (int i = 0; i < poly.Length; i += 2)
                    text += "10\n" + poly[i] + "\n20\n" + poly[i + 1] + "\n";
            }
            return text + "0\nENDSEC\n0\nEOF\n";
        }

        [Fact]
        public void Dxf_polylines_become_ports_with_y_turned_up()
        {
            string file = Path.GetTempFileName();
            // The points span x 10 to 15 and y 20 to 25, so the layout is 6 by 6 (span plus one).
            // Each polyline becomes a port on controller 0. Each x is measured from the smallest x
            // and each y downward from the largest y, so (12.2,20) lands at (2,5) and (15,25)
            // lands at (5,0). Port 3 stays empty because there are only three polylines.
            File.WriteAllText(file, Dxf(new double[] { 10, 20, 11, 20, 12.2, 20 }, new double[] { 10, 22, 11, 22 }, new double[] { 15, 25 }));
            var dxf = new CDxfInOutClass();
            var data = new CSystemTubeData();

            Assert.True(dxf.GetDxfData(file));
            dxf.InputReadDxftoSystemTube(data);

            Assert.Equal(1, data.GetControlNum());
            Assert.Equal(new System.Drawing.Point(6, 6), data.GetSystemTube());
            Assert.Equal(new[] { 3, 2, 1, 0 }, Enumerable.Range(0, 4).Select(p => data.TubeMax(0, p)));
            Assert.Equal(new System.Drawing.Point(2, 5), data.GetTubePoint(new CTubeData(0, 0, 2)));
            Assert.Equal(new System.Drawing.Point(5, 0), data.GetTubePoint(new CTubeData(0, 2, 0)));
            File.Delete(file);
        }

        [Fact]
        public void Ninth_polyline_starts_the_second_controller()
        {
            string file = Path.GetTempFileName();
            // Nine single-point polylines at x 0 to 8: the first eight fill ports 0 to 7 of
            // controller 0, and the ninth starts controller 1 with its point kept at (8,0).
            File.WriteAllText(file, Dxf(Enumerable.Range(0, 9).Select(i => new double[] { i, 0 }).ToArray()));
            var dxf = new CDxfInOutClass();
            var data = new CSystemTubeData();

            dxf.GetDxfData(file);
            dxf.InputReadDxftoSystemTube(data);

            Assert.Equal(2, data.GetControlNum());
            Assert.Equal(new System.Drawing.Point(8, 0), data.GetTubePoint(new CTubeData(1, 0, 0)));
            File.Delete(file);
        }
    }
}
