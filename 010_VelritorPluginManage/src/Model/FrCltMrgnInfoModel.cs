/*
 * Row model for a margin query grid with four text properties: the account collection id, the
 * account type, the amount and the currency. Each goes through MvvmLight's Set, which raises
 * PropertyChanged only when the value differs, so bound cells refresh on real changes.
 */
using GalaSoft.MvvmLight;

namespace Velritor.Plugin.Manage.Model
{
    /// <summary>
    /// 保证金查询页面表格绑定的model
    /// </summary>
    public class FrCltMrgnInfoModel : ObservableObject
    {
        #region 私有字段

        /// <summary>
        /// 期货公司保证金账号集合ID
        /// </summary>
        private string frCltFnMkTnARId;

        /// <summary>
        /// 保证金账户类型
        /// </summary>
        private string fnMkTnVal;

        /// <summary>
        /// 保证金金额
        /// </summary>
        private string fnMktFrzAmt;

        /// <summary>
        /// 货币
        /// </summary>
        private string ccyVal;

        #endregion 私有字段

        #region 属性

        /// <summary>
        /// 期货公司保证金账号集合ID
        /// </summary>
        public string FrCltFnMkTnARId
        {
            get
            {
                return frCltFnMkTnARId;
            }
            set
            {
                Set(() => FrCltFnMkTnARId, ref frCltFnMkTnARId, value);
            }
        }

        /// <summary>
        /// 保证金账户类型
        /// </summary>
        public string FnMkTnVal
        {
            get
            {
                return fnMkTnVal;
            }
            set
            {
                Set(() => FnMkTnVal, ref fnMkTnVal, value);
            }
        }

        /// <summary>
        /// 保证金金额
        /// </summary>
        public string FnMktFrzAmt
        {
            get
            {
                // The amount is kept as a string, so any number formatting or parsing belongs to
                // the code that assigns it. Set compares strings, so "1.0" and "1.00" count as a
                // change.
                return fnMktFrzAmt;
            }
            set
            {
                Set(() => FnMktFrzAmt, ref fnMktFrzAmt, value);
            }
        }

        /// <summary>
        /// 货币
        /// </summary>
        public string CcyVal
        {
            get
            {
                return ccyVal;
            }
            set
            {
                Set(() => CcyVal, ref ccyVal, value);
            }
        }

        #endregion 属性
    }
}
