/*
 * Holds an LED wiring layout and edits, draws and stores it. The layout is a grid of cells holding
 * controllers (m_SubTube), each with a list of ports, plus a pool of unconnected tubes
 * (m_NoConTube) and a selection list. Mouse pixels become grid cells through m_OffsetSize and the
 * derived mt_ sizes, which CalcuSize recomputes after any size or zoom change. A mouse gesture
 * runs MoveStateSet, then DrawToMain on each move to preview it, then MoveStateEnd or
 * MoveStateCancel, and only MoveStateEnd changes the data. The layout is saved as XML plus a
 * packed binary image, combined into one container file, and loaded back from either.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Drawing;
using System.IO;

namespace Led
{
    public class CSystemTubeData
    {
        /// <summary>
        /// Controllers in order; a CTubeData control value of 0 or more indexes this list, and most
        /// loops here assume each controller has 8 ports.
        /// </summary>
        private List<CSubTubeData> m_SubTube;
        /// <summary>
        /// Extra port lists that are drawn in green, cleared and saved, but that no mouse operation
        /// in this class adds to or moves.
        /// </summary>
        private List<CPortTubeData> m_NoSubTube;
        /// <summary>
        /// Pool of tubes that belong to no controller, addressed as control -1 with port 0;
        /// RemoveTubeAt moves controller tubes in here.
        /// </summary>
        private CPortTubeData m_NoConTube;
        /// <summary>
        /// Selected tubes as (control, port, index) triples, mirroring TubeMode flags equal to 1;
        /// every insert or delete must shift the stored indexes, or CheckedAllControl must rebuild
        /// the list.
        /// </summary>
        private List<CTubeData> m_SelectTube;

        /// <summary>
        /// Zoom step; CalcuSize turns it into mt_DisScale = 1 + 2 * step, so steps 0, 1 and 2 give
        /// scales 1, 3 and 5.
        /// </summary>
        public int m_ScaleStep;
        /// <summary>
        /// Unscaled tube diameter in pixels; CalcuSize multiplies it by the scale to get
        /// mt_TubeDiameter.
        /// </summary>
        private int m_TubeSize;
        /// <summary>
        /// Unscaled distance between neighbouring cells in pixels; GetTubePoint and
        /// CalcDisSelectTubeChildRect divide by it.
        /// </summary>
        private int m_TubeSpace;
        /// <summary>
        /// Grid dimensions in cells, X columns by Y rows; the default is 320 by 240.
        /// </summary>
        private Point m_SystemTube;
        /// <summary>
        /// Size of the main view bitmap in pixels; OffsetCheck, ResetOffset and the drawing code
        /// clip against it.
        /// </summary>
        private Point m_DisplaySize;

        /// <summary>
        /// Pixel position of cell (0,0) in the main view; it goes negative when the grid is
        /// scrolled left or up.
        /// </summary>
        private Point m_OffsetSize;

        /// <summary>
        /// The mt_ fields are derived values: CalcuSize sets scale, grid size, diameter and system
        /// size, and CalcDisTubeArea sets the active area.
        /// </summary>
        private int mt_DisScale;
        private int mt_TubeDiameter;
        /// <summary>
        /// Pixels per cell after zoom, equal to m_TubeSpace * mt_DisScale; a spacing of 10 at step
        /// 1 gives 30.
        /// </summary>
        private int mt_GridSize;
        /// <summary>
        /// Whole grid size in scaled pixels, used to centre and to clamp the offset.
        /// </summary>
        private Point mt_SystemSize;
        /// <summary>
        /// Range of grid cells visible in the main view, as start column and row plus counts;
        /// DrawGrid recomputes it on every redraw.
        /// </summary>
        private Rectangle mt_ActiveTubeArea;

        /// <summary>
        /// Main view bitmap and its Graphics, replaced on every DrawToMain call; GetImage returns
        /// whatever was drawn last.
        /// </summary>
        private Bitmap m_DisImage;
        private Graphics grap;

        /// <summary>
        /// Thumbnail bitmap, its Graphics and Crect, the rectangle in thumbnail pixels that
        /// outlines the part of the grid visible in the main view.
        /// </summary>
        private Bitmap m_CdisImage;
        private Graphics Cgrap;
        private Rectangle Crect;

        /// <summary>
        /// Work mode; 1 picks the first status label in GetStatuString, and DrawCurrentPoint shows
        /// only the plain brown cursor when it is 0.
        /// </summary>
        public int m_WorkMode;
        /// <summary>
        /// Active controller index, or -1 for the unconnected pool; m_Port indexes that
        /// controller's PortData and is ignored for the pool.
        /// </summary>
        private int m_Control;
        private int m_Port;
        /// <summary>
        /// 1 shows tube sequence numbers and 0 hides them; ChangeNumMode flips it.
        /// </summary>
        private int m_NumMode;

        /// <summary>
        /// Current mouse operation; MoveStateSet refuses a new one until this is back to Idle.
        /// </summary>
        private MoveState m_MoveState;
        /// <summary>
        /// Grid cell where the current gesture started, set by SetRefPoint; drag offsets and
        /// marquee rectangles are measured from it.
        /// </summary>
        private Point m_RefPoint;
        private Point m_leftpicPoint;
        /// <summary>
        /// Tubes found under m_RefPoint by the last SetRefPoint call.
        /// </summary>
        private List<CTubeData> m_RefTube;


        /// <summary>
        /// Tube that drag, insert and DeleteTubeCurrent act on; SetRefPoint sets it to the last
        /// tube found.
        /// </summary>
        private CTubeData m_CurrentTube;
        /// <summary>
        /// Pattern generator whose direction, size and fill flags are set by MarqueeChange and read
        /// by AddTubeAutoGen and DrawAutoGen.
        /// </summary>
        public CAutoPlaceTube m_AutoGen;

        /// <summary>
        /// Clipboard copies filled by CopyPortFromList and CopyControlformList; AddStickTube pastes
        /// m_CpyTubeData.
        /// </summary>
        private CPortTubeData m_CpyPortData;
        private CSubTubeData m_CpyTubeData;
        /// <summary>
        /// Controller that a CpyAdd paste goes into, set by SetAddStickIndex.
        /// </summary>
        private int m_stickIndex;

        /// <summary>
        /// Sets the defaults and calls CalcuSize before any drawing, so the mt_ values are valid
        /// from the start; m_OffsetSize stays (0,0) until ResetOffset or SetOffset is called.
        /// </summary>
        public CSystemTubeData()
        {
            this.m_ScaleStep = 0;
            this.mt_DisScale = 1;

            this.m_TubeSize = 1;
            this.m_TubeSpace = 1;
            this.m_DisplaySize.X = 800;
            this.m_DisplaySize.Y = 600;
            this.m_SystemTube.X = 320;
            this.m_SystemTube.Y = 240;

            this.CalcuSize();

            this.m_SubTube = new List<CSubTubeData>();
            this.m_NoSubTube = new List<CPortTubeData>();
            this.m_NoConTube = new CPortTubeData();

            this.m_WorkMode = 1;
            this.m_Control = -1;
            this.m_Port = 0;
            this.m_NumMode = 1;

            this.m_MoveState = MoveState.Idle;
            this.m_RefPoint = new Point(0, 0);
            this.m_RefTube = new List<CTubeData>();

            this.m_CurrentTube = new CTubeData();
            this.m_SelectTube = new List<CTubeData>();
            this.m_AutoGen = new CAutoPlaceTube();

            this.Crect = new Rectangle();
            this.m_CpyPortData = new CPortTubeData();
            this.m_CpyTubeData = new CSubTubeData();
            this.m_stickIndex = 0;
        }

        /// <summary>
        /// Builds a new instance and deep copies the tube data by calling Copy on every controller,
        /// port, pool and selection entry. The display size, move state, reference data, current
        /// tube and generator keep the constructor defaults, so a copy reports 800x600 until
        /// SetDisplaySize is called.
        /// </summary>
        public CSystemTubeData Copy()
        {
            CSystemTubeData cs = new CSystemTubeData();
            cs.m_ScaleStep = this.m_ScaleStep;
            cs.m_TubeSize = this.m_TubeSize;
            cs.m_TubeSpace = this.m_TubeSpace;
            cs.m_SystemTube = new Point(this.m_SystemTube.X, this.m_SystemTube.Y);
            cs.m_OffsetSize = new Point(this.m_OffsetSize.X, this.m_OffsetSize.Y);
            cs.m_WorkMode = this.m_WorkMode;
            cs.m_Control = this.m_Control;
            cs.m_Port = this.m_Port;
            cs.m_NumMode = this.m_NumMode;
            for (int i = 0; i < this.m_SubTube.Count(); i++)
            {
                CSubTubeData cst = this.m_SubTube[i].Copy();
                cs.m_SubTube.Add(cst);
            }
            for (int i = 0; i < this.m_NoSubTube.Count(); i++)
            {
                CPortTubeData cpd = this.m_NoSubTube[i].Copy();
                cs.m_NoSubTube.Add(cpd);
            }
            cs.m_NoConTube = this.m_NoConTube.Copy();
            for (int i = 0; i < this.m_SelectTube.Count(); i++)
            {
                CTubeData ctd = this.m_SelectTube[i].Copy();
                cs.m_SelectTube.Add(ctd);
            }

            // The thumbnail bitmap and its Graphics are assigned, not copied, so both instances
            // draw into the same thumbnail objects.
            cs.m_CdisImage = this.m_CdisImage;
            cs.Cgrap = this.Cgrap;
            cs.Crect = this.Crect;
            cs.m_CpyPortData = this.m_CpyPortData.Copy();
            cs.m_CpyTubeData = this.m_CpyTubeData.Copy();
            cs.m_stickIndex = this.m_stickIndex;
            return cs;
        }

        /// <summary>
        /// Returns true when the two layouts differ, not when they are equal. It checks tube size,
        /// spacing and grid dimensions, then the controller count, then each controller's
        /// ComTubeData pair by pair, stopping at the first difference. The pool, the extra port
        /// lists and the selection are not compared.
        /// </summary>
        public bool Compare(CSystemTubeData cs1)
        {
            if ((this.m_TubeSize != cs1.m_TubeSize) || (this.m_TubeSpace != cs1.m_TubeSpace) || (this.m_SystemTube.X != cs1.m_SystemTube.X) || (this.m_SystemTube.Y != cs1.m_SystemTube.Y))
            {
                return true;
            }

            if (this.m_SubTube.Count != cs1.m_SubTube.Count)
            {
                return true;
            }

            for (int i = 0; i < this.m_SubTube.Count; i++)
            {
                if (true == this.m_SubTube[i].ComTubeData(cs1.m_SubTube[i]))
                {
                    return true;
                }
            }

            return false;
        }

        public Bitmap GetImage()
        {
            // Null until DrawToMain has run at least once.
            return this.m_DisImage;
        }

        public Bitmap GetChildImage()
        {
            return this.m_CdisImage;
        }

        public int GetLampDistance()
        {
            return this.m_TubeSpace;
        }
        public Point GetSystemTube()
        {
            return this.m_SystemTube;
        }
        public Point GetOffset()
        {
            return this.m_OffsetSize;
        }

        /// <summary>
        /// Counts only the controllers; the pool is not included.
        /// </summary>
        public int GetControlNum()
        {
            return m_SubTube.Count();
        }

        /// <summary>
        /// Builds the status bar text from four parts: the active target with its 1-based
        /// controller and port numbers and tube count (or the pool count when m_Control is -1),
        /// then the work mode label, then one label per move state, then the number display label.
        /// m_Control and m_Port must be valid indexes when m_Control is not -1. CpyAdd has no case,
        /// so it adds no operation label.
        /// </summary>
        public string GetStatuString()
        {
            string typestr;
            if (this.m_Control == -1)
            {
                typestr = "未连接(" + this.m_NoConTube.TubeMax().ToString() + "个灯具)";
            }
            else
            {
                // Numbers are shown 1-based, so internal controller 0, port 2 appears as
                // controller 1 port 3.
                typestr = "控制器" + (this.m_Control + 1).ToString() + " 端口" + (this.m_Port + 1).ToString() + "(" + this.m_SubTube[this.m_Control].PortData[this.m_Port].TubeMax().ToString() + "个灯具)";
            }
            if (this.m_WorkMode == 1)
            {
                typestr += " 布线模式";
            }
            else
            {
                typestr += " 编辑模式";
            }
            switch (this.m_MoveState)
            {
                case MoveState.Idle:
                    {
                        if (this.m_WorkMode == 1)
                        {
                            typestr += "  查看布线";
                        }
                        else
                        {
                            typestr += "  放置灯具";
                        }
                        break;
                    }
                case MoveState.Insert:
                    {
                        typestr += "  插入灯具";
                        break;
                    }
                case MoveState.DragTube:
                    {
                        typestr += "  拖动灯具";
                        break;
                    }
                case MoveState.DragSelect:
                    {
                        typestr += "  拖动选中灯具";
                        break;
                    }
                case MoveState.MarqueeSelect:
                    {
                        typestr += "  拖动位置";
                        break;
                    }
                case MoveState.CtrlMarqueeSelect:
                    {
                        typestr += "  框选灯具";
                        break;
                    }
                case MoveState.MarqueeAdd:
                    {
                        typestr += "  框选放置灯具";
                        break;
                    }
                case MoveState.FastPlace:
                    {
                        typestr += "  快速放置灯具";
                        break;
                    }
            }
            if (this.m_NumMode == 1)
            {
                typestr += " 序号显示";
            }
            else
            {
                typestr += " 序号隐藏";
            }
            return typestr;
        }
        /// <summary>
        /// Returns 0 only when a controller port is active and still has no tubes; the pool, or a
        /// port that already has tubes, gives 1.
        /// </summary>
        public int GetFillMode()
        {
            if (this.m_Control == -1)
            {
                return 1;
            }
            if (this.m_SubTube[this.m_Control].PortData[this.m_Port].TubeMax() > 0)
            {
                return 1;
            }
            return 0;
        }
        /// <summary>
        /// Counts how many distinct rows (Y values) controller tubes occupy; pool tubes are not
        /// counted. For Y values 3, 5, 3 the sorted list is 3, 3, 5, which holds two values, so the
        /// result is 2. The AllTubeNum check returns 0 for an empty layout, because CountNotEqNum
        /// reads the first list element.
        /// </summary>
        public int GetVpointNum()
        {
            int point_num = 0;
            int alltube_num = this.AllTubeNum();
            List<int> tube = new List<int>();
            if (alltube_num >= 1)
            {
                this.SetList(tube, 0);
                this.SortList(tube);
                point_num = this.CountNotEqNum(tube);
            }
            return point_num;
        }

        /// <summary>
        /// Same as GetVpointNum but over X values, which gives the number of distinct columns in
        /// use.
        /// </summary>
        public int GetHpointNum()
        {
            int point_num = 0;
            int alltube_num = this.AllTubeNum();
            List<int> tube = new List<int>();
            if (alltube_num >= 1)
            {
                this.SetList(tube, 1);
                this.SortList(tube);
                point_num = this.CountNotEqNum(tube);
            }
            return point_num;
        }
        /// <summary>
        /// Mode 0 collects Y coordinates and any other mode collects X, visiting controllers, then
        /// ports, then tubes in order.
        /// </summary>
        private void SetList(List<int> tube, int mode)
        {
            for (int i = 0; i < this.m_SubTube.Count; i++)
            {
                for (int j = 0; j < this.m_SubTube[i].PortData.Count; j++)
                {
                    for (int k = 0; k < this.m_SubTube[i].PortData[j].TubePoint.Count; k++)
                    {
                        if (mode == 0)
                        {
                            tube.Add(this.m_SubTube[i].PortData[j].TubePoint[k].Y);
                        }
                        else
                        {
                            tube.Add(this.m_SubTube[i].PortData[j].TubePoint[k].X);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Exchange sort into ascending order in place; each pass moves the smallest remaining
        /// value to position i, so the cost grows with the square of the count.
        /// </summary>
        private void SortList(List<int> tube)
        {
            int tube_num = tube.Count;

            int i, j;
            for (i = 0; i < tube_num - 1; i++)
            {
                for (j = i + 1; j < tube_num; j++)
                {
                    if (tube[i] > tube[j])
                    {
                        int swap = tube[i];
                        tube[i] = tube[j];
                        tube[j] = swap;
                    }
                }
            }
        }

        /// <summary>
        /// Counts runs of equal values in a sorted list; it starts at 1 for the first value and
        /// adds one at each change, so 2, 2, 4, 7, 7 gives 3. The list must not be empty.
        /// </summary>
        private int CountNotEqNum(List<int> tube)
        {
            int value = 1;
            int swap = tube[0];
            for (int i = 0; i < tube.Count; i++)
            {
                if (swap != tube[i])
                {
                    value++;
                    swap = tube[i];
                }
            }
            return value;
        }

        /// <summary>
        /// Sums TubeMax over every port of every controller; the pool is left out.
        /// </summary>
        public int AllTubeNum()
        {
            int num = 0;
            int max = m_SubTube.Count();
            for (int i = 0; i < max; i++)
            {
                for (int j = 0; j < m_SubTube[i].PortData.Count; j++)
                {
                    num += TubeMax(i, j);
                }
            }
            return num;
        }

        /// <summary>
        /// Control -1 reads the pool and ignores port; any other value must be a valid controller
        /// and port index.
        /// </summary>
        public int TubeMax(int control, int port)
        {
            if (control == -1)
            {
                return m_NoConTube.TubeMax();
            }
            else
            {
                return m_SubTube[control].PortData[port].TubeMax();
            }
        }

        /// <summary>
        /// The pool counts as having no ports.
        /// </summary>
        public int PortNum(int control)
        {
            if (control == -1)
            {
                return 0;
            }
            else
            {
                return m_SubTube[control].PortData.Count;
            }
        }

        public int GetTubeSize()
        {
            return m_TubeSize;
        }
        /// <summary>
        /// Rejects negative sizes with -1; otherwise it updates the generator's limit and the
        /// derived pixel sizes. The offset is not clamped again here.
        /// </summary>
        public int SetSystemTube(int width, int heigth)
        {
            if ((width < 0) || (heigth < 0)) return -1;

            this.m_SystemTube.X = width;
            this.m_SystemTube.Y = heigth;
            this.m_AutoGen.SetMaxSize(width, heigth);
            this.CalcuSize();

            return 0;
        }

        /// <summary>
        /// Returns the new spacing, or -1 for a negative value, and recomputes the grid pixel size
        /// that depends on it.
        /// </summary>
        public int SetTubeSpace(int value)
        {
            if (value < 0) return -1;
            this.m_TubeSpace = value;

            this.CalcuSize();

            return m_TubeSpace;
        }
        public int SetTubeSize(int value)
        {
            if (value < 0) return -1;
            this.m_TubeSize = value;

            this.CalcuSize();

            return m_TubeSize;
        }

        /// <summary>
        /// Only the offset clamp depends on the view size, so CalcuSize is not needed here.
        /// </summary>
        public int SetDisplaySize(int width, int heigth)
        {
            if ((width < 0) || (heigth < 0)) return -1;

            this.m_DisplaySize.X = width;
            this.m_DisplaySize.Y = heigth;

            this.OffsetCheck();

            return 0;
        }

        /// <summary>
        /// Returns the new step, or -1 when it is negative; callers that zoom around the pointer
        /// use the three-argument overload.
        /// </summary>
        public int SetScaleStep(int value)
        {
            if (value < 0) return -1;
            this.m_ScaleStep = value;

            this.CalcuSize();

            return m_ScaleStep;
        }
        /// <summary>
        /// Zooms while keeping the point under the pointer in place. xcell is the distance from the
        /// grid origin in unscaled pixels, using integer division before the conversion to double.
        /// With offset 100, x = 400 and scale 3, xcell is 100; at step 2 the scale becomes 5 and
        /// the offset becomes 400 - 500 = -100. OffsetCheck then clamps the result.
        /// </summary>
        public int SetScaleStep(int s, int x, int y)
        {
            double xcell = ((x - m_OffsetSize.X) / mt_DisScale);
            double ycell = ((y - m_OffsetSize.Y) / mt_DisScale);
            this.SetScaleStep(s);
            this.m_OffsetSize.X = (int)(x - xcell * mt_DisScale);
            this.m_OffsetSize.Y = (int)(y - ycell * mt_DisScale);
            this.OffsetCheck();
            return 0;
        }

        /// <summary>
        /// Absolute pan in pixels, clamped so at least one cell stays in view.
        /// </summary>
        public int SetOffset(int x, int y)
        {
            this.m_OffsetSize.X = x;
            this.m_OffsetSize.Y = y;

            this.OffsetCheck();

            return 0;
        }

        /// <summary>
        /// Relative pan by (x, y) pixels, for example the mouse delta of a drag; it is clamped the
        /// same way.
        /// </summary>
        public int SetOffsetAdjust(int x, int y)
        {
            this.m_OffsetSize.X = this.m_OffsetSize.X + x;
            this.m_OffsetSize.Y = this.m_OffsetSize.Y + y;

            this.OffsetCheck();

            return 0;
        }

        /// <summary>
        /// Sets the work mode and active target without range checks; later calls index m_SubTube
        /// with these values unless control is -1.
        /// </summary>
        public int SetWorkMode(int mode, int control, int port)
        {
            this.m_WorkMode = mode;
            this.m_Control = control;
            this.m_Port = port;
            return 0;
        }
        public int SetWorkMode(int mode)
        {
            this.m_WorkMode = mode;
            return 0;
        }

        public int SetCurrentPort(int control, int port)
        {
            this.m_Control = control;
            this.m_Port = port;
            return 0;
        }

        /// <summary>
        /// Starts a gesture at pixel (x, y). It stores the cell as m_RefPoint and rebuilds
        /// m_RefTube with every tube found there. It returns 0 when nothing is hit and leaves
        /// m_CurrentTube unchanged. Otherwise the last tube found becomes current, and the result
        /// is 1 if FindTube returned a zero count, or 2 if it did not.
        /// </summary>
        public int SetRefPoint(int x, int y)
        {
            this.m_RefPoint = GetTubePoint(x, y);
            this.m_RefTube.Clear();
            int num = FindTube(this.m_RefPoint, this.m_RefTube);
            if (this.m_RefTube.Count() == 0) return 0;
            if (num == 0) { this.m_CurrentTube = m_RefTube.Last(); return 1; };
            this.m_CurrentTube = m_RefTube.Last();
            return 2;
        }

        public List<CTubeData> GetRefTube()
        {
            // Returns the live list, so the next SetRefPoint call clears what the caller holds.
            return this.m_RefTube;
        }

        /// <summary>
        /// Ends the gesture without applying it; returns -1 when there was nothing to end.
        /// </summary>
        public int MoveStateClear()
        {
            if (this.m_MoveState == MoveState.Idle) return -1;
            this.m_MoveState = MoveState.Idle;
            return 0;
        }
        /// <summary>
        /// Every case currently only breaks, so the effect is the same as MoveStateClear: back to
        /// Idle with no data changed.
        /// </summary>
        public int MoveStateCancel()
        {
            if (this.m_MoveState == MoveState.Idle) return -1;
            switch (this.m_MoveState)
            {

                case MoveState.DragTube:
                    {
                        break;
                    }
                case MoveState.DragSelect:
                    {
                        break;
                    }
                case MoveState.MarqueeSelect:
                    {
                        break;
                    }
                case MoveState.CtrlMarqueeSelect:
                    {
                        break;
                    }
                case MoveState.MarqueeAdd:
                    {
                        break;
                    }
                case MoveState.FastPlace:
                    {
                        break;
                    }
                case MoveState.Insert:
                    {
                        break;
                    }
                default:
                    {
                        break;
                    }
            }
            this.m_MoveState = MoveState.Idle;
            return 0;
        }

        /// <summary>
        /// Applies the pending gesture at release pixel (x, y), then always returns to Idle;
        /// returns -1 when idle. Each case uses m_RefPoint, set by SetRefPoint at the start of the
        /// gesture.
        /// </summary>
        public int MoveStateEnd(int x, int y)
        {
            Point pt;

            if (this.m_MoveState == MoveState.Idle) return -1;
            switch (this.m_MoveState)
            {
                case MoveState.Insert:
                    {
                        // Inserts a new tube at the release cell, at the current tube's index in
                        // its port, so the current tube and those after it move one place later.
                        this.InsertTubeAt(this.m_CurrentTube, GetTubePoint(x, y));
                        break;
                    }
                case MoveState.DragTube:
                    {
                        // The move is passed as a cell offset from the start cell: starting at
                        // (4,4) and releasing at (6,3) gives (2,-1).
                        pt = GetTubePoint(x, y);
                        pt.X -= this.m_RefPoint.X;
                        pt.Y -= this.m_RefPoint.Y;
                        if (this.m_CurrentTube.control == -1)
                        {
                            this.m_NoConTube.MoveTube(this.m_CurrentTube.index, pt);
                        }
                        else
                        {
                            this.m_SubTube[this.m_CurrentTube.control].PortData[this.m_CurrentTube.port].MoveTube(this.m_CurrentTube.index, pt);
                        }
                        break;
                    }
                case MoveState.DragSelect:
                    {
                        this.SelectMove(x, y);
                        break;
                    }
                case MoveState.MarqueeSelect:
                    {
                        // A plain marquee replaces the selection, while the Ctrl variant below
                        // adds to it.
                        this.SelectClear();
                        this.SelectTubeArea(x, y);
                        break;
                    }
                case MoveState.CtrlMarqueeSelect:
                    {
                        this.SelectTubeArea(x, y);
                        break;
                    }
                case MoveState.MarqueeAdd:
                    {
                        // Takes the final direction and size from the release point, then places
                        // the pattern anchored at the marquee's start cell, not at the release
                        // cell.
                        this.MarqueeChange(x, y);
                        this.AddTubeAutoGen(this.m_RefPoint);
                        break;
                    }
                case MoveState.FastPlace:
                    {
                        pt = GetTubePoint(x, y);
                        // Fast placement anchors the generated pattern at the release cell.
                        this.AddTubeAutoGen(pt);
                        break;
                    }
                case MoveState.CpyAdd:
                    {
                        // Pastes the clipboard controller into controller m_stickIndex with its
                        // top-left corner at the release cell.
                        this.AddStickTube(this.m_stickIndex, x, y);
                        break;
                    }
                default:
                    {
                        break;
                    }
            }
            this.m_MoveState = MoveState.Idle;
            return 0;
        }
        /// <summary>
        /// Starts a gesture only from Idle (else -1). Insert needs a tube from the last SetRefPoint
        /// (-2), and that tube must be on a controller (-3). MarqueeAdd clears DirConfigOk so
        /// MarqueeChange picks the direction again from the first movement.
        /// </summary>
        public int MoveStateSet(MoveState state)
        {
            if (this.m_MoveState != MoveState.Idle) return -1;
            switch (state)
            {
                case MoveState.Insert:
                    {
                        if (this.m_RefTube.Count() == 0) return -2;
                        if (-1 == this.m_CurrentTube.control) return -3;
                        break;
                    }
                case MoveState.MarqueeAdd:
                    {
                        this.m_AutoGen.DirConfigOk = 0;
                        break;
                    }
                default:
                    {
                        break;
                    }
            }
            this.m_MoveState = state;
            return 0;
        }

        public int ChangeNumMode()
        {
            // Flips 1 to 0 and 0 to 1; any other stored value would give a value outside that
            // pair.
            this.m_NumMode = 1 - this.m_NumMode;
            return 0;
        }
        public int GetNumMode()
        {
            return m_NumMode;
        }

        /// <summary>
        /// Removes all tubes and re-centres the view; controllers and ports remain.
        /// </summary>
        public int Clear()
        {
            this.ClearAllTube();
            this.ResetOffset();
            return 0;
        }
        /// <summary>
        /// Empties the tube lists but keeps every controller and port, and drops the whole
        /// selection list.
        /// </summary>
        public int ClearAllTube()
        {
            this.m_NoConTube.TubePoint.Clear();
            int i = 0;
            while (i < this.m_NoSubTube.Count)
            {
                this.m_NoSubTube[i].TubePoint.Clear();
                i++;
            }
            i = 0;
            while (i < this.m_SubTube.Count)
            {
                this.m_SubTube[i].Clear();
                i++;
            }
            this.m_SelectTube.Clear();
            return 0;
        }

        /// <summary>
        /// Replaces all controllers with num empty ones of 8 ports each; existing tubes are
        /// discarded and m_Control is not changed, so it must be reset if it now points past the
        /// end.
        /// </summary>
        public int SetControlNum(int num)
        {
            this.m_SubTube.Clear();
            for (int i = 0; i < num; i++)
            {
                CSubTubeData std = new CSubTubeData();
                for (int j = 0; j < 8; j++)
                {
                    std.AddPort();
                }
                this.m_SubTube.Add(std);
            }
            return 0;
        }

        /// <summary>
        /// Appends an empty 8-port controller and makes it the active one.
        /// </summary>
        public int AddControl()
        {
            CSubTubeData std = new CSubTubeData();
            for (int i = 0; i < 8; i++)
            {
                std.AddPort();
            }
            this.m_SubTube.Add(std);
            this.m_Control = (m_SubTube.Count - 1);
            return 0;
        }
        /// <summary>
        /// Inserts at position num, which moves later controllers up by one; the active controller
        /// becomes the last one, not the inserted one. The selection is rebuilt because stored
        /// controller indexes at or after num are now stale.
        /// </summary>
        public int InsertControl(int num)
        {
            CSubTubeData std = new CSubTubeData();
            for (int i = 0; i < 8; i++)
            {
                std.AddPort();
            }
            this.m_SubTube.Insert(num, std);
            this.m_Control = (m_SubTube.Count - 1);

            this.CheckedAllControl();
            return 0;
        }
        /// <summary>
        /// Removes controller num; the active index becomes the new last controller, which is -1
        /// (the pool) once none remain.
        /// </summary>
        public void DeleteControl(int num)
        {
            this.m_SubTube[num].Clear();
            this.m_SubTube.RemoveAt(num);
            this.m_Control = (m_SubTube.Count - 1);
            this.CheckedAllControl();
        }
        /// <summary>
        /// Removes a port's contents by shifting later ports down one place; the port count stays
        /// the same and the last port is left empty. With 8 ports and indexP 2, ports 3 to 7 are
        /// copied into 2 to 6 and port 7 is cleared.
        /// </summary>
        public void DeletePort(int indexC, int indexP)
        {
            int count = this.m_SubTube[indexC].PortData.Count;
            for (int i = indexP; i < count - 1; i++)
            {
                this.m_SubTube[indexC].PortData[i].Clear();
                this.m_SubTube[indexC].PortData[i] = this.m_SubTube[indexC].PortData[i + 1].Copy();
            }
            this.m_SubTube[indexC].PortData[count - 1].Clear();
            this.CheckedAllControl();
        }

        /// <summary>
        /// Empties one controller and rebuilds the selection so no entry still points at its
        /// removed tubes.
        /// </summary>
        public void ClearControl(int num)
        {
            this.m_SubTube[num].Clear();
            this.CheckedAllControl();
        }
        /// <summary>
        /// Empties one port of a controller and rebuilds the selection in the same way.
        /// </summary>
        public void ClearControl(int indexC, int indexP)
        {
            this.m_SubTube[indexC].PortData[indexP].Clear();
            this.CheckedAllControl();
        }

        /// <summary>
        /// Rebuilds m_SelectTube from the TubeMode flags of controller ports, in controller, port
        /// and tube order. Pool tubes are never added by this rebuild, so pool selections drop out
        /// of the list even if their flags stay set. Call it after any change that shifts
        /// controller, port or tube indexes.
        /// </summary>
        public int CheckedAllControl()
        {
            int max_control = this.m_SubTube.Count;
            this.m_SelectTube.Clear();
            for (int i = 0; i < max_control; i++)
            {
                for (int j = 0; j < this.m_SubTube[i].PortData.Count; j++)
                {
                    int max_tube = this.m_SubTube[i].PortData[j].TubeMode.Count;
                    for (int k = 0; k < max_tube; k++)
                    {
                        if (this.m_SubTube[i].PortData[j].TubeMode[k] == 1)
                        {
                            CTubeData tube = new CTubeData();
                            tube.control = i;
                            tube.port = j;
                            tube.index = k;
                            this.m_SelectTube.Add(tube);
                        }
                    }
                }
            }
            return 0;
        }

        /// <summary>
        /// Applies the wire colour to every port of controller index.
        /// </summary>
        public void SetControlWireColor(int index, int color)
        {
            int port_max = this.m_SubTube[index].PortData.Count;
            for (int i = 0; i < port_max; i++)
            {
                this.SetPortWireColor(index, i, color);
            }
        }

        /// <summary>
        /// Applies the tube colour to every port of controller index.
        /// </summary>
        public void SetControlPointColor(int index, int color)
        {
            int port_max = this.m_SubTube[index].PortData.Count;
            for (int i = 0; i < port_max; i++)
            {
                this.SetPortTubeColor(index, i, color);
            }
        }

        public void SetPortTubeColor(int indexC, int indexP, int color)
        {
            this.m_SubTube[indexC].PortData[indexP].SetTubeColor(color);
        }
        public void SetPortWireColor(int indexC, int indexP, int color)
        {
            this.m_SubTube[indexC].PortData[indexP].SetWireColor(color);
        }
        /// <summary>
        /// Makes a tree choice the whole selection. setMode 0 selects every tube of controller
        /// indexC; any other value selects only port indexP of that controller. All other
        /// controller tubes are deselected, the pool flags are left untouched, and the list is then
        /// rebuilt from the flags.
        /// </summary>
        public void treeSelectPort(int indexC, int indexP, int setMode)
        {
            for (int i = 0; i < this.m_SubTube.Count; i++)
            {
                if (i == indexC)
                {
                    for (int j = 0; j < this.m_SubTube[indexC].PortData.Count; j++)
                    {
                        if (setMode == 0)
                        {
                            for (int k = 0; k < this.m_SubTube[indexC].PortData[j].TubePoint.Count; k++)
                            {
                                this.m_SubTube[indexC].PortData[j].TubeMode[k] = 1;
                            }
                        }
                        else if (j == indexP)
                        {
                            for (int k = 0; k < this.m_SubTube[indexC].PortData[j].TubePoint.Count; k++)
                            {
                                this.m_SubTube[indexC].PortData[j].TubeMode[k] = 1;
                            }
                        }
                        else
                        {
                            for (int k = 0; k < this.m_SubTube[indexC].PortData[j].TubePoint.Count; k++)
                            {
                                this.m_SubTube[indexC].PortData[j].TubeMode[k] = 0;
                            }
                        }
                    }
                }
                else
                {
                    for (int j = 0; j < this.m_SubTube[i].PortData.Count; j++)
                    {
                        for (int k = 0; k < this.m_SubTube[i].PortData[j].TubePoint.Count; k++)
                        {
                            this.m_SubTube[i].PortData[j].TubeMode[k] = 0;
                        }
                    }
                }
            }
            this.CheckedAllControl();
        }
        /// <summary>
        /// Stores one copy as the paste source and returns a second, separate copy, so the caller's
        /// object and the clipboard do not share state.
        /// </summary>
        public CSubTubeData CopyControlformList(int index)
        {
            this.m_CpyTubeData = this.m_SubTube[index].Copy();
            return this.m_SubTube[index].Copy();
        }
        /// <summary>
        /// Same as CopyControlformList but for one port, stored in m_CpyPortData.
        /// </summary>
        public CPortTubeData CopyPortFromList(int indexC, int indexP)
        {
            this.m_CpyPortData = this.m_SubTube[indexC].PortData[indexP].Copy();
            return this.m_SubTube[indexC].PortData[indexP].Copy();
        }
        /// <summary>
        /// Replaces controller index with a copy of copied, so later edits to copied do not reach
        /// the layout, then rebuilds the selection.
        /// </summary>
        public void ReplaceStick(CSubTubeData copied, int index)
        {
            this.m_SubTube[index].Clear();
            this.m_SubTube[index] = copied.Copy();
            this.CheckedAllControl();
        }

        /// <summary>
        /// Replaces one port with a copy of copied and rebuilds the selection from the new flags.
        /// </summary>
        public void ReplaceStickPort(CPortTubeData copied, int indexC, int indexP)
        {
            this.m_SubTube[indexC].PortData[indexP].Clear();
            this.m_SubTube[indexC].PortData[indexP] = copied.Copy();
            this.CheckedAllControl();
        }
        /// <summary>
        /// Only records the target; the paste happens when a CpyAdd gesture ends.
        /// </summary>
        public int SetAddStickIndex(int index)
        {
            this.m_stickIndex = index;
            return 0;
        }

        /// <summary>
        /// 加入黏贴的灯具数据  
        /// </summary>
        private void AddStickTube(int index, int x, int y)
        {
            // Shifts a copy of the clipboard controller so that the top-left corner of its MaxRect
            // lands on the cursor cell. For example, MaxRect at (10,20) and cursor cell (15,18)
            // give an offset of (5,-2) for every tube. It then appends port by port to controller
            // index; clipboard ports beyond the target's PortMax are ignored.
            int maxport = m_SubTube[index].PortMax();
            Point pt = new Point(m_CpyTubeData.MaxRect.X, m_CpyTubeData.MaxRect.Y);
            Point mouse_pt = GetTubePoint(x, y);
            int x_offset = (mouse_pt.X - pt.X);
            int y_offset = (mouse_pt.Y - pt.Y);
            CSubTubeData stick_tube = m_CpyTubeData.Copy();
            for (int i = 0; i < m_CpyTubeData.PortMax(); i++)
            {
                for (int j = 0; j < m_CpyTubeData.PortData[i].TubePoint.Count; j++)
                {
                    Point mtp = new Point(x_offset, y_offset);
                    stick_tube.PortData[i].MoveTube(j, mtp);
                }
            }
            // Each target port takes at most 1024 tubes in total, counting the ones it already
            // had; the rest of that port's pasted tubes are dropped.
            for (int i = 0; i < maxport; i++)
            {
                int tube_num = m_SubTube[index].PortData[i].TubePoint.Count;
                for (int j = 0; j < 1024; j++)
                {
                    if (tube_num >= 1024)
                    {
                        break;
                    }
                    int count = stick_tube.PortData[i].TubePoint.Count;
                    if ((count == 0) || (j >= count))
                    {
                        break;
                    }
                    Point mtp = stick_tube.PortData[i].TubePoint[j];
                    m_SubTube[index].PortData[i].AddTube(mtp);
                    tube_num++;
                }
            }
        }

        /// <summary>
        /// Centres the grid on an axis where it fits in the view, otherwise puts the grid edge at
        /// the view edge. At scale 1 with spacing 1, an 800-pixel view and a 320-cell grid give X =
        /// (800 - 320) / 2 = 240.
        /// </summary>
        public int ResetOffset()
        {
            if (mt_SystemSize.X > m_DisplaySize.X)
            {
                m_OffsetSize.X = 0;
            }
            else
            {
                m_OffsetSize.X = (m_DisplaySize.X - mt_SystemSize.X) / 2;
            }
            if (mt_SystemSize.Y > m_DisplaySize.Y)
            {
                m_OffsetSize.Y = 0;
            }
            else
            {
                m_OffsetSize.Y = (m_DisplaySize.Y - mt_SystemSize.Y) / 2;
            }
            return 0;
        }

        /// <summary>
        /// Maps a view pixel to a grid cell. Integer division truncates toward zero, so with offset
        /// 240 and grid size 30, x = 335 gives (95 / 30) = 3, and up to one cell left of the grid
        /// also maps to column 0.
        /// </summary>
        public Point GetTubePoint(int x, int y)
        {
            Point pt = new Point();
            pt.X = (x - this.m_OffsetSize.X) / (mt_DisScale * m_TubeSpace);
            pt.Y = (y - this.m_OffsetSize.Y) / (mt_DisScale * m_TubeSpace);
            return pt;
        }

        /// <summary>
        /// Looks up the stored cell of a tube reference without a bounds check.
        /// </summary>
        public Point GetTubePoint(CTubeData tube)
        {
            Point mtp;
            if (tube.control == -1)
            {
                mtp = this.m_NoConTube.TubePoint[tube.index];
            }
            else
            {
                mtp = this.m_SubTube[tube.control].PortData[tube.port].TubePoint[tube.index];
            }
            return mtp;
        }

        /// <summary>
        /// Returns the tube's selection flag, or -1 when the index is past the end; DrawSelect
        /// relies on that -1 when it probes the tube after the last one.
        /// </summary>
        public int TubeSelectMode(CTubeData tube)
        {
            if (tube.control == -1)
            {
                if (tube.index >= this.m_NoConTube.TubeMax()) return -1;
                return this.m_NoConTube.TubeMode[tube.index];
            }
            else
            {
                if (tube.index >= this.m_SubTube[tube.control].PortData[tube.port].TubeMax()) return -1;
                return this.m_SubTube[tube.control].PortData[tube.port].TubeMode[tube.index];
            }
        }
        /// <summary>
        /// 1 only for the current tube while an Insert gesture is active; the drawing code uses it
        /// to leave out the wire that is being split.
        /// </summary>
        public int TubeInsertMode(CTubeData tube)
        {
            if (this.m_MoveState != MoveState.Insert) return 0;
            if (tube.control != this.m_CurrentTube.control) return 0;
            if (tube.port != this.m_CurrentTube.port) return 0;
            if (tube.index != this.m_CurrentTube.index) return 0;

            return 1;
        }
        /// <summary>
        /// 1 only for the tube being dragged, so drawing skips it at its old position.
        /// </summary>
        public int TubeDragMode(CTubeData tube)
        {
            if (this.m_MoveState != MoveState.DragTube) return 0;
            if (tube.control != this.m_CurrentTube.control) return 0;
            if (tube.port != this.m_CurrentTube.port) return 0;
            if (tube.index != this.m_CurrentTube.index) return 0;
            return 1;
        }
        /// <summary>
        /// Appends a tube at the clicked cell to the active port, or to the pool when m_Control is
        /// -1; no duplicate or range check is made.
        /// </summary>
        public int AddTube(int x, int y)
        {
            Point pt = this.GetTubePoint(x, y);
            if (this.m_Control >= 0)
            {
                this.m_SubTube[this.m_Control].PortData[this.m_Port].AddTube(pt);
            }
            else if (this.m_Control == -1)
            {
                this.m_NoConTube.AddTube(pt);
            }
            return 0;
        }

        /// <summary>
        /// Appends every point the generator produces for anchor offset. With Fill_Sub set, the
        /// same point is also added to each later port of the active controller, shifted down
        /// m_TubeH * m_GridH more each time. With Fill_System set, the shifting continues through
        /// all 8 ports of each later controller, so pt.Y keeps growing until the next k reloads it.
        /// For example, TubeH 2, GridH 3 and port 5 put copies at Y+6 in port 6 and Y+12 in port 7.
        /// </summary>
        public int AddTubeAutoGen(Point offset)
        {
            Point pt;
            pt = new Point();
            int i, j;
            CPortTubeData lastportdata = this.m_AutoGen.GenTubeData(offset);
            for (int k = 0; k < lastportdata.TubeMax(); k++)
            {
                pt.X = lastportdata.TubePoint[k].X;
                pt.Y = lastportdata.TubePoint[k].Y;
                if (this.m_Control >= 0)
                {
                    this.m_SubTube[this.m_Control].PortData[this.m_Port].AddTube(pt);
                    if (this.m_AutoGen.Fill_Sub == 1)
                    {
                        for (i = this.m_Port + 1; i <= 7; i++)
                        {
                            pt.Y += this.m_AutoGen.m_TubeH * this.m_AutoGen.m_GridH;
                            this.m_SubTube[this.m_Control].PortData[i].AddTube(pt);
                        }
                    }
                    if (this.m_AutoGen.Fill_System == 1)
                    {
                        for (j = this.m_Control + 1; j < GetControlNum(); j++)
                        {
                            for (i = 0; i <= 7; i++)
                            {
                                pt.Y += this.m_AutoGen.m_TubeH * this.m_AutoGen.m_GridH;
                                this.m_SubTube[j].PortData[i].AddTube(pt);
                            }
                        }
                    }
                }
                else if (this.m_Control == -1)
                {
                    this.m_NoConTube.AddTube(pt);
                }
            }
            return 0;
        }
        /// <summary>
        /// Pixel-coordinate form of FindTube; it converts to a cell first.
        /// </summary>
        public int FindTube(int x, int y, List<CTubeData> found)
        {
            Point pt = this.GetTubePoint(x, y);
            return this.FindTube(pt, found);
        }
        /// <summary>
        /// Searches the pool as control -1, port 0, then ports 0 to 7 of every controller, passing
        /// each port its own indexes so the matches it adds to found are addressable. The returned
        /// count is the sum of the per-port results.
        /// </summary>
        public int FindTube(Point point, List<CTubeData> found)
        {
            int err, count;
            count = this.m_NoConTube.FindTube(point, -1, 0, found);
            for (int i = 0; i < this.m_SubTube.Count(); i++)
            {
                for (int j = 0; j < 8; j++)
                {
                    err = this.m_SubTube[i].PortData[j].FindTube(point, i, j, found);
                    count += err;
                }
            }
            return count;
        }
        /// <summary>
        /// Moves a controller tube into the pool, keeping its cell and selection flag; pool tubes
        /// return -1. The new pool entry lands at position count, so a selection entry for the
        /// moved tube is replaced by (-1, 0, count), and entries for later tubes in the same port
        /// shift down by one. The loop runs backwards so that replacing entry k does not change
        /// positions still to be visited.
        /// </summary>
        public int RemoveTubeAt(int index, int control, int port)
        {
            if (control == -1)
            {
                return -1;
            }

            Point ptm = this.m_SubTube[control].PortData[port].TubePoint[index];
            int sm = this.m_SubTube[control].PortData[port].TubeMode[index];
            int count = this.m_NoConTube.TubeMax();
            this.m_NoConTube.AddTube(ptm);
            this.m_NoConTube.TubeMode[count] = sm;
            if (control >= 0)
            {
                this.m_SubTube[control].PortData[port].DeleteTubeAt(index);
            }
            if (sm == 1)
            {
                for (int k = this.m_SelectTube.Count() - 1; k >= 0; k--)
                {
                    if (this.m_SelectTube[k].control == control && this.m_SelectTube[k].port == port)
                    {
                        if (this.m_SelectTube[k].index == index)
                        {
                            this.m_SelectTube.RemoveAt(k);
                            this.m_SelectTube.Insert(k, new CTubeData(-1, 0, count));
                        }
                        else if (this.m_SelectTube[k].index > index)
                        {
                            this.m_SelectTube[k].index -= 1;
                        }
                    }
                }
            }
            return 0;
        }
        /// <summary>
        /// Updates the selection before deleting, while the index still refers to the tube: its
        /// entry is dropped, and later entries in the same port move down by one so they keep
        /// pointing at the same tubes.
        /// </summary>
        public int DeleteTubeAt(int index, int control, int port)
        {
            CTubeData tube = new CTubeData(control, port, index);
            if (this.TubeSelectMode(tube) == 1)
            {
                for (int k = this.m_SelectTube.Count() - 1; k >= 0; k--)
                {
                    if (this.m_SelectTube[k].control == tube.control && this.m_SelectTube[k].port == tube.port)
                    {
                        if (this.m_SelectTube[k].index == tube.index)
                        {
                            this.m_SelectTube.RemoveAt(k);
                        }
                        else if (this.m_SelectTube[k].index > tube.index)
                        {
                            this.m_SelectTube[k].index -= 1;
                        }
                    }
                }
            }
            if (control >= 0)
            {
                this.m_SubTube[control].PortData[port].DeleteTubeAt(index);
            }
            else if (control == -1)
            {
                this.m_NoConTube.DeleteTubeAt(index);
            }
            return 0;
        }
        public int DeleteTubeCurrent()
        {
            this.DeleteTubeAt(this.m_CurrentTube.index, this.m_CurrentTube.control, this.m_CurrentTube.port);
            return 0;
        }
        /// <summary>
        /// Deletes the selected tubes from the end of the list backwards; each DeleteTubeAt shifts
        /// the remaining entries of the same port, so the earlier entries still point at the right
        /// tubes when reached.
        /// </summary>
        public int DeleteTubeSelect()
        {
            for (int i = this.m_SelectTube.Count() - 1; i >= 0; i--)
            {
                this.DeleteTubeAt(this.m_SelectTube[i].index, this.m_SelectTube[i].control, this.m_SelectTube[i].port);
            }
            this.m_SelectTube.Clear();
            return 0;
        }
        /// <summary>
        /// After the insert, selection entries at or after the insertion index in that port move up
        /// by one so they still refer to the same tubes.
        /// </summary>
        public int InsertTubeAt(CTubeData tube, Point point)
        {
            if (tube.control == -1)
            {
                this.m_NoConTube.InsertTubeAt(tube.index, point);
            }
            else
            {
                this.m_SubTube[tube.control].PortData[tube.port].InsertTubeAt(tube.index, point);
            }
            for (int i = 0; i < this.m_SelectTube.Count(); i++)
            {
                if (this.m_SelectTube[i].control == tube.control && this.m_SelectTube[i].port == tube.port && m_SelectTube[i].index >= tube.index)
                {
                    this.m_SelectTube[i].index += 1;
                }
            }

            return 0;
        }
        /// <summary>
        /// Sets the tube's flag, then keeps the list in step: a found entry is removed when select
        /// is 0, and an entry is appended when select is 1 and none was found, so the list never
        /// holds duplicates. When select is 1 and the entry exists, the break leaves i below Count
        /// and nothing is added.
        /// </summary>
        public int SelectTubeAt(int control, int port, int index, int select)
        {
            int i;
            if (control == -1)
            {
                this.m_NoConTube.SeleteTubeAt(index, select);
            }
            else if (control >= 0)
            {
                this.m_SubTube[control].PortData[port].SeleteTubeAt(index, select);
            }
            for (i = 0; i < this.m_SelectTube.Count(); i++)
            {
                if (this.m_SelectTube[i].control == control && this.m_SelectTube[i].port == port && m_SelectTube[i].index == index)
                {
                    if (select == 0)
                    {
                        this.m_SelectTube.RemoveAt(i);
                    }
                    break;
                }
            }
            if ((i == this.m_SelectTube.Count()) && (select == 1))
            {
                this.m_SelectTube.Add(new CTubeData(control, port, index));
            }
            return 0;
        }
        public int SelectTubeAt(CTubeData tube, int select)
        {
            this.SelectTubeAt(tube.control, tube.port, tube.index, select);
            return 0;
        }
        public int SelectTubeCurrent(int select)
        {
            this.SelectTubeAt(this.m_CurrentTube.control, this.m_CurrentTube.port, this.m_CurrentTube.index, select);
            return 0;
        }

        /// <summary>
        /// Selects or clears every tube of the current tube's port; nothing happens when the
        /// current tube is in the pool.
        /// </summary>
        public int SelectPortCurrent(int select)
        {
            if (this.m_CurrentTube.control >= 0)
            {
                CPortTubeData prt = this.m_SubTube[this.m_CurrentTube.control].PortData[this.m_CurrentTube.port];
                for (int i = 0; i < prt.TubeMax(); i++)
                {
                    this.SelectTubeAt(this.m_CurrentTube.control, this.m_CurrentTube.port, i, select);
                }
            }
            return 0;
        }

        /// <summary>
        /// Adds every tube inside the inclusive cell rectangle between m_RefPoint and the pointer
        /// to the selection; the + 1 makes a click without movement a 1 by 1 rectangle. From (2,5)
        /// to (4,3) the rectangle is X 2, Y 3, width 3, height 3. The selection is not cleared
        /// here.
        /// </summary>
        public int SelectTubeArea(int x, int y)
        {
            Point pt = GetTubePoint(x, y);
            Rectangle RectSelect = new Rectangle(Math.Min(pt.X, this.m_RefPoint.X), Math.Min(pt.Y, this.m_RefPoint.Y), Math.Abs(pt.X - this.m_RefPoint.X) + 1, Math.Abs(pt.Y - this.m_RefPoint.Y) + 1);
            this.m_NoConTube.SeleteTubeArea(RectSelect, -1, 0, this.m_SelectTube);
            for (int i = 0; i < this.m_SubTube.Count(); i++)
            {
                for (int j = 0; j < 8; j++)
                {
                    this.m_SubTube[i].PortData[j].SeleteTubeArea(RectSelect, i, j, this.m_SelectTube);
                }
            }

            return 0;
        }

        /// <summary>
        /// Clears the flags in the pool, the extra ports and all controllers, then empties the
        /// list, so flags and list stay in agreement.
        /// </summary>
        public int SelectClear()
        {
            this.m_NoConTube.SelectClear();
            for (int i = 0; i < this.m_NoSubTube.Count(); i++)
            {
                this.m_NoSubTube[i].SelectClear();
            }
            for (int i = 0; i < this.m_SubTube.Count(); i++)
            {
                this.m_SubTube[i].SelectClear();
            }
            this.m_SelectTube.Clear();
            return 0;
        }

        /// <summary>
        /// Moves every selected tube by the cell offset from m_RefPoint to the pointer; DrawSelect
        /// previews the same offset during the drag.
        /// </summary>
        public int SelectMove(int x, int y)
        {
            CTubeData tube;
            Point offset = this.GetTubePoint(x, y);
            offset.X -= this.m_RefPoint.X;
            offset.Y -= this.m_RefPoint.Y;
            for (int i = 0; i < this.m_SelectTube.Count(); i++)
            {
                tube = this.m_SelectTube[i];
                if (tube.control == -1)
                {
                    this.m_NoConTube.MoveTube(tube.index, offset);
                }
                else
                {
                    this.m_SubTube[tube.control].PortData[tube.port].MoveTube(tube.index, offset);
                }
            }
            return 0;
        }

        /// <summary>
        /// Turns the marquee drag vector into generator settings. The horizontal or vertical order
        /// is fixed on the first non-zero movement (horizontal when |dx| &gt;= |dy|) and is chosen
        /// again only after the pointer returns to the start cell. L_R_Mode and U_D_Mode are 1 for
        /// leftward and upward drags. The size is |d| + 1 cells: from (10,10) to (7,12) gives
        /// horizontal order, leftward, downward, and a size of 4 by 3.
        /// </summary>
        public int MarqueeChange(int x, int y)
        {
            int offset_x, offset_y;
            Point pt = this.GetTubePoint(x, y);

            offset_x = pt.X - this.m_RefPoint.X;
            offset_y = pt.Y - this.m_RefPoint.Y;

            if ((offset_x == 0) && (offset_y == 0))
            {
                m_AutoGen.DirConfigOk = 0;
            }
            else if (this.m_AutoGen.DirConfigOk == 0)
            {
                if ((offset_x != 0) || (offset_y != 0))
                {
                    if (Math.Abs(offset_x) >= Math.Abs(offset_y))
                    {
                        this.m_AutoGen.H_V_Mode = 0;
                    }
                    else
                    {
                        this.m_AutoGen.H_V_Mode = 1;
                    }
                }
                this.m_AutoGen.DirConfigOk = 1;
            }

            // The side flags are updated on every call, unlike the direction, so the marquee can
            // flip sides without the order changing.
            if (offset_x >= 0)
            {
                this.m_AutoGen.L_R_Mode = 0;
            }
            else
            {
                this.m_AutoGen.L_R_Mode = 1;
            }
            if (offset_y >= 0)
            {
                this.m_AutoGen.U_D_Mode = 0;
            }
            else
            {
                this.m_AutoGen.U_D_Mode = 1;
            }

            this.m_AutoGen.SetTotalSize(Math.Abs(offset_x) + 1, Math.Abs(offset_y) + 1);
            return 0;
        }
        /// <summary>
        /// Redraws the main view into a new bitmap at display size. Layers go from bottom to top:
        /// background, grid marks, port wires and tubes, selected tubes, pointer preview, generator
        /// preview, marquee outline. Later layers paint over earlier ones, so this order decides
        /// what stays visible. x and y are the current pointer pixels.
        /// </summary>
        public int DrawToMain(int x, int y, int mode)
        {
            m_DisImage = new Bitmap(this.m_DisplaySize.X, this.m_DisplaySize.Y);
            grap = Graphics.FromImage(m_DisImage);
            this.DrawInitial();
            this.DrawGrid();
            this.DrawTubeWire();
            this.DrawSelect(x, y);
            this.DrawCurrentPoint(x, y, mode);
            this.DrawAddCpyPoint(x, y);
            if (this.m_MoveState == MoveState.FastPlace)
            {
                Point pt = this.GetTubePoint(x, y);
                this.DrawAutoGen(pt);
            }
            if (this.m_MoveState == MoveState.MarqueeAdd)
            {
                this.DrawAutoGen(this.m_RefPoint);
            }
            this.DrawSelectArea(x, y);

            return 0;
        }
        /// <summary>
        /// Fills the view gray, then fills the part covered by the grid black, clipped to the view.
        /// With offset X -100, a 320-cell grid and grid size 3, x2 = 960 - 100 = 860, which is cut
        /// to 800 and x1 to 0.
        /// </summary>
        public int DrawInitial()
        {
            grap.Clear(Color.Gray);
            int x1, x2, y1, y2;
            x1 = this.m_OffsetSize.X;
            if (this.m_OffsetSize.X < 0) x1 = 0;
            y1 = this.m_OffsetSize.Y;
            if (this.m_OffsetSize.Y < 0) y1 = 0;
            x2 = this.m_SystemTube.X * this.m_TubeSpace * this.mt_DisScale + this.m_OffsetSize.X;
            if (x2 > this.m_DisplaySize.X) x2 = this.m_DisplaySize.X;
            y2 = this.m_SystemTube.Y * this.m_TubeSpace * this.mt_DisScale + this.m_OffsetSize.Y;
            if (y2 > this.m_DisplaySize.Y) y2 = this.m_DisplaySize.Y;
            Brush brushInitialbk = new SolidBrush(Color.Black);
            grap.FillRectangle(brushInitialbk, x1, y1, x2 - x1, y2 - y1);
            return 0;
        }
        /// <summary>
        /// Draws a small cross at the centre of each visible cell, and only when cells are wider
        /// than 5 pixels, so zoomed-out views get no marks.
        /// </summary>
        public int DrawGrid()
        {
            int i, j, x, y;
            this.CalcDisTubeArea();

            if (this.mt_GridSize > 5)
            {
                Pen penGrid = new Pen(System.Drawing.Color.Brown, 1);
                for (i = this.mt_ActiveTubeArea.Left; i < this.mt_ActiveTubeArea.Right; i++)
                {
                    for (j = this.mt_ActiveTubeArea.Top; j < this.mt_ActiveTubeArea.Bottom; j++)
                    {
                        x = i * this.mt_GridSize + this.mt_GridSize / 2 + this.m_OffsetSize.X;
                        y = j * this.mt_GridSize + this.mt_GridSize / 2 + this.m_OffsetSize.Y;
                        // Crosses are skipped at pixel 0 or less, which leaves out the row and
                        // column that touch the view's top and left border.
                        if (x > 0 & y > 0)
                        {
                            grap.DrawLine(penGrid, x - 1, y, x + 1, y);
                            grap.DrawLine(penGrid, x, y - 1, x, y + 1);
                        }
                    }
                }
            }

            return 0;
        }

        /// <summary>
        /// Draws every controller port in its own tube colour with a "C&lt;n&gt;P&lt;m&gt;" label
        /// using 1-based numbers. Only the port that holds m_CurrentTube receives that tube's
        /// index, so only it can hide a dragged tube. The extra ports use green and show numbers
        /// when numbering is on, or when the pool is active in a non-zero work mode. The pool
        /// itself is drawn last without wires or numbers.
        /// </summary>
        public int DrawTubeWire()
        {
            int i, j;
            bool numModeEn;

            SolidBrush fillBrush;

            for (i = 0; i < this.m_SubTube.Count; i++)
            {
                for (j = 0; j < m_SubTube[i].PortMax(); j++)
                {
                    fillBrush = new SolidBrush(Color.FromArgb(m_SubTube[i].PortData[j].TubeColor));
                    if (this.m_NumMode == 1)
                    {
                        numModeEn = true;
                    }
                    else
                    {
                        numModeEn = false;
                    }

                    if ((this.m_CurrentTube.control == i) && (this.m_CurrentTube.port == j))
                    {
                        this.DrawPort(this.m_SubTube[i].PortData[j], "C" + (i + 1).ToString() + "P" + (j + 1).ToString(), true, numModeEn, fillBrush, this.m_CurrentTube.index);
                    }
                    else
                    {
                        this.DrawPort(this.m_SubTube[i].PortData[j], "C" + (i + 1).ToString() + "P" + (j + 1).ToString(), true, numModeEn, fillBrush, -1);
                    }
                }
            }

            fillBrush = new SolidBrush(Color.Green);

            if (this.m_NumMode == 1)
            {
                numModeEn = true;
            }
            else if ((this.m_WorkMode > 0) && (this.m_Control == -1))
            {
                numModeEn = true;
            }
            else
            {
                numModeEn = false;
            }
            for (j = 0; j < this.m_NoSubTube.Count; j++)
            {
                this.DrawPort(this.m_NoSubTube[j], "", true, numModeEn, fillBrush, -1);
            }

            if (this.m_CurrentTube.control == -1)
            {
                this.DrawPort(this.m_NoConTube, "", false, false, fillBrush, this.m_CurrentTube.index);
            }
            else
            {
                this.DrawPort(this.m_NoConTube, "", false, false, fillBrush, -1);
            }
            return 0;
        }
        public int DrawPort(CPortTubeData port, string port_name, bool wire_en, bool num_en, SolidBrush fill_brush, int index)
        {
            RectIntersect(port.MaxRect);
            int i;
            int max_tube;
            int sx, sy;
            int ex, ey;
            // The wire pen takes the port's stored ARGB colour.
            Color color_wire = Color.FromArgb(port.WireColor);
            Pen penWire = new Pen(color_wire, 1);

            Font drawFont = new Font("宋体", 12);
            SolidBrush drawBrush = new SolidBrush(Color.Red);

            // A tube's centre pixel is cell * grid + grid / 2 + offset; with grid 30 and offset
            // 240, cell 3 is at 345. Selected tubes are skipped here because DrawSelect draws them
            // on top, and a tube being dragged is skipped because DrawCurrentPoint draws it at the
            // pointer.
            max_tube = port.TubeMax();
            if (max_tube > 0)
            {
                sx = port.TubePoint[0].X * mt_GridSize + mt_GridSize / 2 + m_OffsetSize.X;
                sy = port.TubePoint[0].Y * mt_GridSize + mt_GridSize / 2 + m_OffsetSize.Y;
                if (port.TubeMode[0] == 1)
                {
                }
                else if (this.m_MoveState == MoveState.DragTube && index == 0)
                {
                }
                else
                {
                    grap.FillEllipse(fill_brush, sx - this.mt_TubeDiameter / 2, sy - this.mt_TubeDiameter / 2, this.mt_TubeDiameter, this.mt_TubeDiameter);
                    // The port label appears only beside the first tube.
                    grap.DrawString(port_name, drawFont, drawBrush, sx - 44, sy - 16);
                    if (num_en == true)
                    {
                        StringFormat drawFormat = new StringFormat();
                        drawFormat.Alignment = StringAlignment.Center;
                        drawFormat.LineAlignment = StringAlignment.Center;
                        RectangleF drawRect = new RectangleF(sx - 24, sy - 24, 48, 48);
                        grap.DrawString("1", drawFont, drawBrush, drawRect, drawFormat);
                    }
                }
                for (i = 1; i < max_tube; i++)
                {
                    ex = port.TubePoint[i].X * mt_GridSize + mt_GridSize / 2 + m_OffsetSize.X;
                    ey = port.TubePoint[i].Y * mt_GridSize + mt_GridSize / 2 + m_OffsetSize.Y;
                    if (port.TubeMode[i] == 1)
                    {
                    }
                    else if (this.m_MoveState == MoveState.DragTube && index == i)
                    {
                    }
                    else
                    {
                        grap.FillEllipse(fill_brush, ex - this.mt_TubeDiameter / 2, ey - this.mt_TubeDiameter / 2, this.mt_TubeDiameter, this.mt_TubeDiameter);

                        if (num_en == true)
                        {
                            StringFormat drawFormat = new StringFormat();
                            drawFormat.Alignment = StringAlignment.Center;
                            drawFormat.LineAlignment = StringAlignment.Center;
                            RectangleF drawRect = new RectangleF(ex - 24, ey - 24, 48, 48);
                            grap.DrawString((i + 1).ToString(), drawFont, drawBrush, drawRect, drawFormat);
                        }
                    }

                    // A wire joins each tube to the one before it, unless wires are off for this
                    // port, either end is selected (DrawSelect draws those links), either end is
                    // being dragged, or this is the insertion point during Insert. sx and sy
                    // always advance to the current tube so the next segment starts from it.
                    if (wire_en == false)
                    {
                    }
                    else if ((port.TubeMode[i] == 1) || (port.TubeMode[i - 1] == 1))
                    {
                    }
                    else if (this.m_MoveState == MoveState.DragTube && (index == i || index == (i - 1)))
                    {
                    }
                    else if (this.m_MoveState == MoveState.Insert && index == i)
                    {
                    }
                    else
                    {
                        grap.DrawLine(penWire, sx, sy, ex, ey);
                    }
                    sx = ex;
                    sy = ey;
                }
            }
            return 0;
        }
        /// <summary>
        /// Draws selected tubes on top of the layout, moved by the drag offset during DragSelect so
        /// the preview matches what SelectMove will do. Pool tubes are green with a blue ring;
        /// controller tubes are white with a blue ring, a number and, for the first tube, the port
        /// label. The reused tube object is shifted to probe the neighbours and restored
        /// afterwards.
        /// </summary>
        public int DrawSelect(int x, int y)
        {
            int sx, sy;
            int ex, ey;
            CTubeData tube = new CTubeData(0, 0, 0);
            Point pt;
            pt = new Point();

            Color color_wire = Color.Green;
            Pen penWire = new Pen(color_wire, 1);

            Font drawFont = new Font("宋体", 12);
            SolidBrush drawBrush = new SolidBrush(Color.Red);
            Brush fill_brush = new SolidBrush(Color.Green);
            Brush fill_brush_select = new SolidBrush(Color.White);
            Pen Pen_Select_tube = new Pen(Color.Blue, 3);

            Point offset = new Point(0, 0);

            if (this.m_MoveState == MoveState.DragSelect)
            {

                offset = this.GetTubePoint(x, y);
                offset.X -= this.m_RefPoint.X;
                offset.Y -= this.m_RefPoint.Y;

            }
            for (int i = 0; i < this.m_SelectTube.Count(); i++)
            {
                tube.control = this.m_SelectTube[i].control;
                tube.port = this.m_SelectTube[i].port;
                tube.index = this.m_SelectTube[i].index;
                pt = this.GetTubePoint(tube);
                sx = (pt.X + offset.X) * this.mt_GridSize + this.mt_GridSize / 2 + this.m_OffsetSize.X;
                sy = (pt.Y + offset.Y) * this.mt_GridSize + this.mt_GridSize / 2 + this.m_OffsetSize.Y;

                if (tube.control == -1)
                {
                    grap.FillEllipse(fill_brush, sx - this.mt_TubeDiameter / 2, sy - this.mt_TubeDiameter / 2, this.mt_TubeDiameter, this.mt_TubeDiameter);
                    grap.DrawEllipse(Pen_Select_tube, sx - this.mt_TubeDiameter / 2, sy - this.mt_TubeDiameter / 2, this.mt_TubeDiameter, this.mt_TubeDiameter);
                }
                else
                {
                    grap.FillEllipse(fill_brush_select, sx - this.mt_TubeDiameter / 2, sy - this.mt_TubeDiameter / 2, this.mt_TubeDiameter, this.mt_TubeDiameter);
                    grap.DrawEllipse(Pen_Select_tube, sx - this.mt_TubeDiameter / 2, sy - this.mt_TubeDiameter / 2, this.mt_TubeDiameter, this.mt_TubeDiameter);
                    if (this.m_NumMode == 1)
                    {
                        StringFormat drawFormat = new StringFormat();
                        drawFormat.Alignment = StringAlignment.Center;
                        drawFormat.LineAlignment = StringAlignment.Center;
                        RectangleF drawRect = new RectangleF(sx - 24, sy - 24, 48, 48);
                        grap.DrawString((tube.index + 1).ToString(), drawFont, drawBrush, drawRect, drawFormat);
                    }
                    if (tube.index == 0)
                    {
                        grap.DrawString("C" + (tube.control + 1).ToString() + "P" + (tube.port + 1).ToString(), drawFont, drawBrush, sx - 40, sy - 6);

                    }
                    else if (0 == this.TubeInsertMode(tube))
                    {
                        tube.index -= 1;
                        if (0 == this.TubeDragMode(tube))
                        {
                            pt = this.GetTubePoint(tube);
                            if (1 == this.TubeSelectMode(tube))
                            {
                                pt.X += offset.X;
                                pt.Y += offset.Y;
                            }
                            ex = pt.X * this.mt_GridSize + this.mt_GridSize / 2 + this.m_OffsetSize.X;
                            ey = pt.Y * this.mt_GridSize + this.mt_GridSize / 2 + this.m_OffsetSize.Y;

                            grap.DrawLine(penWire, sx, sy, ex, ey);
                        }
                        tube.index += 1;
                    }
                    // The link to the next tube is drawn only when that tube is unselected, not
                    // the insertion point and not being dragged. TubeSelectMode returns -1 past
                    // the last tube, so no wire follows the last one.
                    tube.index += 1;
                    if ((0 == this.TubeSelectMode(tube)) && (0 == this.TubeInsertMode(tube)) && (0 == this.TubeDragMode(tube)))
                    {
                        pt = this.GetTubePoint(tube);
                        ex = pt.X * this.mt_GridSize + this.mt_GridSize / 2 + this.m_OffsetSize.X;
                        ey = pt.Y * this.mt_GridSize + this.mt_GridSize / 2 + this.m_OffsetSize.Y;

                        grap.DrawLine(penWire, sx, sy, ex, ey);
                    }

                }
            }
            return 0;
        }
        /// <summary>
        /// Draws the pointer preview at the cell under (x, y), depending on the gesture. When idle
        /// it shows a ring: brown in work mode 0, green for the pool, or white with the next
        /// sequence number and a line back to the port's last tube (or the port label for the first
        /// tube). Insert shows lines from the pointer to the current tube and to the tube before
        /// it. DragTube shows the tube at the pointer with lines to its neighbours.
        /// </summary>
        public int DrawCurrentPoint(int x, int y, int mode)
        {
            int sx, sy;
            int ex, ey;

            Point pt_move = this.GetTubePoint(x, y);
            sx = pt_move.X * this.mt_GridSize + this.mt_GridSize / 2 + this.m_OffsetSize.X;
            sy = pt_move.Y * this.mt_GridSize + this.mt_GridSize / 2 + this.m_OffsetSize.Y;


            if (this.m_MoveState == MoveState.Idle)
            {
                if (this.m_WorkMode == 0)
                {
                    Pen penPoint = new Pen(Color.Brown, 1);
                    grap.DrawEllipse(penPoint, sx - this.mt_TubeDiameter / 2, sy - this.mt_TubeDiameter / 2, this.mt_TubeDiameter, this.mt_TubeDiameter);
                }
                else if (this.m_Control == -1)
                {
                    Pen penPoint = new Pen(Color.Green, 1);
                    grap.DrawEllipse(penPoint, sx - this.mt_TubeDiameter / 2, sy - this.mt_TubeDiameter / 2, this.mt_TubeDiameter, this.mt_TubeDiameter);
                }
                else
                {
                    CPortTubeData ptd = this.m_SubTube[this.m_Control].PortData[this.m_Port];
                    int tube_count = ptd.TubeMax();
                    Pen penPoint = new Pen(Color.White, 1);
                    grap.DrawEllipse(penPoint, sx - this.mt_TubeDiameter / 2, sy - this.mt_TubeDiameter / 2, this.mt_TubeDiameter, this.mt_TubeDiameter);

                    Font drawFont = new Font("宋体", 12);
                    SolidBrush drawBrush = new SolidBrush(Color.Blue);

                    grap.DrawString((tube_count + 1).ToString(), drawFont, drawBrush, sx, sy);

                    if (tube_count == 0)
                    {
                        grap.DrawString("C" + (this.m_Control + 1).ToString() + "P" + (this.m_Port + 1).ToString(), drawFont, drawBrush, sx - 40, sy - 6);
                    }
                    else
                    {
                        Pen pen_current = new Pen(Color.Blue, 1);
                        Point prt_point_last = ptd.TubePoint[tube_count - 1];
                        ex = prt_point_last.X * this.mt_GridSize + this.mt_GridSize / 2 + this.m_OffsetSize.X;
                        ey = prt_point_last.Y * this.mt_GridSize + this.mt_GridSize / 2 + this.m_OffsetSize.Y;

                        grap.DrawLine(pen_current, sx, sy, ex, ey);
                    }
                }
            }
            else if (this.m_MoveState == MoveState.Insert)
            {
                CPortTubeData ptd = this.m_SubTube[this.m_CurrentTube.control].PortData[this.m_CurrentTube.port];

                Pen penPoint = new Pen(Color.White, 1);
                grap.DrawEllipse(penPoint, sx - this.mt_TubeDiameter / 2, sy - this.mt_TubeDiameter / 2, this.mt_TubeDiameter, this.mt_TubeDiameter);

                Pen penCurrent_wire = new Pen(Color.Blue, 1);
                // Insert mode requires a controller tube, which MoveStateSet enforces with -3, so
                // this lookup never uses control -1.
                Point prt_point_last = ptd.TubePoint[this.m_CurrentTube.index];
                ex = prt_point_last.X * this.mt_GridSize + this.mt_GridSize / 2 + this.m_OffsetSize.X;
                ey = prt_point_last.Y * this.mt_GridSize + this.mt_GridSize / 2 + this.m_OffsetSize.Y;

                grap.DrawLine(penCurrent_wire, sx, sy, ex, ey);

                if (this.m_CurrentTube.index == 0)
                {
                    Font drawFont = new Font("宋体", 12);
                    SolidBrush drawBrush = new SolidBrush(Color.Blue);

                    grap.DrawString("C" + (this.m_Control + 1).ToString() + "P" + (this.m_Port + 1).ToString(), drawFont, drawBrush, sx - 40, sy - 6);
                }
                else
                {
                    Point prt_point_last_old = ptd.TubePoint[this.m_CurrentTube.index - 1];
                    ex = prt_point_last_old.X * this.mt_GridSize + this.mt_GridSize / 2 + this.m_OffsetSize.X;
                    ey = prt_point_last_old.Y * this.mt_GridSize + this.mt_GridSize / 2 + this.m_OffsetSize.Y;

                    grap.DrawLine(penCurrent_wire, sx, sy, ex, ey);
                }

            }
            else if (this.m_MoveState == MoveState.DragTube)
            {
                if (this.m_CurrentTube.control == -1)
                {
                    Brush fill_brush = new SolidBrush(Color.Green);
                    grap.FillEllipse(fill_brush, sx - this.mt_TubeDiameter / 2, sy - this.mt_TubeDiameter / 2, this.mt_TubeDiameter, this.mt_TubeDiameter);
                }
                else
                {

                    CPortTubeData ptd = this.m_SubTube[this.m_CurrentTube.control].PortData[m_CurrentTube.port];

                    Brush fill_brush = new SolidBrush(Color.White);
                    grap.FillEllipse(fill_brush, sx - this.mt_TubeDiameter / 2, sy - this.mt_TubeDiameter / 2, this.mt_TubeDiameter, this.mt_TubeDiameter);

                    Font drawFont = new Font("宋体", 12);
                    SolidBrush drawBrush = new SolidBrush(Color.Red);
                    grap.DrawString((this.m_CurrentTube.index + 1).ToString(), drawFont, drawBrush, sx, sy);

                    if (this.m_CurrentTube.index == 0)
                    {

                        grap.DrawString("C" + (this.m_Control + 1).ToString() + "P" + (this.m_Port + 1).ToString(), drawFont, drawBrush, sx - 40, sy - 6);
                    }
                    else
                    {
                        Point prt_point_last = ptd.TubePoint[this.m_CurrentTube.index - 1];
                        ex = prt_point_last.X * this.mt_GridSize + this.mt_GridSize / 2 + this.m_OffsetSize.X;
                        ey = prt_point_last.Y * this.mt_GridSize + this.mt_GridSize / 2 + this.m_OffsetSize.Y;

                        Pen penCurrent_wire = new Pen(Color.Green, 1);
                        grap.DrawLine(penCurrent_wire, sx, sy, ex, ey);

                    }

                    // The line to the next tube is drawn only when the dragged tube is not the
                    // last in its port.
                    if ((this.m_CurrentTube.index + 1) < (this.m_SubTube[this.m_CurrentTube.control].PortData[m_CurrentTube.port].TubeMax()))
                    {

                        Point prt_point_last = ptd.TubePoint[this.m_CurrentTube.index + 1];
                        ex = prt_point_last.X * this.mt_GridSize + this.mt_GridSize / 2 + this.m_OffsetSize.X;
                        ey = ptd.TubePoint[this.m_CurrentTube.index + 1].Y * this.mt_GridSize + this.mt_GridSize / 2 + this.m_OffsetSize.Y;
                        Pen penCurrent_wire = new Pen(Color.Green, 1);
                        grap.DrawLine(penCurrent_wire, sx, sy, ex, ey);

                    }
                }
            }


            return 0;
        }
        public int DrawAddCpyPoint(int x, int y)
        {
            return 0;
        }

        /// <summary>
        /// Previews the pattern the generator would place at start. A gray rectangle shows its
        /// footprint; when building upward or leftward the corner moves back by (count - 1) * step
        /// cells so the rectangle covers the cells, for example 3 rows at step 2 move it up 4.
        /// Generated points are drawn as rings numbered from the next sequence number and chained
        /// with lines, with the first linked to the active target's last tube.
        /// </summary>
        public int DrawAutoGen(Point start)
        {
            int i;
            int max;
            int sx, sy;
            int ex, ey;
            int mwidth, mheight;

            Point pt = new Point(0, 0);

            CPortTubeData ptd = this.m_AutoGen.GenTubeData(start);
            // An empty pattern draws nothing, because the code below reads the first generated
            // point.
            if (ptd.TubeMax() == 0) return 0;

            if (this.m_AutoGen.U_D_Mode == 1)
            {
                start.Y -= (this.m_AutoGen.m_TubeH - 1) * this.m_AutoGen.m_GridH;
            }
            if (this.m_AutoGen.L_R_Mode == 1)
            {
                start.X -= (this.m_AutoGen.m_TubeW - 1) * this.m_AutoGen.m_GridW;
            }
            // The rectangle starts at the cell corner, with no half-cell shift, so it lines up
            // with whole cells.
            sx = start.X * mt_GridSize + m_OffsetSize.X;
            sy = start.Y * mt_GridSize + m_OffsetSize.Y;
            mwidth = this.m_AutoGen.width * this.mt_GridSize;
            mheight = this.m_AutoGen.height * this.mt_GridSize;
            Brush fill_brush = new SolidBrush(Color.Gray);
            grap.FillRectangle(fill_brush, new Rectangle(sx, sy, mwidth, mheight));

            Pen penRefPoint;
            if (this.m_Control == -1)
            {
                penRefPoint = new Pen(Color.Green, 1);
                max = m_NoConTube.TubeMax();
                if (max > 0)
                {
                    pt = m_NoConTube.TubePoint.Last();
                }
            }
            else
            {
                penRefPoint = new Pen(Color.White, 1);
                max = m_SubTube[m_Control].PortData[m_Port].TubeMax();
                if (max > 0)
                {
                    pt = this.m_SubTube[this.m_Control].PortData[this.m_Port].TubePoint.Last();
                }
            }
            Pen penLine = new Pen(Color.Blue, 1);

            Font drawFont = new Font("宋体", 12);
            SolidBrush drawBrush = new SolidBrush(Color.Blue);


            sx = ptd.TubePoint[0].X * mt_GridSize + mt_GridSize / 2 + m_OffsetSize.X;
            sy = ptd.TubePoint[0].Y * mt_GridSize + mt_GridSize / 2 + m_OffsetSize.Y;
            grap.DrawEllipse(penRefPoint, sx - this.mt_TubeDiameter / 2, sy - this.mt_TubeDiameter / 2, this.mt_TubeDiameter, this.mt_TubeDiameter);
            grap.DrawString((max + 1).ToString(), drawFont, drawBrush, sx, sy);
            if (max > 0)
            {
                ex = pt.X * mt_GridSize + mt_GridSize / 2 + m_OffsetSize.X;
                ey = pt.Y * mt_GridSize + mt_GridSize / 2 + m_OffsetSize.Y;
                grap.DrawLine(penLine, sx, sy, ex, ey);
            }
            else
            {

                grap.DrawString("C" + (m_Control + 1).ToString() + "P" + (m_Port + 1).ToString(), drawFont, drawBrush, sx - 40, sy - 6);
            }

            for (i = 1; i < ptd.TubeMax(); i++)
            {
                ex = sx;
                ey = sy;
                sx = ptd.TubePoint[i].X * mt_GridSize + mt_GridSize / 2 + m_OffsetSize.X;
                sy = ptd.TubePoint[i].Y * mt_GridSize + mt_GridSize / 2 + m_OffsetSize.Y;
                grap.DrawEllipse(penRefPoint, sx - this.mt_TubeDiameter / 2, sy - this.mt_TubeDiameter / 2, this.mt_TubeDiameter, this.mt_TubeDiameter);
                grap.DrawLine(penLine, sx, sy, ex, ey);
            }

            return 0;
        }
        /// <summary>
        /// Outlines the same inclusive rectangle SelectTubeArea will use, in pixels from cell
        /// corners, only while a marquee gesture is active.
        /// </summary>
        public int DrawSelectArea(int x, int y)
        {
            if ((this.m_MoveState != MoveState.MarqueeSelect) && (this.m_MoveState != MoveState.CtrlMarqueeSelect)) return 0;
            Pen penSelect = new Pen(Color.Green, 1);
            Point pt = GetTubePoint(x, y);
            int left = Math.Min(pt.X, m_RefPoint.X) * mt_GridSize + m_OffsetSize.X;
            int top = Math.Min(pt.Y, m_RefPoint.Y) * mt_GridSize + m_OffsetSize.Y;
            int width = (Math.Abs(pt.X - m_RefPoint.X) + 1) * mt_GridSize;
            int height = (Math.Abs(pt.Y - m_RefPoint.Y) + 1) * mt_GridSize;
            Rectangle rect = new Rectangle(left, top, width, height);
            grap.DrawRectangle(penSelect, rect);
            return 0;
        }

        /// <summary>
        /// Renders the thumbnail at x by y pixels: border and background, all tubes scaled down,
        /// then the visible-region rectangle, which depends on the current offset and so has to be
        /// computed just before it is drawn.
        /// </summary>
        public int DrawToChild(int x, int y)
        {
            m_CdisImage = new Bitmap(x, y);
            Cgrap = Graphics.FromImage(m_CdisImage);

            DrawInitialChild();
            DrawChildTube();
            CalcDisSelectTubeChildRect();
            DrawSelectRect();

            return 0;
        }

        public int DrawInitialChild()
        {
            // A 5-pixel gray border is left around the black area; the scaling code assumes the 10
            // pixels this removes.
            Cgrap.Clear(Color.Gray);

            Brush brushChildbk = new SolidBrush(Color.Black);
            Cgrap.FillRectangle(brushChildbk, 5, 5, m_CdisImage.Width - 10, m_CdisImage.Height - 10);

            return 0;
        }
        public int DrawChildTube()
        {
            // Controller ports use mode 0, which draws wires, and the pool uses mode 1, which
            // draws green dots only.
            for (int i = 0; i < this.m_SubTube.Count; i++)
            {
                for (int j = 0; j < this.m_SubTube[i].PortData.Count; j++)
                {
                    CPortTubeData prtData = this.m_SubTube[i].PortData[j];
                    PortChildDraw(prtData, 0);
                }
            }
            PortChildDraw(this.m_NoConTube, 1);
            return 0;
        }

        public int PortChildDraw(CPortTubeData portdata, int mode)
        {
            // Maps cells into the inner area: for a 210 by 170 thumbnail of a 320 by 240 grid the
            // scales are 200 / 320 = 0.625 and 160 / 240 = 0.667. Each tube is a 2 by 2 dot placed
            // 6 pixels in from the corner. A port with one tube is handled on its own because the
            // loop below works on pairs.
            int pwidth = m_CdisImage.Width - 10;
            int pheight = m_CdisImage.Height - 10;

            int setWidth = this.m_SystemTube.X;
            int setHeight = this.m_SystemTube.Y;
            float xcell = (float)pwidth / (float)setWidth;
            float ycell = (float)pheight / (float)setHeight;

            Pen penWire = new Pen(Color.FromArgb(portdata.WireColor), 1);
            Brush fillBrush = new SolidBrush(Color.FromArgb(portdata.TubeColor));
            int max = portdata.TubeMax();
            if (max == 0) return 0;
            if (max == 1)
            {
                Point pt = portdata.TubePoint[0];
                pt.X = (int)(pt.X * xcell) + 6;
                pt.Y = (int)(pt.Y * ycell) + 6;
                Cgrap.FillEllipse(fillBrush, pt.X, pt.Y, 2, 2);
                return 0;
            }
            for (int j = 0; j != max - 1; j++)
            {
                Point pt1 = portdata.TubePoint[j];
                pt1.X = (int)(pt1.X * xcell) + 6;
                pt1.Y = (int)(pt1.Y * ycell) + 6;
                Point pt2 = portdata.TubePoint[j + 1];
                pt2.X = (int)(pt2.X * xcell) + 6;
                pt2.Y = (int)(pt2.Y * ycell) + 6;
                if (mode == 0)
                {
                    Cgrap.DrawLine(penWire, pt1, pt2);
                    Cgrap.FillEllipse(fillBrush, pt1.X, pt1.Y, 2, 2);
                    // The loop draws the first point of each pair, so the last tube gets its dot
                    // when the final pair is reached.
                    if (j == (max - 2))
                    {
                        pt1 = portdata.TubePoint[j + 1];
                        pt1.X = (int)(pt1.X * xcell) + 6;
                        pt1.Y = (int)(pt1.Y * ycell) + 6;
                        Cgrap.FillEllipse(fillBrush, pt1.X, pt1.Y, 2, 2);
                    }
                }
                else
                {
                    Brush fill_brush = new SolidBrush(Color.Green);
                    Cgrap.FillEllipse(fill_brush, pt1.X, pt1.Y, 2, 2);

                    if (j == (max - 2))
                    {
                        pt1 = portdata.TubePoint[j + 1];
                        pt1.X = (int)(pt1.X * xcell) + 5;
                        pt1.Y = (int)(pt1.Y * ycell) + 5;
                        Cgrap.FillEllipse(fill_brush, pt1.X, pt1.Y, 2, 2);
                    }
                }
            }

            return 0;
        }
        /// <summary>
        /// Scrolls the main view to a thumbnail click. The click is moved back by half the Crect
        /// width and two-thirds of its height, then converted to a cell through the thumbnail
        /// scale, and the offset is set so that cell sits at the view's top-left. The result is not
        /// clamped here.
        /// </summary>
        public int MouseOn(Point pt)
        {
            int pwidth = m_CdisImage.Width - 10;
            int pheight = m_CdisImage.Height - 10;

            int setWidth = this.m_SystemTube.X;
            int setHeight = this.m_SystemTube.Y;
            float xcell = (float)pwidth / (float)setWidth;
            float ycell = (float)pheight / (float)setHeight;

            int _x = (int)((pt.X - Crect.Width / 2) / xcell);
            int _y = (int)((pt.Y - Crect.Height * 2 / 3) / ycell);
            this.m_leftpicPoint.X = pt.X;
            this.m_leftpicPoint.Y = pt.Y;

            this.m_OffsetSize.X = -1 * (_x * mt_GridSize);
            this.m_OffsetSize.Y = -1 * (_y * mt_GridSize);
            return 0;
        }

        /// <summary>
        /// Computes Crect from the first visible cell, -offset / grid, and the number of cells that
        /// fit in the view, both scaled into thumbnail pixels. With offset -300, grid size 30 and a
        /// scale of 0.625, the start cell is 10 and the rectangle begins at 6 + 4 = 10.
        /// </summary>
        public int CalcDisSelectTubeChildRect()
        {
            int pwidth = m_CdisImage.Width - 10;
            int pheight = m_CdisImage.Height - 10;

            int setWidth = this.m_SystemTube.X;
            int setHeight = this.m_SystemTube.Y;
            float xcell = (float)pwidth / (float)setWidth;
            float ycell = (float)pheight / (float)setHeight;

            int tubeWidthNum = m_DisplaySize.X / mt_GridSize;
            int tubeHeightNum = m_DisplaySize.Y / mt_GridSize;

            Point ptStart;
            ptStart = new Point();
            ptStart.X = -this.m_OffsetSize.X / (this.mt_DisScale * this.m_TubeSpace);
            ptStart.Y = -this.m_OffsetSize.Y / (this.mt_DisScale * this.m_TubeSpace);
            Crect.X = (int)(ptStart.X * xcell) + 4;
            Crect.Y = (int)(ptStart.Y * ycell) + 4;
            Crect.Width = (int)(tubeWidthNum * xcell);
            Crect.Height = (int)(tubeHeightNum * ycell);
            return 0;
        }

        public int DrawSelectRect()
        {
            Brush fillBrush = new SolidBrush(Color.Blue);
            Pen penSelectTube = new Pen(fillBrush, 1);
            Cgrap.DrawRectangle(penSelectTube, Crect);
            return 0;
        }

        /// <summary>
        /// Recomputes every zoom-dependent size; call it after changing scale, spacing, tube size
        /// or grid dimensions, before drawing or mapping pixels. Step 2, spacing 10 and size 5 give
        /// scale 5, grid size 50, diameter 25 and a 320-cell width of 16000 pixels.
        /// </summary>
        public int CalcuSize()
        {
            if (this.m_ScaleStep < 0)
            {
                this.mt_DisScale = 1;
            }
            else
            {
                this.mt_DisScale = (1 + this.m_ScaleStep * 2);
            }
            this.mt_GridSize = this.m_TubeSpace * this.mt_DisScale;
            this.mt_TubeDiameter = this.m_TubeSize * this.mt_DisScale;
            this.mt_SystemSize.X = this.m_SystemTube.X * this.mt_GridSize;
            this.mt_SystemSize.Y = this.m_SystemTube.Y * this.mt_GridSize;
            return 0;
        }
        /// <summary>
        /// Keeps at least one cell of the grid inside the view: the grid's left edge may not pass
        /// the last cell position on the right, and its right edge must reach at least one cell
        /// into the view. With view 800, grid size 30 and a grid width of 9600, X stays within
        /// -9570 to 770.
        /// </summary>
        public int OffsetCheck()
        {
            if (this.m_OffsetSize.X > (this.m_DisplaySize.X - this.mt_GridSize))
            {
                this.m_OffsetSize.X = this.m_DisplaySize.X - this.mt_GridSize;
            }
            else if (this.m_OffsetSize.X < (this.mt_GridSize - this.mt_SystemSize.X))
            {
                this.m_OffsetSize.X = this.mt_GridSize - this.mt_SystemSize.X;
            }

            if (this.m_OffsetSize.Y > (this.m_DisplaySize.Y - this.mt_GridSize))
            {
                this.m_OffsetSize.Y = this.m_DisplaySize.Y - this.mt_GridSize;
            }
            else if (this.m_OffsetSize.Y < (this.mt_GridSize - this.mt_SystemSize.Y))
            {
                this.m_OffsetSize.Y = this.mt_GridSize - this.mt_SystemSize.Y;
            }

            return 0;
        }
        /// <summary>
        /// Finds the range of visible cells: from the first partly visible one (-offset / grid, or
        /// 0 when the grid starts inside the view) up to the cell at the view's far edge, capped at
        /// the grid size. With offset -100 and grid size 30, columns 3 up to 30 are visible in an
        /// 800-pixel view.
        /// </summary>
        public int CalcDisTubeArea()
        {
            int xStart;
            int yStart;
            if (this.m_OffsetSize.X >= 0)
            {
                xStart = 0;
            }
            else
            {
                xStart = -1 * this.m_OffsetSize.X / this.mt_GridSize;
            }
            if (this.m_OffsetSize.Y >= 0)
            {
                yStart = 0;
            }
            else
            {
                yStart = -1 * this.m_OffsetSize.Y / this.mt_GridSize;
            }
            int xEnd;
            int yEnd;
            xEnd = (this.m_DisplaySize.X - this.m_OffsetSize.X) / this.mt_GridSize;
            if (xEnd > this.m_SystemTube.X)
            {
                xEnd = this.m_SystemTube.X;
            }
            yEnd = (this.m_DisplaySize.Y - this.m_OffsetSize.Y) / this.mt_GridSize;
            if (yEnd > this.m_SystemTube.Y)
            {
                yEnd = this.m_SystemTube.Y;
            }

            this.mt_ActiveTubeArea.X = xStart;
            this.mt_ActiveTubeArea.Y = yStart;
            this.mt_ActiveTubeArea.Width = xEnd - xStart;
            this.mt_ActiveTubeArea.Height = yEnd - yStart;

            return 0;
        }



        /*处理矩形区域的相交情况*/
        private int RectIntersect(Rectangle TubeRect)
        {
            // Returns 0 when the rectangle lies outside the active area, 1 when it lies fully
            // inside, and 2 when it overlaps partly.
            Rectangle rect3 = Rectangle.Intersect(TubeRect, this.mt_ActiveTubeArea);
            if (rect3.IsEmpty)
            {
                /*no intersect */
                return 0;
            }
            if (rect3.Equals(TubeRect))
            {
                /*all intersect*/
                return 1;
            }
            return 2;/*Portitial intersect*/
        }
        private int RectIntersect(Rectangle TubeRect, Rectangle DisRect)
        {
            // Same classification as the overload above, against a given rectangle instead of the
            // active area.
            Rectangle rect3 = Rectangle.Intersect(TubeRect, DisRect);
            if (rect3.IsEmpty)
            {
                /*no intersect */
                return 0;
            }
            if (rect3.Equals(TubeRect))
            {
                /*all intersect*/
                return 1;
            }
            return 2;/*Portitial intersect*/
        }

        /*保存函数*/
        public int WriteToXml(XmlTextWriter writer, string w_name)
        {
            // Writes only tube size, spacing, grid dimensions and the three tube collections;
            // zoom, offset, modes and selection flags kept outside TubeMode are not saved. The
            // element names must match the ones ReadFromXml checks.
            writer.WriteStartElement(w_name);



            XmlReadWrite.WriteToXml(writer, "m_TubeSize", this.m_TubeSize);
            XmlReadWrite.WriteToXml(writer, "m_TubeSpace", this.m_TubeSpace);
            XmlReadWrite.WriteToXml(writer, "m_SystemTube", this.m_SystemTube);
            XmlReadWrite.WriteToXml(writer, "m_SubTube", this.m_SubTube);
            XmlReadWrite.WriteToXml(writer, "m_NoSubTube", this.m_NoSubTube);
            XmlReadWrite.WriteToXml(writer, "m_NoConTube", this.m_NoConTube);


            writer.WriteEndElement();

            return 0;

        }
        public int WriteSystemTubeDataToXml(string srcfile)
        {

            // Creates or overwrites srcfile and passes null for the encoding, so the writer uses
            // its default.
            XmlTextWriter writer = new XmlTextWriter(srcfile, null);
            writer.WriteStartDocument();
            writer.WriteComment("CSystemTubeData info store");
            this.WriteToXml(writer, "SystemTubeDataStore");
            writer.WriteEndDocument();

            writer.Close();

            return 0;
        }

        /// <summary>
        /// Reads the elements ReadFromXml knows by name and ignores unknown ones. It stops at the
        /// first end element the loop itself sees, so each XmlReadWrite read must consume its own
        /// element for the loop to reach the enclosing end tag. The derived mt_ sizes are not
        /// recomputed here.
        /// </summary>
        public int ReadFromXml(XmlTextReader reader)
        {
            int mode = 0;

            while (reader.Read())
            {
                switch (reader.NodeType)
                {
                    case XmlNodeType.Element:
                        if (reader.Name == "m_TubeSize")
                        {
                            m_TubeSize = XmlReadWrite.ReadFromXml(reader, m_TubeSize);
                        }
                        else if (reader.Name == "m_TubeSpace")
                        {
                            m_TubeSpace = XmlReadWrite.ReadFromXml(reader, m_TubeSpace);
                        }
                        else if (reader.Name == "m_SystemTube")
                        {
                            m_SystemTube = XmlReadWrite.ReadFromXml(reader, m_SystemTube);
                        }
                        else if (reader.Name == "m_SubTube")
                        {
                            m_SubTube = XmlReadWrite.ReadFromXml(reader, m_SubTube);
                        }
                        else if (reader.Name == "m_NoSubTube")
                        {
                            m_NoSubTube = XmlReadWrite.ReadFromXml(reader, m_NoSubTube);
                        }
                        else if (reader.Name == "m_NoConTube")
                        {
                            m_NoConTube = XmlReadWrite.ReadFromXml(reader, m_NoConTube);
                        }
                        break;
                    case XmlNodeType.EndElement:
                        mode = 1;
                        break;
                    case XmlNodeType.Attribute:
                        break;
                    case XmlNodeType.Text:
                        break;
                    case XmlNodeType.Comment:
                        break;
                    default:
                        break;
                }//switch
                if (mode == 1)
                {
                    break;
                }
            }// while read
            return 0;
        }
        public int ReadSystemTubeDataFormXml(string srcfile)
        {
            int mode = 0;
            XmlTextReader reader = new XmlTextReader(srcfile);
            // Setting XmlResolver to null stops the reader from resolving external resources named
            // in the document.
            reader.XmlResolver = null;
            while (reader.Read())
            {
                switch (reader.NodeType)
                {
                    case XmlNodeType.Element:
                        if (reader.Name == "SystemTubeDataStore")
                        {
                            this.ReadFromXml(reader);
                        }
                        break;
                    case XmlNodeType.EndElement:
                        mode = 1;
                        break;
                    case XmlNodeType.Attribute:
                        break;
                    case XmlNodeType.Text:
                        break;
                    case XmlNodeType.Comment:
                        break;
                    default:
                        break;
                }//switch
                if (mode == 1)
                {
                    break;
                }
            }// while read

            reader.Close();
            // The source file is deleted after reading, so pass a temporary copy, such as the one
            // ReadSystemTubeDataFormLwf writes.
            if (File.Exists(srcfile))
            {
                File.Delete(srcfile);
            }

            return 0;
        }
        /// <summary>
        /// Pulls the XML part out of a container written by WriteSystemTubeDataToLwf: a 256-byte
        /// header whose bytes 38 to 41 hold the XML length, followed by the XML. It writes that
        /// part to desXmlfile and returns 1. It returns -1 when the file is missing or empty, is
        /// shorter than 42 bytes, or is too short for the stated length.
        /// </summary>
        public int ReadSystemTubeDataFormLwf(string srcfile, string desXmlfile)
        {
            if (!File.Exists(srcfile))
            {
                return -1;
            }
            FileStream sfs = new FileStream(srcfile, FileMode.Open);
            FileStream dfs = new FileStream(desXmlfile, FileMode.Create);

            if (sfs.Length == 0)
            {
                dfs.Close();
                sfs.Close();
                return -1;
            }

            byte[] datas = new byte[sfs.Length];
            BinaryWriter bw = new BinaryWriter(dfs);
            sfs.Read(datas, 0, (int)sfs.Length);
            long xmlLength;
            int index;
            if (datas.Length < 42)
            {
                bw.Close();
                dfs.Close();
                sfs.Close();
                return -1;
            }
            // The length is big-endian: bytes 00 00 01 2C give 300, which needs a file of at least
            // 556 bytes.
            xmlLength = ((uint)datas[38] << 24) | ((uint)datas[39] << 16) | ((uint)datas[40] << 8) | ((uint)datas[41]);
            if ((xmlLength > 0) && (256 + xmlLength > datas.Length))
            {
                bw.Close();
                dfs.Close();
                sfs.Close();
                return -1;
            }
            byte[] datasdst = new byte[xmlLength];
            for (index = 0; index < xmlLength; index++)
            {
                datasdst[index] = datas[256 + index];
            }
            bw.Write(datasdst);

            bw.Close();
            dfs.Close();
            sfs.Close();
            return 1;

        }

        /// <summary>
        /// Writes the binary image into a fixed .bin file under an Ini folder beside the program,
        /// replacing any older file. The image is a 32768-byte header followed by one 32768-byte
        /// block per controller. A block stores tubes row by row: for each tube index j2, every
        /// port gets a 4-byte slot holding Y then X as big-endian 16-bit values, and a port with no
        /// tube at that index leaves its slot zero.
        /// </summary>
        public bool SavetoBinFile()
        {
            string exepath = GetCurExepath();
            exepath += "\\Ini";
            string strPath = "L9Wiring_layOut.bin";
            strPath = exepath + "\\" + strPath;
            if (!Directory.Exists(exepath))
            {
                Directory.CreateDirectory(exepath);
            }

            FileStream sfs = new FileStream(strPath, FileMode.Create);
            BinaryWriter bw = new BinaryWriter(sfs);


            byte[] head_datas = new byte[32768];
            byte[] tube_datas = new byte[32768 * m_SubTube.Count];
            int index;

            for (index = 0; index < 32768; index++)
            {
                head_datas[index] = 0;
            }

            for (index = 0; index < 32768 * m_SubTube.Count; index++)
            {
                tube_datas[index] = 0;
            }

            long tube_total = 0;
            long[] ports = new long[m_SubTube.Count];

            // The total image length, header plus all blocks, which is stored in the header below.
            long tube_offset = 32768 + 32768 * m_SubTube.Count;

            for (int i = 0; i < this.m_SubTube.Count; i++)
            {
                ports[i] = 0;
                int port_num = m_SubTube[i].PortData.Count;
                int[] tube_num = new int[port_num];

                // Slot address = controller block start + (j2 * port count + k) * 4; with 8 ports
                // each row takes 32 bytes, so 896 rows fill 28672 bytes of the block.
                int tube_address = i * 32768;
                int maxtube = 0;

                for (int j = 0; j < port_num; j++)
                {
                    tube_num[j] = m_SubTube[i].PortData[j].TubePoint.Count;
                    if (maxtube < tube_num[j])
                    {
                        maxtube = tube_num[j];
                    }
                }
                int stop_flg = 0;
                int j2;
                for (j2 = 0; j2 != maxtube; j2++)
                {
                    if (stop_flg == 1) break;
                    for (int k = 0; k < port_num; k++)
                    {
                        // Rows from index 896 on are not written, so longer ports are cut off in
                        // the image while ports[i] counts only what was written.
                        if (j2 >= 896)
                        {
                            stop_flg = 1;
                            break;
                        }

                        if (j2 < tube_num[k])
                        {
                            Point pt = m_SubTube[i].PortData[k].TubePoint[j2];
                            int x = pt.X;
                            int y = pt.Y;
                            // Coordinates are cut to their low 16 bits, so values above 65535 do
                            // not survive.
                            tube_datas[tube_address] = (byte)(y >> 8);
                            tube_datas[tube_address + 1] = (byte)(y);
                            tube_datas[tube_address + 2] = (byte)(x >> 8);
                            tube_datas[tube_address + 3] = (byte)(x);
                            tube_total += 1;
                            ports[i] += 1;
                        }
                        tube_address += 4;
                    }
                }
            }
            // Header fields are big-endian: the controller count at 0x102, the number of tubes
            // written at 0x104 and the image length at 0x108.
            head_datas[0x102] = (byte)(m_SubTube.Count >> 8);
            head_datas[0x103] = (byte)(m_SubTube.Count);
            head_datas[0x104] = (byte)(tube_total >> 24);
            head_datas[0x105] = (byte)(tube_total >> 16);
            head_datas[0x106] = (byte)(tube_total >> 8);
            head_datas[0x107] = (byte)(tube_total);
            head_datas[0x108] = (byte)(tube_offset >> 24);
            head_datas[0x109] = (byte)(tube_offset >> 16);
            head_datas[0x10A] = (byte)(tube_offset >> 8);
            head_datas[0x10B] = (byte)(tube_offset);

            for (int i = 0; i < m_SubTube.Count; i++)
            {
                // One 16-byte record per controller at 0x1000 + 16 * i. Bytes 2 and 3 hold the
                // longest port's tube count and bytes 4 and 5 the tubes written for that
                // controller; the other written bytes are fixed constants. InputSetDataFromDxfFile
                // reads bytes 0 and 1 back as the port count.
                int offset = (0x1000 + 16 * i);
                head_datas[offset] = 0x00;
                head_datas[offset + 1] = 0x08;
                int max_num = 0;
                for (int j = 0; j < m_SubTube[i].PortData.Count; j++)
                {
                    if (max_num < m_SubTube[i].PortData[j].TubePoint.Count)
                    {
                        max_num = m_SubTube[i].PortData[j].TubePoint.Count;
                    }
                }
                head_datas[offset + 2] = (byte)(max_num >> 8);
                head_datas[offset + 3] = (byte)(max_num);
                head_datas[offset + 4] = (byte)(ports[i] >> 8);
                head_datas[offset + 5] = (byte)(ports[i]);
                head_datas[offset + 8] = 0x00;
                head_datas[offset + 9] = 0x00;

                head_datas[offset + 10] = 0x80;
                head_datas[offset + 11] = 0x00;
            }
            bw.Write(head_datas);
            bw.Write(tube_datas);
            bw.Close();
            sfs.Close();
            return true;
        }


        private string GetCurExepath()
        {
            // The program's base folder without a trailing separator, so the callers can append
            // "\\Ini".
            return AppDomain.CurrentDomain.BaseDirectory.TrimEnd('\\', '/');
        }
        /// <summary>
        /// Builds a container in filename: a 256-byte header, then the bytes of srcfile (the XML),
        /// then the binary image that SavetoBinFile has just written. The header records a
        /// three-letter tag, fixed constants, the XML length at 38, the image offset (256 + XML
        /// length) at 48 and the image length at 54, all big-endian. A 300-byte XML gives an offset
        /// of 556. Both source files are deleted afterwards.
        /// </summary>
        public int WriteSystemTubeDataToLwf(string srcfile, string filename)
        {
            SavetoBinFile();
            FileStream dfs = new FileStream(filename, FileMode.Create);
            FileStream sfs = new FileStream(srcfile, FileMode.Open);

            string exepath = GetCurExepath();

            exepath += "\\Ini\\L9Wiring_layOut.bin";
            if (!File.Exists(exepath))
            {
                return -1;
            }
            FileStream sfs2 = new FileStream(exepath, FileMode.Open);

            byte[] datas = new byte[sfs.Length];
            byte[] datas2 = new byte[sfs2.Length];
            sfs.Read(datas, 0, (int)sfs.Length);
            sfs2.Read(datas2, 0, (int)sfs2.Length);

            BinaryWriter bw = new BinaryWriter(dfs);
            byte[] databuff = new byte[256];
            int index;
            // The array is already zero from allocation, so header bytes that are never assigned
            // stay 0.
            for (index = 0; index < 100; index++)
            {
                databuff[index] = 0;
            }
            databuff[0] = (byte)'l';
            databuff[1] = (byte)'w';
            databuff[2] = (byte)'f';
            databuff[3] = 0;
            databuff[4] = 0x01;
            databuff[5] = 0x00;
            databuff[16] = 0x01;
            databuff[17] = 0x00;
            databuff[32] = 0x00;
            databuff[33] = 0x00;
            databuff[34] = 0x01;
            databuff[35] = 0x00;
            databuff[36] = 0x00;
            databuff[38] = (byte)(sfs.Length >> 24);
            databuff[39] = (byte)(sfs.Length >> 16);
            databuff[40] = (byte)(sfs.Length >> 8);
            databuff[41] = (byte)(sfs.Length);
            databuff[48] = (byte)((256 + sfs.Length) >> 24);
            databuff[49] = (byte)((256 + sfs.Length) >> 16);
            databuff[50] = (byte)((256 + sfs.Length) >> 8);
            databuff[51] = (byte)(256 + sfs.Length);
            databuff[54] = (byte)(sfs2.Length >> 24);
            databuff[55] = (byte)(sfs2.Length >> 16);
            databuff[56] = (byte)(sfs2.Length >> 8);
            databuff[57] = (byte)(sfs2.Length);
            bw.Write(databuff);
            bw.Write(datas);
            bw.Write(datas2);
            sfs.Close();
            sfs2.Close();
            dfs.Close();
            File.Delete(srcfile);
            File.Delete(exepath);
            return 0;
        }



        /// <summary>
        /// Sets the sizes used for imported data directly; CalcuSize is not called here, so the
        /// derived grid size is refreshed only by a later CalcuSize call.
        /// </summary>
        public void InputReadDataformDxfFileinit()
        {
            this.m_TubeSize = 5;
            this.m_TubeSpace = 10;
            this.mt_TubeDiameter = 10;
        }

        /// <summary>
        /// Rebuilds all controllers from a byte image in the layout SavetoBinFile writes. The
        /// controller count is read from bytes 258 and 259 (0x102), each controller's record from
        /// 0x1000 + 16 * i, and tube slots from 0x8000 + 0x8000 * i + 32 * k + 4 * j. That address
        /// assumes rows of 8 four-byte slots and a data area that starts right after the 32768-byte
        /// header. The grid size comes from a coordinate list at byte 512.
        /// </summary>
        public void InputSetDataFromDxfFile(byte[] data)
        {
            int num_controll = (data[258] << 8) | data[259];
            long tube_num = (data[260] << 24) | (data[261] << 16) | (data[262] << 8) | (data[263]);
            int[] port_all = new int[num_controll];
            int[] port_tube = new int[num_controll];
            int[] port_perport = new int[num_controll];
            Point tubesize = new Point();
            this.m_TubeSize = 10;
            this.m_TubeSpace = 10;

            // The list at 512 starts with a 16-bit entry count, and its pairs begin 4 bytes later.
            // The first value of each pair raises the Y extent and the second the X extent, and
            // dividing by 10 gives the grid dimensions in cells.
            int tube_num_array = (data[512] << 8) | data[513];
            for (int i = 0; i < tube_num_array; i++)
            {
                int _x = (data[512 + 4 + 4 * i] << 8) | data[512 + 4 + 4 * i + 1];
                int _y = (data[512 + 4 + 4 * i + 2] << 8) | data[512 + 4 + 4 * i + 3];

                if (tubesize.X < _y) tubesize.X = _y;
                if (tubesize.Y < _x) tubesize.Y = _x;
            }
            this.m_SystemTube.X = tubesize.X / 10;
            this.m_SystemTube.Y = tubesize.Y / 10;

            this.m_SubTube.Clear();
            for (int i = 0; i < num_controll; i++)
            {
                // Bytes 0 and 1 of each record give the port count and bytes 2 and 3 the number of
                // rows read for every port.
                port_all[i] = ((data[0x1000 + i * 16 + 0] << 8) | (data[0x1000 + i * 16 + 1]));
                port_tube[i] = ((data[0x1000 + i * 16 + 2] << 8) | (data[0x1000 + i * 16 + 3]));
                port_perport[i] = ((data[0x1000 + i * 16 + 4] << 8) | (data[0x1000 + i * 16 + 5]));
                CSubTubeData stu = new CSubTubeData();
                stu.PortData.Clear();

                for (int j = 0; j < port_all[i]; j++)
                {
                    CPortTubeData ptu = new CPortTubeData();
                    ptu.TubePoint.Clear();
                    ptu.TubeMode.Clear();

                    for (int k = 0; k < port_tube[i]; k++)
                    {
                        Point tube = new Point();
                        int mode = 0;
                        int _y = (data[0x8000 + 0x8000 * i + 32 * k + 0 + 4 * j + 0] << 8) | (data[0x8000 + 0x8000 * i + 32 * k + 0 + 4 * j + 1]);
                        int _x = (data[0x8000 + 0x8000 * i + 32 * k + 0 + 4 * j + 2] << 8) | (data[0x8000 + 0x8000 * i + 32 * k + 0 + 4 * j + 3]);
                        // An all-zero slot is an empty slot, so it adds no tube. Other slots
                        // become cells with (value - 5) / 10, and Y is flipped against the extent:
                        // with an extent of 2400 and a stored value of 100, Y = (2400 - 100 - 5) /
                        // 10 = 229.
                        if ((_x != 0) || (_y != 0))
                        {
                            tube.X = (_x - 5) / 10;
                            tube.Y = (tubesize.Y - _y - 5) / 10;
                            // Every imported port gets white tubes and green wires, whatever
                            // colours it had when saved.
                            ptu.TubeColor = Color.White.ToArgb();
                            ptu.WireColor = Color.Green.ToArgb();
                            ptu.TubePoint.Add(tube);
                            ptu.TubeMode.Add(mode);

                        }

                    }
                    stu.PortData.Add(ptu);
                }
                this.m_SubTube.Add(stu);
            }


        }

    }
}
