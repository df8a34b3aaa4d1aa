/*
 * Holds one menu group entry as four string fields. Each field is tagged by CompPros with the
 * "Header" section and a matching pair of field codes. CtrGrpVo holds a list of these entries.
 */
using Allemex.Communication.Common.Attributes;

namespace Allemex.Communication.VO.P8.A0541ETA1
{
    /// <summary>
    /// Element type named by the JsonArray attribute on CtrGrpVo.CltCtrGrp.
    /// </summary>
    public class CltCtrGrpVo
    {
        /// <summary>
        /// 菜单分项组编号
        /// </summary>
        [CompPros("Header", "C1A04", "C1A04")]
        public string CtrGrpID { get; set; }

        /// <summary>
        /// 菜单分项组名称
        /// </summary>
        [CompPros("Header", "C1A05", "C1A05")]
        public string CtrGrpInfDsc { get; set; }

        /// <summary>
        /// 外部组件类型
        /// </summary>
        [CompPros("Header", "C1A02", "C1A02")]
        public string CMPTTP { get; set; }

        /// <summary>
        /// 客户窗口号
        /// </summary>
        [CompPros("Header", "C1A07", "C1A07")]
        public string AdClckNum { get; set; }

    }
}
