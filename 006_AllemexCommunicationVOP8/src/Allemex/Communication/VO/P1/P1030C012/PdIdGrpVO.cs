/*
 * Wraps one product ID string as an element of ModuleVo.PdIdGrp.
 */
namespace Allemex.Communication.VO.P1.P1030C012
{
    public class PdIdGrpVO
    {
        /// <summary>
        /// 상품ID
        /// </summary>
        public string PdId { get; set; }
    }
}
