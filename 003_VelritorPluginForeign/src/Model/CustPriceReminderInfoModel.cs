/*
 * Holds the inputs for a customer price reminder (currency pair, product code, validity term,
 * direction, target price and reminder frequency) and validates the target price. SetValidtionRule
 * registers one rule on TrgtPrc that fires when ValidTrgtPrc returns true, which marks a bad
 * price; the message action then rechecks the same cases in the same order to pick the text. The
 * decimal-place limit comes from SpotExrtSnbit of SelectedCCYPAIRVo.
 */
namespace Velritor.Plugin.Foreign.Model
{
    using System.Linq;
    using Allemex.Common.UIFrame.View;
    using Allemex.Core.Extension;
    using Allemex.Communication.VO.P1.P1030C005;
    using Allemex.Communication.VO.P8.A0551EA21;

    public class CustPriceReminderInfoModel : BaseObservableObject
    {

        #region 字段
        /// <summary>
        /// Source of SpotExrtSnbit, the largest number of decimal places the target price may
        /// carry.
        /// </summary>
        private CCYPAIRVo _selectedCCYPAIRVo;

        private string _frCltFxTnPDTpCd;
        private Param _selectedTxnTrmCd;
        private Param _selectedFnMkTnDrcCd;
        private string _trgtPrc;
        private Param _selectedRmndrFrqCd;

        #endregion

        #region 构造函数
        public CustPriceReminderInfoModel() { }
        #endregion

        #region 属性
        /// <summary>
        /// 当前选择币对
        /// </summary>
        public CCYPAIRVo SelectedCCYPAIRVo
        {
            get { return _selectedCCYPAIRVo; }
            set { Set(() => SelectedCCYPAIRVo, ref _selectedCCYPAIRVo, value); }
        }
        /// <summary>
        /// 外汇兑换产品种类代码
        /// </summary>
        public string FrCltFxTnPDTpCd
        {
            get { return _frCltFxTnPDTpCd; }
            set { Set(() => FrCltFxTnPDTpCd, ref _frCltFxTnPDTpCd, value); }
        }

        /// <summary>
        /// 报价有效期
        /// 1个自然日
        /// 3个自然日
        /// 5个自然日
        /// 10个自然日
        /// 1个月
        /// 2个月
        /// </summary>
        public Param SelectedTxnTrmCd
        {
            get { return _selectedTxnTrmCd; }
            set { Set(() => SelectedTxnTrmCd, ref _selectedTxnTrmCd, value); }
        }

        /// <summary>
        /// 交易方向代码
        /// 买入
        /// 卖出
        /// </summary>
        public Param SelectedFnMkTnDrcCd
        {
            get { return _selectedFnMkTnDrcCd; }
            set { Set(() => SelectedFnMkTnDrcCd, ref _selectedFnMkTnDrcCd, value); }
        }

        /// <summary>
        /// 目标价格
        /// </summary>
        public string TrgtPrc
        {

            get { return _trgtPrc; }
            set { Set(() => TrgtPrc, ref _trgtPrc, value); }
        }

        /// <summary>
        /// 通知方式
        /// 单次
        /// 每日
        /// 每周
        /// </summary>
        public Param SelectedRmndrFrqCd
        {
            get { return _selectedRmndrFrqCd; }
            set { Set(() => SelectedRmndrFrqCd, ref _selectedRmndrFrqCd, value); }
        }
        #endregion

        #region 重写(校验规则)
        public override void SetValidtionRule()
        {
            RuleSet(defaultRuleSetName, () =>
            {
                // When(...) is used in the inverted sense: ValidTrgtPrc returns true for a bad
                // price, and that true is what raises the message.
                RuleFor(() => TrgtPrc)
                   .When(() => ValidTrgtPrc(TrgtPrc))
                    .WithMessageAction(() =>
                    {
                        string message = "";
                        if (string.IsNullOrWhiteSpace(TrgtPrc))
                        {
                            message = "目标价格不能为空";
                        }
                        else if (!TrgtPrc.ToNullableDecimal().HasValue)
                        {
                            message = "请输入正确格式的价格";
                        }
                       //若第一位为0输入时候，不相输入第二位非字符 且第二位不为.的情况
                        else if(TrgtPrc.Trim().Count() > 1 
                                        && TrgtPrc.Trim().FirstOrDefault() == '0' 
                                        && TrgtPrc.Trim().ToCharArray()[1] != '.')
                        {
                            message = "请输入正确格式的价格";
                        }
                        else
                        {
                            // Falls through here in the remaining case, too many decimals; e.g.
                            // SpotExrtSnbit "4" and price "1.23456" give five decimals and the
                            // message names 4.
                            message = $"小数点的位数不能大于{this.SelectedCCYPAIRVo.SpotExrtSnbit}";
                        }
                        return message;
                    });
            });
        }
        #endregion
        #region 方法
        /// <summary>
        /// Returns true when the price is invalid: blank, not a decimal, a leading zero before
        /// other digits, or more decimals than SpotExrtSnbit allows.
        /// </summary>
        private bool ValidTrgtPrc(string price)
        {
            if (string.IsNullOrWhiteSpace(price))
            {
                // A blank price counts as an error, so a target price is required.
                return true;
            }
            if (!price.ToNullableDecimal().HasValue)
            {
                return true;
            }
            if (price.Contains("."))
            {
                string[] priceArr = price.Split('.');
                // A dotted price like "01.5" has integer part "01", longer than one and starting
                // with '0', so it is rejected; "0.5" has integer part "0" and passes.
                if(priceArr[0].Count()>1 && priceArr[0].FirstOrDefault()=='0')
                {
                    return true;
                }
                // Only a two-part split has a decimal part; any other split leaves it empty and
                // skips the limit.
                string pricePoint = priceArr.Length == 2 ? priceArr[1] : "";
                if (!string.IsNullOrWhiteSpace(pricePoint))
                {
                    // With no selected pair an empty string is converted; when the conversion
                    // gives no value the price is accepted without a decimal limit.
                    int? maxSpotExrtSnbit = (this.SelectedCCYPAIRVo == null ? "" : this.SelectedCCYPAIRVo.SpotExrtSnbit).ToNullableInt();
                    if (!maxSpotExrtSnbit.HasValue)
                    {
                        return false;
                    }
                    // Example: with a limit of 4, "1.2345" has four decimals and passes, while
                    // "1.23456" has five and is rejected.
                    if (pricePoint.Length > maxSpotExrtSnbit)
                    {
                        return true;
                    }
                }
            }
            else
            {
                // Without a dot, "05" is rejected for its leading zero while "0" and "5" pass.
                if (price.Count() > 1 && price.FirstOrDefault() == '0')
                {
                    return true;
                }
            }
            return false;
        }
        #endregion


    }
}
