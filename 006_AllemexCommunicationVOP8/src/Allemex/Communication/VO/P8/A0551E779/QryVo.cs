/*
 * Wraps one quarter date, held as an unchecked string, for the list of quarterly limit queries
 * that RequestA0551E779 sends in MsgSDLimitQryVO.
 */
using Allemex.Communication.Msg;
using System.ComponentModel.DataAnnotations;
using Allemex.Communication.Common.Attributes;
using Newtonsoft.Json;
using Allemex.Communication.Constants;

namespace Allemex.Communication.VO.P8.A0551E779
{
   public class QryVo
    {
        private string sDdt;
        [ChineseSummary("季度日期")]
        [TextFormat(CommConsts.DefaultTextLength)]
        public string SDDT
        {
            get { return sDdt; }
            set { sDdt = value; }
        }
    }
}
