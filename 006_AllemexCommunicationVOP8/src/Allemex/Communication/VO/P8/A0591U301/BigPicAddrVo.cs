/*
 * Holds a single MsgPctLinks string, one entry of an InfVo's BigPicAddrGrp list.
 */
namespace Allemex.Communication.VO.P8.A0591U301
{
    public class BigPicAddrVo
    {
        private string msgPctLinks;
        public string MsgPctLinks
        {
            get { return msgPctLinks; }
            set { msgPctLinks = value; }
        }
    }
}
