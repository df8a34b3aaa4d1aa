/*
 * Holds one market quote record as a flat set of text properties, plus two flags, that a view can
 * bind to and follow through change notifications. Each setter passes its backing field to the
 * MvvmLight ObservableObject.Set helper. That helper stores the new value and raises
 * PropertyChanged only when the value differs from the old one, so bound controls refresh once per
 * real change. Setters neither parse nor check the text they receive, and no setter updates any
 * other property. Clone builds a new instance through the same setters and copies a fixed subset
 * of the properties, leaving the rest at their defaults.
 */
using GalaSoft.MvvmLight;

namespace Velritor.Plugin.Cmdty
{
    /// <summary>
    /// Deriving from ObservableObject supplies the PropertyChanged event and the Set helper. The
    /// class declares no constructor, so a new instance starts with every string null and both bool
    /// flags false.
    /// </summary>
    public class MarketModel : ObservableObject
    {
        #region Property
        /// <summary>
        /// Every backing field in the class is written only through the ref argument of its
        /// property's Set call. Assigning a field directly would change the value without raising
        /// PropertyChanged, and bound views would keep showing the old text.
        /// </summary>
        private string ofr_ID;
        public string Ofr_ID
        {
            get
            {
                return ofr_ID;
            }
            set
            {
                // Set compares the old and new value with the default equality comparer, which for
                // strings is an ordinal value comparison. Writing "A" twice raises PropertyChanged
                // once, and writing null over null raises nothing. The lambda gives the event its
                // property name, "Ofr_ID". The bool that Set returns is discarded, so a caller
                // cannot tell from the setter whether anything changed.
                Set(() => Ofr_ID, ref ofr_ID, value);
            }
        }

        /// <summary>
        /// Clone reads this value through the field ofr_Dt rather than the Ofr_Dt getter. Both give
        /// the same string, because the getter returns that field unchanged.
        /// </summary>
        private string ofr_Dt;
        public string Ofr_Dt
        {
            get
            {
                return ofr_Dt;
            }
            set
            {
                Set(() => Ofr_Dt, ref ofr_Dt, value);               
            }
        }
       
        private string ofr_Tm;
        public string Ofr_Tm
        {
            get
            {
                return ofr_Tm;
            }
            set
            {
                Set(() => Ofr_Tm, ref ofr_Tm, value);                
            }
        }
       
        /// <summary>
        /// The event name comes from the property identifier in the lambda, so it is exactly
        /// "RTRS_DATA_CD_NM" with this case and underscores. A binding path must use the same
        /// spelling or it will never see updates.
        /// </summary>
        private string rTRS_DATA_CD_NM;
        public string RTRS_DATA_CD_NM
        {
            get
            {
                return rTRS_DATA_CD_NM;
            }
            set
            {
                Set(() => RTRS_DATA_CD_NM, ref rTRS_DATA_CD_NM, value);                
            }
        }
        
        /// <summary>
        /// Clone copies this property together with Ofr_Dt, Ofr_Tm and RTRS_DATA_CD_NM, so a clone
        /// keeps these identifying strings.
        /// </summary>
        private string bSS_EXRT_TPCD;
        public string BSS_EXRT_TPCD
        {
            get
            {
                return bSS_EXRT_TPCD;
            }
            set
            {
                Set(() => BSS_EXRT_TPCD, ref bSS_EXRT_TPCD, value);             
            }
        }
       
        /// <summary>
        /// Stored as given and never filled in from Ltst_Prc or any other property. A caller that
        /// wants this value on screen must write it explicitly.
        /// </summary>
        private string opnQtn_Prc;
        public string OpnQtn_Prc
        {
            get
            {
                return opnQtn_Prc;
            }
            set
            {
                Set(() => OpnQtn_Prc, ref opnQtn_Prc, value);                
            }
        }
        
        private string hgst_Prc;
        public string Hgst_Prc
        {
            get
            {
                return hgst_Prc;
            }
            set
            {
                Set(() => Hgst_Prc, ref hgst_Prc, value);               
            }
        }
       
        private string lwst_Prc;
        public string Lwst_Prc
        {
            get
            {
                return lwst_Prc;
            }
            set
            {
                Set(() => Lwst_Prc, ref lwst_Prc, value);                
            }
        }

        /// <summary>
        /// The backing field is spelled differently from the property. The event still carries
        /// "ClsQt_Prc", because the lambda, not the field, supplies the name.
        /// </summary>
        private string csQt_Prc;
        public string ClsQt_Prc
        {
            get
            {
                return csQt_Prc;
            }
            set
            {
                // Setting this does not touch Ystrdy_ClsQt_Prc. The two values are independent,
                // and any relation between them is up to the caller.
                Set(() => ClsQt_Prc, ref csQt_Prc, value);               
            }
        }

