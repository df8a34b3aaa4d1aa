/*
 * Bindable row model for a selectable list that pairs a code with its display text and carries a
 * run-time set of currency columns. Setters go through MvvmLight's Set, which raises
 * PropertyChanged only when the value actually changes. CFSmyFrqCdDes is recomputed on every read
 * from CFSmyFrqCd and FreqList, so FreqList must be filled before a description can appear. The
 * column helpers edit the same ExpandoObject that CcyColumnDict returns, in place.
 */
using Allemex.Communication.VO.P1.P1030C005;
using GalaSoft.MvvmLight;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Dynamic;
using System.Linq;


namespace Velritor.Plugin.Foreign.Model
{
    public class CFFrqGroupModel : ObservableObject
    {

        public int RowID { get; set; }

        private bool isSelected;
        public bool IsSelected
        {
            get { return isSelected; }
            set
            {
                this.Set(() => this.IsSelected, ref isSelected, value);
            }
        }

        public string ARMdSN { get; set; }

        private string cFSmyFrqCd;
        public string CFSmyFrqCd
        {
            get { return cFSmyFrqCd; }
            set { this.Set(() => this.CFSmyFrqCd, ref cFSmyFrqCd, value); }
        }

        public string CFSmyFrqCdDes
        {
            get
            {
                // Falls back to the raw code. With code "M" and no Param whose ParVal is "M", the
                // getter returns "M". A null or empty code is returned as it is.
                string cFSmyFrqCdDes = this.CFSmyFrqCd;
                if (!string.IsNullOrEmpty(this.CFSmyFrqCd) && this.FreqList != null && this.FreqList.Count > 0)
                {
                    // When several entries share the same ParVal, the first match wins.
                    var freq = this.FreqList.FirstOrDefault(n => n.ParVal == this.CFSmyFrqCd);
                    if (freq != null)
                    {
                        cFSmyFrqCdDes = freq.ParmNm;
                    }
                }
                return cFSmyFrqCdDes;
            }
        }

        private DateTime? txnSrtDt;
        public DateTime? TxnSrtDt
        {
            get { return txnSrtDt; }
            set { this.Set(() => this.TxnSrtDt, ref txnSrtDt, value); }
        }


        private DateTime? txnTmDt;
        public DateTime? TxnTmDt
        {
            get { return txnTmDt; }
            set { this.Set(() => this.TxnTmDt, ref txnTmDt, value); }
        }

        private ObservableCollection<Param> freqList = new ObservableCollection<Param>();

        public ObservableCollection<Param> FreqList
        {
            get { return this.freqList; }
            set { this.Set(() => this.FreqList, ref freqList, value); }
        }

        /// <summary>
        /// Stored as an ExpandoObject so keys added at run time become dynamic members. It is
        /// exposed as object and the setter casts it back, so a value that is not an
        /// IDictionary&lt;string, object&gt; throws InvalidCastException. Null is accepted and
        /// makes the helpers below do nothing.
        /// </summary>
        private IDictionary<string, object> ccyColumnDict = new ExpandoObject();
        public object CcyColumnDict
        {
            get
            {
                return this.ccyColumnDict;
            }
            set
            {
                this.ccyColumnDict = (IDictionary<string, object>)value;
                RaisePropertyChanged("CcyColumnDict");
            }
        }

        /// <summary>
        /// Adds the key with an empty-string value. An existing key keeps its current value.
        /// </summary>
        public void AddCcyColoumnKey(string key)
        {
            IDictionary<string, object> tempContent = (IDictionary<string, object>)this.CcyColumnDict;
            if (tempContent != null && !tempContent.ContainsKey(key))
            {
                tempContent.Add(key, "");
            }
        }

        /// <summary>
        /// Works like the one-argument overload but stores the given value. It never overwrites an
        /// existing key.
        /// </summary>
        public void AddCcyColoumnKey(string key, string value)
        {
            IDictionary<string, object> tempContent = (IDictionary<string, object>)this.CcyColumnDict;
            if (tempContent != null && !tempContent.ContainsKey(key))
            {
                tempContent.Add(key, value);
            }
        }

        /// <summary>
        /// Missing keys are ignored rather than raising an error.
        /// </summary>
        public void RemoveCcyColumnKey(string key)
        {
            IDictionary<string, object> tempContent = (IDictionary<string, object>)this.CcyColumnDict;
            if (tempContent != null && tempContent.ContainsKey(key))
            {
                tempContent.Remove(key);
            }
        }

    }


}
