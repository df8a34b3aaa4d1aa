/*
 * Holds one trader's record as string properties that notify bound views when they change, plus
 * the list of related companies the trader belongs to. Assigning RelaCoGrp rebuilds the Affiliate
 * and AffiliateShow strings from that list, so the two strings follow the list only when a whole
 * list is assigned. Clone copies the backing fields directly, giving a detached copy without
 * raising change events.
 */
using System;
using System.Collections.Generic;
using Allemex.Communication.VO.P8.A0541ET13;
using GalaSoft.MvvmLight;

namespace Velritor.plugin.Bod.Model
{
    public class TraderInfoEntity : ObservableObject, ICloneable
    {
        private string user;
        public string User
        {
            get { return user; }
            // MvvmLight's Set stores the value and raises PropertyChanged for User only when the
            // new value differs from the stored one; every other notifying property here follows
            // the same pattern.
            set { Set(() => User, ref user, value); }
        }

        private string type;
        public string Type
        {
            get { return type; }
            set { Set(() => Type, ref type, value); }
        }

        private string traderId;
        public string TraderId
        {
            get { return traderId; }
            set { Set(() => TraderId, ref traderId, value); }
        }
        private string name;
        public string Name
        {
            get { return name; }
            set { Set(() => Name, ref name, value); }
        }
        private string namePy;
        public string NamePy
        {
            get { return namePy; }
            set { Set(() => NamePy, ref namePy, value); }
        }
        /// <summary>
        /// Unlike its neighbours this is an auto-property, so changing it raises no PropertyChanged
        /// and a bound view will not refresh.
        /// </summary>
        public string EmpeIdLandNm { get; set; }
        private string appellation;
        public string Appellation
        {
            get { return appellation; }
            set { Set(() => Appellation, ref appellation, value); }
        }

        private string post;
        public string Post
        {
            get { return post; }
            set { Set(() => Post, ref post, value); }
        }

        private string identificationNum;
        public string IdentificationNum
        {
            get { return identificationNum; }
            set { Set(() => IdentificationNum, ref identificationNum, value); }
        }

        private string identificationType;
        public string IdentificationType
        {
            get { return identificationType; }
            set { Set(() => IdentificationType, ref identificationType, value); }
        }

        private string traderType;
        public string TraderType
        {
            get { return traderType; }
            set { Set(() => TraderType, ref traderType, value); }
        }
        private string traderTypeShow;
        public string TraderTypeShow
        {
            get { return traderTypeShow; }
            set { Set(() => TraderTypeShow, ref traderTypeShow, value); }
        }
        private string country;
        public string Country
        {
            get { return country; }
            set { Set(() => Country, ref country, value); }
        }

        private string tel;
        public string Tel
        {
            get { return tel; }
            set { Set(() => Tel, ref tel, value); }
        }

        private string phone;
        public string Phone
        {
            get { return phone; }
            set { Set(() => Phone, ref phone, value); }
        }

        private string affiliate;
        public string Affiliate   //【人员-公司关系表】组合的数据，一个人可以关连多家公司，RelaCoGrp的CstId 用;分隔后在这里
        {
            get { return affiliate; }
            set { Set(() => Affiliate, ref affiliate, value); }
        }

        private string affiliateShow;
        public string AffiliateShow   //【人员-公司关系表】组合的数据，一个人可以关连多家公司，RelaCoGrp的CstNm 用;分隔后在这里
        {
            get { return affiliateShow; }
            set { Set(() => AffiliateShow, ref affiliateShow, value); }
        }

        private string email;
        public string Email
        {
            get { return email; }
            set { Set(() => Email, ref email, value); }
        }

        private string card;
        public string Card
        {
            get { return card; }
            set { Set(() => Card, ref card, value); }
        }

        private string founder;
        public string Founder
        {
            get { return founder; }
            set { Set(() => Founder, ref founder, value); }
        }

        private string status;
        public string Status
        {
            get { return status; }
            set { Set(() => Status, ref status, value); }
        }
        private string statusShow;
        public string StatusShow
        {
            get { return statusShow; }
            set { Set(() => StatusShow, ref statusShow, value); }
        }
        // 将表数据存储下来，用于保存的时候获取参数
        private List<RelaCoPo> relaCoGrp;
        public List<RelaCoPo> RelaCoGrp { 
            get { return relaCoGrp; }
            set
            {
                // Both strings are reset first, through their properties, so a null or empty list
                // leaves them as empty strings rather than keeping the values from an earlier
                // list.
                Affiliate = "";
                AffiliateShow = "";
                if (value != null)
                {
                    foreach (RelaCoPo rc in value)
                    {
                        // The length check decides whether a separator is needed: for items with
                        // CstId A1 and B2 and CstNm Alpha and Beta, the loop yields Affiliate
                        // "A1;B2" and AffiliateShow "Alpha;Beta". Each step goes through the
                        // property setters, so change notifications fire for each item.
                        if (Affiliate.Length > 0)
                        {
                            Affiliate += (";" + rc.CstId);
                            AffiliateShow += (";" + rc.CstNm); 
                        }
                        else
                        {
                            Affiliate = rc.CstId;
                            AffiliateShow = rc.CstNm;                      
                        }
                    }
                }
                // The list reference itself is stored, not copied, so adding to or removing from
                // it later does not recompute Affiliate or AffiliateShow; only a new assignment
                // does.
                relaCoGrp = value;   
            }
        }
         
        /// <summary>
        /// Returns object to satisfy ICloneable, so callers cast the result back to
        /// TraderInfoEntity.
        /// </summary>
        public object Clone()
        {
            TraderInfoEntity objClone = new TraderInfoEntity();
            // Fields are written directly rather than through the properties, so building the copy
            // raises no PropertyChanged events and bypasses the RelaCoGrp setter logic.
            objClone.user = user;
            objClone.type = type;
            objClone.traderId = traderId;
            objClone.name = name;
            objClone.namePy = namePy;
            objClone.EmpeIdLandNm = EmpeIdLandNm;
            objClone.appellation = appellation;
            objClone.post = post;
            objClone.identificationNum = identificationNum;
            objClone.identificationType = identificationType;
            objClone.traderType = traderType;
            objClone.traderTypeShow = traderTypeShow;
            objClone.country = country;
            objClone.tel = tel;
            objClone.phone = phone;
            // The joined strings are copied as they are instead of being rebuilt from the list, so
            // the copy matches the source even if the source list was changed after it was
            // assigned.
            objClone.affiliate = affiliate;
            objClone.affiliateShow = affiliateShow;
            objClone.email = email;
            objClone.card = card;
            objClone.founder = founder;
            objClone.status = status;
            objClone.statusShow = statusShow;
            // The new list lets the copy add or remove entries without affecting the original;
            // only the list is new, so if RelaCoPo is a class both lists refer to the same items.
            objClone.relaCoGrp = relaCoGrp == null ? null : new List<RelaCoPo>(relaCoGrp);
            return objClone;
        }
    }
}