        private string futrsExg_AR_ID;
        public string FutrsExg_AR_ID
        {
            get
            {
                return futrsExg_AR_ID;
            }
            set
            {
                Set(() => FutrsExg_AR_ID, ref futrsExg_AR_ID, value);            
            }
        }

        /// <summary>
        /// Nothing here computes an average from other prices. The value is whatever text the
        /// caller wrote last.
        /// </summary>
        private string qtn_Avrg_Prc;
        public string Qtn_Avrg_Prc
        {
            get
            {
                return qtn_Avrg_Prc;
            }
            set
            {
                Set(() => Qtn_Avrg_Prc, ref qtn_Avrg_Prc, value);              
            }
        }

        /// <summary>
        /// Held as text, so no timestamp parsing or ordering check happens here. An older update
        /// written after a newer one simply replaces it and raises PropertyChanged.
        /// </summary>
        private string last_Udt_Tms;
        public string Last_Udt_Tms
        {
            get
            {
                return last_Udt_Tms;
            }
            set
            {
                Set(() => Last_Udt_Tms, ref last_Udt_Tms, value);              
            }
        }

        /// <summary>
        /// Clone copies this property along with Buy_1_Num, LwsSalePrc and Sell_1_Num, plus every
        /// Buy_N_Prc, Buy_N_Num, Sell_N_Prc and Sell_N_Num for N from 2 to 5. That is twenty
        /// properties in all.
        /// </summary>
        private string highBuyPrc;
        public string HighBuyPrc
        {
            get
            {
                return highBuyPrc;
            }
            set
            {
                Set(() => HighBuyPrc, ref highBuyPrc, value);           
            }
        }

        private string buy_1_Num;
        public string Buy_1_Num
        {
            get
            {
                return buy_1_Num;
            }
            set
            {
                Set(() => Buy_1_Num, ref buy_1_Num, value);               
            }
        }
 
        private string lwsSalePrc;
        public string LwsSalePrc
        {
            get
            {
                return lwsSalePrc;
            }
            set
            {
                Set(() => LwsSalePrc, ref lwsSalePrc, value);
            }
        }

        private string sell_1_Num;
        public string Sell_1_Num
        {
            get
            {
                return sell_1_Num;
            }
            set
            {
                Set(() => Sell_1_Num, ref sell_1_Num, value);                
            }
        }

        /// <summary>
        /// Prices and quantities stay text, so null and an empty string are different values.
        /// Replacing null with "" raises PropertyChanged, and any numeric formatting or comparison
        /// must happen in the caller or the view.
        /// </summary>
        private string buy_2_Prc;
        public string Buy_2_Prc
        {
            get
            {
                return buy_2_Prc;
            }
            set
            {
                Set(() => Buy_2_Prc, ref buy_2_Prc, value);                
            }
        }

        private string buy_2_Num;
        public string Buy_2_Num
        {
            get
            {
                return buy_2_Num;
            }
            set
            {
                Set(() => Buy_2_Num, ref buy_2_Num, value);              
            }
        }

        private string sell_2_Prc;
        public string Sell_2_Prc
        {
            get
            {
                return sell_2_Prc;
            }
            set
            {
                Set(() => Sell_2_Prc, ref sell_2_Prc, value);             
            }
        }

        private string sell_2_Num;
        public string Sell_2_Num
        {
            get
            {
                return sell_2_Num;
            }
            set
            {
                Set(() => Sell_2_Num, ref sell_2_Num, value);             
            }
        }

        /// <summary>
        /// Each numbered property is a separate field with its own notification. Updating several
        /// of them raises one PropertyChanged per changed property, and a view may observe the
        /// intermediate mixed state between those writes.
        /// </summary>
        private string buy_3_Prc;
        public string Buy_3_Prc
        {
            get
            {
                return buy_3_Prc;
            }
            set
            {
                Set(() => Buy_3_Prc, ref buy_3_Prc, value);
            }
        }

        private string buy_3_Num;
        public string Buy_3_Num
        {
            get
            {
                return buy_3_Num;
            }
            set
            {
                Set(() => Buy_3_Num, ref buy_3_Num, value);            
            }
        }

        private string sell_3_Prc;
        public string Sell_3_Prc
        {
            get
            {
                return sell_3_Prc;
            }
            set
            {
                Set(() => Sell_3_Prc, ref sell_3_Prc, value);            
            }
        }

