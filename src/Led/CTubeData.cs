/*
 * Plain value holder naming a lamp by controller, port and index within the port. The default
 * constructor zeroes all three, and Copy returns an independent instance.
 */
namespace Led
{
    /// <summary>
    /// 一个灯的位置：控制器、端口和端口内的序号。control 为 -1 时表示未连接的灯
    /// </summary>
    public class CTubeData
    {
        public int control;
        public int port;
        public int index;

        public CTubeData()
        {
            control = 0;
            port = 0;
            index = 0;
        }

        public CTubeData(int control, int port, int index)
        {
            this.control = control;
            this.port = port;
            this.index = index;
        }

        /// <summary>
        /// Assigning to the returned object leaves this one unchanged.
        /// </summary>
        public CTubeData Copy()
        {
            return new CTubeData(control, port, index);
        }
    }
}
