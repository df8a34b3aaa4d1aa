/*
 * A bindable quote-detail row. CheckedStatus and IsEnableEdit go through ObservableObject.Set and
 * notify bound views; the other properties are plain strings that don't. CheckedChangeCommand is
 * created lazily and forwards to the HasCheckedChanged delegate, so the owner must assign that
 * delegate before the command can run. CheckedStatus is marked JsonIgnore, so serializing a row
 * drops the selection.
 */
using System.Windows.Input;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using Newtonsoft.Json;

namespace Velritor.Plugin.CurrencyMarket.Model
{
    public class OfferQuotationModel:ObservableObject
    {
        private bool checkedStatus;

        /// <summary>
        /// 是否被选中
        /// </summary>
        [JsonIgnore]
        public bool CheckedStatus
        {
            get
            {
                return checkedStatus;
            }
            set
            {
                // MvvmLight's Set stores the value and raises PropertyChanged only when the new
                // value differs from the field.
                Set(() => CheckedStatus, ref checkedStatus, value);
            }
        }

        /// <summary>
        /// 资金成交报价明细编号
        /// </summary>
        public string FndsTxnOfrDtlID { get; set; }
        /// <summary>
        /// 资金市场交易品种编号
        /// </summary>
        public string FnMkTnVrtyCd { get; set; }

        /// <summary>
        /// 资金市场交易品种编号显示值
        /// </summary>
        public string FnMkTnVrtyCdDisplay { get; set; }
        /// <summary>
        /// 实际天数
        /// </summary>
        public string ActPrchDys { get; set; }
        /// <summary>
        /// 起息日
        /// </summary>
        public string ValDt { get; set; }
        /// <summary>
        /// 起息日显示
        /// </summary>
        public string ValDtDisplay { get; set; }
        /// <summary>
        /// 到期日
        /// </summary>
        public string ExDat { get; set; }
        /// <summary>
        /// 到期日显示
        /// </summary>
        public string ExDatDisplay { get; set; }
        /// <summary>
        /// 资金成交报价方式
        /// </summary>
        public string FndsTxnOfrModCd { get; set; }
        /// <summary>
        /// 申报价(显示)
        /// </summary>
        public string FndsTxnOfrPrcDsc { get; set; }
        /// <summary>
        /// 申报价(显示)
        /// </summary>
        public string FndsTxnOfrPrcDscDisplay { get; set; }
        /// <summary>
        /// 交易币种
        /// </summary>
        public string CcyCd { get; set; }

        /// <summary>
        /// 资金市场交易方向编号
        /// </summary>
        public string FnMkTnDrcCd { get; set; }

        /// <summary>
        /// 资金市场交易方向显示值
        /// </summary>
        public string FnMkTnDrcCdDisplay { get; set; }

        /// <summary>
        /// 资金成交相应方报价状态码
        /// </summary>
        public string FndsTxnOfrAncStCd { get; set; }
        /// <summary>
        /// 清算速度
        /// </summary>
        public string ClSpCd { get; set; }

        /// <summary>
        /// 清算速度显示值
        /// </summary>
        public string ClSpCdDisplay { get; set; }

        /// <summary>
        /// Starts as true, so a new row counts as editable until the owner sets it to false.
        /// </summary>
        private bool isEnableEdit = true;
        /// <summary>
        /// 是否修改过可编辑项
        /// </summary>
        public bool IsEnableEdit
        {
            get
            {
                return isEnableEdit;
            }
            set
            {
                Set(() => IsEnableEdit, ref isEnableEdit, value);
            }
        }

        /// <summary>
        /// The command is built on first read and cached in checkedChangeCommand, so every later
        /// read returns the same RelayCommand.
        /// </summary>
        public ICommand CheckedChangeCommand => this.checkedChangeCommand ?? (this.checkedChangeCommand = new RelayCommand(CheckedChangeAction));

        private ICommand checkedChangeCommand;
        /// <summary>
        /// This is a public field, not an event: assigning it replaces any earlier handler rather
        /// than adding another one.
        /// </summary>
        public HasCheckedChanged HasCheckedChanged;

        /// <summary>
        /// The command passes no parameter and the handler receives none, so any selection state
        /// has to be read from the row itself.
        /// </summary>
        private void CheckedChangeAction()
        {
            this.HasCheckedChanged();
        }

        
    }
}
