/*
 * A request body made of settable properties (mostly strings, one list of FwdListVO entries and
 * three nullable decimals), with no logic beyond what RequestMsgBodyEntity supplies.
 */
namespace Allemex.Communication.VO.P8.A0551E621 {

using System.Collections.Generic;
using Allemex.Communication.Msg;

public class RequestA0551E621 : RequestMsgBodyEntity {
    public string PdID { get; set; }
    public string FrCltFxTnFndsCharCd { get; set; }
    public string IpNm { get; set; }
    public string CstID { get; set; }
    public string FnMkTnDrcCd { get; set; }
    public string FnMktBsnTpCd { get; set; }
    public string CcyPairEngShtNm { get; set; }
    public string CmdtyCcyCd { get; set; }
    public string ValCcyCd { get; set; }
    public string DrwCshExStCd { get; set; }
    public string DepCshExStCd { get; set; }
    public string FrCltFxTnCcy1AccNo { get; set; }
    public string FrCltFxTnCcy2AccNo { get; set; }
    public string FrCltFxTnDslCcy1AccNo { get; set; }
    public string FrCltFxTnDslCcy2AccNo { get; set; }
    public string FxPrcDetrModCd { get; set; }
    /// <summary>
    /// Starts out null until assigned, so callers must create the list before adding entries.
    /// </summary>
    public List<FwdListVO> FwdList { get; set; }
    /// <summary>
    /// Dates are held as plain strings, so nothing here checks their format or range; that is left
    /// to the code that sets or reads them.
    /// </summary>
    public string TxnDt { get; set; }
    public string ValDt { get; set; }
    /// <summary>
    /// Nullable, so an unset value stays distinct from zero.
    /// </summary>
    public decimal? FrCltFxTnCstSwpPtNum { get; set; }
    public string StatCdNmSbjCharCd { get; set; }
    public string StatCdNmSBdyCharCd { get; set; }
    public string SaFETxnID { get; set; }
    public string SaFEExStUseCd { get; set; }
    public string ExStDtlUseDsc { get; set; }
    public string SaFEBtchPtsIDDsc { get; set; }
    public string Rmrk { get; set; }
    public string SmyCd { get; set; }
    public string PdWtExecTpCd { get; set; }
    public string RsFlDrcCd { get; set; }
    public string PrdWgtExpDt { get; set; }
    public decimal? ExecPrc { get; set; }
    public string SdMtdCd { get; set; }
    public string PdWtFeeCcyCd { get; set; }
    /// <summary>
    /// Nullable like the other amounts, so null means no value was set, not zero.
    /// </summary>
    public decimal? PdWtFeeAmt { get; set; }
    public string PdWtFeeDrwAccNo { get; set; }
    public string EbnkgAplyRcrdID { get; set; }
    public string EbnkSvArID { get; set; }
    public string AccID { get; set; }
}
}
