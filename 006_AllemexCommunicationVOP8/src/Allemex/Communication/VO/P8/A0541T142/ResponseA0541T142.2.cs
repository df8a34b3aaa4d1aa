/*
 * Response body for A0541T142 that holds the currency-pair rows. The list property shares its
 * element type's name and is null until assigned, since no list is created here.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0541T142
{
    public class ResponseA0541T142 :ResponseMsgBodyEntity
    {
        
        private List<CcyPairTrmCdGRP> ccyPairTrmCdGRP;
        /// <summary>
        /// 통화쌍C/O답목록
        /// </summary>
        public List<CcyPairTrmCdGRP> CcyPairTrmCdGRP
        {
            get { return ccyPairTrmCdGRP; }
            set { ccyPairTrmCdGRP = value; }
        }
    }
}
