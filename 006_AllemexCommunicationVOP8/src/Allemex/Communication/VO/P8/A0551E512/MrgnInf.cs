/*
 * Holds one element of the list that PlgDtlInf exposes through its MrgnInf property. It has
 * twenty-three string properties, each backed by its own private field. Every accessor only reads
 * or writes its field, so there is no validation, trimming, parsing or shared state, and the
 * properties can be set in any order. Amounts, rates, codes, dates and times all stay as text. A
 * field reads back null until it is set, and afterwards reads back exactly what was last assigned,
 * an empty string included.
 */
using Allemex.Communication;

namespace Allemex.Communication.VO.P8.A0551E512
{
    /// <summary>
    /// 계좌거래_목록
    /// </summary>
    public class MrgnInf
    {
        
        /// <summary>
        /// This field starts as null, like every field in this class, because no constructor or
        /// initializer assigns it.
        /// </summary>
        private string  acFrzSN;
 
        /// <summary>
        /// 연계계좌일련번호
        /// </summary>
        public string AcFrzSN
        {
            get   
            {
                return this.acFrzSN;
            }
            set
            {
                this.acFrzSN = value;
            }
        }
        
        /// <summary>
        /// Identifier fields such as this one are opaque strings. Nothing here checks their format
        /// or length, so any value, including null, passes straight through.
        /// </summary>
        private string  accID;
 
        /// <summary>
        /// 계좌ID
        /// </summary>
        public string AccID
        {
            get   
            {
                return this.accID;
            }
            set
            {
                this.accID = value;
            }
        }
        
        /// <summary>
        /// CcyCd sits alongside MdlCnvrCcyCd, but the class neither relates the two nor checks that
        /// either holds a known code.
        /// </summary>
        private string  ccyCd;
 
        /// <summary>
        /// 통화코드
        /// </summary>
        public string CcyCd
        {
            get   
            {
                return this.ccyCd;
            }
            set
            {
                this.ccyCd = value;
            }
        }
        
        private string  mrgnCshExStCd;
 
        /// <summary>
        /// 증거금현금환전상태코드
        /// </summary>
        public string MrgnCshExStCd
        {
            get   
            {
                return this.mrgnCshExStCd;
            }
            set
            {
                this.mrgnCshExStCd = value;
            }
        }
        
        /// <summary>
        /// The balance is stored as a string, so a caller that needs arithmetic must parse it. For
        /// example, decimal.Parse("1000.50", CultureInfo.InvariantCulture) gives 1000.50m, while a
        /// culture that uses a comma as its decimal separator would read the same text differently
        /// or fail.
        /// </summary>
        private string  avlBal;
 
        /// <summary>
        /// 가용잔액
        /// </summary>
        public string AvlBal
        {
            get   
            {
                return this.avlBal;
            }
            set
            {
                this.avlBal = value;
            }
        }
        
        /// <summary>
        /// AcBa is kept independently of AvlBal, FrzAmt and FnMktFrzAmt. No property computes one
        /// from another, so any consistency among them depends on whoever fills the object.
        /// </summary>
        private string  acBa;
 
        /// <summary>
        /// 계좌잔액
        /// </summary>
        public string AcBa
        {
            get   
            {
                return this.acBa;
            }
            set
            {
                this.acBa = value;
            }
        }
        
        private string  depDepSeqNo;
 
        /// <summary>
        /// 예탁회원입출금순번
        /// </summary>
        public string DepDepSeqNo
        {
            get   
            {
                return this.depDepSeqNo;
            }
            set
            {
                this.depDepSeqNo = value;
            }
        }
        
        private string  fnMktFrzAmt;
 
        /// <summary>
        /// 해외시장동결액
        /// </summary>
        public string FnMktFrzAmt
        {
            get   
            {
                return this.fnMktFrzAmt;
            }
            set
            {
                this.fnMktFrzAmt = value;
            }
        }
        
        /// <summary>
        /// The rate is held as text and is never applied here; no amount in this class is converted
        /// with it.
        /// </summary>
        private string  cnrtExRt;
 
        /// <summary>
        /// 환산환율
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
        
        private string  accNm;
 
        /// <summary>
        /// 계좌명
        /// </summary>
        public string AccNm
        {
            get   
            {
                return this.accNm;
            }
            set
            {
                this.accNm = value;
            }
        }
        
