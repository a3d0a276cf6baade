/*
 * Lists the drag, marquee and placement modes a mouse move can be in.
 */
namespace Led
{
    public enum MoveState
    {
        Idle,
        DragTube,
        DragSelect,
        MarqueeSelect,
        CtrlMarqueeSelect,
        MarqueeAdd,
        FastPlace,
        Insert,
        UnSupport,
        CpyAdd,
    }
}
