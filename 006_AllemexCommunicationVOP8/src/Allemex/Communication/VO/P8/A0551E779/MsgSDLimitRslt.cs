/*
 * Holds one quarterly limit row: the quarter date, the amount expected to be released, the amount
 * used, the quarter limit, its available balance and its currency. All six are unchecked strings
 * that use CIFDefaultTextLength rather than the DefaultTextLength of the sibling entry class.
 * ResponseA0551E779 exposes a list of these rows.
 */
using Allemex.Communication.Msg;
using System.ComponentModel.DataAnnotations;
using Allemex.Communication.Common.Attributes;
using Newtonsoft.Json;
using Allemex.Communication.Constants;

namespace Allemex.Communication.VO.P8.A0551E779
{
    public class MsgSDLimitRslt
    {
        private string sDdt;
        [ChineseSummary("季度日期")]
        [TextFormat(CommConsts.CIFDefaultTextLength)]
        public string SDDt
        {
            get { return sDdt; }
            set { sDdt = value; }
        }

        private string frcStOcpLmt;
        [ChineseSummary("交易时预计释放额度")]
        [TextFormat(CommConsts.CIFDefaultTextLength)]
        public string FrcstOcpLmt
        {
            get { return frcStOcpLmt; }
            set { frcStOcpLmt = value; }
        }

        private string actOcpLmt;
        [ChineseSummary("交易时占用额度")]
        [TextFormat(CommConsts.CIFDefaultTextLength)]
        public string ActOcpLmt
        {
            get { return actOcpLmt; }
            set { actOcpLmt = value; }
        }

        private string sDLmt;
        [ChineseSummary("季度额度金额")]
        [TextFormat(CommConsts.CIFDefaultTextLength)]
        public string SDLmt
        {
            get { return sDLmt; }
            set { sDLmt = value; }
        }

        /// <summary>
        /// AvlLmt is stored as given; nothing here computes it as SDLmt minus ActOcpLmt, so the
        /// three values can disagree.
        /// </summary>
        private string avlLmt;
        [ChineseSummary("季度额度可用余额")]
        [TextFormat(CommConsts.CIFDefaultTextLength)]
        public string AvlLmt
        {
            get { return avlLmt; }
            set { avlLmt = value; }
        }

        /// <summary>
        /// Backs CcyCd, so the quarter currency is read and written under the same property name as
        /// the currency in the other message types.
        /// </summary>
        private string sDCCy;
        [ChineseSummary("季度额度币种")]
        [TextFormat(CommConsts.CIFDefaultTextLength)]
        public string CcyCd
        {
            get { return sDCCy; }
            set { sDCCy = value; }
        }
    }
}
