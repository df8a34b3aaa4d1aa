/*
 * Holds one shared, mutable set of four string values. The static constructor builds a single
 * instance once, before first use, and Instance always returns that object. Because the setters
 * are public, a value any caller sets through Instance is what every later reader of Instance
 * sees.
 */
namespace Velritor.Plugin.CurrencyMarket.Common
{
    public class FnMkTnVrtyInfo
    {
        private static readonly FnMkTnVrtyInfo baseModel;

        static FnMkTnVrtyInfo()
        {
            baseModel = new FnMkTnVrtyInfo();
        }

        /// <summary>
        /// 通过属性访问单例类的唯一实例
        /// </summary>
        public static FnMkTnVrtyInfo Instance
        {
            get { return baseModel; }
        }


        /// <summary>
        /// 资金市场交易清算方式代码
        /// </summary>
        public string FndsTxnDnMtdCd { get; set; }
        /// <summary>
        /// 资金市场交易品种编号
        /// </summary>
        public string FnMkTnVrtyCd { get; set; }
        /// <summary>
        /// 资金市场交易品种名称
        /// </summary>
        public string FnMkTnVrtyName { get; set; }
        /// <summary>
        /// 期限天数
        /// </summary>
        public string TrmDys { get; set; }
    }
}