        private string sell_3_Num;
        public string Sell_3_Num
        {
            get
            {
                return sell_3_Num;
            }
            set
            {
                Set(() => Sell_3_Num, ref sell_3_Num, value);             
            }
        }

        private string buy_4_Prc;
        public string Buy_4_Prc
        {
            get
            {
                return buy_4_Prc;
            }
            set
            {
                Set(() => Buy_4_Prc, ref buy_4_Prc, value);               
            }
        }

        private string buy_4_Num;
        public string Buy_4_Num
        {
            get
            {
                return buy_4_Num;
            }
            set
            {
                Set(() => Buy_4_Num, ref buy_4_Num, value);               
            }
        }

        private string sell_4_Prc;
        public string Sell_4_Prc
        {
            get
            {
                return sell_4_Prc;
            }
            set
            {
                Set(() => Sell_4_Prc, ref sell_4_Prc, value);                
            }
        }

        private string sell_4_Num;
        public string Sell_4_Num
        {
            get
            {
                return sell_4_Num;
            }
            set
            {
                Set(() => Sell_4_Num, ref sell_4_Num, value);              
            }
        }

        private string buy_5_Prc;
        public string Buy_5_Prc
        {
            get
            {
                return buy_5_Prc;
            }
            set
            {
                Set(() => Buy_5_Prc, ref buy_5_Prc, value);               
            }
        }
    
        private string buy_5_Num;
        public string Buy_5_Num
        {
            get
            {
                return buy_5_Num;
            }
            set
            {
                Set(() => Buy_5_Num, ref buy_5_Num, value); 
            }
        }
 
        private string sell_5_Prc;
        public string Sell_5_Prc
        {
            get
            {
                return sell_5_Prc;
            }
            set
            {
                Set(() => Sell_5_Prc, ref sell_5_Prc, value);
            }
        }

        private string sell_5_Num;
        public string Sell_5_Num
        {
            get
            {
                return sell_5_Num;
            }
            set
            {
                Set(() => Sell_5_Num, ref sell_5_Num, value);         
            }
        }

        /// <summary>
        /// Clone copies none of the properties from Txn_Dt through VrtyNm. A cloned model shows
        /// null for all of them until a caller sets them.
        /// </summary>
        private string txn_Dt;
        public string Txn_Dt
        {
            get
            {
                return txn_Dt;
            }
            set
            {
                Set(() => Txn_Dt, ref txn_Dt, value);
            }
        }

        private string exO_Cd;
        public string ExO_Cd
        {
            get
            {
                return exO_Cd;
            }
            set
            {
                Set(() => ExO_Cd, ref exO_Cd, value);
            }
        }

        private string exO_AR_Cd;
        public string ExO_AR_Cd
        {
            get
            {
                return exO_AR_Cd;
            }
            set
            {
                Set(() => ExO_AR_Cd, ref exO_AR_Cd, value);
            }
        }
 
        /// <summary>
        /// Ltst_Prc has a companion string, Ltst_Prc_Color, and the two are set independently.
        /// Writing a new price never refreshes the color, so the caller must update both to keep
        /// them consistent.
        /// </summary>
        private string ltst_Prc;
        public string Ltst_Prc
        {
            get
            {
                return ltst_Prc;
            }
            set
            {
                Set(() => Ltst_Prc, ref ltst_Prc, value);
            }
        }

        /// <summary>
        /// None of the Ystrdy_ values is derived from the current-day properties. They change only
        /// when a caller assigns them.
        /// </summary>
        private string ystrdy_Setl_Prc;
        public string Ystrdy_Setl_Prc
        {
            get
            {
                return ystrdy_Setl_Prc;
            }
            set
            {
                Set(() => Ystrdy_Setl_Prc, ref ystrdy_Setl_Prc, value);
            }
        }

        private string ystrdy_ClsQt_Prc;
        public string Ystrdy_ClsQt_Prc
        {
            get
            {
                return ystrdy_ClsQt_Prc;
            }
            set
            {
                Set(() => Ystrdy_ClsQt_Prc, ref ystrdy_ClsQt_Prc, value);
            }
        }

        private string ystrdy_TotLot;
        public string Ystrdy_TotLot
        {
            get
            {
                return ystrdy_TotLot;
            }
            set
            {
                Set(() => Ystrdy_TotLot, ref ystrdy_TotLot, value);
            }
        }

        private string txn_Num;
        public string Txn_Num
        {
            get
            {
                return txn_Num;
            }
            set
            {
                Set(() => Txn_Num, ref txn_Num, value);
            }
        }

