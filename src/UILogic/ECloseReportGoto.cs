/*
 * Three targets numbered 1 to 3, so zero names no member.
 */
namespace UILogic
{
    public enum ECloseReportGoto
    {
        Mail = 1,
        Chat,
        PracticeRecord
    }
}
