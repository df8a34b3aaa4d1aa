using Allemex.Communication.Msg ;
using System.Collections.Generic;


namespace Allemex.Communication.VO.P8.A0551C401
{
    /// <summary>
    /// [거래소 전송] 주요 농산물 구매내역 공시 
    /// </summary>
    public class ResponseA0551C401 : ResponseMsgBodyEntity
    {
        /// <summary>
        /// The list is not created here. It is null until assigned, so readers must check for null
        /// as well as for an empty list.
        /// </summary>
        private List<VogrpsIn> apvlGRP;

		
		/// <summary>
        /// 승인대상전체그룹
        /// </summary>
        public List<VogrpsIn> ApvlGRP
        {
            // The setter replaces the whole list reference, and the getter hands out that same
            // list, so callers can change its contents in place.
            get  {  return this.apvlGRP; }
            set { this.apvlGRP = value; }
        }
		

        /// <summary>
        /// The constructor leaves ApvlGRP null rather than empty. Code that iterates over the list
        /// before a value is assigned would throw.
        /// </summary>
        public ResponseA0551C401()
        {
        }


    }
}
