/*
 * Reads and writes string values in one INI file through the Win32 kernel32 profile functions. The
 * file path is kept in one field, set by the constructor or by SetIniPathName, and every read or
 * write passes that path straight to the API.
 */
using System.Text;
using System.Runtime.InteropServices;//使用Win32的API函数必须先引用这个动态库


namespace Led
{
    class IniFileReadAndWrite
    {
      //声明INI文件的写操作函数 WritePrivateProfileString()
       [DllImport("kernel32")]
       private static extern long WritePrivateProfileString(string section,string key,string val,string filePath); 

	   //声明INI文件的读操作函数 GetPrivateProfileString()
       [DllImport("kernel32")]
       private static extern int GetPrivateProfileString(string section,string key,string def,StringBuilder retVal,int size,string filePath); 
       private string Inipathname;

		public IniFileReadAndWrite(string path)
		{
            Inipathname = path; //文件路径
		}

        public IniFileReadAndWrite()
        {
        }

        /// <summary>
        /// Returns -1 and keeps the previous path when given null; otherwise stores the path and
        /// returns 0.
        /// </summary>
        public int SetIniPathName(string path)
        {
            if (path == null)
                return -1;
            else
            {
                Inipathname = path;
                return 0;
            }
        }

		/// <summary>
		///  读INI文件
		/// </summary>
		/// <param name="section"></param>
		/// <param name="key"></param>
		/// <returns></returns>
		public string ReadValue(string section,string key)
		{
			// 每次从ini中读取多少字节
			System.Text.StringBuilder temp = new System.Text.StringBuilder(255);

			// 读取INI文件
			GetPrivateProfileString(section,key,"",temp,255,Inipathname);
			// A missing section or key yields the empty default, and values longer than the
			// 255-character buffer come back cut short.
			return temp.ToString();
		}

		/// <summary>
		/// 写INI文件
		/// </summary>
		/// <param name="section"></param>
		/// <param name="val"></param>
		/// <param name="key"></param>
		public int WriteValue(string section,string val,string key)
		{
			// WriteValue takes (section, val, key) but the API takes (section, key, val), so the
			// arguments are reordered here; the API result is not checked and 0 is returned.
			WritePrivateProfileString(section,key,val,Inipathname);
			return 0;
		}
	}
}
