/*
 * Carries the PDCstMtchIdxTpCd and PDCstMtchRsltCd codes as two plain string properties, each
 * reading back null until assigned. Nothing in this class limits either value to a set of known
 * codes.
 */
using Allemex.Communication;

namespace Allemex.Communication.VO.P8.A0551E512
{
    /// <summary>
    /// 투자원금자료대사
    /// </summary>
    public class PDCstMtch
    {
        
        private string  pdCstMtchIdxTpCd;
 
        /// <summary>
        /// 원금대사인덱스유형코드
        /// </summary>
        public string PDCstMtchIdxTpCd
        {
            get   
            {
                return this.pdCstMtchIdxTpCd;
            }
            set
            {
                this.pdCstMtchIdxTpCd = value;
            }
        }
        
        /// <summary>
        /// This field is stored independently of pdCstMtchIdxTpCd, so either one can be set without
        /// the other.
        /// </summary>
        private string  pdCstMtchRsltCd;
 
        /// <summary>
        /// 원금대사결과코드
        /// </summary>
        public string PDCstMtchRsltCd
        {
            get   
            {
                return this.pdCstMtchRsltCd;
            }
            set
            {
                this.pdCstMtchRsltCd = value;
            }
        }


    }
}
