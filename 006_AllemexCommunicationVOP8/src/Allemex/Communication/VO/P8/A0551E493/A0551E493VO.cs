/*
 * Defines the request and response bodies for A0551E493 and the row types they carry.
 * RequestA0551E493 holds a list of Group493InVo rows, each with ten string values.
 * ResponseA0551E493 holds a list of Group493OutVo rows plus one PDCLCd string. No constructor
 * fills the lists, and no member links an input row to an output row, so any pairing between the
 * two lists is made outside these types.
 */
using System.Collections.Generic;
using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0551E493
{
    /// <summary>
    /// The list field starts null, so a caller building a request must assign a list before adding
    /// rows. Reading Group493InVo on a new instance gives null, not an empty list.
    /// </summary>
    public class RequestA0551E493 : RequestMsgBodyEntity
    {

        #region 필드 == 
        /**
* Group493InVo 컬렉션(배열) 필드 
* */
        private List<Group493InVo> Group493InVo_;

        #endregion

        #region 프로퍼티 ==

        /**
         * Group493InVo 컬렉션(배열) 필드 프로퍼티  
         * */
        public List<Group493InVo> Group493InVo
        {
            // The getter returns the stored list itself, so Add or Remove calls on the result
            // change this request's rows directly.
            get { return Group493InVo_; }
            // The setter keeps the caller's reference without copying it. Later changes to that
            // list show up here, and assigning null clears the rows.
            set { Group493InVo_ = value; }
        }

        #endregion

    }

    /// <summary>
    /// Both members default to null, as in the request. A response with no list and one with an
    /// empty list are different states, and a reader must check for both.
    /// </summary>
    public class ResponseA0551E493 : ResponseMsgBodyEntity
    {
        #region 필드 == 
        /**
* Group493OutVo 컬렉션(배열) 필드 
* */
        private List<Group493OutVo> Group493OutVo_;
        /**
         * PDCLCd 필드 
         * */
        private string PDCLCd_;

        #endregion

        #region 프로퍼티 ==

        /**
         * Group493OutVo 컬렉션(배열) 필드 프로퍼티  
         * */
        public List<Group493OutVo> Group493OutVo
        {
            get { return Group493OutVo_; }
            set { Group493OutVo_ = value; }
        }

        /**
         * PDCLCd 필드 프로퍼티  
         * */
        public string PDCLCd
        {
            // PDCLCd sits beside the row list rather than in each row, so it holds one value for
            // the whole response.
            get { return PDCLCd_; }
            set { PDCLCd_ = value; }
        }

        #endregion
    }

    /// <summary>
    /// All ten properties are plain strings with no conversion, and none is required. Values that
    /// look numeric or date-like keep whatever text format the caller supplies.
    /// </summary>
    public class Group493InVo
    {

        #region 필드 == 
        /**
* FnMktCstCLCd 필드 
* */
        private string FnMktCstCLCd_;
        /**
         * FnMkTnTpCd 필드 
         * */
        private string FnMkTnTpCd_;
        /**
         * CptlTxnExDat 필드 
         * */
        private string CptlTxnExDat_;
        /**
         * EntrstStDt 필드 
         * */
        private string EntrstStDt_;
        /**
         * BOPNmlPnAmt 필드 
         * */
        private string BOPNmlPnAmt_;
        /**
         * FnMkTnDrcCd 필드 
         * */
        private string FnMkTnDrcCd_;
        /**
         * DrwSdNmlPnpCcyCd 필드 
         * */
        private string DrwSdNmlPnpCcyCd_;
        /**
         * PySdNmlPnpCcyCd 필드 
         * */
        private string PySdNmlPnpCcyCd_;
        /**
         * CostTpCd 필드 
         * */
        private string CostTpCd_;
        /**
         * PdWtFeeDlvDt 필드 
         * */
        private string PdWtFeeDlvDt_;

        #endregion

        #region 프로퍼티 ==

        /**
         * FnMktCstCLCd 필드 프로퍼티  
         * */
        public string FnMktCstCLCd
        {
            get { return FnMktCstCLCd_; }
            set { FnMktCstCLCd_ = value; }
        }

        /**
         * FnMkTnTpCd 필드 프로퍼티  
         * */
        public string FnMkTnTpCd
        {
            get { return FnMkTnTpCd_; }
            set { FnMkTnTpCd_ = value; }
        }

        /**
         * CptlTxnExDat 필드 프로퍼티  
         * */
        public string CptlTxnExDat
        {
            get { return CptlTxnExDat_; }
            set { CptlTxnExDat_ = value; }
        }

        /**
         * EntrstStDt 필드 프로퍼티  
         * */
        public string EntrstStDt
        {
            get { return EntrstStDt_; }
            set { EntrstStDt_ = value; }
        }

        /**
         * BOPNmlPnAmt 필드 프로퍼티  
         * */
        public string BOPNmlPnAmt
        {
            get { return BOPNmlPnAmt_; }
            set { BOPNmlPnAmt_ = value; }
        }

        /**
         * FnMkTnDrcCd 필드 프로퍼티  
         * */
        public string FnMkTnDrcCd
        {
            get { return FnMkTnDrcCd_; }
            set { FnMkTnDrcCd_ = value; }
        }

        /**
         * DrwSdNmlPnpCcyCd 필드 프로퍼티  
         * */
        public string DrwSdNmlPnpCcyCd
        {
            get { return DrwSdNmlPnpCcyCd_; }
            set { DrwSdNmlPnpCcyCd_ = value; }
        }

        /**
         * PySdNmlPnpCcyCd 필드 프로퍼티  
         * */
        public string PySdNmlPnpCcyCd
        {
            get { return PySdNmlPnpCcyCd_; }
            set { PySdNmlPnpCcyCd_ = value; }
        }

        /**
         * CostTpCd 필드 프로퍼티  
         * */
        public string CostTpCd
        {
            get { return CostTpCd_; }
            set { CostTpCd_ = value; }
        }

        /**
         * PdWtFeeDlvDt 필드 프로퍼티  
         * */
        public string PdWtFeeDlvDt
        {
            get { return PdWtFeeDlvDt_; }
            set { PdWtFeeDlvDt_ = value; }
        }

        #endregion

    }

    /// <summary>
    /// Carries two string values per output row. The list that holds these rows may contain
    /// duplicate or null entries, since List imposes no rule against them.
    /// </summary>
    public class Group493OutVo
    {

        #region 필드 == 
        /**
* PDCstMtchIdxTpCd 필드 
* */
        private string PDCstMtchIdxTpCd_;
        /**
         * PDCstMtchRsltCd 필드 
         * */
        private string PDCstMtchRsltCd_;

        #endregion

        #region 프로퍼티 ==

        /**
         * PDCstMtchIdxTpCd 필드 프로퍼티  
         * */
        public string PDCstMtchIdxTpCd
        {
            get { return PDCstMtchIdxTpCd_; }
            set { PDCstMtchIdxTpCd_ = value; }
        }

        /**
         * PDCstMtchRsltCd 필드 프로퍼티  
         * */
        public string PDCstMtchRsltCd
        {
            get { return PDCstMtchRsltCd_; }
            set { PDCstMtchRsltCd_ = value; }
        }

        #endregion

    }
}
