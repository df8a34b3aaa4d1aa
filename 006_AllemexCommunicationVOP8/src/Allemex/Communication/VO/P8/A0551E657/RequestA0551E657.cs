/*
 * Defines the request body for A0551E657 as a flat set of 24 string fields, with no list or group.
 * The constructor registers every field with the base class through CreateField, passing its code,
 * a label, an empty third argument and a descriptor. It stores each result as the field's starting
 * value. Several codes, such as C019, C079 and C119, sit inside the C023 group rows in A0551E622
 * but are top-level fields here.
 */
using System;
using Allemex.Communication.Msg;


namespace Allemex.Communication.VO.P8.A0551E657
{
      /// <summary>
      /// Unlike RequestA0551E622, this class adds no group and passes no RequestValidator to any
      /// field.
      /// </summary>
      public class RequestA0551E657: RequestMsgBodyEntity 
      {
            //C005
            private String _cstID;
            //C100
            private String _frCltFxTnPDTpCd;
            //C006
            private String _fnMkTnTpCd;
            //C008
            private String _fnMkTnDrcCd;
            //C072
            private String _fnMktBsnTpCd;
            //C043
            private String _ccyPairEngShtNm;
            //C085
            private String _frCltFxTnDslCcy1AccNo;
            //C086
            private String _frCltFxTnDslCcy2AccNo;
            //C010
            private String _ccy1CshExStCd;
            //C011
            private String _ccy2CshExStCd;
            //C013
            private String _frCltFxTnCcy1DstlAmt;
            //C014
            private String _frCltFxTnCcy2DstlAmt;
            //C084
            private String _dstlTxnDdlnCd;
            //C119
            private String _dstlDlvDt;
            //C077
            private String _frCltFxTnCcy1AccNo;
            //C078
            private String _frCltFxTnCcy2AccNo;
            //C015
            private String _drwCshExStCd;
            //C016
            private String _depCshExStCd;
            //C017
            private String _fxBySlDrwAmt;
            //C018
            private String _fxBySlDepAmt;
            //C019
            private String _fxTnPpsCd;
            //C046
            private String _srcTxnID;
            //C039
            private String _dfltCcyCd;
            //C079
            private String _frCltFxTnDfltPnyAmt;

