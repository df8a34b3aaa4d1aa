/*
 * Holds one record of string values as a plain, mutable data carrier with no behaviour of its own:
 * callers create it, assign properties, and read them back. Every property wraps a private backing
 * field that starts as an empty string, so a freshly built instance reports "" rather than null
 * for every value. Fourteen leading properties, ten numbered groups of four related properties,
 * and three trailing properties share no state and need no call order. Newtonsoft.Json is
 * imported; under that library's default settings each public property maps to a JSON key spelled
 * exactly like the property name.
 */
using Newtonsoft.Json;

namespace Allemex.Communication.VO.P8.A0551PP02
{
    /// <summary>
    /// No constructor is declared, so the compiler-supplied parameterless one applies, which lets
    /// object initializers and serializers build an instance and then fill it property by property.
    /// The class has no synchronization, so concurrent writers to one instance need outside
    /// coordination.
    /// </summary>
    public class FrCltFnMktCnd
    {
        #region #### MULTITENANCYID : MULTITENANCYID #### 
        /// <summary>
        /// Each backing field is initialized to "" at construction, so the empty string is what any
        /// property returns if no caller or deserializer ever assigned it.
        /// </summary>
        private string MULTITENANCYID_ = "";
        /// <summary>
        /// Property names are case-sensitive identifiers; under default JSON name mapping, renaming
        /// one changes the key it is matched against, and existing payloads would stop filling it.
        /// </summary>
        public string MULTITENANCYID
        {
            get { return MULTITENANCYID_; }
            // The setter stores whatever it receives, without trimming, length checks or null
            // replacement; assigning null makes the getter return null afterwards, overriding the
            // empty-string default.
            set { MULTITENANCYID_ = value; }

        }
        #endregion

        #region #### ARCndID : ARCndID #### 
        /// <summary>
        /// Values kept as strings survive a round trip unchanged, so leading zeros or non-digit
        /// characters are preserved; for example "007" stays "007" rather than becoming 7.
        /// </summary>
        private string ARCndID_ = "";
        public string ARCndID
        {
            get { return ARCndID_; }
            set { ARCndID_ = value; }

        }
        #endregion

        #region #### CndSeqNo : CndSeqNo #### 
        /// <summary>
        /// The value is a string, so any ordering of instances by it compares text: under ordinal
        /// comparison "10" sorts before "9" unless callers pad or convert it first.
        /// </summary>
        private string CndSeqNo_ = "";
        public string CndSeqNo
        {
            get { return CndSeqNo_; }
            set { CndSeqNo_ = value; }

        }
        #endregion

        #region #### RgonCgyCd : RgonCgyCd #### 
        private string RgonCgyCd_ = "";
        public string RgonCgyCd
        {
            get { return RgonCgyCd_; }
            set { RgonCgyCd_ = value; }

        }
        #endregion

        #region #### Rmrk : Rmrk #### 
        /// <summary>
        /// No maximum length is enforced, so any length limit of a downstream store must be applied
        /// by the caller before assignment.
        /// </summary>
        private string Rmrk_ = "";
        public string Rmrk
        {
            get { return Rmrk_; }
            set { Rmrk_ = value; }

        }
        #endregion

        #region #### OrgInstRgonCd : OrgInstRgonCd #### 
        private string OrgInstRgonCd_ = "";
        public string OrgInstRgonCd
        {
            get { return OrgInstRgonCd_; }
            set { OrgInstRgonCd_ = value; }

        }
        #endregion

        #region #### FrCltFnMktRelEdDt : FrCltFnMktRelEdDt #### 
        /// <summary>
        /// No parsing or format validation happens here, so a malformed value is held as-is and
        /// surfaces only where other code interprets it.
        /// </summary>
        private string FrCltFnMktRelEdDt_ = "";
        public string FrCltFnMktRelEdDt
        {
            get { return FrCltFnMktRelEdDt_; }
            set { FrCltFnMktRelEdDt_ = value; }

        }
        #endregion

        #region #### CndEfDt : CndEfDt #### 
        /// <summary>
        /// Setting this value does not check it against any other property, so any ordering rule
        /// between related values is not enforced by this type.
        /// </summary>
        private string CndEfDt_ = "";
        public string CndEfDt
        {
            get { return CndEfDt_; }
            set { CndEfDt_ = value; }

        }
        #endregion

        #region #### MdfInsID : MdfInsID #### 
        /// <summary>
        /// The three properties starting here are separate fields with no combined validation; a
        /// caller can fill one and leave the others at their empty defaults.
        /// </summary>
        private string MdfInsID_ = "";
        public string MdfInsID
        {
            get { return MdfInsID_; }
            set { MdfInsID_ = value; }

        }
        #endregion

