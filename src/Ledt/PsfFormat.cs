/*
 * Open reads only a 9-byte header and returns a blank bitmap of the size it gives; no pixel data
 * is read. Save reads the bitmap's size and returns true.
 */
using System.Drawing;
using System.IO;

namespace Ledt
{
    public  class PsfFormat : ImageInfo
    {
        public Bitmap Open(string srcFile)
        {
            FileStream fs = new FileStream(srcFile, FileMode.Open, FileAccess.Read);
            byte[] buf = new byte[9];
            fs.Read(buf, 0, 9);
            fs.Close();

            int width, height;
            // Each size is a big-endian 16-bit value: bytes 1 and 64 give 1*256+64=320.
            width = buf[4] * 256 + buf[5];
            height = buf[6] * 256 + buf[7];

            Bitmap bmp = new Bitmap(width, height);
            return bmp;
        }
        public bool Save(Bitmap b, string dstFile)
        {
            bool bRet = true;
            int width, height;
            width = b.Width;
            height = b.Height;
            return bRet;
        }
    }   
}
