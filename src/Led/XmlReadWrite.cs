/*
 * Writes and reads the layout tree: a controller list holds Control elements, each Control holds
 * Port elements, and each Port holds empty Tube elements carrying X and Y attributes. Every list
 * reader loops on Read until it reaches the first EndElement and hands each child element to the
 * next-level reader. Because that reader returns on the child's own end tag, or on its start tag
 * when the child is empty, the loop's first EndElement is always the parent's own end tag.
 * XmlConvert formats and parses numbers culture-independently, so files read back the same on any
 * locale.
 */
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
        public static void WriteToXml(XmlTextWriter writer, string name, int value)
        {
            writer.WriteElementString(name, XmlConvert.ToString(value));
        }

        /// <summary>
        /// The passed value acts as the default and is returned untouched when the element is
        /// empty.
        /// </summary>
        public static int ReadFromXml(XmlTextReader reader, int value)
        {
            if (reader.IsEmptyElement) return value;
            // Assumes the element holds a single text node; the second Read then lands on the end
            // tag, as the class convention requires.
            reader.Read();//文本
            value = XmlConvert.ToInt32(reader.Value);
            reader.Read();//结束标记
            return value;
        }

        public static void WriteToXml(XmlTextWriter writer, string name, Point value)
        {
            writer.WriteStartElement(name);
            writer.WriteAttributeString("X", XmlConvert.ToString(value.X));
            writer.WriteAttributeString("Y", XmlConvert.ToString(value.Y));
            writer.WriteEndElement();
        }

        /// <summary>
        /// Only attributes are read and the reader is not moved, which fits the empty Tube element
        /// that WriteToXml produces.
        /// </summary>
        public static Point ReadFromXml(XmlTextReader reader, Point value)
        {
            value.X = XmlConvert.ToInt32(reader.GetAttribute("X"));
            value.Y = XmlConvert.ToInt32(reader.GetAttribute("Y"));
            return value;
        }

        /// <summary>
        /// 端口：颜色和按顺序的灯点
        /// </summary>
        public static void WriteToXml(XmlTextWriter writer, string name, CPortTubeData value)
        {
            writer.WriteStartElement(name);
            writer.WriteAttributeString("TubeColor", XmlConvert.ToString(value.TubeColor));
            writer.WriteAttributeString("WireColor", XmlConvert.ToString(value.WireColor));
            // Points are written in index order, so reading them back through AddTube reproduces
            // the wiring order.
            for (int i = 0; i < value.TubeMax(); i++)
            {
                WriteToXml(writer, "Tube", value.TubePoint[i]);
            }
            writer.WriteEndElement();
        }

        public static CPortTubeData ReadFromXml(XmlTextReader reader, CPortTubeData value)
        {
            CPortTubeData ptd = new CPortTubeData();
            // Colors live on the start tag, so they are read before the empty check; a port
            // without lamps is written self-closing.
            ptd.TubeColor = XmlConvert.ToInt32(reader.GetAttribute("TubeColor"));
            ptd.WireColor = XmlConvert.ToInt32(reader.GetAttribute("WireColor"));
            if (reader.IsEmptyElement) return ptd;
            // Non-element nodes such as whitespace are skipped by the NodeType test.
            while (reader.Read() && reader.NodeType != XmlNodeType.EndElement)
            {
                if (reader.NodeType == XmlNodeType.Element)
                {
                    // Any child element is parsed as a point, whatever its name.
                    ptd.AddTube(ReadFromXml(reader, new Point()));
                }
            }
            return ptd;
        }

        public static void WriteToXml(XmlTextWriter writer, string name, List<CPortTubeData> value)
        {
            writer.WriteStartElement(name);
            for (int i = 0; i < value.Count; i++)
            {
                WriteToXml(writer, "Port", value[i]);
            }
            writer.WriteEndElement();
        }

        public static List<CPortTubeData> ReadFromXml(XmlTextReader reader, List<CPortTubeData> value)
        {
            List<CPortTubeData> list = new List<CPortTubeData>();
            if (reader.IsEmptyElement) return list;
            while (reader.Read() && reader.NodeType != XmlNodeType.EndElement)
            {
                if (reader.NodeType == XmlNodeType.Element)
                {
                    // The Port reader stops on the Port's end tag, so the next Read moves on to
                    // the next sibling.
                    list.Add(ReadFromXml(reader, new CPortTubeData()));
                }
            }
            return list;
        }

        /// <summary>
        /// 控制器列表，每个控制器保存它的端口
        /// </summary>
        public static void WriteToXml(XmlTextWriter writer, string name, List<CSubTubeData> value)
        {
            writer.WriteStartElement(name);
            for (int i = 0; i < value.Count; i++)
            {
                // Only PortData is saved, so a Control element is just a list of Port elements.
                WriteToXml(writer, "Control", value[i].PortData);
            }
            writer.WriteEndElement();
        }

        public static List<CSubTubeData> ReadFromXml(XmlTextReader reader, List<CSubTubeData> value)
        {
            List<CSubTubeData> list = new List<CSubTubeData>();
            if (reader.IsEmptyElement) return list;
            while (reader.Read() && reader.NodeType != XmlNodeType.EndElement)
            {
                if (reader.NodeType == XmlNodeType.Element)
                {
                    CSubTubeData std = new CSubTubeData();
                    // Ports are parsed into a fresh list and then added to std one at a time
                    // through AddPort.
                    List<CPortTubeData> ports = ReadFromXml(reader, std.PortData);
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