        /// <summary>
        /// MkDAm and Tot_MkDAm are separate stored strings. Tot_MkDAm is not summed or otherwise
        /// computed from MkDAm.
        /// </summary>
        private string mkDAm;
        public string MkDAm
        {
            get
            {
                return mkDAm;
            }
            set
            {
                Set(() => MkDAm, ref mkDAm, value);
            }
        }

        private string pos_Num;
        public string Pos_Num
        {
            get
            {
                return pos_Num;
            }
            set
            {
                Set(() => Pos_Num, ref pos_Num, value);
            }
        }

        private string bulk_Cmdty_Setl_Prc;
        public string Bulk_Cmdty_Setl_Prc
        {
            get
            {
                return bulk_Cmdty_Setl_Prc;
            }
            set
            {
                Set(() => Bulk_Cmdty_Setl_Prc, ref bulk_Cmdty_Setl_Prc, value);
            }
        }

        /// <summary>
        /// The model does not compare RaiseLmt_Val and LmtDown_Val with each other or with
        /// Ltst_Prc. A price outside these two values is stored and shown without complaint.
        /// </summary>
        private string raiseLmt_Val;
        public string RaiseLmt_Val
        {
            get
            {
                return raiseLmt_Val;
            }
            set
            {
                Set(() => RaiseLmt_Val, ref raiseLmt_Val, value);
            }
        }

        private string lmtDown_Val;
        public string LmtDown_Val
        {
            get
            {
                return lmtDown_Val;
            }
            set
            {
                Set(() => LmtDown_Val, ref lmtDown_Val, value);
            }
        }

        /// <summary>
        /// Ystrdy_Delta_Val and CrnDay_Delta_Val are plain inputs. No difference between them is
        /// calculated here.
        /// </summary>
        private string ystrdy_Delta_Val;
        public string Ystrdy_Delta_Val
        {
            get
            {
                return ystrdy_Delta_Val;
            }
            set
            {
                Set(() => Ystrdy_Delta_Val, ref ystrdy_Delta_Val, value);
             }
        }

        private string crnDay_Delta_Val;
        public string CrnDay_Delta_Val
        {
            get
            {
                return crnDay_Delta_Val;
            }
            set
            {
                Set(() => CrnDay_Delta_Val, ref crnDay_Delta_Val, value);
            }
        }

        private string mS_MS;
        public string MS_MS
        {
            get
            {
                return mS_MS;
            }
            set
            {
                Set(() => MS_MS, ref mS_MS, value);
            }
        }

        private string bsn_Dt;
        public string Bsn_Dt
        {
            get
            {
                return bsn_Dt;
            }
            set
            {
                Set(() => Bsn_Dt, ref bsn_Dt, value);
            }
        }

        private string vrtyNm;
        public string VrtyNm
        {
            get
            {
                return vrtyNm;
            }
            set
            {
                Set(() => VrtyNm, ref vrtyNm, value);
            }
        }

        /// <summary>
        /// UpDown and UpDownRate are not derived from Ltst_Prc, Ystrdy_Setl_Prc or any other field.
        /// A caller that changes a price must also write these if the view should agree.
        /// </summary>
        private string upDown;
        public string UpDown
        {
            get
            {
                return upDown;
            }
            set
            {
                Set(() => UpDown, ref upDown, value);
            }
        }

        private string upDownRate;
        public string UpDownRate
        {
            get
            {
                return upDownRate;
            }
            set
            {
                Set(() => UpDownRate, ref upDownRate, value);
            }
        }

        /// <summary>
        /// Color values are plain strings, and no setter checks their format. Whatever turns them
        /// into brushes or styles works on the text exactly as it was stored.
        /// </summary>
        private string ltst_Prc_Color;
        public string Ltst_Prc_Color
        {
            get
            {
                return ltst_Prc_Color;
            }
            set
            {
                Set(() => Ltst_Prc_Color, ref ltst_Prc_Color, value);
            }
        }

        private string upDown_Color;
        public string UpDown_Color
        {
            get
            {
                return upDown_Color;
            }
            set
            {
                Set(() => UpDown_Color, ref upDown_Color, value);
            }
        }

        private string upDownRate_Color;
        public string UpDownRate_Color
        {
            get
            {
                return upDown_Color;
            }
            set
            {
                Set(() => UpDownRate_Color, ref upDownRate_Color, value);
            }
        }

        /// <summary>
        /// Clone copies none of the _Color properties, so a clone starts with null colors even when
        /// the source had them set.
        /// </summary>
        private string highBuyPrc_Color;
        public string HighBuyPrc_Color
        {
            get
            {
                return highBuyPrc_Color;
            }
            set
            {
                Set(() => HighBuyPrc_Color, ref highBuyPrc_Color, value);
            }
        }

