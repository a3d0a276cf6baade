namespace Ledt
{
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.Resources;
    using System.Globalization;

    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0"), DebuggerNonUserCode]
    internal class Form1
    {
        private static ResourceManager resourceMan;
        private static CultureInfo resourceCulture;

        internal Form1()
        {
        }

        internal static Point contextMenuStrip1_TrayLocation
        {
            get
            {
                object obj2 = ResourceManager.GetObject("contextMenuStrip1.TrayLocation", resourceCulture);
                return (Point) obj2;
            }
        }

        internal static Point contextMenuStrip2_TrayLocation
        {
            get
            {
                object obj2 = ResourceManager.GetObject("contextMenuStrip2.TrayLocation", resourceCulture);
                return (Point) obj2;
            }
        }

        internal static Point contextMenuStrip3_TrayLocation
        {
            get
            {
                object obj2 = ResourceManager.GetObject("contextMenuStrip3.TrayLocation", resourceCulture);
                return (Point) obj2;
            }
        }

        internal static Point contextMenuStrip4_TrayLocation
        {
            get
            {
                object obj2 = ResourceManager.GetObject("contextMenuStrip4.TrayLocation", resourceCulture);
                return (Point) obj2;
            }
        }

        internal static Point maintoolStrip_TrayLocation
        {
            get
            {
                object obj2 = ResourceManager.GetObject("maintoolStrip.TrayLocation", resourceCulture);
                return (Point) obj2;
            }
        }

        internal static Point menuStrip1_TrayLocation
        {
            get
            {
                object obj2 = ResourceManager.GetObject("menuStrip1.TrayLocation", resourceCulture);
                return (Point) obj2;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    ResourceManager manager = new ResourceManager("Ledt.Form1", typeof(Form1).Assembly);
                    resourceMan = manager;
                }
                return resourceMan;
            }
        }

        internal static Point statusBar_TrayLocation
        {
            get
            {
                object obj2 = ResourceManager.GetObject("statusBar.TrayLocation", resourceCulture);
                return (Point) obj2;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        internal static Bitmap 保存SToolStripButton_Image
        {
            get
            {
                object obj2 = ResourceManager.GetObject("保存SToolStripButton.Image", resourceCulture);
                return (Bitmap) obj2;
            }
        }

        internal static Bitmap 剪切UToolStripButton_Image
        {
            get
            {
                object obj2 = ResourceManager.GetObject("剪切UToolStripButton.Image", resourceCulture);
                return (Bitmap) obj2;
            }
        }

        internal static Bitmap 复制CToolStripButton_Image
        {
            get
            {
                object obj2 = ResourceManager.GetObject("复制CToolStripButton.Image", resourceCulture);
                return (Bitmap) obj2;
            }
        }

        internal static Bitmap 帮助LToolStripButton_Image
        {
            get
            {
                object obj2 = ResourceManager.GetObject("帮助LToolStripButton.Image", resourceCulture);
                return (Bitmap) obj2;
            }
        }

        internal static Bitmap 打印PToolStripButton_Image
        {
            get
            {
                object obj2 = ResourceManager.GetObject("打印PToolStripButton.Image", resourceCulture);
                return (Bitmap) obj2;
            }
        }

        internal static Bitmap 打开OToolStripButton_Image
        {
            get
            {
                object obj2 = ResourceManager.GetObject("打开OToolStripButton.Image", resourceCulture);
                return (Bitmap) obj2;
            }
        }

        internal static Bitmap 粘贴PToolStripButton_Image
        {
            get
            {
                object obj2 = ResourceManager.GetObject("粘贴PToolStripButton.Image", resourceCulture);
                return (Bitmap) obj2;
            }
        }
    }
}
