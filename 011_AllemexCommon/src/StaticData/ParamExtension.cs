/*
 * Adds a string extension that looks up a product id's name through the ParamHandler singleton
 * under a fixed entity code.
 */
namespace Allemex.Common
{
    /// <summary>
    /// 参数扩展
    /// </summary>
    public static class ParamExtension
    {
        /// <summary>
        /// 产品参数的实体代码
        /// </summary>
        private const string ProductSrcEntId = "606827";

        /// <summary>
        /// 取产品ID对应的产品名称（参数606827），未找到时返回产品ID
        /// </summary>
        public static string GetParamNm(this string pdId)
        {
            return StaticData.ParamHandler.Instance.GetParamNmBySrcEntIdAndVal(ProductSrcEntId, pdId);
        }
    }
}
