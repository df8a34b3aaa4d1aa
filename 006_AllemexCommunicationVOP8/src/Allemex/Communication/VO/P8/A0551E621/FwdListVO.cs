/*
 * Holds values with no behavior of its own: nullable decimal amounts, where null stays distinct
 * from zero, plus string codes and dates, all as public get/set properties with no validation.
 */
using System;
namespace Allemex.Communication.VO.P8.A0551E621
{

public class FwdListVO
{
    public Decimal? FrCltFxTnCcy1Amt
    { get; set; }

    public Decimal? FrCltFxTnCcy2Amt
    { get; set; }

    public Decimal? FrCltFxTnCcy1DstlAmt
    { get; set; }

    public Decimal? FrCltFxTnCcy2DstlAmt
    { get; set; }

    public string NrEndTxnDdlnCd
    { get; set; }

    public string DstlTxnDdlnCd
    { get; set; }

    /// <summary>
    /// Dates are kept as unparsed strings, so no format is checked or enforced here.
    /// </summary>
    public string NrEndDlvDt
    { get; set; }

    public string DstlDlvDt
    { get; set; }

    public string FxFwdTxnModCd
    { get; set; }

    public string GrcPrdInd
    { get; set; }

    public string AutoSDInd
    { get; set; }

    public Decimal? FrCltFxTnFwdCCCUSDAmt
    { get; set; }

    public string FrCltFxTnGrcPrdSDDt
    { get; set; }
}
}
