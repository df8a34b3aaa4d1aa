/*
 * Holds one quote row: group and unique IDs, an index, a currency pair, buy and sell prices, a
 * cutoff code with its label, a separator string and two text colours. Setting BuyPrice or
 * SellPrice splits the new price into three display blocks through ForeignHelper.GetBlockPrice.
 * The blocks are stored in BuyPrice1–3 or SellPrice1–3 before the full price itself is set.
 * Changing DstlTxnDdlnCd also raises a notification for its computed label, DstlTxnDdlnCdDes.
 */
using Velritor.Plugin.Foreign.ForeignHelper;
using GalaSoft.MvvmLight;
using System;

namespace Velritor.Plugin.Foreign.Model
{
    public class OfferEntity : ObservableObject
    {
        private string groupID;
        public string GroupID
        {
            get { return groupID; }
            set
            {
                Set(() => GroupID, ref groupID, value);
            }
        }

        private string uniqueId;
        public string UniqueId
        {
            get { return uniqueId; }
            set
            {
                Set(() => UniqueId, ref uniqueId, value);
            }
        }

        private string mqUniqueId;
        public string MqUniqueId
        {
            get { return mqUniqueId; }
            set
            {
                Set(() => MqUniqueId, ref mqUniqueId, value);
            }
        }

        /// <summary>
        /// Unlike the other properties here, Index is an int.
        /// </summary>
        private int index;
        public int Index
        {
            get { return index; }
            set { Set(() => Index, ref index, value); }
        }

        private string currencyPair;
        public string CurrencyPair
        {
            get { return currencyPair; }
            set
            {
                Set(() => CurrencyPair, ref currencyPair, value);
            }
        }

        private string buyprice1;
        public string BuyPrice1
        {
            get { return buyprice1; }
            set
            {
                Set(() => BuyPrice1, ref buyprice1, value);
            }
        }

        private string buyprice2;
        public string BuyPrice2
        {
            get { return buyprice2; }
            set
            {
                Set(() => BuyPrice2, ref buyprice2, value);
            }
        }

        private string buyprice3;
        public string BuyPrice3
        {
            get { return buyprice3; }
            set
            {
                Set(() => BuyPrice3, ref buyprice3, value);
            }
        }

        private string sellprice1;
        public string SellPrice1
        {
            get { return sellprice1; }
            set
            {
                Set(() => SellPrice1, ref sellprice1, value);
            }
        }

        private string sellprice2;
        public string SellPrice2
        {
            get { return sellprice2; }
            set
            {
                Set(() => SellPrice2, ref sellprice2, value);
            }
        }

        private string sellprice3;
        public string SellPrice3
        {
            get { return sellprice3; }
            set
            {
                Set(() => SellPrice3, ref sellprice3, value);
            }
        }

        /// <summary>
        /// Starts as "00", so a fresh row already resolves a cutoff label through DstlTxnDdlnCdDes.
        /// </summary>
        private string dstlTxnDdlnCd = "00";
        public string DstlTxnDdlnCd
        {
            get { return dstlTxnDdlnCd; }
            set
            {
                // Set notifies only DstlTxnDdlnCd. DstlTxnDdlnCdDes has no setter, so it needs the
                // separate notification that follows.
                Set(() => DstlTxnDdlnCd, ref dstlTxnDdlnCd, value);
                //更新交割时间字段
                RaisePropertyChanged("DstlTxnDdlnCdDes");
            }
        }
        /// <summary>
        /// Label from the spot cutoff set ParamKeys.KeyDstlTxnDdlnCd, not the
        /// forward set ParamKeys.KeyDstlTxnDdlnCdForward. Returns the raw code if no name is found.
        /// </summary>
        public string DstlTxnDdlnCdDes
        {
            get
            {
                string desstr = string.Empty;
                if (!string.IsNullOrEmpty(DstlTxnDdlnCd))
                {
                    desstr = Allemex.Common.StaticData.ParamHandler.Instance.GetParamNmBySrcEntIdAndVal(ParamKeys.KeyDstlTxnDdlnCd, DstlTxnDdlnCd);
                    if (string.IsNullOrEmpty(desstr))
                    {
                        desstr = DstlTxnDdlnCd;
                    }
                }
                return desstr;
            }
        }
        /// <summary>
        /// Starts as "" rather than null, so the first non-empty price always differs from the
        /// current value and triggers the block split.
        /// </summary>
        private string sellPrice = "";
        public string SellPrice
        {
            get { return sellPrice; }
            set
            {
                // Blocks are recomputed only when the string changes, so setting the same price
                // again skips GetBlockPrice. Observers see SellPrice1–3 change before SellPrice
                // itself.
                if (value != sellPrice)
                {
                    // These start values are always replaced, because GetBlockPrice must assign
                    // every out parameter before it returns.
                    string b1 = "", b2 = "", b3 = "";
                    ForeignHelper.ForeignHelper.Instance.GetBlockPrice(value, out b1, out b2, out b3);
                    SellPrice1 = b1;
                    SellPrice2 = b2;
                    SellPrice3 = b3;
                }
                Set(() => SellPrice, ref sellPrice, value);
            }
        }

        private string buyPrice = "";
        public string BuyPrice
        {
            get { return buyPrice; }
            set
            {
                // Same order as SellPrice: the three blocks are refreshed first, and BuyPrice is
                // notified last.
                if (value != buyPrice)
                {
                    string b1 = "", b2 = "", b3 = "";
                    ForeignHelper.ForeignHelper.Instance.GetBlockPrice(value, out b1, out b2, out b3);
                    BuyPrice1 = b1;
                    BuyPrice2 = b2;
                    BuyPrice3 = b3;
                }
                Set(() => BuyPrice, ref buyPrice, value);
            }
        }

        /// <summary>
        /// Defaults to "/" and is never changed by this class.
        /// </summary>
        private string sellBuy = "/";
        public string SellBuy
        {
            get { return sellBuy; }
            set
            {
                Set(() => SellBuy, ref sellBuy, value);
            }
        }

        /// <summary>
        /// Colours are kept as "#RRGGBB" strings and start as white. Nothing in this class changes
        /// them.
        /// </summary>
        private string sellForeColor = "#FFFFFF";
        public string SellForeColor
        {
            get { return sellForeColor; }
            set
            {
                Set(() => SellForeColor, ref sellForeColor, value);
            }
        }

        private string buyForeColor = "#FFFFFF";
        public string BuyForeColor
        {
            get { return buyForeColor; }
            set
            {
                Set(() => BuyForeColor, ref buyForeColor, value);
            }
        }

    }
}