        /// <summary>
        /// The getter reads the same field that the setter writes.
        /// </summary>
        private string lwsSalePrc_Color;
        public string LwsSalePrc_Color
        {
            get
            {
                return lwsSalePrc_Color;
            }
            set
            {
                Set(() => LwsSalePrc_Color, ref lwsSalePrc_Color, value);
            }
        }

        private string opnQtn_Prc_Color;
        public string OpnQtn_Prc_Color
        {
            get
            {
                return opnQtn_Prc_Color;
            }
            set
            {
                Set(() => OpnQtn_Prc_Color, ref opnQtn_Prc_Color, value);
            }
        }

        private string hgst_Prc_Color;
        public string Hgst_Prc_Color
        {
            get
            {
                return hgst_Prc_Color;
            }
            set
            {
                Set(() => Hgst_Prc_Color, ref hgst_Prc_Color, value);
            }
        }

        private string lwst_Prc_Color;
        public string Lwst_Prc_Color
        {
            get
            {
                return lwst_Prc_Color;
            }
            set
            {
                Set(() => Lwst_Prc_Color, ref lwst_Prc_Color, value);
            }
        }

        /// <summary>
        /// Among the properties from ClsQt_Dt to AR_ExDat, Clone copies only Rsrv_SnBit. The others
        /// come out null in a copy.
        /// </summary>
        private string clsQt_Dt;
        public string ClsQt_Dt
        {
            get
            {
                return clsQt_Dt;
            }
            set
            {
                Set(() => ClsQt_Dt, ref clsQt_Dt, value);
            }
        }

        private string smy_MDl_Num;
        public string Smy_MDl_Num
        {
            get
            {
                return smy_MDl_Num;
            }
            set
            {
                Set(() => Smy_MDl_Num, ref smy_MDl_Num, value);
            }
        }

        private string tot_MkDAm;
        public string Tot_MkDAm
        {
            get
            {
                return tot_MkDAm;
            }
            set
            {
                Set(() => Tot_MkDAm, ref tot_MkDAm, value);
            }
        }

        private string not_Clspos_Num;
        public string Not_Clspos_Num
        {
            get
            {
                return not_Clspos_Num;
            }
            set
            {
                Set(() => Not_Clspos_Num, ref not_Clspos_Num, value);
            }
        }
 
        private string aR_NM;
        public string AR_NM
        {
            get
            {
                return aR_NM;
            }
            set
            {
                Set(() => AR_NM, ref aR_NM, value);
            }
        }
 
        private string rsrv_SnBit;
        public string Rsrv_SnBit
        {
            get
            {
                return rsrv_SnBit;
            }
            set
            {
                Set(() => Rsrv_SnBit, ref rsrv_SnBit, value);
            }
        }
 
        /// <summary>
        /// TrdPt_Txn_St, Txn_St and Wthr_TrdSuspsn are stored as text with no state checks. Any
        /// status value, including null, is accepted, and nothing here blocks other updates based
        /// on them.
        /// </summary>
        private string trdPt_Txn_St;
        public string TrdPt_Txn_St
        {
            get
            {
                return trdPt_Txn_St;
            }
            set
            {
                Set(() => TrdPt_Txn_St, ref trdPt_Txn_St, value);
            }
        }
 
        private string txn_St;
        public string Txn_St
        {
            get
            {
                return txn_St;
            }
            set
            {
                Set(() => Txn_St, ref txn_St, value);
            }
        }
 
        private string wthr_TrdSuspsn;
        public string Wthr_TrdSuspsn
        {
            get
            {
                return wthr_TrdSuspsn;
            }
            set
            {
                Set(() => Wthr_TrdSuspsn, ref wthr_TrdSuspsn, value);
            }
        }
 
        private string pD_ExDat;
        public string PD_ExDat
        {
            get
            {
                return pD_ExDat;
            }
            set
            {
                Set(() => PD_ExDat, ref pD_ExDat, value);
            }
        }
 
        private string aR_ExDat;
        public string AR_ExDat
        {
            get
            {
                return aR_ExDat;
            }
            set
            {
                Set(() => AR_ExDat, ref aR_ExDat, value);
            }
        }
 
