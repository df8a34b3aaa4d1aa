/*
 * Holds the state of one quotation block: identifiers, currency pair, deadline code with its
 * display text, buy and sell prices, and display settings such as colours and a separator. Setting
 * SellPrice or BuyPrice to a new value first asks ForeignHelper.GetBlockPrice to split it into
 * three parts and stores them in the numbered part properties. Only then does it store and
 * announce the whole price. DstlTxnDdlnCd announces its description property by hand, because that
 * text is computed on each read. Every settable property writes and notifies through MvvmLight's
 * Set.
 */
using Velritor.Plugin.Foreign.ForeignHelper;
using Allemex.Common.StaticData;
using Allemex.Communication.VO.P1.P1030C005;
using GalaSoft.MvvmLight;
using System.Collections.ObjectModel;

namespace Velritor.Plugin.Foreign.Model
{
    /// <summary>
    /// 区块查询结果数据实体
    /// </summary>
    public class QuotationBlockEntity : ObservableObject
    {
        /// <summary>
        /// 区块 唯一标识 区块分组号格式为{groupID}_{index}
        /// </summary>
        private string groupID;
        private string uniqueId;
        private string mqUniqueId;
        private int index;
        /// <summary>
        /// 币种
        /// </summary>
        private string currencyPair;

        private string buyprice1;

        private string buyprice2;

        private string buyprice3;

        private string sellprice1;

        private string sellprice2;

        private string sellprice3;

        private string branchName;

        /// <summary>
        /// 区块分组号
        /// </summary>
        public string GroupID
        {
            get
            {
                return this.groupID;
            }

            set
            {
                Set(() => this.GroupID, ref this.groupID, value);
            }
        }

        public string UniqueId
        {
            get
            {
                return this.uniqueId;
            }

            set
            {
                Set(() => this.UniqueId, ref this.uniqueId, value);
            }
        }
        public string MqUniqueId
        {
            get
            {
                return this.mqUniqueId;
            }

            set
            {
                Set(() => this.MqUniqueId, ref this.mqUniqueId, value);
            }
        }

        /// <summary>
        /// 区块分组项目索引
        /// </summary>
        public int Index
        {
            get
            {
                return this.index;
            }

            set
            {
                Set(() => this.Index, ref this.index, value);
            }
        }

        /// <summary>
        /// 币种
        /// </summary>
        public string CurrencyPair
        {
            get
            {
                return this.currencyPair;
            }

            set
            {
                Set(() => this.CurrencyPair, ref this.currencyPair, value);
            }
        }
        /// <summary>
        /// 注销时间
        /// </summary>
        private string dstlTxnDdlnCd = "00";
        /// <summary>
        /// 注销时间
        /// </summary>
        public string DstlTxnDdlnCd
        {
            get
            {
                return this.dstlTxnDdlnCd;
            }

            set
            {
                Set(() => this.DstlTxnDdlnCd, ref this.dstlTxnDdlnCd, value);
                // Set announces only DstlTxnDdlnCd, so without this call a view bound to
                // DstlTxnDdlnCdDes would keep the text for the old code. This notification is
                // raised even when the code did not change.
                this.RaisePropertyChanged("DstlTxnDdlnCdDes");
            }
        }
        /// <summary>
        /// 注销时间描述
        /// </summary>
        public string DstlTxnDdlnCdDes
        {
            get
            {
                // A null or empty code gives an empty string. Otherwise the code is looked up
                // under ParamKeys.KeyDstlTxnDdlnCdForward and shown raw when no text is found.
                // With the field's initial "00", a new block shows whatever that table holds for
                // "00".
                string dscInfo = string.Empty;
                if (!string.IsNullOrEmpty(DstlTxnDdlnCd))
                {
                    //报价时间
                    dscInfo = ParamHandler.Instance.GetParamNmBySrcEntIdAndVal(
                        ParamKeys.KeyDstlTxnDdlnCdForward, DstlTxnDdlnCd);
                    if (string.IsNullOrEmpty(dscInfo))
                    {
                        dscInfo = DstlTxnDdlnCd;
                    }
                }
                return dscInfo;
            }
        }

