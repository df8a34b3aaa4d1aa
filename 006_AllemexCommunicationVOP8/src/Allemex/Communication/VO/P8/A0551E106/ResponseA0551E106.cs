/*
 * Holds the body of the A0551E106 response as nineteen string properties on a
 * ResponseMsgBodyEntity subclass. Each property is a getter and setter over its own private field,
 * marked NoInlining so the JIT keeps every accessor as a real call. The class computes nothing:
 * price, cost, difference and amount values all arrive and leave as text exactly as assigned. No
 * property depends on another, so they may be filled in any order, and any property never assigned
 * reads null.
 */
using System.Runtime.CompilerServices;
using Allemex.Communication;
using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0551E106
{
    /// <summary>
    /// Only state lives here. Related values such as the Cost group and the FrCltFxTnCst group are
    /// independent fields, so consistency among them is not enforced by this type.
    /// </summary>
    public class ResponseA0551E106 : ResponseMsgBodyEntity
    {
        /// <summary>
        /// Does nothing beyond the implicit base constructor call, leaving all nineteen fields
        /// null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ResponseA0551E106()
        {
        }

        /// <summary>
        /// Its field name matches the property apart from the first letter's case. Only the public
        /// name is what outside code can see.
        /// </summary>
        public string FrCltFxTCIASDSwpPtNum
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.frCltFxTCIASDSwpPtNum;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.frCltFxTCIASDSwpPtNum = value;
            }
        }

        public string InAdvSDSwpPtNum
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.inAdvSDSwpPtNum;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.inAdvSDSwpPtNum = value;
            }
        }

        public string FrCltFxTnCstNrEndPrc
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.frCltFxTnCstNrEndPrc;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.frCltFxTnCstNrEndPrc = value;
            }
        }

        public string FrCltFxTnCstSwpPtNum
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.frCltFxTnCstSwpPtNum;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.frCltFxTnCstSwpPtNum = value;
            }
        }

        /// <summary>
        /// It shares its name with a property on RequestA0551E103 but is a different field on a
        /// different class. A value set on a request object never shows up here unless some caller
        /// copies it.
        /// </summary>
        public string FrCltFxTnCstDstlPrc
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.frCltFxTnCstDstlPrc;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.frCltFxTnCstDstlPrc = value;
            }
        }

        /// <summary>
        /// CostNrEndPrc, CostSwpPtNum and CostDstlPrc are three separate strings. None is computed
        /// from the others, so storing one leaves the rest unchanged.
        /// </summary>
        public string CostNrEndPrc
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.costNrEndPrc;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.costNrEndPrc = value;
            }
        }

        public string CostSwpPtNum
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.costSwpPtNum;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.costSwpPtNum = value;
            }
        }

        public string CostDstlPrc
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.costDstlPrc;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.costDstlPrc = value;
            }
        }

        /// <summary>
        /// It is held as assigned rather than worked out from the cost values above. A string that
        /// disagrees with them is still accepted unchanged.
        /// </summary>
        public string CostFltPntDif
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.costFltPntDif;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.costFltPntDif = value;
            }
        }

        /// <summary>
        /// This is a separate string from CostFltPntDif, with no relation enforced between the two.
        /// </summary>
        public string LstPrFltPntDif
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.lstPrFltPntDif;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.lstPrFltPntDif = value;
            }
        }

        public string FrCltFxTnCstIAdvSDPrc
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.frCltFxTnCstIAdvSDPrc;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.frCltFxTnCstIAdvSDPrc = value;
            }
        }

        public string FrCltFxTnInASDCostPrc
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.frCltFxTnInASDCostPrc;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.frCltFxTnInASDCostPrc = value;
            }
        }

        /// <summary>
        /// It is stored as plain text with no parsing. A value in any format, or an empty string,
        /// is kept as given.
        /// </summary>
        public string OfrVldTm
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.ofrVldTm;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.ofrVldTm = value;
            }
        }

        /// <summary>
        /// The field is named hqAhnTrId, with casing that differs from the property. The property
        /// is the only access path.
        /// </summary>
        public string HQAhnTrID
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.hqAhnTrId;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.hqAhnTrId = value;
            }
        }

        /// <summary>
        /// Like every other field here, it is plain text. Its value has no link to the two amount
        /// properties that follow.
        /// </summary>
        public string PftAndLossCcyCd
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.pftAndLossCcyCd;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.pftAndLossCcyCd = value;
            }
        }

        /// <summary>
        /// FrCltFxTnDPAndLossAmt and FrCltFxTnBPAndLossAmt are independent strings. For example,
        /// setting "-12.5" on one returns "-12.5" from it and leaves the other as it was.
        /// </summary>
        public string FrCltFxTnDPAndLossAmt
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.frCltFxTnDPAndLossAmt;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.frCltFxTnDPAndLossAmt = value;
            }
        }

        public string FrCltFxTnBPAndLossAmt
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.frCltFxTnBPAndLossAmt;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.frCltFxTnBPAndLossAmt = value;
            }
        }

        public string FnMktOfrTpCd
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.fnMktOfrTpCd;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.fnMktOfrTpCd = value;
            }
        }

        public string SrcTxCstPrc
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.srcTxCstPrc;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.srcTxCstPrc = value;
            }
        }

        /// <summary>
        /// These are the backing fields, one per property, with no initializers. Each is used only
        /// by its own getter and setter.
        /// </summary>
        private string frCltFxTCIASDSwpPtNum;

        private string inAdvSDSwpPtNum;

        private string frCltFxTnCstNrEndPrc;

        private string frCltFxTnCstSwpPtNum;

        private string frCltFxTnCstDstlPrc;

        private string costNrEndPrc;

        private string costSwpPtNum;

        private string costDstlPrc;

        private string costFltPntDif;

        private string lstPrFltPntDif;

        private string frCltFxTnCstIAdvSDPrc;

        private string frCltFxTnInASDCostPrc;

        private string ofrVldTm;

        private string hqAhnTrId;

        private string pftAndLossCcyCd;

        private string frCltFxTnDPAndLossAmt;

        private string frCltFxTnBPAndLossAmt;

        private string fnMktOfrTpCd;

        private string srcTxCstPrc;
    }
}
