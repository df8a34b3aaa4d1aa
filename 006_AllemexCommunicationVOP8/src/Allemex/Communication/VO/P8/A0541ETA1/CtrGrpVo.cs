/*
 * Carries three string fields tagged for the "Header" section, plus one "Body" list of CltCtrGrpVo
 * entries. Both attributes on that list name the C1AR1 and C1AR3 codes, and JsonArray also gives
 * the element type.
 */
using System.Collections.Generic;
using Allemex.Communication.Common.Attributes;

namespace Allemex.Communication.VO.P8.A0541ETA1
{
    public class CtrGrpVo
    {
        /// <summary>
        /// 菜单编号
        /// </summary>
        [CompPros("Header", "C1A12", "C1A12")]
        public string MenuID { get; set; }

        /// <summary>
        /// 上层菜单编号
        /// </summary>
        [CompPros("Header", "C1A13", "C1A13")]
        public string PrnMenuID { get; set; }

        /// <summary>
        /// 客户1窗口号
        /// </summary>
        [CompPros("Header", "C1A15", "C1A15")]
        public string AdOnly1clckNum { get; set; }

        /// <summary>
        /// 菜单分项组
        /// </summary>
        [CompPros("Body", "C1AR1", "C1AR3")]
        [JsonArray("C1AR1", "C1AR3", typeof(CltCtrGrpVo))]
        public List<CltCtrGrpVo> CltCtrGrp { get; set; }

        /// <summary>
        /// Leaves CltCtrGrp null, so code that adds groups must assign a list first.
        /// </summary>
        public CtrGrpVo()
        {
            
        }
    }


}