        /// <summary>
        /// 卖出价格
        /// </summary>
        private string sellPrice = "";
        /// <summary>
        /// Both whole prices start as empty strings, so the first non-empty assignment counts as a
        /// change and triggers the split.
        /// </summary>
        private string buyPrice = "";
        public string SellPrice
        {
            get
            {
                return this.sellPrice;
            }

            set
            {
                // Only a changed price is split. Assigning the same string again leaves the three
                // sell parts as they are, and Set then raises nothing.
                if (value != this.sellPrice)
                {
                    string temp1;
                    string temp2;
                    string temp3;
                    // GetBlockPrice returns three separate pieces through out parameters; what
                    // each piece holds is decided there.
                    ForeignHelper.ForeignHelper.Instance.GetBlockPrice(value, out temp1, out temp2, out temp3);
                    // The parts are stored before the whole price, so each part's notification
                    // fires before SellPrice's own.
                    this.SellPrice1 = temp1;
                    this.SellPrice2 = temp2;
                    this.SellPrice3 = temp3;
                }
                Set(() => this.SellPrice, ref this.sellPrice, value);

            }
        }
        /// <summary>
        /// 买入价格
        /// </summary>
        public string BuyPrice
        {
            get
            {
                return this.buyPrice;
            }

            set
            {
                // Same split-then-store order as SellPrice, but the pieces are written into the
                // three BuyPrice parts.
                if (value != this.buyPrice)
                {
                    string temp1;
                    string temp2;
                    string temp3;
                    ForeignHelper.ForeignHelper.Instance.GetBlockPrice(value, out temp1, out temp2, out temp3);
                    this.BuyPrice1 = temp1;
                    this.BuyPrice2 = temp2;
                    this.BuyPrice3 = temp3;
                }
                Set(() => this.BuyPrice, ref this.buyPrice, value);

            }
        }

        /// <summary>
        /// The part properties can also be set directly. Nothing recombines them into BuyPrice or
        /// SellPrice, so a direct write can leave a part out of step with the whole price.
        /// </summary>
        public string BuyPrice1
        {
            get
            {
                return this.buyprice1;
            }

            set
            {
                Set(() => this.BuyPrice1, ref this.buyprice1, value);
            }
        }

        public string BuyPrice2
        {
            get
            {
                return this.buyprice2;
            }

            set
            {
                Set(() => this.BuyPrice2, ref this.buyprice2, value);
            }
        }

        public string BuyPrice3
        {
            get
            {
                return this.buyprice3;
            }

            set
            {
                Set(() => this.BuyPrice3, ref this.buyprice3, value);
            }
        }

        public string SellPrice1
        {
            get
            {
                return this.sellprice1;
            }

            set
            {
                Set(() => this.SellPrice1, ref this.sellprice1, value);
            }
        }

        public string SellPrice2
        {
            get
            {
                return this.sellprice2;
            }

            set
            {
                Set(() => this.SellPrice2, ref this.sellprice2, value);
            }
        }

        public string SellPrice3
        {
            get
            {
                return this.sellprice3;
            }

            set
            {
                Set(() => this.SellPrice3, ref this.sellprice3, value);
            }
        }


        /// <summary>
        /// Starts as "/"; only the setter changes it.
        /// </summary>
        private string sellBuy = "/";
        public string SellBuy
        {
            get
            {
                return this.sellBuy;
            }

            set
            {
                Set(() => this.SellBuy, ref this.sellBuy, value);
            }
        }

        /// <summary>
        /// The colour is held as a hex string that starts at #FFFFFF; no conversion to a colour
        /// type happens here.
        /// </summary>
        private string sellForeColor = "#FFFFFF";
        public string SellForeColor
        {
            get
            {
                return this.sellForeColor;
            }

            set
            {
                Set(() => this.SellForeColor, ref this.sellForeColor, value);
            }
        }

        private string buyForeColor = "#FFFFFF";
        public string BuyForeColor
        {
            get
            {
                return this.buyForeColor;
            }

            set
            {
                Set(() => this.BuyForeColor, ref this.buyForeColor, value);
            }
        }
        /// <summary>
        /// 机构
        /// </summary>
        public string BranchName
        {
            get
            {
                return this.branchName;
            }

            set
            {
                Set(() => this.BranchName, ref this.branchName, value);
            }
        }

        /// <summary>
        /// 牌价的另一个方向点差反转的价格方向
        /// </summary>
        private string ccyDirection = "01";

        /// <summary>
        /// 牌价的另一个方向点差反转的价格方向
        /// </summary>
        public string CcyDirection
        {
            get
            {
                return this.ccyDirection;
            }

            set
            {
                Set(() => this.CcyDirection, ref this.ccyDirection, value);
            }
        }

        /// <summary>
        /// Starts as an empty collection, so bindings see a non-null list until the setter replaces
        /// it. Set announces only a replacement of the whole list; adds and removes are reported by
        /// the ObservableCollection itself.
        /// </summary>
        private ObservableCollection<Param> dstlTxnDdlnCdList = new ObservableCollection<Param>();

        /// <summary>
        /// 注销时间类型
        /// </summary>
        public ObservableCollection<Param> DstlTxnDdlnCdList
        {
            get
            {
                return this.dstlTxnDdlnCdList;
            }

            set
            {
                Set(() => this.DstlTxnDdlnCdList, ref this.dstlTxnDdlnCdList, value);
            }
        }
    }
}
