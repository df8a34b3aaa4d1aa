/*
 * Holds the body of an A0551PP02 request as a set of plain string values, and derives from
 * Msg.RequestMsgBodyEntity so an instance can be passed wherever that base type is expected.
 * Callers create it with the empty constructor, set whichever properties they need, and read them
 * back later. Each property reads or writes exactly one private field, with no checks, conversion
 * or side effects, so no call order is required. After a block of single values, the class repeats
 * one four-field group ten times, numbered 1 to 10. Each group holds a type code, a value
 * description, a list value and a scope value.
 */
namespace Allemex.Communication.VO.P8.A0551PP02
{
    /// <summary>
    /// Every member is typed as string, including fields whose names end in No, Dt or Tm. Any
    /// numeric or format checks for those values have to happen in the code that fills or reads the
    /// object.
    /// </summary>
    public class RequestA0551PP02 : Msg.RequestMsgBodyEntity
    {
        /// <summary>
        /// Backing field for ItnStParmCtCd. Like every field here it has no initializer, so it
        /// reads as null until its setter runs.
        /// </summary>
        private string itnStParmCtCd;

        /// <summary>
        /// Exposed through the all-capitals property MULTITENANCYID. The field and property names
        /// differ in casing, so renaming one does not carry over to the other.
        /// </summary>
        private string multitenancyId;

        /// <summary>
        /// Exposed as ARCndID, whose capitalization differs from this field name.
        /// </summary>
        private string arCndId;

        /// <summary>
        /// Held as text even though the name ends in No; nothing pads it, trims it or checks that
        /// it contains only digits.
        /// </summary>
        private string cndSeqNo;

        /// <summary>
        /// Independent single value: setting it does not touch Rmrk, OrgInstRgonCd or any other
        /// field.
        /// </summary>
        private string rgonCgyCd;

        /// <summary>
        /// Free-text value with no length limit in this class; whatever string the caller sets is
        /// kept whole.
        /// </summary>
        private string rmrk;

        private string orgInstRgonCd;

        /// <summary>
        /// FrCltFnMktRelEdDt and the next field, cndEfDt, are both plain strings. The caller
        /// decides their text layout, and nothing here parses or compares them.
        /// </summary>
        private string frCltFnMktRelEdDt;

        private string cndEfDt;

        /// <summary>
        /// The three Mdf fields (this one, mdfTrId and mdfChnlId) are independent. Setting one
        /// neither fills nor clears the other two.
        /// </summary>
        private string mdfInsId;

        private string mdfTrId;

        private string mdfChnlId;

        /// <summary>
        /// stMdDt and stMdTm are two separate strings. Nothing joins them or checks that both are
        /// set together.
        /// </summary>
        private string stMdDt;

        private string stMdTm;

        /// <summary>
        /// Exposed as LCSCd, whose capitalization differs from this field name.
        /// </summary>
        private string lcsCd;

        /// <summary>
        /// Start of group 1 of 10: insnCndTp1Cd, cndVal1Dsc, list1Val and scop1Val. Every later
        /// group uses the same four names with only the number changed. For example, group 7 is
        /// insnCndTp7Cd, cndVal7Dsc, list7Val and scop7Val.
        /// </summary>
        private string insnCndTp1Cd;

        private string cndVal1Dsc;

        private string list1Val;

        private string scop1Val;

        /// <summary>
        /// Group 2. Groups do not have to be filled in order, so group 2 may hold values while
        /// group 1 stays null.
        /// </summary>
        private string insnCndTp2Cd;

        private string cndVal2Dsc;

        private string list2Val;

        private string scop2Val;

        /// <summary>
        /// Group 3. Within a group, the four fields are also independent; a group can have a type
        /// code set while its list and scope values stay null.
        /// </summary>
        private string insnCndTp3Cd;

        private string cndVal3Dsc;

        private string list3Val;

        private string scop3Val;

