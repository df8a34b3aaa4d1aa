using System.Collections.Generic;
using Allemex.Common.UIFrame.Flow;
using Allemex.Communication.VO.P1.P1030C012;

namespace Allemex.Common.Module
{

    /// <summary>
    /// 模块表扩展VO
    /// </summary>
    public class ModuleVoEx
    {
        /// <summary>
        /// 平台功能组业务系统
        /// </summary>
        public string PgFcMdlGrpSn { get; set; }

        /// <summary>
        /// 模块编号(8位)
        /// ① 模块（01-99）
        ///   公共1（01-07），登录注册9（08，09），模块协助04（18）,模块负责混用2（06，07），单一模块负责63（09-15，18-20，22-59，63-67，69-82，84-97），非模块负责2（16，17），衍生品1（05）
        /// ② 分组（01-08，25-06）共7组
        ///   公共库（01），总览（02），查询（03-09），业务（10），理财产品（11），分析（18，21），
        ///   芒金气象站（19，20）
        /// ③ 功能（01-20）
        ///   似无实用
        /// </summary>
        public string MdlId { get; set; }

        /// <summary>
        /// 平台功能组名称
        /// </summary>
        public string PgfcMdlNm { get; set; }
        /// <summary>
        /// 菜单显示序号，默认为9999，(1-9998)
        /// </summary>
        public int MenuDsplSeqNo { get; set; }

        /// <summary>
        /// 模块属性，多个逗号（,）分割，如衍生品为A2
        /// </summary>
        public string MdlAttr { get; set; }

        /// <summary>
        /// 模块成员列表，多个逗号（,）分割
        /// </summary>
        public string MdlList { get; set; }

        /// <summary>
        /// 中文名
        /// </summary>
        public string ChnNm { get; set; }

        /// <summary>
        /// 英文名
        /// </summary>
        public string EngNm { get; set; }

        /// <summary>
        /// 附加参数中文名
        /// </summary>
        public string ParmChnNm { get; set; }
        /// <summary>
        /// 多租户编号：1到8
        /// </summary>
        public string MultiTenancyId { get; set; }

        /// <summary>
        /// 金融产品类型
        /// </summary>
        public List<PdIdGrpVO> PdIdGrp { get; set; }
        /// <summary>
        /// 员工标识类别
        /// </summary>
        public List<TrdrIdntRlIdGrpVO> TrdrIdntRlIdGrp { get; set; }

        /// <summary>
        /// 附加参数，ACtive/AH/AH_DeFrics/AH_DeLongh
        /// </summary>
        public string ParmAhnInd { get; set; }

        /// <summary>
        /// 界面跳转类型
        /// </summary>
        public FlowType FlowType { get; set; }
        /// <summary>
        /// 效验响应可见性
        /// </summary>
        public bool IsValateVisible { get; set; }
        /// <summary>
        /// 菜单响应可见性
        /// </summary>
        public bool IsMenuVisible { get; set; }


        /// <summary>
        /// Only IsMenuVisible gets a non-default value here, so a new module shows in menus unless
        /// a caller sets it false. IsValateVisible stays false, PdIdGrp and TrdrIdntRlIdGrp stay
        /// null, and MenuDsplSeqNo stays 0 rather than 9999, so readers must handle null lists and
        /// a zero order.
        /// </summary>
        public ModuleVoEx()
        {
            // Set in the constructor so object initializers that omit IsMenuVisible still get
            // true, while an initializer that sets it false wins because it runs after the
            // constructor.
            IsMenuVisible = true;
        }
    }
}
