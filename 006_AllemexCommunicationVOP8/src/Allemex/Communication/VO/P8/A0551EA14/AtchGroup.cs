namespace Allemex.Communication.VO.P8.A0551EA14
{
    /// <summary>
    /// 첨부파일 list
    /// </summary> 
    public class AtchGroup
    {

        /// <summary>
        /// 첨부파일명
        /// </summary> 
        public string AtchFileNm { get; set; }


        /// <summary>
        /// 파일경로명
        /// </summary> 
        public string FileRteNm { get; set; }


    }
}
