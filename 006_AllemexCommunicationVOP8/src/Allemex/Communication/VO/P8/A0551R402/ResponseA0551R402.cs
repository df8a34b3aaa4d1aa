/*
 * Carries a reply body as a list of RateEntrustVO items by extending ResponseMsgBodyEntity. The
 * list is null until set, and the setter keeps the given reference, so later changes to that list
 * show through the property.
 */
namespace Allemex.Communication.VO.P8.A0551R402 {
    using System.Collections.Generic;
    using Allemex.Communication.Msg;
    
    
    public class ResponseA0551R402 : ResponseMsgBodyEntity {
        
        private System.Collections.Generic.List<RateEntrustVO> itmEnqrListVO;
        
        public System.Collections.Generic.List<RateEntrustVO> ItmEnqrListVO {
            get {
                return this.itmEnqrListVO;
            }
            set {
                this.itmEnqrListVO = value;
            }
        }
    }
}