        /// <summary>
        /// Group 4. The groups are separate fields rather than a collection, so the class keeps no
        /// count of used groups and offers no way to loop over them. Code that walks the groups
        /// must name each property in turn.
        /// </summary>
        private string insnCndTp4Cd;

        private string cndVal4Dsc;

        private string list4Val;

        private string scop4Val;

        /// <summary>
        /// Group 5. Values written here are never copied to or compared with any other group, so
        /// the same value stored in two groups is kept twice as given.
        /// </summary>
        private string insnCndTp5Cd;

        private string cndVal5Dsc;

        private string list5Val;

        private string scop5Val;

        /// <summary>
        /// Group 6, with the same four-field layout as group 1.
        /// </summary>
        private string insnCndTp6Cd;

        private string cndVal6Dsc;

        private string list6Val;

        private string scop6Val;

        /// <summary>
        /// Group 7, with the same four-field layout as group 1.
        /// </summary>
        private string insnCndTp7Cd;

        private string cndVal7Dsc;

        private string list7Val;

        private string scop7Val;

        /// <summary>
        /// Group 8, with the same four-field layout as group 1.
        /// </summary>
        private string insnCndTp8Cd;

        private string cndVal8Dsc;

        private string list8Val;

        private string scop8Val;

        /// <summary>
        /// Group 9, with the same four-field layout as group 1.
        /// </summary>
        private string insnCndTp9Cd;

        private string cndVal9Dsc;

        private string list9Val;

        private string scop9Val;

        /// <summary>
        /// Group 10 is the last of the fixed set, so the class can hold at most ten such groups.
        /// </summary>
        private string insnCndTp10Cd;

        private string cndVal10Dsc;

        private string list10Val;

        private string scop10Val;

        /// <summary>
        /// Like every property below, the getter returns its field unchanged and the setter stores
        /// value unchanged. Null and empty strings therefore pass straight through.
        /// </summary>
        public string ItnStParmCtCd
        {
            // MethodImplOptions.NoInlining stops the JIT from inlining this accessor, so each read
            // or write is a real method call and shows up in stack traces. The same attribute is
            // on every accessor in the class and on the constructor.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return itnStParmCtCd;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                itnStParmCtCd = value;
            }
        }

