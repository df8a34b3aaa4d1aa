/*
 * Response message body holding fifteen string values and one list of GRDFILE entries, each
 * exposed through a property that reads or writes a single private field. No property checks or
 * converts its value. Every scalar is kept as a string, so readers of values such as EfDt, Yrs or
 * TxnQotMaxVal must convert them themselves. Each field starts as null and stays null until it is
 * set, and that includes the list.
 */
using Allemex.Communication.Msg;
using System.Collections.Generic;

namespace Allemex.Communication.VO.P8.A0551R414
{
    /// <summary>
    /// 온라인예약외환거래상세조회응답
    /// </summary>
    public class ResponseA0551R414 : ResponseMsgBodyEntity
    {

        /// <summary>
        /// 바스켓ID
        /// </summary>
        private string baplID;
        /// <summary>
        /// 실행일자
        /// </summary>
        private string efDt;
        /// <summary>
        /// 직원ID
        /// </summary>
        private string empID;
        /// <summary>
        /// 담당자명
        /// </summary>
        private string rspbPsnNm;
        /// <summary>
        /// 처리기관ID
        /// </summary>
        private string hdlInsID;
        /// <summary>
        /// 처리기관명
        /// </summary>
        private string hdlInstNm;
        /// <summary>
        /// 승인자ID
        /// </summary>
        private string aprvPsnID;
        /// <summary>
        /// 승인자명
        /// </summary>
        private string aprvPsnNm;
        /// <summary>
        /// 개인법인구분코드
        /// </summary>
        private string custID;
        /// <summary>
        /// 고객명
        /// </summary>
        private string custNm;
        /// <summary>
        /// 외국환고객종류코드
        /// </summary>
        private string fnMktCstCLCd;
        /// <summary>
        /// 거래년수
        /// </summary>
        private string yrs;
        /// <summary>
        /// 환결제통화명
        /// </summary>
        private string exgSetlCcyNm;
        /// <summary>
        /// 거래건별한도금액
        /// </summary>
        private string txnQotMaxVal;
        /// <summary>
        /// 코멘트내용
        /// </summary>
        private string cmntDsc;
        /// <summary>
        /// 그룹
        /// </summary>
        private List<GRDFILE> aCTBKGRDFILE; 

        /// <summary>
        /// Stored and returned as-is; nothing here compares it with the value sent in the request.
        /// </summary>
        public string BaplID
        {
            get
            {
                return baplID;
            }

            set
            {
                baplID = value;
            }
        }

        /// <summary>
        /// Kept as a string; no date parsing or format check happens on get or set.
        /// </summary>
        public string EfDt
        {
            get
            {
                return efDt;
            }

            set
            {
                efDt = value;
            }
        }

        /// <summary>
        /// EmpID and RspbPsnNm are independent fields, so setting one does not update the other.
        /// </summary>
        public string EmpID
        {
            get
            {
                return empID;
            }

            set
            {
                empID = value;
            }
        }

        public string RspbPsnNm
        {
            get
            {
                return rspbPsnNm;
            }

            set
            {
                rspbPsnNm = value;
            }
        }

        /// <summary>
        /// Backed by hdlInsID, which is a separate field from hdlInstNm behind HdlInstNm.
        /// </summary>
        public string HdlInsID
        {
            get
            {
                return hdlInsID;
            }

            set
            {
                hdlInsID = value;
            }
        }

        public string HdlInstNm
        {
            get
            {
                return hdlInstNm;
            }

            set
            {
                hdlInstNm = value;
            }
        }

        /// <summary>
        /// AprvPsnID and AprvPsnNm are set separately, so either may be null while the other holds
        /// a value.
        /// </summary>
        public string AprvPsnID
        {
            get
            {
                return aprvPsnID;
            }

            set
            {
                aprvPsnID = value;
            }
        }

        public string AprvPsnNm
        {
            get
            {
                return aprvPsnNm;
            }

            set
            {
                aprvPsnNm = value;
            }
        }

        /// <summary>
        /// Reads and writes custID; CstNm below uses the distinct field custNm.
        /// </summary>
        public string CstID
        {
            get
            {
                return custID;
            }

            set
            {
                custID = value;
            }
        }

        public string CstNm
        {
            get
            {
                return custNm;
            }

            set
            {
                custNm = value;
            }
        }

        public string FnMktCstCLCd
        {
            get
            {
                return fnMktCstCLCd;
            }

            set
            {
                fnMktCstCLCd = value;
            }
        }

        /// <summary>
        /// Yrs is text, so a caller that needs a number must parse it and handle null or
        /// non-numeric input itself.
        /// </summary>
        public string Yrs
        {
            get
            {
                return yrs;
            }

            set
            {
                yrs = value;
            }
        }

        public string ExgSetlCcyNm
        {
            get
            {
                return exgSetlCcyNm;
            }

            set
            {
                exgSetlCcyNm = value;
            }
        }

        /// <summary>
        /// Stored as text with no numeric conversion, so values should only be compared after
        /// parsing.
        /// </summary>
        public string TxnQotMaxVal
        {
            get
            {
                return txnQotMaxVal;
            }

            set
            {
                txnQotMaxVal = value;
            }
        }

        public string CmntDsc
        {
            get
            {
                return cmntDsc;
            }

            set
            {
                cmntDsc = value;
            }
        }

        /// <summary>
        /// The setter keeps the caller's List reference rather than a copy, so later changes to
        /// that list, made through either side, show up here. The getter returns null until a list
        /// is assigned, so callers should check before iterating.
        /// </summary>
        public List<GRDFILE> ACTBKGRDFILE
        {
            get
            {
                return aCTBKGRDFILE;
            }

            // Assigning null removes the list; no empty list is substituted.
            set
            {
                aCTBKGRDFILE = value;
            }
        }
    }
}