        private string  mdlCnvrCcyCd;
 
        /// <summary>
        /// 모계통화코드
        /// </summary>
        public string MdlCnvrCcyCd
        {
            get   
            {
                return this.mdlCnvrCcyCd;
            }
            set
            {
                this.mdlCnvrCcyCd = value;
            }
        }
        
        /// <summary>
        /// FrzAmt and FnMktFrzAmt are separate strings that nothing sums or compares.
        /// </summary>
        private string  frzAmt;
 
        /// <summary>
        /// 동결금액
        /// </summary>
        public string FrzAmt
        {
            get   
            {
                return this.frzAmt;
            }
            set
            {
                this.frzAmt = value;
            }
        }
        
        /// <summary>
        /// TELTEVANInsNm and TELTEVANInsID are read and written independently, so setting one
        /// leaves the other unchanged.
        /// </summary>
        private string  teltevanInsNm;
 
        /// <summary>
        /// CCB보험사명
        /// </summary>
        public string TELTEVANInsNm
        {
            get   
            {
                return this.teltevanInsNm;
            }
            set
            {
                this.teltevanInsNm = value;
            }
        }
        
        private string  acCharCd;
 
        /// <summary>
        /// 계좌성격코드
        /// </summary>
        public string AcCharCd
        {
            get   
            {
                return this.acCharCd;
            }
            set
            {
                this.acCharCd = value;
            }
        }
        
        /// <summary>
        /// CltPlgSN also appears on PlgDtlInf. Nothing here links an entry to its parent by this
        /// value, so any match has to be checked by the caller.
        /// </summary>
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
        
        private string  teltevanInsID;
 
        /// <summary>
        /// CCB보험사ID
        /// </summary>
        public string TELTEVANInsID
        {
            get   
            {
                return this.teltevanInsID;
            }
            set
            {
                this.teltevanInsID = value;
            }
        }
        
        private string  depArID;
 
        /// <summary>
        /// 예탁자ID
        /// </summary>
        public string DepArID
        {
            get   
            {
                return this.depArID;
            }
            set
            {
                this.depArID = value;
            }
        }
        
        /// <summary>
        /// MdfDt and MdfTm are stored as separate unparsed strings. Combining them into a DateTime
        /// requires knowing their format, which this class does not define.
        /// </summary>
        private string  mdfDt;
 
        /// <summary>
        /// 수정일자
        /// </summary>
        public string MdfDt
        {
            get   
            {
                return this.mdfDt;
            }
            set
            {
                this.mdfDt = value;
            }
        }
        
        private string  mdfTm;
 
        /// <summary>
        /// 수정시각
        /// </summary>
        public string MdfTm
        {
            get   
            {
                return this.mdfTm;
            }
            set
            {
                this.mdfTm = value;
            }
        }
        
        private string  fxTnARID;
 
        /// <summary>
        /// 외환거래처ID
        /// </summary>
        public string FxTnARID
        {
            get   
            {
                return this.fxTnARID;
            }
            set
            {
                this.fxTnARID = value;
            }
        }
        
        /// <summary>
        /// The property name MULTITENANCYID differs in case from this field, but the getter and
        /// setter use only multiTenancyID.
        /// </summary>
        private string  multiTenancyID;
 
        /// <summary>
        /// MULTI_TENANCY_ID
        /// </summary>
        public string MULTITENANCYID
        {
            get   
            {
                return this.multiTenancyID;
            }
            set
            {
                this.multiTenancyID = value;
            }
        }
        
        private string  arMdSN;
 
        /// <summary>
        /// 연계매도일련번호
        /// </summary>
        public string ARMdSN
        {
            get   
            {
                return this.arMdSN;
            }
            set
            {
                this.arMdSN = value;
            }
        }
        
        /// <summary>
        /// This is the last of the backing fields. Like the others, it accepts any string without
        /// checks.
        /// </summary>
        private string  drwArASPDTpCd;
 
        /// <summary>
        /// 증권예탁계좌부서비스구분코드
        /// </summary>
        public string DrwArASPDTpCd
        {
            get   
            {
                return this.drwArASPDTpCd;
            }
            set
            {
                this.drwArASPDTpCd = value;
            }
        }


    }
}
