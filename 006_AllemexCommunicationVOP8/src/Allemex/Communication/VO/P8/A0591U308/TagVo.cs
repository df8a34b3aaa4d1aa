/*
 * Pairs an InfKeyWrd string with a StrtgVldInd string for an InfVo's TagGrp list; both are
 * unchecked and null until set.
 */
namespace Allemex.Communication.VO.P8.A0591U308
{
    public class TagVo
    {
        private string infKeyWrd;
        private string strtgVldInd;
        public string InfKeyWrd
        {
            get { return infKeyWrd; }
            set { infKeyWrd = value; }
        }
        public string StrtgVldInd
        {
            get { return strtgVldInd; }
            set { strtgVldInd = value; }
        }
    }
}
