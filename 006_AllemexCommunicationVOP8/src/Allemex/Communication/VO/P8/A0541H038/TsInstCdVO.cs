namespace Allemex.Communication.VO.P8.A0541H038
{
    /// <summary>기초자산
    ///</summary>
    public class TsInstCdVO
    {
        /// <summary>기초자산
        ///</summary>
        public string TsInstCd { get; set; }

        ///<summary>
        ///new A0541H038
        /// </summary>
        public TsInstCdVO()
        {

        }
    }
}