        #region #### MdfTrID : MdfTrID #### 
        private string MdfTrID_ = "";
        public string MdfTrID
        {
            get { return MdfTrID_; }
            set { MdfTrID_ = value; }

        }
        #endregion

        #region #### MdfChnlID : MdfChnlID #### 
        private string MdfChnlID_ = "";
        public string MdfChnlID
        {
            get { return MdfChnlID_; }
            set { MdfChnlID_ = value; }

        }
        #endregion

        #region #### StMdDt : StMdDt #### 
        /// <summary>
        /// This property and the next hold two separate strings that nothing joins, so code that
        /// needs one combined value has to concatenate them itself.
        /// </summary>
        private string StMdDt_ = "";
        public string StMdDt
        {
            get { return StMdDt_; }
            set { StMdDt_ = value; }

        }
        #endregion

        #region #### StMdTm : StMdTm #### 
        private string StMdTm_ = "";
        public string StMdTm
        {
            get { return StMdTm_; }
            set { StMdTm_ = value; }

        }
        #endregion

        #region #### LCSCd : LCSCd #### 
        /// <summary>
        /// An unset property can be told from a set one only by comparing it with ""; the class
        /// keeps no flag recording whether a property was ever assigned.
        /// </summary>
        private string LCSCd_ = "";
        public string LCSCd
        {
            get { return LCSCd_; }
            set { LCSCd_ = value; }

        }
        #endregion

        #region #### InsnCndTp1Cd : InsnCndTp1Cd #### 
        /// <summary>
        /// Begins the first of ten numbered groups, each made of InsnCndTpNCd, CndValNDsc,
        /// ListNValand ScopNVal for N from 1 to 10. The groups are fixed properties rather than a
        /// collection, so an eleventh group would need four new properties, and any loop over the
        /// groups must name each one.
        /// </summary>
        private string InsnCndTp1Cd_ = "";
        public string InsnCndTp1Cd
        {
            get { return InsnCndTp1Cd_; }
            set { InsnCndTp1Cd_ = value; }

        }
        #endregion

        #region #### CndVal1Dsc : CndVal1Dsc #### 
        /// <summary>
        /// Nothing ties this value to the type code above it; filling it while the code stays empty
        /// is accepted without complaint.
        /// </summary>
        private string CndVal1Dsc_ = "";
        public string CndVal1Dsc
        {
            get { return CndVal1Dsc_; }
            set { CndVal1Dsc_ = value; }

        }
        #endregion

        #region #### List1Val : List1Val #### 
        /// <summary>
        /// Held as a single string that the class never splits or joins, so any inner structure is
        /// left to the code that reads it.
        /// </summary>
        private string List1Val_ = "";
        public string List1Val
        {
            get { return List1Val_; }
            set { List1Val_ = value; }

        }
        #endregion

        #region #### Scop1Val : Scop1Val #### 
        /// <summary>
        /// Groups are independent, so a caller that fills groups 1 and 3 but skips 2 leaves group 2
        /// as four empty strings; a reader cannot tell a skipped group from one set to empty
        /// values.
        /// </summary>
        private string Scop1Val_ = "";
        public string Scop1Val
        {
            get { return Scop1Val_; }
            set { Scop1Val_ = value; }

        }
        #endregion

        #region #### InsnCndTp2Cd : InsnCndTp2Cd #### 
        /// <summary>
        /// Group 2 repeats the layout of group 1 exactly; keeping the same four-member shape across
        /// all ten groups matters to any code that maps them by number.
        /// </summary>
        private string InsnCndTp2Cd_ = "";
        public string InsnCndTp2Cd
        {
            get { return InsnCndTp2Cd_; }
            set { InsnCndTp2Cd_ = value; }

        }
        #endregion

        #region #### CndVal2Dsc : CndVal2Dsc #### 
        private string CndVal2Dsc_ = "";
        public string CndVal2Dsc
        {
            get { return CndVal2Dsc_; }
            set { CndVal2Dsc_ = value; }

        }
        #endregion

        #region #### List2Val : List2Val #### 
        private string List2Val_ = "";
        public string List2Val
        {
            get { return List2Val_; }
            set { List2Val_ = value; }

        }
        #endregion

        #region #### Scop2Val : Scop2Val #### 
        private string Scop2Val_ = "";
        public string Scop2Val
        {
            get { return Scop2Val_; }
            set { Scop2Val_ = value; }

        }
        #endregion

