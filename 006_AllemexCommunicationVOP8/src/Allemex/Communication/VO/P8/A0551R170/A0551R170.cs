/*
 * Defines the request and response bodies of one message pair, plus the row type that the response
 * carries. RequestA0551R170 extends RequestMsgBodyEntity with twelve string fields that a caller
 * fills: codes, dates, one amount and two currency codes. ResponseA0551R170 extends
 * ResponseMsgBodyEntity and returns a PDCLCd code together with a list of FrcltIntRIPDCMtchRslt
 * rows. Each property is a direct get/set over its own field with no checks. Whatever string is
 * assigned, including null or empty, is what is read back.
 */
using System.Collections.Generic;
using Allemex.Communication.Msg;

/* <file path="Allemex.Communication/VO/P8/A0551R170/RequestA0551R170.cs"> */
namespace Allemex.Communication.VO.P8.A0551R170
{
	/// <summary>
	/// Declares no constructor or methods of its own; it only adds these twelve fields to what
	/// RequestMsgBodyEntity provides.
	/// </summary>
	public class RequestA0551R170 : RequestMsgBodyEntity
    {
        /// <summary>
        /// 외화대금결제매체코드
        /// </summary>
        private string fnMktCstCLCd;

        /// <summary>
        /// 외화대금결제매체유형코드
        /// </summary>
        private string fnMkTnTpCd;

        /// <summary>
        /// 예치시작일자
        /// </summary>
        private string entrstStDt;

        /// <summary>
        /// 자본거래시간일자
        /// </summary>
        private string cptlTxnExDat;

        /// <summary>
        /// 기초정상금액
        /// </summary>
        private string bOPNmlPnAmt;

        /// <summary>
        /// 외화대금결제매체거래방향코드
        /// </summary>
        private string fnMkTnDrcCd;

        /// <summary>
        /// 지급수취정상통화코드
        /// </summary>
        private string drwSdNmlPnpCcyCd;

        /// <summary>
        /// 지급수취정상통화코드
        /// </summary>
        private string pySdNmlPnpCcyCd;

        /// <summary>
        /// 비용유형코드
        /// </summary>
        private string costTpCd;

        /// <summary>
        /// PDC조회구분코드
        /// </summary>
        private string pDCLCd;

        /// <summary>
        /// 추심수수료지급일자
        /// </summary>
        private string pdWtFeePymDt;

        /// <summary>
        /// 예치마감일자
        /// </summary>
        private string entrstDt;

        public string FnMktCstCLCd
        {
            get { return this.fnMktCstCLCd; }
            set { this.fnMktCstCLCd = value; }
        }

        public string FnMkTnTpCd
        {
            get { return this.fnMkTnTpCd; }
            set { this.fnMkTnTpCd = value; }
        }

        public string EntrstStDt
        {
            get { return this.entrstStDt; }
            set { this.entrstStDt = value; }
        }

        public string CptlTxnExDat
        {
            get { return this.cptlTxnExDat; }
            set { this.cptlTxnExDat = value; }
        }

        /// <summary>
        /// The amount is stored as a string, so no rounding, sign or scale is applied here; a value
        /// such as "1000.50" comes back exactly as given.
        /// </summary>
        public string BOPNmlPnAmt
        {
            get { return this.bOPNmlPnAmt; }
            set { this.bOPNmlPnAmt = value; }
        }

        public string FnMkTnDrcCd
        {
            get { return this.fnMkTnDrcCd; }
            set { this.fnMkTnDrcCd = value; }
        }

        /// <summary>
        /// This and PySdNmlPnpCcyCd below are two independent fields, so setting one never changes
        /// the other.
        /// </summary>
        public string DrwSdNmlPnpCcyCd
        {
            get { return this.drwSdNmlPnpCcyCd; }
            set { this.drwSdNmlPnpCcyCd = value; }
        }

        public string PySdNmlPnpCcyCd
        {
            get { return this.pySdNmlPnpCcyCd; }
            set { this.pySdNmlPnpCcyCd = value; }
        }

