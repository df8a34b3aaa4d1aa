/*
 * Plain data holder with no logic. Every member except Seq is a string, so parsing, formatting and
 * colouring all happen outside it. Most amounts come as a raw value plus companions suffixed Fmt
 * and Color, and the two IntlgIvsCnslt amounts also have FmtBsnTp. Callers must fill these
 * together, since nothing here derives one from another.
 */
namespace Velritor.Plugin.Foreign.Model
{
    public class FXEsrAnlModel
    {
        /// <summary>
        /// Seq is the only non-string member, and nothing in this class assigns it.
        /// </summary>
        public int Seq { get; set; }

        public string ARMdSN { get; set; }

        public string TxnSrtDt { get; set; }

        public string TxnSrtDtFmt { get; set; }

        public string TxnTmDt { get; set; }

        public string TxnTmDtFmt { get; set; }

        public string CFAmt { get; set; }

        public string CFAmtFmt { get; set; }

        public string CFAmtFmtColor { get; set; }

        public string AlrdyLockCFAmt { get; set; }

        public string AlrdyLockCFAmtColor { get; set; }

        public string AlrdyLockCFAmtFmt { get; set; }

        public string EsrAmt { get; set; }

        public string EsrAmtFmt { get; set; }

        public string EsrAmtFmtColor { get; set; }

        public string FnMktBsnTpCd { get; set; }
        public string FnMktBsnTpVal { get; set; }
        /// <summary>
        /// 智能投资盈亏平衡线数值
        /// </summary>
        public string IntlgIvsCnsltPlHdgAmt { get; set; }

        public string IntlgIvsCnsltPlHdgAmtColor { get; set; }
        /// <summary>
        /// 智能投资盈亏平衡线数值 格式化
        /// </summary>
        public string IntlgIvsCnsltPlHdgAmtFmt { get; set; }
        /// <summary>
        /// 智能投资盈亏平衡线数值N8
        /// </summary>
        public string IntlgIvsCnsltPlHdgAmtFmtBsnTp { get; set; }
        /// <summary>
        /// 智能投资止盈线数值 
        /// </summary>
        public string IntlgIvsCnsltPlAddAmt { get; set; }
        public string IntlgIvsCnsltPlAddAmtColor { get; set; }
        /// <summary>
        /// 智能投资止盈线数值 格式化
        /// </summary>
        public string IntlgIvsCnsltPlAddAmtFmt { get; set; }
        /// <summary>
        /// 智能投资止盈线数值N8
        /// </summary>
        public string IntlgIvsCnsltPlAddAmtFmtBsnTp { get; set; }

        /// <summary>
        /// RcrdIdr, PrcDt, TrgtPrc, CurMktPrc and FrctPrc have no formatted or colour companions,
        /// so any display formatting for them must happen outside this class.
        /// </summary>
        public string RcrdIdr { get; set; }

        public string PrcDt { get; set; }

        public string TrgtPrc { get; set; }

        public string CurMktPrc { get; set; }

        public string FrctPrc { get; set; }
    }


}