        #region #### InsnCndTp3Cd : InsnCndTp3Cd #### 
        private string InsnCndTp3Cd_ = "";
        public string InsnCndTp3Cd
        {
            get { return InsnCndTp3Cd_; }
            set { InsnCndTp3Cd_ = value; }

        }
        #endregion

        #region #### CndVal3Dsc : CndVal3Dsc #### 
        private string CndVal3Dsc_ = "";
        public string CndVal3Dsc
        {
            get { return CndVal3Dsc_; }
            set { CndVal3Dsc_ = value; }

        }
        #endregion

        #region #### List3Val : List3Val #### 
        private string List3Val_ = "";
        public string List3Val
        {
            get { return List3Val_; }
            set { List3Val_ = value; }

        }
        #endregion

        #region #### Scop3Val : Scop3Val #### 
        private string Scop3Val_ = "";
        public string Scop3Val
        {
            get { return Scop3Val_; }
            set { Scop3Val_ = value; }

        }
        #endregion

        #region #### InsnCndTp4Cd : InsnCndTp4Cd #### 
        private string InsnCndTp4Cd_ = "";
        public string InsnCndTp4Cd
        {
            get { return InsnCndTp4Cd_; }
            set { InsnCndTp4Cd_ = value; }

        }
        #endregion

        #region #### CndVal4Dsc : CndVal4Dsc #### 
        private string CndVal4Dsc_ = "";
        public string CndVal4Dsc
        {
            get { return CndVal4Dsc_; }
            set { CndVal4Dsc_ = value; }

        }
        #endregion

        #region #### List4Val : List4Val #### 
        private string List4Val_ = "";
        public string List4Val
        {
            get { return List4Val_; }
            set { List4Val_ = value; }

        }
        #endregion

        #region #### Scop4Val : Scop4Val #### 
        private string Scop4Val_ = "";
        public string Scop4Val
        {
            get { return Scop4Val_; }
            set { Scop4Val_ = value; }

        }
        #endregion

        #region #### InsnCndTp5Cd : InsnCndTp5Cd #### 
        private string InsnCndTp5Cd_ = "";
        public string InsnCndTp5Cd
        {
            get { return InsnCndTp5Cd_; }
            set { InsnCndTp5Cd_ = value; }

        }
        #endregion

        #region #### CndVal5Dsc : CndVal5Dsc #### 
        private string CndVal5Dsc_ = "";
        public string CndVal5Dsc
        {
            get { return CndVal5Dsc_; }
            set { CndVal5Dsc_ = value; }

        }
        #endregion

        #region #### List5Val : List5Val #### 
        private string List5Val_ = "";
        public string List5Val
        {
            get { return List5Val_; }
            set { List5Val_ = value; }

        }
        #endregion

        #region #### Scop5Val : Scop5Val #### 
        private string Scop5Val_ = "";
        public string Scop5Val
        {
            get { return Scop5Val_; }
            set { Scop5Val_ = value; }

        }
        #endregion

        #region #### InsnCndTp6Cd : InsnCndTp6Cd #### 
        /// <summary>
        /// Later groups behave exactly like the first; no group is required, and a default instance
        /// carries all forty group properties as empty strings.
        /// </summary>
        private string InsnCndTp6Cd_ = "";
        public string InsnCndTp6Cd
        {
            get { return InsnCndTp6Cd_; }
            set { InsnCndTp6Cd_ = value; }

        }
        #endregion

        #region #### CndVal6Dsc : CndVal6Dsc #### 
        private string CndVal6Dsc_ = "";
        public string CndVal6Dsc
        {
            get { return CndVal6Dsc_; }
            set { CndVal6Dsc_ = value; }

        }
        #endregion

        #region #### List6Val : List6Val #### 
        private string List6Val_ = "";
        public string List6Val
        {
            get { return List6Val_; }
            set { List6Val_ = value; }

        }
        #endregion

        #region #### Scop6Val : Scop6Val #### 
        private string Scop6Val_ = "";
        public string Scop6Val
        {
            get { return Scop6Val_; }
            set { Scop6Val_ = value; }

        }
        #endregion

        #region #### InsnCndTp7Cd : InsnCndTp7Cd #### 
        private string InsnCndTp7Cd_ = "";
        public string InsnCndTp7Cd
        {
            get { return InsnCndTp7Cd_; }
            set { InsnCndTp7Cd_ = value; }

        }
        #endregion

        #region #### CndVal7Dsc : CndVal7Dsc #### 
        private string CndVal7Dsc_ = "";
        public string CndVal7Dsc
        {
            get { return CndVal7Dsc_; }
            set { CndVal7Dsc_ = value; }

        }
        #endregion

