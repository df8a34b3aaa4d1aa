
/*
 * Holds one pairing of a module group with a role group as plain get/set properties over private
 * backing fields, with no validation, so callers fill and read it as a simple data carrier.
 */
namespace Allemex.Common.Module
{
    /// <summary>
    /// 模块组与角色组的关系表(For Ext)
    /// </summary>
    public class ModuleGroupVoEx
    {
        private string _PgFcMdlGrpSn;
        /// <summary>
        /// 模块组序号
        /// </summary>
        public string PgFcMdlGrpSn
        {
            get { return _PgFcMdlGrpSn; }
            set { _PgFcMdlGrpSn = value; }
        }
        private string _PgFcMdlGrpChnNm;
        /// <summary>
        /// 模块组中文名称
        /// </summary>
        public string PgFcMdlGrpChnNm
        {
            get { return _PgFcMdlGrpChnNm; }
            set { _PgFcMdlGrpChnNm = value; }
        }
        private string _ChnNm;
        /// <summary>
        /// 中文名称
        /// </summary>
		public string ChnNm
        {
            get { return _ChnNm; }
            set { _ChnNm = value; }
        }
        private string _EngNm;
        /// <summary>
        /// 英文名称
        /// </summary>
		public string EngNm
        {
            get { return _EngNm; }
            set { _EngNm = value; }
        }
        private string _SuprUsrGrpId;
        /// <summary>
        /// 超级用户组ID
        /// </summary>
		public string SuprUsrGrpId
        {
            get { return _SuprUsrGrpId; }
            set { _SuprUsrGrpId = value; }
        }
        /// <summary>
        /// Unlike the string fields, which start as null, this backing field is an int, so an unset
        /// display sequence reads as 0.
        /// </summary>
        private int _MenuDsplSeqNo;
        /// <summary>
        /// 菜单显示序号
        /// </summary>
		public int MenuDsplSeqNo
        {
            get { return _MenuDsplSeqNo; }
            set { _MenuDsplSeqNo = value; }
        }
        /// <summary>
        /// Like the other properties, this tenancy value is stored exactly as assigned, with no
        /// trimming or null check.
        /// </summary>
        private string _MultiTenancyId;
        /// <summary>
        /// 多租户标识
        /// </summary>
        public string MultiTenancyId
        {
            get { return _MultiTenancyId; }
            set { _MultiTenancyId = value; }
        }
    }
}