        /// <summary>
        /// The Buy_N_Brl and Sell_N_Brl properties, for N from 1 to 5, are kept in fields separate
        /// from Buy_N_Prc and Buy_N_Num. Clone copies none of the Brl, MDl or MeDlNum properties.
        /// </summary>
        private string buy_1_Brl;
        public string Buy_1_Brl
        {
            get
            {
                return buy_1_Brl;
            }
            set
            {
                Set(() => Buy_1_Brl, ref buy_1_Brl, value);
            }
        }
 
        private string sell_1_Brl;
        public string Sell_1_Brl
        {
            get
            {
                return sell_1_Brl;
            }
            set
            {
                Set(() => Sell_1_Brl, ref sell_1_Brl, value);
            }
        }
 
        /// <summary>
        /// The first entries in this group are named MDl_Prc, MDl_Num and MDl_Tm with no suffix.
        /// The later ones carry _2 to _5, so code that builds names by pattern has to treat the
        /// first set separately.
        /// </summary>
        private string mDl_Prc;
        public string MDl_Prc
        {
            get
            {
                return mDl_Prc;
            }
            set
            {
                Set(() => MDl_Prc, ref mDl_Prc, value);
            }
        }
 
        private string mDl_Num;
        public string MDl_Num
        {
            get
            {
                return mDl_Num;
            }
            set
            {
                Set(() => MDl_Num, ref mDl_Num, value);
            }
        }
 
        private string mDl_Tm;
        public string MDl_Tm
        {
            get
            {
                return mDl_Tm;
            }
            set
            {
                Set(() => MDl_Tm, ref mDl_Tm, value);
            }
        }
 
        private string buy_2_Brl;
        public string Buy_2_Brl
        {
            get
            {
                return buy_2_Brl;
            }
            set
            {
                Set(() => Buy_2_Brl, ref buy_2_Brl, value);
            }
        }
 
        private string sell_2_Brl;
        public string Sell_2_Brl
        {
            get
            {
                return sell_2_Brl;
            }
            set
            {
                Set(() => Sell_2_Brl, ref sell_2_Brl, value);
            }
        }

        private string mDl_Prc_2;
        public string MDl_Prc_2
        {
            get
            {
                return mDl_Prc_2;
            }
            set
            {
                Set(() => MDl_Prc_2, ref mDl_Prc_2, value);
            }
        }

        /// <summary>
        /// The second to fifth number properties are spelled MeDlNum_N, while the first is MDl_Num.
        /// Each binding must use its exact spelling, since the event name is taken from the
        /// property identifier.
        /// </summary>
        private string meDlNum_2;
        public string MeDlNum_2
        {
            get
            {
                return meDlNum_2;
            }
            set
            {
                Set(() => MeDlNum_2, ref meDlNum_2, value);
            }
        }

        private string mDl_Tm_2;
        public string MDl_Tm_2
        {
            get
            {
                return mDl_Tm_2;
            }
            set
            {
                Set(() => MDl_Tm_2, ref mDl_Tm_2, value);
            }
        }

        private string buy_3_Brl;
        public string Buy_3_Brl
        {
            get
            {
                return buy_3_Brl;
            }
            set
            {
                Set(() => Buy_3_Brl, ref buy_3_Brl, value);
            }
        }

        private string sell_3_Brl;
        public string Sell_3_Brl
        {
            get
            {
                return sell_3_Brl;
            }
            set
            {
                Set(() => Sell_3_Brl, ref sell_3_Brl, value);
            }
        }

        private string mDl_Prc_3;
        public string MDl_Prc_3
        {
            get
            {
                return mDl_Prc_3;
            }
            set
            {
                Set(() => MDl_Prc_3, ref mDl_Prc_3, value);
            }
        }

        private string meDlNum_3;
        public string MeDlNum_3
        {
            get
            {
                return meDlNum_3;
            }
            set
            {
                Set(() => MeDlNum_3, ref meDlNum_3, value);
            }
        }

        private string mDl_Tm_3;
        public string MDl_Tm_3
        {
            get
            {
                return mDl_Tm_3;
            }
            set
            {
                Set(() => MDl_Tm_3, ref mDl_Tm_3, value);
            }
        }

        private string buy_4_Brl;
        public string Buy_4_Brl
        {
            get
            {
                return buy_4_Brl;
            }
            set
            {
                Set(() => Buy_4_Brl, ref buy_4_Brl, value);
            }
        }

        private string sell_4_Brl;
        public string Sell_4_Brl
        {
            get
            {
                return sell_4_Brl;
            }
            set
            {
                Set(() => Sell_4_Brl, ref sell_4_Brl, value);
            }
        }

        private string mDl_Prc_4;
        public string MDl_Prc_4
        {
            get
            {
                return mDl_Prc_4;
            }
            set
            {
                Set(() => MDl_Prc_4, ref mDl_Prc_4, value);
            }
        }

