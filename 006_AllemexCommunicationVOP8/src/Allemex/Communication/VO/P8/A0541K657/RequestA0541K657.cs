/*
 * Carries three string inputs for the A0541K657 request on top of RequestMsgBodyEntity; the
 * properties only store and return values, and the empty constructor leaves all three null until
 * set.
 */
namespace Allemex.Communication.VO.P8.A0541K657
{
    using Msg;

    public class RequestA0541K657 : RequestMsgBodyEntity
    {
        // 고객ID
        private string cstID;
        public string CstID
        {
            get { return cstID; }
            set { cstID = value; }
        }

        // 거래처ID
        private string trdrID;
        public string TrdrID
        {
            get { return trdrID; }
            set { trdrID = value; }
        }

        // 템플릿_구분
        private string tplTp;
        public string TplTp
        {
            get { return tplTp; }
            set { tplTp = value; }
        }
        public RequestA0541K657()
        {
        }
    }
}
