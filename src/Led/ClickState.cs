/*
 * Lists the kinds of click the code can tell apart, Ctrl variants included.
 */
namespace Led
{
    public enum ClickState
    {
        Idle,
        Blank,
        Tube,
        Select,
        CtrlBlank,
        CtrlTube,
        CtrlSelect,
        UnSupport,
        CpyAdd,
    }
}