        private string meDlNum_4;
        public string MeDlNum_4
        {
            get
            {
                return meDlNum_4;
            }
            set
            {
                Set(() => MeDlNum_4, ref meDlNum_4, value);
            }
        }

        private string mDl_Tm_4;
        public string MDl_Tm_4
        {
            get
            {
                return mDl_Tm_4;
            }
            set
            {
                Set(() => MDl_Tm_4, ref mDl_Tm_4, value);
            }
        }

        private string buy_5_Brl;
        public string Buy_5_Brl
        {
            get
            {
                return buy_5_Brl;
            }
            set
            {
                Set(() => Buy_5_Brl, ref buy_5_Brl, value);
            }
        }

        private string sell_5_Brl;
        public string Sell_5_Brl
        {
            get
            {
                return sell_5_Brl;
            }
            set
            {
                Set(() => Sell_5_Brl, ref sell_5_Brl, value);
            }
        }

        private string mDl_Prc_5;
        public string MDl_Prc_5
        {
            get
            {
                return mDl_Prc_5;
            }
            set
            {
                Set(() => MDl_Prc_5, ref mDl_Prc_5, value);
            }
        }

        private string meDlNum_5;
        public string MeDlNum_5
        {
            get
            {
                return meDlNum_5;
            }
            set
            {
                Set(() => MeDlNum_5, ref meDlNum_5, value);
            }
        }

        private string mDl_Tm_5;
        public string MDl_Tm_5
        {
            get
            {
                return mDl_Tm_5;
            }
            set
            {
                Set(() => MDl_Tm_5, ref mDl_Tm_5, value);
            }
        }

        /// <summary>
        /// Clone copies this property with Ccy_Eng_Cd, ExDat and ExpDt_Tm, so a clone keeps these
        /// strings from its source.
        /// </summary>
        private string cCYPAIR_ENGSHTNM;
        public string CCYPAIR_ENGSHTNM
        {
            get
            {
                return cCYPAIR_ENGSHTNM;
            }
            set
            {
                Set(() => CCYPAIR_ENGSHTNM, ref cCYPAIR_ENGSHTNM, value);
            }
        }

        private string ccy_Eng_Cd;
        public string Ccy_Eng_Cd
        {
            get
            {
                return ccy_Eng_Cd;
            }
            set
            {
                Set(() => Ccy_Eng_Cd, ref ccy_Eng_Cd, value);
            }
        }

        private string exDat;
        public string ExDat
        {
            get
            {
                return exDat;
            }
            set
            {
                Set(() => ExDat, ref exDat, value);
            }
        }

        private string expDt_Tm;
        public string ExpDt_Tm
        {
            get
            {
                return expDt_Tm;
            }
            set
            {
                Set(() => ExpDt_Tm, ref expDt_Tm, value);
            }
        }

        /// <summary>
        /// VWapSellPrc and VWapBuyPrc are the only properties from this last block that Clone
        /// copies. The enable flags and the point and 3M prices keep their defaults in the copy.
        /// </summary>
        private string vWapSellPrc;
        public string VWapSellPrc
        {
            get
            {
                return vWapSellPrc;
            }
            set
            {
                Set(() => VWapSellPrc, ref vWapSellPrc, value);
            }
        }

        private string vWapBuyPrc;
        public string VWapBuyPrc
        {
            get
            {
                return vWapBuyPrc;
            }
            set
            {
                Set(() => VWapBuyPrc, ref vWapBuyPrc, value);
            }
        }

        /// <summary>
        /// VWapBuyEnable and VWapSellEnable are the only two bool properties. Set compares them by
        /// bool equality, so writing false to a fresh instance raises no event, because false is
        /// already the default.
        /// </summary>
        private bool vWapBuyEnable;
        public bool VWapBuyEnable
        {
            get
            {
                return vWapBuyEnable;
            }
            set
            {
                Set(() => VWapBuyEnable, ref vWapBuyEnable, value);
            }
        }

        private bool vWapSellEnable;
        public bool VWapSellEnable
        {
            get
            {
                return vWapSellEnable;
            }
            set
            {
                Set(() => VWapSellEnable, ref vWapSellEnable, value);
            }
        }

        /// <summary>
        /// The point price fields are independent of VWapBuyPrc and VWapSellPrc. Writing one never
        /// recalculates or notifies the other.
        /// </summary>
        private string vWapBuyPointPrc;
        public string VWapBuyPointPrc
        {
            get
            {
                return vWapBuyPointPrc;
            }
            set
            {
                Set(() => VWapBuyPointPrc, ref vWapBuyPointPrc, value);
            }
        }

