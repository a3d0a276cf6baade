/*
 * Contract for an image format: read a file into a Bitmap, and write a Bitmap back, returning
 * whether that worked.
 */
using System.Drawing;

namespace Ledt
{
    public interface ImageInfo
    {
        Bitmap Open(string srcFile);
        bool Save(Bitmap b, string dstFile);
    }
}
