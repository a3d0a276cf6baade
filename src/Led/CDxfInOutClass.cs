/*
 * Loads a native parser library from the program's folder at run time, looks up its parseDXF
 * export and calls it to turn a DXF file into a binary file beside the program, then unloads the
 * library. A second step reads that binary file and hands its bytes to a CSystemTubeData object.
 * GetDxfData must therefore run before InputReadDxftoSystemTube, which opens the file the parser
 * wrote. The module handle and function pointer are shared between Loaddll, GetDxfData and
 * Freedxfdll.
 */
using System;
using System.Runtime.InteropServices;
using System.IO;

namespace Led
{
    class CDxfInOutClass
    {
        [DllImport("kernel32.dll")]
        private static extern IntPtr LoadLibrary(String lpFileName//动态链接库文件名
            );
        [DllImport("kernel32.dll")]
        private static extern IntPtr GetProcAddress(IntPtr hModule,//动态链接库文件的句柄

            String lpProcName//函数名
            );
        [DllImport("kernel32.dll")]
        private static extern bool FreeLibrary(IntPtr hModule//动态链接库文件的句柄
            );

        //动态调用的方式
        private IntPtr hModule = IntPtr.Zero;
        public IntPtr farProc = IntPtr.Zero;
        private string path;

        //读取DXF文件的函数　（指向非托管代码中的函数）
        private delegate int ParseDXF(int id, string str1, byte[] data,string str2);

        public CDxfInOutClass()
        { 
            //构造函数
            // The program's own folder, so the parser library and its output file are found
            // next to the program rather than in the working directory.
            path = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('\\', '/');//程序所在目录
        }
        /// <summary>
        /// Returns true only when both the library handle and the parseDXF pointer were obtained;
        /// GetDxfData relies on farProc being set here before it builds its delegate.
        /// </summary>
        public bool Loaddll()
        {
            string temp = path + "\\dxf32.dll";
            hModule = LoadLibrary(temp);
            if (hModule == IntPtr.Zero)
            {
                return false;//加载动态链接库失败
            }
            farProc = GetProcAddress(hModule, "parseDXF");
            if (farProc == IntPtr.Zero)
            {
                return false;//获取函数指针失败
            }
            else
            {
                return true;
            }
        }
        /// <summary>
        /// Returns false when no library handle is held, so calling it before Loaddll reports
        /// failure without touching the library.
        /// </summary>
        public bool Freedxfdll()
        {
            //不使用该DLL时释放该库;
            if (hModule != IntPtr.Zero)
            {
                FreeLibrary(hModule);
                return true;
            }
            return false;
        }
        /// <summary>
        /// Loads the library, runs the parser on srcfile, and unloads the library again on every
        /// call, so each conversion pays the full load cost.
        /// </summary>
        public bool GetDxfData(string srcfile)
        {         
            bool bRet;
            //动态链接库
            bRet = Loaddll();
            if (!bRet)
            {
                return false;
            }
            //调用函数
            //函数类型的变量存储从非托管代码获取的函数指针
            ParseDXF parseDXF = (ParseDXF)Marshal.GetDelegateForFunctionPointer(farProc, typeof(ParseDXF));
            string dxfbin = path + "\\dxfParse.bin";//文件名

            byte[] data = new byte[10];//保存你想传递的数据
            parseDXF(0, srcfile, data, dxfbin);//解析'.dxf'成为'dxfParse.bin'的文件　调用该函数
            //不使用该DLL时释放该库;
            bRet = Freedxfdll();
            if (!bRet)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Opening with FileMode.Open throws if dxfParse.bin does not exist, so GetDxfData must
        /// have produced it first; once the read succeeds this method returns true.
        /// </summary>
        public bool InputReadDxftoSystemTube(CSystemTubeData SysTubeData)
        { 
            //将DXF文件内容（dxfParse.bin）导入，赋给CSystemTubeData中成员变量
            //读取dxfParse.bin文件，保存在变量bufferbin中
            string dxfbin = path + "\\dxfParse.bin";
            FileStream fileStream = new FileStream(dxfbin, FileMode.Open);
            // The file length is cast to int and the whole file is read into one buffer in a
            // single call.
            int nFileLen = (int)fileStream.Length;
            byte[] bufferbin = new byte[nFileLen];
            fileStream.Read(bufferbin, 0, nFileLen);
            //关闭输出流
            fileStream.Close();

            //循环读取bufferbin数据，对DXF数据成员进行赋值
            SysTubeData.InputReadDataformDxfFileinit();//成员变量初始化，根据打开Dxf文件后所建系统类的初始化
            SysTubeData.InputSetDataFromDxfFile(bufferbin);//把从Dxf文件解析出来的参数赋值到类CInputSystemTubeData中的成员变量中。
            return true;
        }
    }
}