        private string vWapSellPointPrc;
        public string VWapSellPointPrc
        {
            get
            {
                return vWapSellPointPrc;
            }
            set
            {
                Set(() => VWapSellPointPrc, ref vWapSellPointPrc, value);
            }
        }

        /// <summary>
        /// Each VWap price has a NotVWap counterpart in its own field. The model never chooses
        /// between them using VWapBuyEnable or VWapSellEnable, so any switch driven by those flags
        /// happens outside this class.
        /// </summary>
        private string notVWapBuyPointPrc;
        public string NotVWapBuyPointPrc
        {
            get
            {
                return notVWapBuyPointPrc;
            }
            set
            {
                Set(() => NotVWapBuyPointPrc, ref notVWapBuyPointPrc, value);
            }
        }

        private string notVWapSellPointPrc;
        public string NotVWapSellPointPrc
        {
            get
            {
                return notVWapSellPointPrc;
            }
            set
            {
                Set(() => NotVWapSellPointPrc, ref notVWapSellPointPrc, value);
            }
        }

        private string notVWap3MSellPrc;
        public string NotVWap3MSellPrc
        {
            get
            {
                return notVWap3MSellPrc;
            }
            set
            {
                Set(() => NotVWap3MSellPrc, ref notVWap3MSellPrc, value);
            }
        }

        private string notVWap3MBuyPrc;
        public string NotVWap3MBuyPrc
        {
            get
            {
                return notVWap3MBuyPrc;
            }
            set
            {
                Set(() => NotVWap3MBuyPrc, ref notVWap3MBuyPrc, value);
            }
        }

        private string vWap3MSellPrc;
        public string VWap3MSellPrc
        {
            get
            {
                return vWap3MSellPrc;
            }
            set
            {
                Set(() => VWap3MSellPrc, ref vWap3MSellPrc, value);
            }
        }

        private string vWap3MBuyPrc;
        public string VWap3MBuyPrc
        {
            get
            {
                return vWap3MBuyPrc;
            }
            set
            {
                Set(() => VWap3MBuyPrc, ref vWap3MBuyPrc, value);
            }
        }

        #endregion
        /// <summary>
        /// 复制市场行情
        /// </summary>
        public MarketModel Clone()
        {
            // The object initializer runs each listed public setter on the new instance, so every
            // copied value passes through Set. No handler can be attached yet, so the
            // PropertyChanged events raised during the copy reach no one. The copied strings are
            // shared references, which is harmless because strings are immutable. Properties left
            // out, including Ofr_ID, keep null or false in the copy.
            MarketModel model = new MarketModel()
            {
                Ofr_Dt = ofr_Dt,
                Ofr_Tm = Ofr_Tm,
                RTRS_DATA_CD_NM = RTRS_DATA_CD_NM,
                BSS_EXRT_TPCD = BSS_EXRT_TPCD,
                CCYPAIR_ENGSHTNM = CCYPAIR_ENGSHTNM,
                Ccy_Eng_Cd = Ccy_Eng_Cd,
                ExDat = ExDat,
                ExpDt_Tm = ExpDt_Tm,
                Rsrv_SnBit = Rsrv_SnBit,
                HighBuyPrc = HighBuyPrc,
                Buy_1_Num = Buy_1_Num,
                LwsSalePrc = LwsSalePrc,
                Sell_1_Num = Sell_1_Num,
                Buy_2_Prc = Buy_2_Prc,
                Buy_2_Num = Buy_2_Num,
                Sell_2_Prc = Sell_2_Prc,
                Sell_2_Num = Sell_2_Num,
                Buy_3_Prc = Buy_3_Prc,
                Buy_3_Num = Buy_3_Num,
                Sell_3_Prc = Sell_3_Prc,
                Sell_3_Num = Sell_3_Num,
                Buy_4_Prc = Buy_4_Prc,
                Buy_4_Num = Buy_4_Num,
                Sell_4_Prc = Sell_4_Prc,
                Sell_4_Num = Sell_4_Num,
                Buy_5_Prc = Buy_5_Prc,
                Buy_5_Num = Buy_5_Num,
                Sell_5_Prc = Sell_5_Prc,
                Sell_5_Num = Sell_5_Num,
                VWapBuyPrc = VWapBuyPrc,
                VWapSellPrc = VWapSellPrc
            };

            // The returned instance has its own PropertyChanged event. Handlers attached to the
            // source do not fire when the clone changes, and the reverse also holds.
            return model;
        }
    }
}
