/*
 * Holds the request and response bodies for message A0541K185 as plain string-valued properties,
 * with no parsing, validation or conversion. The request derives from RequestMsgBodyEntity and
 * carries identifiers, several start/end pairs of date-like strings, and a list of
 * FnMktBsnAnlTpCdGROUP items that each wrap one code. The response derives from
 * ResponseMsgBodyEntity and carries a file route name and an attachment file name. Callers fill
 * the request through its setters and read the response through its getters. Nothing in these
 * classes enforces an order of calls, a range or a format.
 */
using System;
using System.Collections.Generic;
using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0541K185
{
    /// <summary>
    /// 국제선화물운송계약거래명세서조회
    /// </summary>
    public class RequestA0541K185 : RequestMsgBodyEntity
    {
        /// <summary>
        /// None of the request fields has an initializer, so each reads as null until it is set.
        /// The group item below differs, because its code starts as an empty string.
        /// </summary>
        private string txnRcrdID;											//거래내역ID
        private string txnGrpID;											//거래그룹ID
        private string sfRnFnMkTnARID;										//적화완료공항ID
        /// <summary>
        /// The field's casing differs from its property FnMktBsnAnlTpCdGROUP. The property stores
        /// and returns this list reference directly, so later changes to the caller's list are seen
        /// here, and a null list stays null.
        /// </summary>
        private List<FnMktBsnAnlTpCdGROUP> FnMktBsnATCdGROUP;				//항로사업분석구분코드그룹
        /// <summary>
        /// Start and end values are stored as raw strings in pairs. This class does not parse them
        /// or check that the start comes before the end, so any format rule depends on whoever sets
        /// them.
        /// </summary>
        private string txnDtStrt;											//거래일자
        private string txnDtEnd;											//거래일자
        private string strtValDt;											//유효일시
        private string endValDt;											//유효일시
        private string strtExDat;											//유효일시
        private string endExDat;											//유효일시
        private string cntprID;												//계약상대방ID
        private string pySdIntCcyCd;										//계산편의통화코드
        private string arBkStdgBokInd;										//항공BLR표시여부
        private string cntprARIDInf;										//계약상대방항공사ID정보
        private string bondVrtyID;											//발행인ID
        private string cstNm;												//거래처명
        /// <summary>
        /// This is an indicator value kept as a free string, so the class accepts any text and not
        /// just a fixed yes/no set.
        /// </summary>
        private string hbBnkTxnInd;											//HB은행거래여부	


        /// <summary>
        /// 거래내역ID
        /// </summary>
        public string TxnRcrdID
        {
            set { txnRcrdID = value; }
            get { return txnRcrdID; }
        }

        /// <summary>
        /// 거래그룹ID
        /// </summary>
        public string TxnGrpID
        {
            set { txnGrpID = value; }
            get { return txnGrpID; }
        }

        /// <summary>
        /// 적화완료공항ID
        /// </summary>
        public string SfRnFnMkTnARID
        {
            set { sfRnFnMkTnARID = value; }
            get { return sfRnFnMkTnARID; }
        }
            
        /// <summary>
        /// 항로사업분석구분코드그룹
        /// </summary>
        public List<FnMktBsnAnlTpCdGROUP> FnMktBsnAnlTpCdGROUP
        {
            // Assigning the property replaces the whole list reference rather than merging items
            // into an existing list.
            set { FnMktBsnATCdGROUP = value; }
            get { return FnMktBsnATCdGROUP; }
        }

        /// <summary>
        /// 거래일자
        /// </summary>
        public string TxnDtStrt
        {
            set { txnDtStrt = value; }
            get { return txnDtStrt; }
        }


        /// <summary>
        /// 거래일자
        /// </summary>
        public string TxnDtEnd
        {
            set { txnDtEnd = value; }
            get { return txnDtEnd; }
        }

        /// <summary>
        /// 유효일시
        /// </summary>
        public string StrtValDt
        {
            set { strtValDt = value; }
            get { return strtValDt; }
        }

        /// <summary>
        /// 유효일시
        /// </summary>
        public string EndValDt
        {
            set { endValDt = value; }
            get { return endValDt; }
        }

        /// <summary>
        /// 유효일시
        /// </summary>
        public string StrtExDat
        {
            set { strtExDat = value; }
            get { return strtExDat; }
        }

        /// <summary>
        /// 유효일시
        /// </summary>
        public string EndExDat
        {
            set { endExDat = value; }
            get { return endExDat; }
        }

        /// <summary>
        /// 계약상대방ID
        /// </summary>
        public string CntprID
        {
            set { cntprID = value; }
            get { return cntprID; }
        }

        /// <summary>
        /// 계산편의통화코드
        /// </summary>
        public string PySdIntCcyCd
        {
            set { pySdIntCcyCd = value; }
            get { return pySdIntCcyCd; }
        }

        /// <summary>
        /// 항공BLR표시여부
        /// </summary>
        public string ARBkStdgBokInd
        {
            set { arBkStdgBokInd = value; }
            get { return arBkStdgBokInd; }
        }

        /// <summary>
        /// 계약상대방항공사ID정보
        /// </summary>
        public string CntprARIDInf
        {
            set { cntprARIDInf = value; }
            get { return cntprARIDInf; }
        }

        /// <summary>
        /// 발행인ID
        /// </summary>
        public string BondVrtyID
        {
            set { bondVrtyID = value; }
            get { return bondVrtyID; }
        }

        /// <summary>
        /// 거래처명
        /// </summary>
        public string CstNm
        {
            set { cstNm = value; }
            get { return cstNm; }
        }

        /// <summary>
        /// HB은행거래여부	
        /// </summary>
        public string HBBnkTxnInd
        {
            set { hbBnkTxnInd = value; }
            get { return hbBnkTxnInd; }
        } 

    }

    /// <summary>
    /// 항로사업분석구분코드그룹
    /// </summary>
    public class FnMktBsnAnlTpCdGROUP
    {
       
        /// <summary>
        /// The code starts as an empty string rather than null, so an item built without setting
        /// the code still yields "" when read.
        /// </summary>
        private String fnMktBsnAnlTpCd	   = "";				//항로사업분석구분코드
        


        /// <summary>
        /// 항로사업분석구분코드
        /// </summary>
        public string FnMktBsnAnlTpCd
        {
            set { fnMktBsnAnlTpCd = value; }
            get { return fnMktBsnAnlTpCd; }
        }
   
    }



    /// <summary>
    /// 투자관리전혜성과내역별성과통계조회 response
    /// </summary>
    public class ResponseA0541K185 : ResponseMsgBodyEntity
    {
        /// <summary>
        /// Both response values stay null until they are assigned, so readers should handle null as
        /// well as empty.
        /// </summary>
        private string fileRteNm;									// 파일경로명
        private string atchFileNm;									// 첨부파일명


        /// <summary>
        /// 파일경로명
        /// </summary>
        public string FileRteNm
        {
            set { fileRteNm = value; }
            get { return fileRteNm; }
        }

        /// <summary>
        /// 첨부파일명
        /// </summary>
        public string AtchFileNm
        {
            set { atchFileNm = value; }
            get { return atchFileNm; }
        }

    }
}
