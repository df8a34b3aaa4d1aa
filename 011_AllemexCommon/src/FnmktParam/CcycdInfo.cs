/*
 * Describes one currency: its code, Chinese and English names, the precision used for interest
 * quotes and how amounts in it are rounded.
 */
namespace Allemex.Common.FnmktParam
{
    using global::System;
    using global::System.Collections.Generic;
    using global::System.Linq;
    using global::System.Text;

    /// <summary>
    /// 币种代码表（中文汉字CHN）
    /// </summary>
    public class CcycdInfo
    {    
        private string _CcyCd;

        /// <summary>
        /// 字符串类型
        /// </summary>
        /// <summary>
        /// 币种代码
        /// </summary>
        public string CcyCd
        {
            get { return _CcyCd; }
            set { _CcyCd = value; }
        }

        private string _CcyCn;

        /// <summary>
        /// 中文名称
        /// </summary>
        public string CcyCn
        {
            get { return _CcyCn; }
            set { _CcyCn = value; }
        }

        private string _CcyEn;

        /// <summary>
        /// 英文名称
        /// </summary>
        public string CcyEn
        {
            get { return _CcyEn; }
            set { _CcyEn = value; }
        }

        /// <summary>
        /// Defaults to 0 when never set, being a value type, unlike the string fields here which
        /// default to null.
        /// </summary>
        private int _FloatNum;

        /// <summary>
        /// 数值类型
        /// </summary>
        /// <summary>
        /// 计息报价精度
        /// </summary>
        public int FloatNum
        {
            get { return _FloatNum; }
            set { _FloatNum = value; }
        }

        /// <summary>
        /// Held as a string, so the methods listed in the summary are matched against text codes
        /// such as "2", not integers.
        /// </summary>
        private string _FloatType;
        /// <summary>
        /// 数值处理方式 1截断，2四舍五入，3向小精度进位，4向大精度进位
        /// </summary>
        public string FloatType
        {
            get { return _FloatType; }
            set { _FloatType = value; }
        }
    }
}
