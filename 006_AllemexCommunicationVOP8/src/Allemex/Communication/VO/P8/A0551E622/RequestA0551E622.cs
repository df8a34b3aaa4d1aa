/*
 * Builds the request body for A0551E622: ten single string fields plus a repeating list, C023,
 * whose rows are FwdExnList objects. The constructor asks the base class to create each field from
 * its code, a label and a descriptor. It then registers C023 with a validator, seeds the list with
 * one blank row and tells the base which member codes make up the group. The properties only read
 * and write the stored values, so callers fill the fields after construction.
 */
using System;
using System.Collections.Generic;
using Allemex.Communication.Msg;


namespace Allemex.Communication.VO.P8.A0551E622
{
      /// <summary>
      /// CreateField and AddGroup come from RequestMsgBodyEntity. All set-up happens in the
      /// constructor, so a new instance is ready to fill.
      /// </summary>
      public class RequestA0551E622: RequestMsgBodyEntity 
      {
            //C021
            private String _fxTnARID;
            //C124
            private String _sltvTmDt;
            //C039
            private String _dfltCcyCd;
            //C081
            private String _lastExnTxnDt;
            //C010
            private String _frCltFxTnCstSwpPtNum;
            //C011
            private String _frCltFxTnCstNrEndPrc;
            //C012
            private String _frCltFxTnExnRsn;
            //C022
            private String _fXPrcDetrModCd;
            //C002
            private String _eBnkgAplyRcrdID;
            //C044
            private String _eBnkSvArID;
            //C023
            private List<FwdExnList> _fwdExnList;

        #region Getter And Setter
        /// <summary>
        /// FxTnARID
        /// </summary>
        public String FxTnARID
        {
            get { return this._fxTnARID; }
            set { this._fxTnARID = value; }
        }
        /// <summary>
        /// SltvTmDt
        /// </summary>
        public String SltvTmDt
        {
            get { return this._sltvTmDt; }
            set { this._sltvTmDt = value; }
        }
        /// <summary>
        /// DfltCcyCd
        /// </summary>
        public String DfltCcyCd
        {
            get { return this._dfltCcyCd; }
            set { this._dfltCcyCd = value; }
        }
        /// <summary>
        /// LastExnTxnDt
        /// </summary>
        public String LastExnTxnDt
        {
            get { return this._lastExnTxnDt; }
            set { this._lastExnTxnDt = value; }
        }
        /// <summary>
        /// FrCltFxTnCstSwpPtNum
        /// </summary>
        public String FrCltFxTnCstSwpPtNum
        {
            get { return this._frCltFxTnCstSwpPtNum; }
            set { this._frCltFxTnCstSwpPtNum = value; }
        }
        /// <summary>
        /// FrCltFxTnCstNrEndPrc
        /// </summary>
        public String FrCltFxTnCstNrEndPrc
        {
            get { return this._frCltFxTnCstNrEndPrc; }
            set { this._frCltFxTnCstNrEndPrc = value; }
        }
        /// <summary>
        /// FrCltFxTnExnRsn
        /// </summary>
        public String FrCltFxTnExnRsn
        {
            get { return this._frCltFxTnExnRsn; }
            set { this._frCltFxTnExnRsn = value; }
        }
        /// <summary>
        /// FXPrcDetrModCd
        /// </summary>
        public String FXPrcDetrModCd
        {
            get { return this._fXPrcDetrModCd; }
            set { this._fXPrcDetrModCd = value; }
        }
        /// <summary>
        /// EBnkgAplyRcrdID
        /// </summary>
        public String EBnkgAplyRcrdID
        {
            get { return this._eBnkgAplyRcrdID; }
            set { this._eBnkgAplyRcrdID = value; }
        }
        /// <summary>
        /// EBnkSvArID
        /// </summary>
        public String EBnkSvArID
        {
            get { return this._eBnkSvArID; }
            set { this._eBnkSvArID = value; }
        }
        /// <summary>
        /// FwdExnList
        /// </summary>
        public List<FwdExnList> fwdExnList
        {
            get { return this._fwdExnList; }
            set { this._fwdExnList = value; }
        }
        #endregion
        /// <summary>
        /// Fields are created in declaration order, not code order. Each scalar field keeps
        /// whatever CreateField returns as its starting value until a setter replaces it.
        /// </summary>
        public RequestA0551E622() {
            this._fxTnARID = base.CreateField("C021","외환거래A/R ID","","Y_N_N_13-13_Char");
            this._sltvTmDt = base.CreateField("C124","상계시점일자","","Y_N_N_8-8_Date");
            this._dfltCcyCd = base.CreateField("C039","기준통화코드","","Y_N_N_3-3_Char");
            this._lastExnTxnDt = base.CreateField("C081","마지막교환거래일자","","Y_N_N_8-8_Date");
            this._frCltFxTnCstSwpPtNum = base.CreateField("C010","당사환거래고객상계율","","Y_N_N_13-13_Numeric");
            // C011 is the only Decimal field in this request and the only one with unequal bounds,
            // 11-16, unlike the equal pairs such as 13-13 around it.
            this._frCltFxTnCstNrEndPrc = base.CreateField("C011","당사환거래고객마감환율","","Y_N_N_11-16_Decimal");
            this._frCltFxTnExnRsn = base.CreateField("C012","당사환거래합의사유","","Y_N_N_1-1_Char");
            this._fXPrcDetrModCd = base.CreateField("C022","거래가격결정방식코드","","Y_N_N_1-1_Char");
            this._eBnkgAplyRcrdID = base.CreateField("C002","전자뱅킹신청기록ID","","Y_N_N_13-13_Char");
            this._eBnkSvArID = base.CreateField("C044","전자뱅킹서비스AR ID","","Y_N_N_13-13_Char");
            // This overload takes an empty FwdExnList, a tag string, the code, a label, a
            // descriptor and a RequestValidator bound to ValidateFwdExnList. The 0-30 in the
            // descriptor is the same range that the validator checks.
            this._fwdExnList = base.CreateField(new FwdExnList(),"RSP_EBNKSVREQ","C023","다통화상세내역","Y_N_N_0-30_0",new RequestValidator(this.ValidateFwdExnList));
            // Appends a row whose fields are all null, so a fresh request already holds this blank
            // entry. Callers can fill it, add more rows after it, or replace the whole list
            // through the setter.
            this._fwdExnList.Add(new FwdExnList());
            // Declares the members of C023 in the same order as the fields of FwdExnList, whose
            // comments carry the same codes.
            base.AddGroup("C023",new String[]{"C019","C079","C082","C120","C119"});
        }
            #region Validator
        /// <summary>
        /// Matches the RequestValidator signature. It takes the value and a type string from the
        /// caller, builds a new RangeHelper for 0 to 30 on every call and returns its Evaluate
        /// result unchanged. What counts as in range is decided inside RangeHelper.
        /// </summary>
        private Boolean ValidateFwdExnList(Object _value,String _type) {
            RangeHelper _range = new RangeHelper("0", "30");
            return _range.Evaluate(_value, _type);
        }
            #endregion
      }
}
