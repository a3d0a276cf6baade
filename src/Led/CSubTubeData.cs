/*
 * Holds a list of port tube records and one rectangle that bounds them. AddPort(port) widens that
 * rectangle as ports arrive. Clear, SelectClear and SeleteTubeAt pass work to every port or to a
 * chosen port. Copy builds a new object from port copies, and ComTubeData reports whether two
 * objects differ.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ledt;
using System.Drawing;

namespace Led
{
    public class CSubTubeData
    {
        /// <summary>
        /// Union of the rectangles of ports added through AddPort(port); all zero after
        /// construction or Clear.
        /// </summary>
        public Rectangle MaxRect;
        public List<CPortTubeData> PortData;

        public CSubTubeData()
        {
            MaxRect.X = 0;
            MaxRect.Y = 0;
            MaxRect.Width= 0;
            MaxRect.Height = 0;
            PortData = new List<CPortTubeData>();
        }
        /// <summary>
        /// Clears each port's contents but leaves the ports in the list, so PortMax is unchanged.
        /// </summary>
        public int Clear()
        {
            for (int p = 0; p < PortData.Count(); p++)
            {
                PortData[p].Clear();
            }
            MaxRect.X = 0;
            MaxRect.Y = 0;
            MaxRect.Width = 0;
            MaxRect.Height = 0;
            return 0;
        }
        public CSubTubeData Copy()
        {
            CSubTubeData a = new CSubTubeData();
            a.MaxRect = new Rectangle(MaxRect.Left, MaxRect.Top, MaxRect.Width, MaxRect.Height);
            for (int p = 0; p < PortData.Count(); p++)
            {
                CPortTubeData b = PortData[p].Copy();
                a.PortData.Add(b);
            }
            return a;
        }
        public int PortMax()
        {
            return PortData.Count;
        }
        public int AddPort()
        {
            // Leaves MaxRect as it is.
            CPortTubeData a = new CPortTubeData();
            PortData.Add(a);
            return 0;
        }
        public int AddPort(CPortTubeData port)
        {
            PortData.Add(port);
            if (PortMax() == 1)
            {
                // The first port sets the bound directly, so the zero rectangle from construction
                // is not merged into it.
                MaxRect = port.MaxRect;
            }
            else
            {
                if (port.MaxRect.Right > MaxRect.Right)
                {
                    MaxRect.Width = MaxRect.Width + port.MaxRect.Right - MaxRect.Right;
                }
                if (port.MaxRect.X < MaxRect.X)
                {
                    // Right is read before X moves, which keeps the right edge fixed: X=5,
                    // Width=10 (Right 15) and a port at X=2 give Width=13, X=2.
                    MaxRect.Width = MaxRect.Right - port.MaxRect.X;
                    MaxRect.X = port.MaxRect.X;
                }
                if (port.MaxRect.Bottom > MaxRect.Bottom)
                {
                    MaxRect.Height = MaxRect.Height + port.MaxRect.Bottom - MaxRect.Bottom;
                }
                if (port.MaxRect.Y < MaxRect.Y)
                {
                    MaxRect.Height = MaxRect.Bottom - port.MaxRect.Y;
                    MaxRect.Y = port.MaxRect.Y;
                }
            }
            return 0;
        }
        public int SeleteTubeAt(int port, int index, int select)
        {
            // An out-of-range port index throws from the list indexer.
            PortData[port].SeleteTubeAt(index, select);
            return 0;
        }
        public int SelectClear()
        {
            for (int port = 0; port < PortData.Count(); port++)
            {
                PortData[port].SelectClear();
            }
            return 0;
        }
        /// <summary>
        /// Returns true when the port counts or any pair of ports differ, and false when they all
        /// match.
        /// </summary>
        public bool ComTubeData(CSubTubeData tubedata)
        {
            if (PortData.Count!=tubedata.PortData.Count)
            {
                return true;
            }
            for (int i = 0; i < PortData.Count; i++)
            {
                if (PortData[i].ComPortData(tubedata.PortData[i]))
                {
                    return true;
                }
            }
            return false;
        }
    }
}
