/*
 * Holds one port's lamp positions, a matching list of per-lamp mode values, two colour codes and a
 * bounding rectangle. TubePoint and TubeMode are kept index-aligned by every add, insert and
 * delete, so the selection methods can use one index for both. In the selection methods mode 0
 * means unselected and 1 selected. MaxRect is grown only by AddTube; inserts, deletes and moves
 * leave it as it was. Hits are reported as CTubeData entries built from caller-supplied control
 * and port numbers plus the lamp index.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;

namespace Led
{
    /// <summary>
    /// 每个灯板的坐标数据
    /// </summary>
    public class CPortTubeData
    {
        /// <summary>
        /// Colours are stored as ARGB integers, as Clear shows with Color.ToArgb.
        /// </summary>
        public int TubeColor;//文本灯颜色代码
        public int WireColor;// 线材灯颜色代码

        /// <summary>
        /// Width and height count lamp positions inclusively, so a single lamp gives a 1 by 1
        /// rectangle.
        /// </summary>
        public Rectangle MaxRect;//灯灯板所占的矩形区域
        public List<Point> TubePoint;//纪录每个灯座
        /// <summary>
        /// Always the same length as TubePoint.
        /// </summary>
        public List<int> TubeMode; //纪录灯的模式

        public CPortTubeData()
        {
            // The lists must exist before Clear runs, because Clear empties them.
            TubePoint = new List<Point>();
            TubeMode = new List<int>();
            Clear();
        }

        /// <summary>
        /// 灯座清空为0
        /// </summary>
        /// <returns></returns>
        public int Clear()
        {
            TubeColor = Color.White.ToArgb();
            WireColor = Color.Green.ToArgb();
            MaxRect.X = 0;
            MaxRect.Y = 0;
            MaxRect.Width = 0;
            MaxRect.Height = 0;
            TubeMode.Clear();
            TubePoint.Clear();
            return 0;
        }

        /// <summary>
        /// 拷贝
        /// </summary>
        /// <returns></returns>
        public CPortTubeData Copy()
        {
            CPortTubeData new_port = new CPortTubeData();
            new_port.TubeColor = this.TubeColor;
            new_port.WireColor = this.WireColor;
            new_port.MaxRect = new Rectangle(MaxRect.X, MaxRect.Y, MaxRect.Width, MaxRect.Height);
            for (int i = 0; i < this.TubePoint.Count(); i++)
            {
                // Point and int are value types, so the copy's lists can change without affecting
                // this object.
                new_port.TubePoint.Add(TubePoint[i]);
            }
            for (int i = 0; i < this.TubeMode.Count(); i++)
            {
                new_port.TubeMode.Add(this.TubeMode[i]);
            }
            return new_port;
        }

        /// <summary>
        /// 单个接收盒(串口)总灯数量，即目前单列灯板的总灯数
        /// </summary>
        /// <returns></returns>
        public int TubeMax()
        {
            return TubePoint.Count;
        }

        /// <summary>
        /// 从结束列添加灯
        /// </summary>
        /// <param name="point"></param>
        /// <returns></returns>
        public int AddTube(Point point)
        {
            TubePoint.Add(point);
            // A new lamp starts with mode 0, unselected.
            TubeMode.Add(0);
            // Example: first lamp (5,5) gives rect (5,5,1,1) with Right and Bottom at 6; adding
            // (8,3) sets Width to 8-5+1=4, then Height to 6-3=3 and Y to 3, giving (5,3,4,3).
            if (TubeMax() == 1)
            { 
                //单列的第一个灯
                MaxRect.X = point.X;
                MaxRect.Y = point.Y;
                MaxRect.Width = 1;
                MaxRect.Height = 1;
            }
            else
            {
                //单列灯不是第一个时，若后添加的x坐标大于原x坐标，则矩形的长度变化
                if (point.X >= MaxRect.Right)
                {
                    MaxRect.Width = point.X - MaxRect.X + 1;
                }
                else if (point.X < MaxRect.X)//添加的x坐标小于原x坐标
                {
                    MaxRect.Width = MaxRect.Right - point.X;
                    MaxRect.X = point.X;
                }
                //若后添加的y坐标大于原y坐标，则矩形的宽度变化
                if (point.Y >= MaxRect.Bottom)
                {
                    MaxRect.Height = point.Y - MaxRect.Y + 1;
                }
                if (point.Y < MaxRect.Y)//添加的y坐标小于原y坐标，则矩形的宽度变化
                {
                    MaxRect.Height = MaxRect.Bottom - point.Y;
                    MaxRect.Y = point.Y;
                }
            }
            return 0;
        }

        /// <summary>
        /// 删除灯座
        /// </summary>
        /// <param name="index">灯座索引</param>
        /// <returns></returns>
        public int DeleteTubeAt(int index)
        {
            // Both lists lose the same index to keep them aligned; an out-of-range index throws
            // from List.RemoveAt.
            TubePoint.RemoveAt(index);
            TubeMode.RemoveAt(index);
            return 0;
        }

        /// <summary>
        /// 插入一个灯
        /// </summary>
        /// <param name="index"></param>
        /// <param name="point"></param>
        /// <returns></returns>
        public int InsertTubeAt(int index, Point point)
        {
            // An index equal to the count appends; MaxRect is not grown here.
            TubePoint.Insert(index, point);
            TubeMode.Insert(index, 0);
            return 0;
        }

        /// <summary>
        /// 查找灯并返回其索引
        /// </summary>
        /// <param name="point"></param>
        /// <returns></returns>
        public int FindTube(Point point)
        {
            // Returns the first matching index, or -1 when no lamp sits at point.
            for (int i = 0; i < TubeMax(); i++)
            {
                if (point == TubePoint[i])
                    return i;
            }
            return -1;
        }

        /// <summary>
        /// 单列灯移动一个数值（向x、y上移动），更改其单列中的改灯的坐标位置
        /// </summary>
        /// <param name="index">单列灯中索引，不改变单个灯位置，不添加删除灯</param>
        /// <param name="offset"></param>
        /// <returns></returns>
        public int MoveTube(int index, Point offset)
        {
            // Point is a struct, so Offset changes only the local copy, which is then written back
            // at the same index.
            Point pt = TubePoint[index];
            pt.Offset(offset);
            TubePoint.RemoveAt(index);
            TubePoint.Insert(index, pt);
            return 0;
        }

        /// <summary>
        /// Adds a CTubeData for every tube at point, duplicates included, and returns how many of
        /// those tubes are selected.
        /// </summary>
        public int FindTube(Point point, int control, int port, List<CTubeData> found)
        {
            int selected = 0;
            for (int i = 0; i < TubeMax(); i++)
            {
                if (point == TubePoint[i])
                {
                    CTubeData tube = new CTubeData(control, port, i);
                    found.Add(tube);
                    // Only lamps with mode 1 are counted, though every match is added to found.
                    if (TubeMode[i] == 1)//1时将灯进行选择
                        selected++;
                }
            }
            return selected;
        }

        /// <summary>
        /// 改变灯的选择状态
        /// </summary>
        /// <param name="index"></param>
        /// <param name="select"></param>
        /// <returns></returns>
        public int SeleteTubeAt(int index, int select)
        {
            // The value is stored as given; the other selection methods treat 1 as selected.
            TubeMode[index] = select;
            return 0;
        }

        /// <summary>
        /// 选择灯的状态
        /// </summary>
        /// <param name="select"></param>
        /// <returns></returns>
        public int SeleteTubePort(int select)
        {
            for (int i = 0; i < TubeMax(); i++)
            {
                TubeMode[i] = select;
            }
            return 0;
        }

        /// <summary>
        /// 将区域内的灯设置为选择状态
        /// </summary>
        /// <param name="s_area"></param>
        /// <param name="control"></param>
        /// <param name="port"></param>
        /// <param name="selected"></param>
        /// <returns></returns>
        public int SeleteTubeArea(Rectangle s_area, int control, int port, List<CTubeData> selected)
        {
            for (int i = 0; i < TubeMax(); i++)
            {
                // Rectangle.Contains excludes the right and bottom edges, so lamps exactly on them
                // are not selected.
                if (s_area.Contains(TubePoint[i]))//被区域包含，
                {
                    // Only lamps currently at mode 0 are reported, so lamps already selected are
                    // not listed again, but every contained lamp ends at mode 1.
                    if (TubeMode[i] == 0)
                        selected.Add(new CTubeData(control, port, i)); //最新的灯置于前
                    TubeMode[i] = 1;//选择状态
                }
            }
            return 0;
        }

        /// <summary>
        /// 单列灯将选择的灯设置为未选择状态
        /// </summary>
        /// <returns></returns>
        public int SelectClear()
        {
            for (int i = 0; i < TubeMax(); i++)
            {
                TubeMode[i] = 0;
            }
            return 0;
        }

        /// <summary>
        /// 灯颜色
        /// </summary>
        /// <param name="color"></param>
        /// <returns></returns>
        public int SetTubeColor(int color)
        {
            TubeColor = color;
            return 0;
        }

        /// <summary>
        /// 线材颜色
        /// </summary>
        /// <param name="color"></param>
        /// <returns></returns>
        public int SetWireColor(int color)
        {
            WireColor = color;
            return 0;
        }

        /// <summary>
        /// Returns true when the ports differ: a colour, the lamp count or any lamp position.
        /// TubeMode and MaxRect are not compared, so a port that differs only in selection returns
        /// false.
        /// </summary>
        public bool ComPortData(CPortTubeData portdata)
        {
            if (TubeColor != portdata.TubeColor || WireColor != portdata.WireColor)
                return true;
            if (TubePoint.Count != portdata.TubePoint.Count)
                return true;
            for (int i = 0; i < TubePoint.Count; i++)
            {
                Point pt = TubePoint[i];
                if (pt.X != portdata.TubePoint[i].X || pt.Y != portdata.TubePoint[i].Y)
                    return true;
            }
            return false;
        }
    }

   
}