        #region #### List7Val : List7Val #### 
        private string List7Val_ = "";
        public string List7Val
        {
            get { return List7Val_; }
            set { List7Val_ = value; }

        }
        #endregion

        #region #### Scop7Val : Scop7Val #### 
        private string Scop7Val_ = "";
        public string Scop7Val
        {
            get { return Scop7Val_; }
            set { Scop7Val_ = value; }

        }
        #endregion

        #region #### InsnCndTp8Cd : InsnCndTp8Cd #### 
        private string InsnCndTp8Cd_ = "";
        public string InsnCndTp8Cd
        {
            get { return InsnCndTp8Cd_; }
            set { InsnCndTp8Cd_ = value; }

        }
        #endregion

        #region #### CndVal8Dsc : CndVal8Dsc #### 
        private string CndVal8Dsc_ = "";
        public string CndVal8Dsc
        {
            get { return CndVal8Dsc_; }
            set { CndVal8Dsc_ = value; }

        }
        #endregion

        #region #### List8Val : List8Val #### 
        private string List8Val_ = "";
        public string List8Val
        {
            get { return List8Val_; }
            set { List8Val_ = value; }

        }
        #endregion

        #region #### Scop8Val : Scop8Val #### 
        private string Scop8Val_ = "";
        public string Scop8Val
        {
            get { return Scop8Val_; }
            set { Scop8Val_ = value; }

        }
        #endregion

        #region #### InsnCndTp9Cd : InsnCndTp9Cd #### 
        private string InsnCndTp9Cd_ = "";
        public string InsnCndTp9Cd
        {
            get { return InsnCndTp9Cd_; }
            set { InsnCndTp9Cd_ = value; }

        }
        #endregion

        #region #### CndVal9Dsc : CndVal9Dsc #### 
        private string CndVal9Dsc_ = "";
        public string CndVal9Dsc
        {
            get { return CndVal9Dsc_; }
            set { CndVal9Dsc_ = value; }

        }
        #endregion

        #region #### List9Val : List9Val #### 
        private string List9Val_ = "";
        public string List9Val
        {
            get { return List9Val_; }
            set { List9Val_ = value; }

        }
        #endregion

        #region #### Scop9Val : Scop9Val #### 
        private string Scop9Val_ = "";
        public string Scop9Val
        {
            get { return Scop9Val_; }
            set { Scop9Val_ = value; }

        }
        #endregion

        #region #### InsnCndTp10Cd : InsnCndTp10Cd #### 
        /// <summary>
        /// Group 10 is the last numbered group, so any code holding more than ten groups has no
        /// property to map the extra ones to.
        /// </summary>
        private string InsnCndTp10Cd_ = "";
        public string InsnCndTp10Cd
        {
            get { return InsnCndTp10Cd_; }
            set { InsnCndTp10Cd_ = value; }

        }
        #endregion

        #region #### CndVal10Dsc : CndVal10Dsc #### 
        private string CndVal10Dsc_ = "";
        public string CndVal10Dsc
        {
            get { return CndVal10Dsc_; }
            set { CndVal10Dsc_ = value; }

        }
        #endregion

        #region #### List10Val : List10Val #### 
        private string List10Val_ = "";
        public string List10Val
        {
            get { return List10Val_; }
            set { List10Val_ = value; }

        }
        #endregion

        #region #### Scop10Val : Scop10Val #### 
        private string Scop10Val_ = "";
        public string Scop10Val
        {
            get { return Scop10Val_; }
            set { Scop10Val_ = value; }

        }
        #endregion

        #region #### Tms : Tms #### 
        /// <summary>
        /// This property and the two after it close the class and, like the rest, start empty and
        /// accept any string.
        /// </summary>
        private string Tms_ = "";
        public string Tms
        {
            get { return Tms_; }
            set { Tms_ = value; }

        }
        #endregion

        #region #### LclYrMoDay : LclYrMoDay #### 
        /// <summary>
        /// Kept as one unparsed string; callers that need a structured value must convert it
        /// themselves and handle text that does not parse.
        /// </summary>
        private string LclYrMoDay_ = "";
        public string LclYrMoDay
        {
            get { return LclYrMoDay_; }
            set { LclYrMoDay_ = value; }

        }
        #endregion

        #region #### LclHrGrdScnd : LclHrGrdScnd #### 
        /// <summary>
        /// Related to the property above only by position; nothing keeps the two consistent, so
        /// updating one without the other is allowed.
        /// </summary>
        private string LclHrGrdScnd_ = "";
        public string LclHrGrdScnd
        {
            get { return LclHrGrdScnd_; }
            set { LclHrGrdScnd_ = value; }

        }
        #endregion


    }
}
