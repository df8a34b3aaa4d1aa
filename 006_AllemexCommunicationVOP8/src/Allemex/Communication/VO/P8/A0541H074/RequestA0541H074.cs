
/*
 * Request body naming an order by three record IDs that have the same names as those in
 * ResponseA0541H073, plus customer, employee and PDID fields.
 */
namespace Allemex.Communication.VO.P8.A0541H074
{
    public class RequestA0541H074 : Msg.RequestMsgBodyEntity
    {
        //위탁주문기록ID
        public string CstEntrstOrdrRcrdID { get; set; }
        //위탁분산주문기록ID
        public string CstEntrstDstrDlRcrdID { get; set; }
        //1차분산주문기록ID
        public string Lvl1HlfDstrOrdrRcrdID { get; set; }
        //고객명
        public string CstNm { get; set; }
        //고객ID
        public string CstID { get; set; }
        //직원ID성명
        public string EmpeIdLandNm { get; set; }
        //PDID
        public string PDID { get; set; }

        /// <summary>
        /// PDID starts as the string "0" rather than null, and a caller can overwrite it.
        /// </summary>
        public RequestA0541H074()
        {
            this.PDID = 0.ToString();
        }
    }
}
