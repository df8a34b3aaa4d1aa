namespace Allemex.Communication.VO.P8.A0551PW03
{
    /// <summary>
    /// All three fields are strings, so the calendar flag and reference indicator arrive
    /// unvalidated and need checking before use.
    /// </summary>
    public class ResponseA0551PW03 : Msg.ResponseMsgBodyEntity
    {
        /// <summary>
        /// 标准日历标示 1-上海，2-纽约
        /// </summary>
        public string StdDdlnInd { get; set; }
        /// <summary>
        /// 外汇掉期标准交割日代码
        /// </summary>
        public string FxSwapStdDdlnCd { get; set; }
        /// <summary>
        /// 参考要素代码标示0-100
        /// </summary>
        public string RefOfrInd { get; set; }
    }
}
