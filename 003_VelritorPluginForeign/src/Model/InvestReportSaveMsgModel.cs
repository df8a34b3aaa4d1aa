/*
 * Carries four string values with no logic: FileRteNm, PROCSTATUS, RmrkDsc and IntlgIvsCnsltRptID.
 */
namespace Velritor.Plugin.Foreign.Model
{
    public class InvestReportSaveMsgModel
    {
        public string FileRteNm { get; set; }
        public string PROCSTATUS { get; set; }

        public string RmrkDsc { get; set; }

        /// <summary>
        /// 智能投资顾问报告单ID
        /// </summary>
        public string IntlgIvsCnsltRptID { get; set; }
    }
}