        public string CostTpCd
        {
            get { return this.costTpCd; }
            set { this.costTpCd = value; }
        }

        /// <summary>
        /// ResponseA0551R170 also has a PDCLCd property, but each object holds its own value and
        /// neither class copies it into the other.
        /// </summary>
        public string PDCLCd
        {
            get { return this.pDCLCd; }
            set { this.pDCLCd = value; }
        }

        public string PdWtFeePymDt
        {
            get { return this.pdWtFeePymDt; }
            set { this.pdWtFeePymDt = value; }
        }

        /// <summary>
        /// EntrstDt and EntrstStDt are stored separately, with no check that one is on or after the
        /// other.
        /// </summary>
        public string EntrstDt
        {
            get { return this.entrstDt; }
            set { this.entrstDt = value; }
        }
    }
}
/* </file> */
/* <file path="Allemex.Communication/VO/P8/A0551R170/ResponseA0551R170.cs"> */
namespace Allemex.Communication.VO.P8.A0551R170
{
    /// <summary>
    /// Like the request, this class adds only fields to its base type, here a result list and one
    /// code.
    /// </summary>
    public class ResponseA0551R170 : ResponseMsgBodyEntity
    {
        /// <summary>
        /// The list reference is null until a caller assigns one, so readers must treat null and an
        /// empty list as separate states.
        /// </summary>
        private List<FrcltIntRIPDCMtchRslt> frcltIntRIPDCMtchRsltVo;

        /**
	     * PDC조회구분코드
	     */
        private string pDCLCd;

        public List<FrcltIntRIPDCMtchRslt> FrcltIntRIPDCMtchRsltVo
        {
            get { return this.frcltIntRIPDCMtchRsltVo; }
            // The setter stores the given list reference itself. Later changes made through that
            // same list object are therefore visible through this property.
            set { this.frcltIntRIPDCMtchRsltVo = value; }
        }

        public string PDCLCd
        {
            get { return this.pDCLCd; }
            set { this.pDCLCd = value; }
        }
    }
}
/* </file> */
/* <file path="Allemex.Communication/VO/P8/A0551R170/FrcltIntRIPDCMtchRslt.cs"> */
namespace Allemex.Communication.VO.P8.A0551R170
{
    /// <summary>
    /// One row of ResponseA0551R170's list, holding five independent string fields. A new row has
    /// all five fields null.
    /// </summary>
    public class FrcltIntRIPDCMtchRslt
    {

        /// <summary>
        ///	PDC식별결과구분코드
        /// </summary>
        private string pDCstMtchIdxTpCd;

        /// <summary>
        ///	PDC식별결과코드
        /// </summary>
        private string pDCstMtchRsltCd;

        /// <summary>
        ///	외화대금결제금융상품ID
        /// </summary>
        private string fnMktInsnID;

        /// <summary>
        ///	외화대금결제금융상품유형코드
        /// </summary>
        private string fnMktInsnTpCd;

        /// <summary>
        ///	다중테넌시ID
        /// </summary>
        private string mULTITENANCYID;
        
        public string PDCstMtchIdxTpCd
        {
            get { return this.pDCstMtchIdxTpCd; }
            set { this.pDCstMtchIdxTpCd = value; }
        }

        public string PDCstMtchRsltCd
        {
            get { return this.pDCstMtchRsltCd; }
            set { this.pDCstMtchRsltCd = value; }
        }

        public string FnMktInsnID
        {
            get { return this.fnMktInsnID; }
            set { this.fnMktInsnID = value; }
        }

        public string FnMktInsnTpCd
        {
            get { return this.fnMktInsnTpCd; }
            set { this.fnMktInsnTpCd = value; }
        }

        /// <summary>
        /// Returns exactly the string last assigned, or null if nothing was assigned.
        /// </summary>
        public string MULTITENANCYID
        {
            get { return this.mULTITENANCYID; }
            set { this.mULTITENANCYID = value; }
        }    

    }
}
/* </file> */