        #region Getter And Setter
        /// <summary>
        /// CstID
        /// </summary>
        public String CstID
        {
            // This setter and all the ones below store the string exactly as given. Nothing in
            // this class checks a value against the descriptor set in the constructor.
            get { return this._cstID; }
            set { this._cstID = value; }
        }
        /// <summary>
        /// FrCltFxTnPDTpCd
        /// </summary>
        public String FrCltFxTnPDTpCd
        {
            get { return this._frCltFxTnPDTpCd; }
            set { this._frCltFxTnPDTpCd = value; }
        }
        /// <summary>
        /// FnMkTnTpCd
        /// </summary>
        public String FnMkTnTpCd
        {
            get { return this._fnMkTnTpCd; }
            set { this._fnMkTnTpCd = value; }
        }
        /// <summary>
        /// FnMkTnDrcCd
        /// </summary>
        public String FnMkTnDrcCd
        {
            get { return this._fnMkTnDrcCd; }
            set { this._fnMkTnDrcCd = value; }
        }
        /// <summary>
        /// FnMktBsnTpCd
        /// </summary>
        public String FnMktBsnTpCd
        {
            get { return this._fnMktBsnTpCd; }
            set { this._fnMktBsnTpCd = value; }
        }
        /// <summary>
        /// CcyPairEngShtNm
        /// </summary>
        public String CcyPairEngShtNm
        {
            get { return this._ccyPairEngShtNm; }
            set { this._ccyPairEngShtNm = value; }
        }
        /// <summary>
        /// FrCltFxTnDslCcy1AccNo
        /// </summary>
        public String FrCltFxTnDslCcy1AccNo
        {
            get { return this._frCltFxTnDslCcy1AccNo; }
            set { this._frCltFxTnDslCcy1AccNo = value; }
        }
        /// <summary>
        /// FrCltFxTnDslCcy2AccNo
        /// </summary>
        public String FrCltFxTnDslCcy2AccNo
        {
            get { return this._frCltFxTnDslCcy2AccNo; }
            set { this._frCltFxTnDslCcy2AccNo = value; }
        }
        /// <summary>
        /// Ccy1CshExStCd
        /// </summary>
        public String Ccy1CshExStCd
        {
            get { return this._ccy1CshExStCd; }
            set { this._ccy1CshExStCd = value; }
        }
        /// <summary>
        /// Ccy2CshExStCd
        /// </summary>
        public String Ccy2CshExStCd
        {
            get { return this._ccy2CshExStCd; }
            set { this._ccy2CshExStCd = value; }
        }
        /// <summary>
        /// FrCltFxTnCcy1DstlAmt
        /// </summary>
        public String FrCltFxTnCcy1DstlAmt
        {
            get { return this._frCltFxTnCcy1DstlAmt; }
            set { this._frCltFxTnCcy1DstlAmt = value; }
        }
        /// <summary>
        /// FrCltFxTnCcy2DstlAmt
        /// </summary>
        public String FrCltFxTnCcy2DstlAmt
        {
            get { return this._frCltFxTnCcy2DstlAmt; }
            set { this._frCltFxTnCcy2DstlAmt = value; }
        }
        /// <summary>
        /// DstlTxnDdlnCd
        /// </summary>
        public String DstlTxnDdlnCd
        {
            get { return this._dstlTxnDdlnCd; }
            set { this._dstlTxnDdlnCd = value; }
        }
        /// <summary>
        /// DstlDlvDt
        /// </summary>
        public String DstlDlvDt
        {
            get { return this._dstlDlvDt; }
            set { this._dstlDlvDt = value; }
        }
        /// <summary>
        /// FrCltFxTnCcy1AccNo
        /// </summary>
        public String FrCltFxTnCcy1AccNo
        {
            get { return this._frCltFxTnCcy1AccNo; }
            set { this._frCltFxTnCcy1AccNo = value; }
        }
        /// <summary>
        /// FrCltFxTnCcy2AccNo
        /// </summary>
        public String FrCltFxTnCcy2AccNo
        {
            get { return this._frCltFxTnCcy2AccNo; }
            set { this._frCltFxTnCcy2AccNo = value; }
        }
        /// <summary>
        /// DrwCshExStCd
        /// </summary>
        public String DrwCshExStCd
        {
            get { return this._drwCshExStCd; }
            set { this._drwCshExStCd = value; }
        }
        /// <summary>
        /// DepCshExStCd
        /// </summary>
        public String DepCshExStCd
        {
            get { return this._depCshExStCd; }
            set { this._depCshExStCd = value; }
        }
        /// <summary>
        /// FxBySlDrwAmt
        /// </summary>
        public String FxBySlDrwAmt
        {
            get { return this._fxBySlDrwAmt; }
            set { this._fxBySlDrwAmt = value; }
        }
        /// <summary>
        /// FxBySlDepAmt
        /// </summary>
        public String FxBySlDepAmt
        {
            get { return this._fxBySlDepAmt; }
            set { this._fxBySlDepAmt = value; }
        }
        /// <summary>
        /// FxTnPpsCd
        /// </summary>
        public String FxTnPpsCd
        {
            get { return this._fxTnPpsCd; }
            set { this._fxTnPpsCd = value; }
        }
        /// <summary>
        /// SrcTxnID
        /// </summary>
        public String SrcTxnID
        {
            get { return this._srcTxnID; }
            set { this._srcTxnID = value; }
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
        /// FrCltFxTnDfltPnyAmt
        /// </summary>
        public String FrCltFxTnDfltPnyAmt
        {
            get { return this._frCltFxTnDfltPnyAmt; }
            set { this._frCltFxTnDfltPnyAmt = value; }
        }
        #endregion
        /// <summary>
        /// The CreateField calls follow field declaration order rather than code order. Keep both
        /// in step when adding a field, so that each private field still matches the code in its
        /// comment.
        /// </summary>
        public RequestA0551E657() {
            // C005 is the only field in this request typed Numeric. The amount fields below use
            // Decimal instead.
            this._cstID = base.CreateField("C005","고객ID","","Y_N_N_9-13_Numeric");
            this._frCltFxTnPDTpCd = base.CreateField("C100","당사환거래상품구분코드","","Y_N_N_1-1_Char");
            this._fnMkTnTpCd = base.CreateField("C006","외환시장거래유형코드","","Y_N_N_1-1_Char");
            this._fnMkTnDrcCd = base.CreateField("C008","외환시장거래방향코드","","Y_N_N_1-1_Char");
            this._fnMktBsnTpCd = base.CreateField("C072","외환시장거래업무유형코드","","Y_N_N_2-2_Char");
            this._ccyPairEngShtNm = base.CreateField("C043","통화쌍영문약명","","Y_N_N_5-7_Char");
            // The four account-number fields, C085, C086, C077 and C078, all share the descriptor
            // Y_N_N_17-17_Char.
            this._frCltFxTnDslCcy1AccNo = base.CreateField("C085","당사환거래매도통화1계좌번호","","Y_N_N_17-17_Char");
            this._frCltFxTnDslCcy2AccNo = base.CreateField("C086","당사환거래매도통화2계좌번호","","Y_N_N_17-17_Char");
            // C010 and C011 hold different fields here than in RequestA0551E622, so a code
            // identifies a field only within its own message class.
            this._ccy1CshExStCd = base.CreateField("C010","통화1현금교환상태코드","","Y_N_N_1-1_Char");
            this._ccy2CshExStCd = base.CreateField("C011","통화2현금교환상태코드","","Y_N_N_1-1_Char");
            // The five amount fields, C013, C014, C017, C018 and C079, all use
            // Y_N_N_17-23_Decimal. They are still held as strings like every other field, so no
            // arithmetic or rounding happens in this class.
            this._frCltFxTnCcy1DstlAmt = base.CreateField("C013","당사환거래통화1결제금액","","Y_N_N_17-23_Decimal");
            this._frCltFxTnCcy2DstlAmt = base.CreateField("C014","당사환거래통화2결제금액","","Y_N_N_17-23_Decimal");
            this._dstlTxnDdlnCd = base.CreateField("C084","결제거래마감코드","","Y_N_N_1-1_Char");
            // C119 is the only Date field here. It shares its code with the DstlDlvDt member of
            // FwdExnList.
            this._dstlDlvDt = base.CreateField("C119","결제인도일자","","Y_N_N_8-8_Date");
            this._frCltFxTnCcy1AccNo = base.CreateField("C077","당사환거래통화1계좌번호","","Y_N_N_17-17_Char");
            this._frCltFxTnCcy2AccNo = base.CreateField("C078","당사환거래통화2계좌번호","","Y_N_N_17-17_Char");
            this._drwCshExStCd = base.CreateField("C015","인출현금교환상태코드","","Y_N_N_1-1_Char");
            this._depCshExStCd = base.CreateField("C016","예치현금교환상태코드","","Y_N_N_1-1_Char");
            this._fxBySlDrwAmt = base.CreateField("C017","외환매매인출금액","","Y_N_N_17-23_Decimal");
            this._fxBySlDepAmt = base.CreateField("C018","외환매매예치금액","","Y_N_N_17-23_Decimal");
            // C019 and C079 are row members of group C023 in A0551E622, but here both are
            // top-level fields that sit alongside the others.
            this._fxTnPpsCd = base.CreateField("C019","외환거래목적코드","","Y_N_N_1-1_Char");
            this._srcTxnID = base.CreateField("C046","원천거래ID","","Y_N_N_12-12_Char");
            // C039 has the same code, label and descriptor as DfltCcyCd in RequestA0551E622.
            this._dfltCcyCd = base.CreateField("C039","기준통화코드","","Y_N_N_3-3_Char");
            this._frCltFxTnDfltPnyAmt = base.CreateField("C079","당사환거래기준통화환산금액","","Y_N_N_17-23_Decimal");
        }
      }
}
