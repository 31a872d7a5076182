/*
 * Two report kinds numbered 1 and 2, so zero names no member.
 */
namespace UILogic
{
    public enum EReportType
    {
        ReportRecord = 1,  //战报记录
        PracticeRecord, //演习记录
    }
}
