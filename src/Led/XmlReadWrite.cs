using System.Collections.Generic;
using System.Drawing;
using System.Xml;

namespace Led
{
    /// <summary>
    /// 布局数据的xml读写。读函数调用时读取器位于元素的开始标记，返回时位于该元素自己的结束标记
    /// （空元素 &lt;name /&gt; 没有结束标记，停在开始标记），调用者的下一次 Read() 到达下一个元素。
    /// </summary>
    public static class XmlReadWrite
    {
        public static void WriteToXml(XmlTextWriter www, string name, int value)
        {
            www.WriteElementString(name, XmlConvert.ToString(value));
        }

        public static int ReadFromXml(XmlTextReader rrr, int value)
        {
            if (rrr.IsEmptyElement) return value;
            rrr.Read();//文本
            value = XmlConvert.ToInt32(rrr.Value);
            rrr.Read();//结束标记
            return value;
        }

        public static void WriteToXml(XmlTextWriter www, string name, Point value)
        {
            www.WriteStartElement(name);
            www.WriteAttributeString("X", XmlConvert.ToString(value.X));
            www.WriteAttributeString("Y", XmlConvert.ToString(value.Y));
            www.WriteEndElement();
        }

        public static Point ReadFromXml(XmlTextReader rrr, Point value)
        {
            value.X = XmlConvert.ToInt32(rrr.GetAttribute("X"));
            value.Y = XmlConvert.ToInt32(rrr.GetAttribute("Y"));
            return value;
        }

        /// <summary>
        /// 端口：颜色和按顺序的灯点
        /// </summary>
        public static void WriteToXml(XmlTextWriter www, string name, CPortTubeData value)
        {
            www.WriteStartElement(name);
            www.WriteAttributeString("TubeColor", XmlConvert.ToString(value.TubeColor));
            www.WriteAttributeString("WireColor", XmlConvert.ToString(value.WireColor));
            for (int i = 0; i < value.TubeMax(); i++)
            {
                WriteToXml(www, "Tube", value.TubePoint[i]);
            }
            www.WriteEndElement();
        }

        public static CPortTubeData ReadFromXml(XmlTextReader rrr, CPortTubeData value)
        {
            CPortTubeData ptd = new CPortTubeData();
            ptd.TubeColor = XmlConvert.ToInt32(rrr.GetAttribute("TubeColor"));
            ptd.WireColor = XmlConvert.ToInt32(rrr.GetAttribute("WireColor"));
            if (rrr.IsEmptyElement) return ptd;
            while (rrr.Read() && rrr.NodeType != XmlNodeType.EndElement)
            {
                if (rrr.NodeType == XmlNodeType.Element)
                {
                    ptd.AddTube(ReadFromXml(rrr, new Point()));
                }
            }
            return ptd;
        }

        public static void WriteToXml(XmlTextWriter www, string name, List<CPortTubeData> value)
        {
            www.WriteStartElement(name);
            for (int i = 0; i < value.Count; i++)
            {
                WriteToXml(www, "Port", value[i]);
            }
            www.WriteEndElement();
        }

        public static List<CPortTubeData> ReadFromXml(XmlTextReader rrr, List<CPortTubeData> value)
        {
            List<CPortTubeData> list = new List<CPortTubeData>();
            if (rrr.IsEmptyElement) return list;
            while (rrr.Read() && rrr.NodeType != XmlNodeType.EndElement)
            {
                if (rrr.NodeType == XmlNodeType.Element)
                {
                    list.Add(ReadFromXml(rrr, new CPortTubeData()));
                }
            }
            return list;
        }

        /// <summary>
        /// 控制器列表，每个控制器保存它的端口
        /// </summary>
        public static void WriteToXml(XmlTextWriter www, string name, List<CSubTubeData> value)
        {
            www.WriteStartElement(name);
            for (int i = 0; i < value.Count; i++)
            {
                WriteToXml(www, "Control", value[i].PortData);
            }
            www.WriteEndElement();
        }

        public static List<CSubTubeData> ReadFromXml(XmlTextReader rrr, List<CSubTubeData> value)
        {
            List<CSubTubeData> list = new List<CSubTubeData>();
            if (rrr.IsEmptyElement) return list;
            while (rrr.Read() && rrr.NodeType != XmlNodeType.EndElement)
            {
                if (rrr.NodeType == XmlNodeType.Element)
                {
                    CSubTubeData std = new CSubTubeData();
                    List<CPortTubeData> ports = ReadFromXml(rrr, std.PortData);
                    for (int i = 0; i < ports.Count; i++)
                    {
                        std.AddPort(ports[i]);
                    }
                    list.Add(std);
                }
            }
            return list;
        }
    }
}
