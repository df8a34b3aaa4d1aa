/*
 * Groups five string values, each a plain get/set over its own field that starts null; the
 * request's Vogrps property holds a list of these. Four of the names also appear on TXNINSNGRP,
 * but no code links the two types.
 */
namespace Allemex.Communication.VO.P8.A0551C424
{
    using System.Xml.Serialization;
    
    public class Vogrps
    {
        
        private string txnSrtDtField;
        
        private string prcDtField;
        
        /// <summary>
        /// ARExDat is the one property here with no namesake in TXNINSNGRP.
        /// </summary>
        private string aRExDatField;
        
        private string exDatField;
        
        private string pdOrdVldDtTmField;
        
        /// <summary>
        /// The setters store any string as given, so an empty string and null stay distinct, and no
        /// date format is checked.
        /// </summary>
        public string TxnSrtDt
        {
            get
            {
                return this.txnSrtDtField;
            }
            set
            {
                this.txnSrtDtField = value;
            }
        }
        
        public string PrcDt
        {
            get
            {
                return this.prcDtField;
            }
            set
            {
                this.prcDtField = value;
            }
        }
        
        public string ARExDat
        {
            get
            {
                return this.aRExDatField;
            }
            set
            {
                this.aRExDatField = value;
            }
        }
        
        public string ExDat
        {
            get
            {
                return this.exDatField;
            }
            set
            {
                this.exDatField = value;
            }
        }
        
        public string PdOrdVldDtTm
        {
            get
            {
                return this.pdOrdVldDtTmField;
            }
            set
            {
                this.pdOrdVldDtTmField = value;
            }
        }
    }
}
