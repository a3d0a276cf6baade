/*
 * Builds a rectangular block of lamp points on a grid and emits them in wiring order. Lamp count,
 * spacing and span are tied together by span = (count - 1) * spacing + 1. SetTubeNum derives the
 * span from the count. SetGridSize keeps the span and derives the count. SetTotalSize clamps the
 * span to the limit from SetMaxSize and then recomputes the count. GenTubeData reads the count,
 * the spacing and the four mode flags to walk rows or columns out from a start point.
 */
using System;
using System.Drawing;

namespace Led
{
    /// <summary>
    /// 自动生成一块灯具：框选放置、快速放置和自动布线窗口共用
    /// </summary>
    public class CAutoPlaceTube
    {
        public int m_TubeW;//水平灯具数量
        public int m_TubeH;//垂直灯具数量
        public int m_GridW;//水平灯具间隔
        public int m_GridH;//垂直灯具间隔
        /// <summary>
        /// Example: 4 lamps at spacing 3 give (4 - 1) * 3 + 1 = 10; at spacing 1 the span equals
        /// the lamp count.
        /// </summary>
        public int width;//放置范围宽度 (m_TubeW - 1) * m_GridW + 1
        public int height;//放置范围高度 (m_TubeH - 1) * m_GridH + 1

        public int H_V_Mode;//0 先按行布线，1 先按列布线
        public int L_R_Mode;//0 向右展开，1 向左展开
        public int U_D_Mode;//0 向下展开，1 向上展开
        public int S_Z_Mode;//0 S型往返布线，1 Z型每行从同一侧开始

        public int Fill_Sub;//后端口按照规则布线
        public int Fill_System;//应用到后序控制器
        public int DirConfigOk;//框选方向已确定

        /// <summary>
        /// Read only by SetTotalSize; SetTubeNum does not clamp against it.
        /// </summary>
        private int m_MaxW;
        private int m_MaxH;

        public CAutoPlaceTube()
        {
            this.m_MaxW = 320;
            this.m_MaxH = 240;
            // The default 4 x 3 block at spacing 1 gives width 4 and height 3.
            this.SetTubeNum(4, 3, 1, 1);
        }

        /// <summary>
        /// 屏幕大小（网格数），框选范围不超过它
        /// </summary>
        public int SetMaxSize(int w, int h)
        {
            this.m_MaxW = w;
            this.m_MaxH = h;
            return 0;
        }

        /// <summary>
        /// 给定数量和间隔，范围随之计算
        /// </summary>
        public int SetTubeNum(int w, int h, int gw, int gh)
        {
            this.m_TubeW = w;
            this.m_TubeH = h;
            this.m_GridW = gw;
            this.m_GridH = gh;
            this.width = (w - 1) * gw + 1;
            this.height = (h - 1) * gh + 1;
            return 0;
        }

        /// <summary>
        /// 范围不变，给定间隔，数量随之计算
        /// </summary>
        public int SetGridSize(int gw, int gh)
        {
            this.m_GridW = gw;
            this.m_GridH = gh;
            // Integer division drops leftover span. Width 10 and width 11 at spacing 3 both give 4
            // lamps, so width may then no longer equal (m_TubeW - 1) * gw + 1. gw and gh must be
            // non-zero, because integer division by zero throws.
            this.m_TubeW = (this.width - 1) / gw + 1;
            this.m_TubeH = (this.height - 1) / gh + 1;
            return 0;
        }

        /// <summary>
        /// 给定范围（框选大小），数量随之计算
        /// </summary>
        public int SetTotalSize(int w, int h)
        {
            // Clamping happens before the count is recomputed, so a drag wider than the screen
            // yields the lamp count that fits m_MaxW.
            this.width = Math.Min(w, this.m_MaxW);
            this.height = Math.Min(h, this.m_MaxH);
            return this.SetGridSize(this.m_GridW, this.m_GridH);
        }

        /// <summary>
        /// 按布线顺序生成灯具，第一个灯在 start
        /// </summary>
        public CPortTubeData GenTubeData(Point start)
        {
            CPortTubeData ptd = new CPortTubeData();
            // A negative step makes lamps go leftward or upward from start, so start is always the
            // first lamp wherever the block extends.
            int dx = (this.L_R_Mode == 1) ? -this.m_GridW : this.m_GridW;
            int dy = (this.U_D_Mode == 1) ? -this.m_GridH : this.m_GridH;
            // In mode 0 the outer loop walks rows (m_TubeH of them) and the inner loop places
            // m_TubeW lamps per row; mode 1 swaps these roles.
            int outer = (this.H_V_Mode == 0) ? this.m_TubeH : this.m_TubeW;
            int inner = (this.H_V_Mode == 0) ? this.m_TubeW : this.m_TubeH;

            for (int i = 0; i < outer; i++)
            {
                for (int j = 0; j < inner; j++)
                {
                    //S型时奇数行（列）反向
                    int k = (this.S_Z_Mode == 0 && i % 2 == 1) ? inner - 1 - j : j;
                    // Example with inner = 4: in S mode, pass i = 1 yields k = 3, 2, 1, 0, so
                    // wiring snakes back. In Z mode every pass yields k = 0..3.
                    if (this.H_V_Mode == 0)
                    {
                        // Example: start (10,5), L_R_Mode 1, m_GridW 2 give dx = -2, so k = 3
                        // lands at X = 4.
                        ptd.AddTube(new Point(start.X + k * dx, start.Y + i * dy));
                    }
                    else
                    {
                        ptd.AddTube(new Point(start.X + i * dx, start.Y + k * dy));
                    }
                }
            }
            // Holds outer * inner points in wiring order; a zero or negative count leaves it
            // empty.
            return ptd;
        }
    }
}
