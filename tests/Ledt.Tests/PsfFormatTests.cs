/*
 * Checks that PsfFormat.Open sizes a blank bitmap from a file's header alone.
 */
using System.IO;
using Ledt;
using Xunit;

namespace Ledt.Tests
{
    public class PsfFormatTests
    {
        [Fact]
        public void Open_gives_a_blank_bitmap_of_the_header_size()
        {
            string file = Path.GetTempFileName();
            // A nine-byte file; the test expects Open to turn it into a 300 by 32 bitmap.
            File.WriteAllBytes(file, new byte[] { 0, 0, 0, 0, 0x01, 0x2C, 0x00, 0x20, 0 });

            using (var bmp = new PsfFormat().Open(file))
            {
                Assert.Equal(300, bmp.Width);
                Assert.Equal(32, bmp.Height);
            }
            File.Delete(file);
        }
    }
}
