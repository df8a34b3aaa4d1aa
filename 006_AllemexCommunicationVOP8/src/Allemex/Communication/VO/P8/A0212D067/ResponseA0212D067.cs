/*
 * Holds the response body for message A0212D067 as a plain data holder that inherits from
 * ResponseMsgBodyEntity. It carries string properties for one contract plus three lists: detail,
 * mortgage and guarantee groups. CtrDtlGrp, declared below, holds three more lists of plan groups,
 * so the data forms a two-level tree. Every property is a bare wrapper over a private field with
 * no parsing or checks, so each value is kept exactly as assigned and starts as null until
 * something sets it.
 */
using System.Collections.Generic;
using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0212D067
{
    /// <summary>
    /// Response body entity：A0212D067。
    /// </summary>
    public class ResponseA0212D067 : ResponseMsgBodyEntity
    {
        /// <summary>
        /// The property is spelled CstID while its paramCode tag reads CstId; the two differ only
        /// in letter case, which matters to any code that matches property names against tag
        /// values.
        /// </summary>
        string _cstId;
        /// <summary>
        /// 客户编号(出参)<paramCode>CstId</paramCode>
        /// </summary>
        public string CstID
        {
            set { _cstId = value; }
            get { return _cstId; }
        }

        string _cstNm;
        /// <summary>
        /// 客户名称(出参)<paramCode>CstNm</paramCode>
        /// </summary>
        public string CstNm
        {
            set { _cstNm = value; }
            get { return _cstNm; }
        }

        /// <summary>
        /// Amounts such as this one and CtrBal are strings, so no numeric format, sign or decimal
        /// scale is enforced here; a caller that compares or sums them must parse them first and
        /// handle a null or empty value.
        /// </summary>
        string _ctrAmt;
        /// <summary>
        /// 合同金额(出参)<paramCode>CtrAmt</paramCode>
        /// </summary>
        public string CtrAmt
        {
            set { _ctrAmt = value; }
            get { return _ctrAmt; }
        }

        string _ctrBal;
        /// <summary>
        /// 合同余额(出参)<paramCode>CtrBal</paramCode>
        /// </summary>
        public string CtrBal
        {
            set { _ctrBal = value; }
            get { return _ctrBal; }
        }

        string _ccyCd;
        /// <summary>
        /// 币种(出参)<paramCode>CcyCd</paramCode>
        /// </summary>
        public string CcyCd
        {
            set { _ccyCd = value; }
            get { return _ccyCd; }
        }

        /// <summary>
        /// Start and expiry dates are also plain strings with no format checked, so any ordering or
        /// range test between them is up to the caller after parsing.
        /// </summary>
        string _ctrcSrtDt;
        /// <summary>
        /// 合同起始日期(出参)<paramCode>CtrcSrtDt</paramCode>
        /// </summary>
        public string CtrcSrtDt
        {
            set { _ctrcSrtDt = value; }
            get { return _ctrcSrtDt; }
        }

        string _ctrExpDtPrd;
        /// <summary>
        /// 合同到期日(出参)<paramCode>CtrExpDtPrd</paramCode>
        /// </summary>
        public string CtrExpDtPrd
        {
            set { _ctrExpDtPrd = value; }
            get { return _ctrExpDtPrd; }
        }

        /// <summary>
        /// LoanTrm holds only a count, and its unit arrives separately in TrmUnCd, so the two must
        /// be read together: the same count of 12 stands for different spans depending on the code
        /// beside it.
        /// </summary>
        string _loanTrm;
        /// <summary>
        /// 贷款期限(出参)<paramCode>LoanTrm</paramCode>
        /// </summary>
        public string LoanTrm
        {
            set { _loanTrm = value; }
            get { return _loanTrm; }
        }

        string _trmUnCd;
        /// <summary>
        /// 期限单位代码(出参)<paramCode>TrmUnCd</paramCode>
        /// </summary>
        public string TrmUnCd
        {
            set { _trmUnCd = value; }
            get { return _trmUnCd; }
        }

        string _ctrSt;
        /// <summary>
        /// 合同状态(出参)<paramCode>CtrSt</paramCode>
        /// </summary>
        public string CtrSt
        {
            set { _ctrSt = value; }
            get { return _ctrSt; }
        }

        string _hdlInstNm;
        /// <summary>
        /// 办理机构名称(出参)<paramCode>HdlInstNm</paramCode>
        /// </summary>
        public string HdlInstNm
        {
            set { _hdlInstNm = value; }
            get { return _hdlInstNm; }
        }

        string _ctrId;
        /// <summary>
        /// 合同编号(出参)<paramCode>CtrID</paramCode>
        /// </summary>
        public string CtrID
        {
            set { _ctrId = value; }
            get { return _ctrId; }
        }

        string _pprAgrmId;
        /// <summary>
        /// PPR协议编号(出参)<paramCode>PprAgrmID</paramCode>
        /// </summary>
        public string PprAgrmID
        {
            set { _pprAgrmId = value; }
            get { return _pprAgrmId; }
        }

        string _wrntMtdCd;
        /// <summary>
        /// 担保方式代码(出参)<paramCode>WrntMtdCd</paramCode>
        /// </summary>
        public string WrntMtdCd
        {
            set { _wrntMtdCd = value; }
            get { return _wrntMtdCd; }
        }

        string _hdlStffId;
        /// <summary>
        /// 办理人工号(出参)<paramCode>HdlStffID</paramCode>
        /// </summary>
        public string HdlStffID
        {
            set { _hdlStffId = value; }
            get { return _hdlStffId; }
        }

        string _cstMgrNm;
        /// <summary>
        /// 客户经理(出参)<paramCode>CstMgrNm</paramCode>
        /// </summary>
        public string CstMgrNm
        {
            set { _cstMgrNm = value; }
            get { return _cstMgrNm; }
        }

        string _ctcTel;
        /// <summary>
        /// 联系电话(出参)<paramCode>CtcTel</paramCode>
        /// </summary>
        public string CtcTel
        {
            set { _ctcTel = value; }
            get { return _ctcTel; }
        }

        /// <summary>
        /// None of the three list fields is initialized, so each getter returns null, not an empty
        /// list, until its setter runs; iterating without a null check throws
        /// NullReferenceException. The setter stores the caller's list reference, so later changes
        /// made through that reference show up here too.
        /// </summary>
        List<CtrDtlGrp> _ctrDtlGrp;
        /// <summary>
        /// 合同明细组(出参)<paramCode>CtrDtlGrp</paramCode>
        /// </summary>
        public List<CtrDtlGrp> CtrDtlGrp
        {
            set { _ctrDtlGrp = value; }
            get { return _ctrDtlGrp; }
        }

        /// <summary>
        /// Mortgage entries follow the same rules as the detail list: null until set, and the
        /// assigned list is shared rather than copied.
        /// </summary>
        List<MrtgCtrGrp> _mrtgCtrGrp;
        /// <summary>
        /// 抵押合同组(出参)<paramCode>MrtgCtrGrp</paramCode>
        /// </summary>
        public List<MrtgCtrGrp> MrtgCtrGrp
        {
            set { _mrtgCtrGrp = value; }
            get { return _mrtgCtrGrp; }
        }

        /// <summary>
        /// Guarantee entries likewise keep the order and reference of the list that was assigned;
        /// this class never sorts or filters them.
        /// </summary>
        List<GrntCtrGrp> _grntCtrGrp;
        /// <summary>
        /// 担保合同组(出参)<paramCode>GrntCtrGrp</paramCode>
        /// </summary>
        public List<GrntCtrGrp> GrntCtrGrp
        {
            set { _grntCtrGrp = value; }
            get { return _grntCtrGrp; }
        }

    }

		/// <summary>
		/// 合同明细组(CtrDtlGrp)
		/// </summary>
		public class CtrDtlGrp
		{
			
			/// <summary>
			/// Each CtrDtlGrp is one element of the parent's CtrDtlGrp list; like the parent it
			/// only stores values, and every field defaults to null.
			/// </summary>
			string _crGvrtyId;
			/// <summary>
			/// 贷款币种(出参)<paramCode>CrGVrtyID</paramCode>
			/// </summary>
			public string CrGVrtyID
			{
				set{ _crGvrtyId = value;}
				get{return _crGvrtyId;}
			}
 
			string _crVrtyN;
			/// <summary>
			/// 货币名称(出参)<paramCode>CrVrtyNm</paramCode>
			/// </summary>
			public string CrVrtyNm
			{
				set{ _crVrtyN = value;}
				get{return _crVrtyN;}
			}
 
			/// <summary>
			/// These date and term fields repeat names found on the parent object, but each detail
			/// entry holds its own copy, and nothing here keeps them equal to the parent's values
			/// or to each other.
			/// </summary>
			string _ctrcSrtDt;
			/// <summary>
			/// 合同起始日期(出参)<paramCode>CtrcSrtDt</paramCode>
			/// </summary>
			public string CtrcSrtDt
			{
				set{ _ctrcSrtDt = value;}
				get{return _ctrcSrtDt;}
			}
 
			string _ctrExpDtPrd;
			/// <summary>
			/// 合同到期日(出参)<paramCode>CtrExpDtPrd</paramCode>
			/// </summary>
			public string CtrExpDtPrd
			{
				set{ _ctrExpDtPrd = value;}
				get{return _ctrExpDtPrd;}
			}
 
			string _loanTrm;
			/// <summary>
			/// 贷款期限(出参)<paramCode>LoanTrm</paramCode>
			/// </summary>
			public string LoanTrm
			{
				set{ _loanTrm = value;}
				get{return _loanTrm;}
			}
 
			string _trmUnCd;
			/// <summary>
			/// 期限单位代码(出参)<paramCode>TrmUnCd</paramCode>
			/// </summary>
			public string TrmUnCd
			{
				set{ _trmUnCd = value;}
				get{return _trmUnCd;}
			}
 
			/// <summary>
			/// Code fields such as this one are opaque strings with no lookup or validation, so an
			/// unknown or empty code is stored without complaint.
			/// </summary>
			string _usMnyMtdCd;
			/// <summary>
			/// 资金用途代码(出参)<paramCode>UsMnyMtdCd</paramCode>
			/// </summary>
			public string UsMnyMtdCd
			{
				set{ _usMnyMtdCd = value;}
				get{return _usMnyMtdCd;}
			}
 
			string _rpMdCd;
			/// <summary>
			/// 还款方式代码(出参)<paramCode>RpMdCd</paramCode>
			/// </summary>
			public string RpMdCd
			{
				set{ _rpMdCd = value;}
				get{return _rpMdCd;}
			}
 
			/// <summary>
			/// RepayModeCd and DisbursementModeCd are set independently of RpMdCd and of each
			/// other; a value in one implies nothing about the others.
			/// </summary>
			string _repayModeCd;
			/// <summary>
			/// 还款周期方式代码(出参)<paramCode>RepayModeCd</paramCode>
			/// </summary>
			public string RepayModeCd
			{
				set{ _repayModeCd = value;}
				get{return _repayModeCd;}
			}
 
			string _disbursementModeCd;
			/// <summary>
			/// 发放周期方式代码(出参)<paramCode>DisbursementModeCd</paramCode>
			/// </summary>
			public string DisbursementModeCd
			{
				set{ _disbursementModeCd = value;}
				get{return _disbursementModeCd;}
			}
 
			/// <summary>
			/// The interest-rate fields are likewise unchecked strings, so consistency between the
			/// category, settlement method and settlement cycle is not enforced here.
			/// </summary>
			string _intarCgycd;
			/// <summary>
			/// 利率种类代码(出参)<paramCode>IntarCgycd</paramCode>
			/// </summary>
			public string IntarCgycd
			{
				set{ _intarCgycd = value;}
				get{return _intarCgycd;}
			}
 
			string _intsetlMtdcd;
			/// <summary>
			/// 利率结算方式代码(出参)<paramCode>IntsetlMtdcd</paramCode>
			/// </summary>
			public string IntsetlMtdcd
			{
				set{ _intsetlMtdcd = value;}
				get{return _intsetlMtdcd;}
			}
 
			string _intsetlCycEcd;
			/// <summary>
			/// 利率结算周期方式代码(出参)<paramCode>IntsetlCycEcd</paramCode>
			/// </summary>
			public string IntsetlCycEcd
			{
				set{ _intsetlCycEcd = value;}
				get{return _intsetlCycEcd;}
			}
 
			/// <summary>
			/// Stored verbatim as text; no day range is checked, so any value the sender supplies
			/// is kept.
			/// </summary>
			string _aptIntsetlDayDef;
			/// <summary>
			/// 约定利率结算日设置(出参)<paramCode>AptIntsetlDayDef</paramCode>
			/// </summary>
			public string AptIntsetlDayDef
			{
				set{ _aptIntsetlDayDef = value;}
				get{return _aptIntsetlDayDef;}
			}
 
			/// <summary>
			/// The nested plan lists inside each detail entry obey the same rules as the parent's
			/// lists: null until set, and the assigned reference is kept, so one list object
			/// assigned to two entries is shared by both.
			/// </summary>
			List<ContractintrtPlanGrp> _contractintrtPlanGrp;
			/// <summary>
			/// 合同利率计划组(出参)<paramCode>ContractintrtPlanGrp</paramCode>
			/// </summary>
			public List<ContractintrtPlanGrp> ContractintrtPlanGrp
			{
				set{ _contractintrtPlanGrp = value;}
				get{return _contractintrtPlanGrp;}
			}
 
			List<ContractdisbPlanGrp> _contractdisbPlanGrp;
			/// <summary>
			/// 合同发放计划组(出参)<paramCode>ContractdisbPlanGrp</paramCode>
			/// </summary>
			public List<ContractdisbPlanGrp> ContractdisbPlanGrp
			{
				set{ _contractdisbPlanGrp = value;}
				get{return _contractdisbPlanGrp;}
			}
 
			/// <summary>
			/// List order is preserved exactly as given, so any sequencing of repayment rows
			/// depends on how the list was filled before assignment.
			/// </summary>
			List<RepyPlanGrp> _repyPlanGrp;
			/// <summary>
			/// 合同还款计划组(出参)<paramCode>RepyPlanGrp</paramCode>
			/// </summary>
			public List<RepyPlanGrp> RepyPlanGrp
			{
				set{ _repyPlanGrp = value;}
				get{return _repyPlanGrp;}
			}
 
		}
}
