/*
 * Keeps process-wide session state in one shared instance: the session id, current user, current
 * company, company list and a tenancy key. The instance is built once in the static constructor,
 * and its private constructor seeds the last login name and last company id from
 * LocalResManager.Instance. CurUser and CurCompany are created on first read from those seeded
 * values, so reading them before any assignment yields objects holding only the remembered login
 * name or company id.
 */
namespace Allemex.Common.Env
{
    using global::System;
    using global::System.Collections.Generic;

    using Allemex.Core.Logger;
    using Allemex.Core.Resource;

    /// <summary>
    /// 环境变量
    /// </summary>
    public class Environments
    {
        #region <单实例>

        private static readonly Environments _Instance;

        /// <summary>
        /// 单实例
        /// </summary>
        public static Environments Instance
        {
            get { return _Instance; }
        }

        /// <summary>
        /// 静态构造函数
        /// </summary>
        static Environments()
        {
            _Instance = new Environments();
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        private Environments()
        {
            // Copied once at construction; later changes inside LocalResManager are not seen here
            // unless LastLandName or LastCompanyId is set directly.
            this._LastLandName = LocalResManager.Instance.LastLandName;
            this._LastCompanyId = LocalResManager.Instance.LastCompanyId;
        }

        #endregion

        /// <summary>
        /// MT规则
        /// </summary>
        private string _MultiTenancyId;

        /// <summary>
        /// MT规则
        /// </summary>
        public string MultiTenancyId
        {
            get
            {
                // A null or empty value, including one assigned through the setter, is replaced by
                // the fixed key on the next read and then cached.
                if (string.IsNullOrEmpty(this._MultiTenancyId))
                {
                    string ret = null;

                    try
                    {
                        ret = "MULTI_TENANCY_ID";
                    }
                    catch(Exception ex)
                    {
                        LogHelper.Error(ex);
                    }

                    this._MultiTenancyId = ret;
                }
                
                return this._MultiTenancyId; 
            }
            set { _MultiTenancyId = value; }
        }

        private string _LastLandName;

        public string LastLandName
        {
            get { return this._LastLandName; }
            set { this._LastLandName = value; }
        }

        private string _LastCompanyId;

        public string LastCompanyId
        {
            get { return _LastCompanyId; }
            set { _LastCompanyId = value; }
        }

        private string _SessionId;

        /// <summary>
        /// 会话主键
        /// </summary>
        public string SessionId
        {
            get { return _SessionId; }
            set { _SessionId = value; }
        }

        private UserInfo _CurUser;

        /// <summary>
        /// 当前交易用户
        /// </summary>
        public UserInfo CurUser
        {
            get 
            {
                if (_CurUser == null)
                {
                    // Only the login name is filled, taken from the current _LastLandName, so a
                    // value set through LastLandName before the first read is the one used;
                    // assigning null makes the next read build a fresh object.
                    _CurUser = new UserInfo { EmpeIdLandNm = this._LastLandName };
                }

                return _CurUser; 
            }
            set { _CurUser = value; }
        }

        private List<CompanyInfo> _CompanyList;

        /// <summary>
        /// 交易公司列表
        /// </summary>
        public List<CompanyInfo> CompanyList
        {
            // No default is created here; the list stays null until something assigns it.
            get { return _CompanyList; }
            set { _CompanyList = value; }
        }

        private CompanyInfo _CurCompany;

        /// <summary>
        /// 当前交易公司
        /// </summary>
        public CompanyInfo CurCompany
        {
            get 
            {
                if(_CurCompany == null)
                {
                    // Same lazy pattern as CurUser, seeded with the current _LastCompanyId;
                    // CompanyNm stays null in the created object.
                    _CurCompany = new CompanyInfo { CompanyId = this._LastCompanyId };
                }

                return _CurCompany; 
            }
            set { _CurCompany = value; }
        }
    }
}
