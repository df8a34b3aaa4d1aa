namespace Allemex.Common.Cache.Model
{
    /// <summary>
    /// 통화목록
    /// </summary>
    public class CcycdInfo
    {
        #region [[ Property Values ]]
        public string CcyCd { get; set; }
        /// <summary>
        /// 한글 통화 명.
        /// </summary>
        public string CcyCnDesc { get; set; }
        /// <summary>
        /// 영문 통화 명.
        /// </summary>
        public string CcyEnDesc { get; set; }
        /// <summary>
        /// FloatNum and FloatType are stored as received; nothing here validates the digit count or
        /// the type code.
        /// </summary>
        public int FloatNum { get; set; }
        public string FloatType { get; set; }
        #endregion
    }
}
