/*
 * Groups a set of detail values, all stored as strings, together with a list of MrgnInf entries,
 * so a single object carries both its own fields and the nested rows. All accessors only read or
 * write their backing fields. Nothing parses the amounts, the factor or the rate, and nothing ties
 * this CltPlgSN to the CltPlgSN values of the nested entries. The System.Collections.Generic
 * import is needed for the List type.
 */
using System.Collections.Generic;
using Allemex.Communication;

namespace Allemex.Communication.VO.P8.A0551E512
{
    /// <summary>
    /// 약정상세정보
    /// </summary>
    public class PlgDtlInf
    {
        
        private string  cltPlgSN;
 
        /// <summary>
        /// 고객약정일련번호
        /// </summary>
        public string CltPlgSN
        {
            get   
            {
                return this.cltPlgSN;
            }
            set
            {
                this.cltPlgSN = value;
            }
        }
        
        private string  cltCgyCd;
 
        /// <summary>
        /// 고객구분코드
        /// </summary>
        public string CltCgyCd
        {
            get   
            {
                return this.cltCgyCd;
            }
            set
            {
                this.cltCgyCd = value;
            }
        }
        
        /// <summary>
        /// AfCvQlfdFncPlgAmt and ActPyQlfdFncPlgAmt are separate strings, and no method here
        /// derives one from the other.
        /// </summary>
        private string  afCvQlfdFncPlgAmt;
 
        /// <summary>
        /// 약정인정금액
        /// </summary>
        public string AfCvQlfdFncPlgAmt
        {
            get   
            {
                return this.afCvQlfdFncPlgAmt;
            }
            set
            {
                this.afCvQlfdFncPlgAmt = value;
            }
        }
        
        private string  actPyQlfdFncPlgCcyCd;
 
        /// <summary>
        /// 통지약정인정통화코드
        /// </summary>
        public string ActPyQlfdFncPlgCcyCd
        {
            get   
            {
                return this.actPyQlfdFncPlgCcyCd;
            }
            set
            {
                this.actPyQlfdFncPlgCcyCd = value;
            }
        }
        
        private string  actPyQlfdFncPlgAmt;
 
        /// <summary>
        /// 통지약정인정금액
        /// </summary>
        public string ActPyQlfdFncPlgAmt
        {
            get   
            {
                return this.actPyQlfdFncPlgAmt;
            }
            set
            {
                this.actPyQlfdFncPlgAmt = value;
            }
        }
        
        /// <summary>
        /// The factor is kept as text. Applying it to either amount is left to callers, because no
        /// method in this class multiplies or converts anything.
        /// </summary>
        private string  dcnFctr;
 
        /// <summary>
        /// 할인계수
        /// </summary>
        public string DcnFctr
        {
            get   
            {
                return this.dcnFctr;
            }
            set
            {
                this.dcnFctr = value;
            }
        }
        
        /// <summary>
        /// This rate is independent of the CnrtExRt on each nested MrgnInf entry, and nothing
        /// copies values between them.
        /// </summary>
        private string  cnrtExRt;
 
        /// <summary>
        /// 환전환율
        /// </summary>
        public string CnrtExRt
        {
            get   
            {
                return this.cnrtExRt;
            }
            set
            {
                this.cnrtExRt = value;
            }
        }
        
        /// <summary>
        /// The list is null until a caller assigns one, so code that iterates MrgnInf must handle
        /// null. An empty list and null are distinct states that this class does not normalize.
        /// </summary>
        private List<MrgnInf> mrgnInf;
 
        /// <summary>
        /// 계좌거래_목록
        /// </summary>
        public List<MrgnInf> MrgnInf
        {
            get   
            {
                return this.mrgnInf;
            }
            // The setter stores the list reference itself, and the getter returns that same
            // reference. Items added or removed through the getter therefore change this object's
            // contents.
            set
            {
                this.mrgnInf = value;
            }
        }

    }
}
