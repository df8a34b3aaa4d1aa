using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0591U301
{
    /// <summary>
    /// Request body for A0591U301, sent with the customer, region, remark and prompt flag; all
    /// fields are strings, so empty and null both reach the serializer as given.
    /// </summary>
    public class RequestA0591U301: RequestMsgBodyEntity
    {
        /// <summary>
        /// 共银团要素代码ElmtTpECD
        /// </summary>
        public string ElmtTpECD { get; set; }
        /// <summary>
        /// 询浆类型EnqrTp
        /// </summary>
        public string EnqrTp { get; set; }
        /// <summary>
        /// 客户标识CstID
        /// </summary>
        public string CstID { get; set; }
        /// <summary>
        /// 归属地区及分支机构描述BlngRgonGeoLoDsc
        /// </summary>
        public string BlngRgonGeoLoDsc { get; set; }
        /// <summary>
        /// 备注Rmrk
        /// </summary>
        public string Rmrk { get; set; }
        /// <summary>
        /// 集中式集中录入员工工号MPBSgnInsID
        /// </summary>
        public string MPBSgnInsID { get; set; }
        /// <summary>
        /// 提示标志PrmtInd
        /// </summary>
        public string PrmtInd { get; set; }

    }
}
