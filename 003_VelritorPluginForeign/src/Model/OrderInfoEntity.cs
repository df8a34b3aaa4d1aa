/*
 * Holds one order record with plain get/set properties and no change notification, so a bound view
 * does not see later edits. Codes and their descriptions are stored side by side and set
 * independently. Only EntrustCurrencyEn is computed: it looks up the English currency name in
 * PairCache on each read.
 */
namespace Velritor.Plugin.Foreign.Model
{
    public class OrderInfoEntity
    {
        private string businesNumber;
        public string BusinessNumber 
        {
            get { return businesNumber; }
            set { businesNumber = value; }
        }

        private string orderType;
        public string OrderType 
        {
            get { return orderType; }
            set { orderType = value; }
        }

        /// <summary>
        /// Not derived from OrderType. Whoever fills the record must set both, and changing one
        /// leaves the other as it was.
        /// </summary>
        private string orderTypeDesc;
        public string OrderTypeDesc 
        {
            get { return orderTypeDesc; }
            set { orderTypeDesc = value; }
        }


        private string productType;
        public string ProductType 
        {
            get { return productType; }
            set { productType = value; }
        }

        private string businessTypeCd;
        public string BusinessTypeCd 
        {
            get { return businessTypeCd; }
            set { businessTypeCd = value; }
        }

        /// <summary>
        /// Set separately from BusinessTypeCd; nothing here keeps the two in step.
        /// </summary>
        private string businessTypeDesc;
        public string BusinessTypeDesc 
        {
            get { return businessTypeDesc; }
            set { businessTypeDesc = value; }
        }

        private string currencyPair;
        public string CurrencyPair 
        {
            get { return currencyPair; }
            set { currencyPair = value; }
        }

        private string currenty1Direction;
        public string Currenty1Direction 
        {
            get { return currenty1Direction; }
            set { currenty1Direction = value; }
        }

        private string currenty1Amount;
        public string Currenty1Amount 
        {
            get { return currenty1Amount; }
            set { currenty1Amount = value; }
        }

        /// <summary>
        /// Backing field for Currenty2Amount; this class has no Currenty2Account property.
        /// </summary>
        private string currenty2Account;
        public string Currenty2Amount 
        {
            get { return currenty2Account; }
            set { currenty2Account = value; }
        }

        private string transDate;
        public string TransDate 
        {
            get { return transDate; }
            set { transDate = value; }
        }

        private string pdOrdVldDtTm;
        public string PdOrdVldDtTm 
        {
            get { return pdOrdVldDtTm; }
            set { pdOrdVldDtTm = value; }
        }

        private string orderStateCd;
        public string OrderStateCd 
        {
            get { return orderStateCd; }
            set { orderStateCd = value; }
        }

        /// <summary>
        /// Set separately from OrderStateCd; a change to the code does not refresh this text.
        /// </summary>
        private string orderStateDesc;
        public string OrderStateDesc 
        {
            get { return orderStateDesc; }
            set { orderStateDesc = value; }
        }

        private string entrustCurrency;
        public string EntrustCurrency
        {
            get { return entrustCurrency; }
            set { entrustCurrency = value; }
        }

        /// <summary>
        /// Looked up through PairCache.GetCcycdInfoCcyEnDesc on every read, with false as its
        /// second argument. It returns an empty string when EntrustCurrency is null or empty.
        /// </summary>
        public string EntrustCurrencyEn
        {
            get
            {
                string entruseddesc = string.Empty;
                if (!string.IsNullOrEmpty(EntrustCurrency))
                {
                    entruseddesc = Allemex.Common.Cache.PairCache.Instance.GetCcycdInfoCcyEnDesc(EntrustCurrency, false);
                }
                return entruseddesc;
            }
        }

        private string entrustAmount;
        public string EntrustAmount
        {
            get { return entrustAmount; }
            set { entrustAmount = value; }
        }

        /// <summary>
        /// Holds text supplied by the caller; it is not formatted from EntrustAmount.
        /// </summary>
        private string entrustAmountDesc;
        public string EntrustAmountDesc
        {
            get { return entrustAmountDesc; }
            set { entrustAmountDesc = value; }
        }

        private string fnMkTnTpCd;
        /// <summary>
        /// 市场操作类型
        /// </summary>
        public string FnMkTnTpCd
        {
            get { return fnMkTnTpCd; }
            set { fnMkTnTpCd = value; }
        }

        private string dstlDlvDt;
        public string DstlDlvDt
        {
            get { return dstlDlvDt; }
            set { dstlDlvDt = value; }
        }

        /// <summary>
        /// Stored as the raw code only. Unlike OfferEntity, this class derives no label from it.
        /// </summary>
        private string dstlTxnDdlnCd;
        public string DstlTxnDdlnCd
        {
            get { return dstlTxnDdlnCd; }
            set { dstlTxnDdlnCd = value; }
        }

    }
}
