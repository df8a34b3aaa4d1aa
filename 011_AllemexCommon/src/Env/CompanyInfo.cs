/*
 * Holds a company's id and name as plain settable strings; Clone returns a new instance with both
 * values, so later sets on the copy leave the source unchanged.
 */
namespace Allemex.Common.Env
{
    public class CompanyInfo
    {
        private string _CompanyId;

        public string CompanyId
        {
            get { return _CompanyId; }
            set { _CompanyId = value; }
        }

        private string _CompanyNm;

        public string CompanyNm
        {
            get { return _CompanyNm; }
            set { _CompanyNm = value; }
        }


        public CompanyInfo Clone()
        {
            return new CompanyInfo { CompanyId = this.CompanyId, CompanyNm = this.CompanyNm };
        }
    }
}