        /// <summary>
        /// The public name is all capitals, unlike the camel-case field multitenancyId. A
        /// case-sensitive lookup of this member by name, such as through reflection, has to use
        /// MULTITENANCYID exactly.
        /// </summary>
        public string MULTITENANCYID
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return multitenancyId;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                multitenancyId = value;
            }
        }

        /// <summary>
        /// The public name capitalizes AR and ID, while the field is arCndId. Callers must use the
        /// property spelling ARCndID.
        /// </summary>
        public string ARCndID
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return arCndId;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                arCndId = value;
            }
        }

        /// <summary>
        /// Returns exactly the text that was stored. For example, setting "007" gives back "007",
        /// not 7, and setting null gives back null.
        /// </summary>
        public string CndSeqNo
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return cndSeqNo;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                cndSeqNo = value;
            }
        }

        /// <summary>
        /// Plain pass-through to rgonCgyCd; no list of allowed codes is checked here.
        /// </summary>
        public string RgonCgyCd
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return rgonCgyCd;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                rgonCgyCd = value;
            }
        }

        /// <summary>
        /// Plain pass-through to rmrk. Setting an empty string stores an empty string, not null, so
        /// callers that test for "unset" must decide which of the two they mean.
        /// </summary>
        public string Rmrk
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return rmrk;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                rmrk = value;
            }
        }

        /// <summary>
        /// Plain pass-through to orgInstRgonCd, with no link to RgonCgyCd even though both names
        /// contain Rgon.
        /// </summary>
        public string OrgInstRgonCd
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return orgInstRgonCd;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                orgInstRgonCd = value;
            }
        }

        /// <summary>
        /// Returns the stored text as is. Comparing two such values with string ordering would
        /// compare characters, not any value the text might stand for.
        /// </summary>
        public string FrCltFnMktRelEdDt
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return frCltFnMktRelEdDt;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                frCltFnMktRelEdDt = value;
            }
        }

        /// <summary>
        /// Held and returned as a string like FrCltFnMktRelEdDt. The class does not check how the
        /// two relate.
        /// </summary>
        public string CndEfDt
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return cndEfDt;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                cndEfDt = value;
            }
        }

        /// <summary>
        /// The property name ends in ID while the field ends in Id. Callers must use MdfInsID.
        /// </summary>
        public string MdfInsID
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return mdfInsId;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                mdfInsId = value;
            }
        }

        /// <summary>
        /// The property name ends in ID while the field ends in Id. Callers must use MdfTrID.
        /// </summary>
        public string MdfTrID
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return mdfTrId;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                mdfTrId = value;
            }
        }

        /// <summary>
        /// The property name ends in ID while the field ends in Id. Callers must use MdfChnlID.
        /// </summary>
        public string MdfChnlID
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return mdfChnlId;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                mdfChnlId = value;
            }
        }

        /// <summary>
        /// Setting StMdDt leaves StMdTm as it was; the two are stored and returned independently.
        /// </summary>
        public string StMdDt
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return stMdDt;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                stMdDt = value;
            }
        }

        /// <summary>
        /// Setting StMdTm leaves StMdDt as it was, so a caller that needs both must set both.
        /// </summary>
        public string StMdTm
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return stMdTm;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                stMdTm = value;
            }
        }

        /// <summary>
        /// The property name LCSCd keeps LCS in capitals, while the field is lcsCd.
        /// </summary>
        public string LCSCd
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return lcsCd;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                lcsCd = value;
            }
        }

        /// <summary>
        /// First property of group 1. The four properties of each group map one-to-one onto the
        /// four fields with the same number. For example, Scop3Val reads and writes scop3Val and
        /// nothing else.
        /// </summary>
        public string InsnCndTp1Cd
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return insnCndTp1Cd;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                insnCndTp1Cd = value;
            }
        }

        public string CndVal1Dsc
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return cndVal1Dsc;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                cndVal1Dsc = value;
            }
        }

        /// <summary>
        /// List1Val is a single string, not a collection. If it holds several items, splitting and
        /// joining them is up to the caller.
        /// </summary>
        public string List1Val
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return list1Val;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                list1Val = value;
            }
        }

        /// <summary>
        /// Scop1Val is likewise a single string; nothing here checks it against List1Val or
        /// InsnCndTp1Cd.
        /// </summary>
        public string Scop1Val
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return scop1Val;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                scop1Val = value;
            }
        }

        /// <summary>
        /// Group 2 properties start here and follow the group 1 pattern.
        /// </summary>
        public string InsnCndTp2Cd
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return insnCndTp2Cd;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                insnCndTp2Cd = value;
            }
        }

        public string CndVal2Dsc
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return cndVal2Dsc;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                cndVal2Dsc = value;
            }
        }

        public string List2Val
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return list2Val;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                list2Val = value;
            }
        }

        public string Scop2Val
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return scop2Val;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                scop2Val = value;
            }
        }

        /// <summary>
        /// Group 3 properties start here and follow the group 1 pattern.
        /// </summary>
        public string InsnCndTp3Cd
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return insnCndTp3Cd;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                insnCndTp3Cd = value;
            }
        }

        public string CndVal3Dsc
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return cndVal3Dsc;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                cndVal3Dsc = value;
            }
        }

        public string List3Val
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return list3Val;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                list3Val = value;
            }
        }

        public string Scop3Val
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return scop3Val;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                scop3Val = value;
            }
        }

        /// <summary>
        /// Group 4 properties start here and follow the group 1 pattern.
        /// </summary>
        public string InsnCndTp4Cd
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return insnCndTp4Cd;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                insnCndTp4Cd = value;
            }
        }

        public string CndVal4Dsc
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return cndVal4Dsc;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                cndVal4Dsc = value;
            }
        }

        public string List4Val
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return list4Val;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                list4Val = value;
            }
        }

        public string Scop4Val
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return scop4Val;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                scop4Val = value;
            }
        }

        /// <summary>
        /// Group 5 properties start here and follow the group 1 pattern.
        /// </summary>
        public string InsnCndTp5Cd
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return insnCndTp5Cd;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                insnCndTp5Cd = value;
            }
        }

        public string CndVal5Dsc
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return cndVal5Dsc;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                cndVal5Dsc = value;
            }
        }

        public string List5Val
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return list5Val;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                list5Val = value;
            }
        }

        public string Scop5Val
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return scop5Val;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                scop5Val = value;
            }
        }

        /// <summary>
        /// Group 6 properties start here and follow the group 1 pattern.
        /// </summary>
        public string InsnCndTp6Cd
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return insnCndTp6Cd;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                insnCndTp6Cd = value;
            }
        }

        public string CndVal6Dsc
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return cndVal6Dsc;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                cndVal6Dsc = value;
            }
        }

        public string List6Val
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return list6Val;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                list6Val = value;
            }
        }

        public string Scop6Val
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return scop6Val;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                scop6Val = value;
            }
        }

        /// <summary>
        /// Group 7 properties start here and follow the group 1 pattern.
        /// </summary>
        public string InsnCndTp7Cd
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return insnCndTp7Cd;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                insnCndTp7Cd = value;
            }
        }

        public string CndVal7Dsc
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return cndVal7Dsc;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                cndVal7Dsc = value;
            }
        }

        public string List7Val
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return list7Val;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                list7Val = value;
            }
        }

        public string Scop7Val
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return scop7Val;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                scop7Val = value;
            }
        }

        /// <summary>
        /// Group 8 properties start here and follow the group 1 pattern.
        /// </summary>
        public string InsnCndTp8Cd
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return insnCndTp8Cd;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                insnCndTp8Cd = value;
            }
        }

        public string CndVal8Dsc
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return cndVal8Dsc;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                cndVal8Dsc = value;
            }
        }

        public string List8Val
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return list8Val;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                list8Val = value;
            }
        }

        public string Scop8Val
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return scop8Val;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                scop8Val = value;
            }
        }

        /// <summary>
        /// Group 9 properties start here and follow the group 1 pattern.
        /// </summary>
        public string InsnCndTp9Cd
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return insnCndTp9Cd;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                insnCndTp9Cd = value;
            }
        }

        public string CndVal9Dsc
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return cndVal9Dsc;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                cndVal9Dsc = value;
            }
        }

        public string List9Val
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return list9Val;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                list9Val = value;
            }
        }

        public string Scop9Val
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return scop9Val;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                scop9Val = value;
            }
        }

        /// <summary>
        /// Group 10 properties map to the fields numbered 10. A wrong number, such as reading
        /// List1Val where List10Val was meant, still compiles and returns the other group's value.
        /// </summary>
        public string InsnCndTp10Cd
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return insnCndTp10Cd;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                insnCndTp10Cd = value;
            }
        }

        public string CndVal10Dsc
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return cndVal10Dsc;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                cndVal10Dsc = value;
            }
        }

        /// <summary>
        /// List10Val is the last list slot; there is no List11Val.
        /// </summary>
        public string List10Val
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return list10Val;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                list10Val = value;
            }
        }

        /// <summary>
        /// Scop10Val is the final property of the class and the final member of group 10.
        /// </summary>
        public string Scop10Val
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return scop10Val;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                scop10Val = value;
            }
        }

        /// <summary>
        /// Apart from the implicit call to the parameterless constructor of
        /// Msg.RequestMsgBodyEntity, the constructor does nothing. A new instance therefore starts
        /// with every field of this class set to null.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public RequestA0551PP02()
        {
        }
    }
}
