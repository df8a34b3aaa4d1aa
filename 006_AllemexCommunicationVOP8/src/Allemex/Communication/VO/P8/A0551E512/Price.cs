/*
 * Holds nine price values as strings in two groups: six properties prefixed FrCltFxTnC and three
 * prefixed Cost. Each property only stores and returns its field, with no parsing, rounding or
 * link between fields. For example, nothing computes CostNrEndPrc from CostDstlPrc and
 * CostSwpPtNum, and the FrCltFxTnC group gets no such calculation either. Values read back null
 * until set.
 */
using Allemex.Communication;

namespace Allemex.Communication.VO.P8.A0551E512
{
    /// <summary>
    /// 외환거래가격
    /// </summary>
    public class Price
    {
        
        /// <summary>
        /// Price strings keep their digits exactly as supplied, so "1234.5600" keeps its trailing
        /// zeros. Comparing that raw string with "1234.56" fails even though both parse to equal
        /// decimal values.
        /// </summary>
        private string  frCltFxTnCstDstlPrc;
 
        /// <summary>
        /// 외환거래가격정보
        /// </summary>
        public string FrCltFxTnCstDstlPrc
        {
            get   
            {
                return this.frCltFxTnCstDstlPrc;
            }
            set
            {
                this.frCltFxTnCstDstlPrc = value;
            }
        }
        
        private string  frCltFxTnCstNrEndPrc;
 
        /// <summary>
        /// 외환거래최종가격
        /// </summary>
        public string FrCltFxTnCstNrEndPrc
        {
            get   
            {
                return this.frCltFxTnCstNrEndPrc;
            }
            set
            {
                this.frCltFxTnCstNrEndPrc = value;
            }
        }
        
        /// <summary>
        /// Swap point values are stored as text with no sign or scale handling. A leading minus
        /// sign, if present, is kept only as a character.
        /// </summary>
        private string  frCltFxTnCstSwpPtNum;
 
        /// <summary>
        /// 외환거래스왑포인트
        /// </summary>
        public string FrCltFxTnCstSwpPtNum
        {
            get   
            {
                return this.frCltFxTnCstSwpPtNum;
            }
            set
            {
                this.frCltFxTnCstSwpPtNum = value;
            }
        }
        
        /// <summary>
        /// The Cost fields share suffixes with the first three FrCltFxTnCst fields but are stored
        /// separately, so setting one group never changes the other.
        /// </summary>
        private string  costDstlPrc;
 
        /// <summary>
        /// 자사매매가격정보
        /// </summary>
        public string CostDstlPrc
        {
            get   
            {
                return this.costDstlPrc;
            }
            set
            {
                this.costDstlPrc = value;
            }
        }
        
        private string  costNrEndPrc;
 
        /// <summary>
        /// 자사매매최종가격
        /// </summary>
        public string CostNrEndPrc
        {
            get   
            {
                return this.costNrEndPrc;
            }
            set
            {
                this.costNrEndPrc = value;
            }
        }
        
        private string  costSwpPtNum;
 
        /// <summary>
        /// 자사매매스왑포인트
        /// </summary>
        public string CostSwpPtNum
        {
            get   
            {
                return this.costSwpPtNum;
            }
            set
            {
                this.costSwpPtNum = value;
            }
        }
        
        /// <summary>
        /// This value, like the two swap point fields that follow, is independent of the three
        /// FrCltFxTnCst fields above.
        /// </summary>
        private string  frCltFxTnCSValDatePrc;
 
        /// <summary>
        /// 외환거래가치일가격
        /// </summary>
        public string FrCltFxTnCSValDatePrc
        {
            get   
            {
                return this.frCltFxTnCSValDatePrc;
            }
            set
            {
                this.frCltFxTnCSValDatePrc = value;
            }
        }
        
        private string  frCltFxTnCNEdSwpPtNum;
 
        /// <summary>
        /// 외환거래통화가치스왑포인트
        /// </summary>
        public string FrCltFxTnCNEdSwpPtNum
        {
            get   
            {
                return this.frCltFxTnCNEdSwpPtNum;
            }
            set
            {
                this.frCltFxTnCNEdSwpPtNum = value;
            }
        }
        
        /// <summary>
        /// This is the last field of the class. Like the rest, it starts as null and accepts any
        /// string.
        /// </summary>
        private string  frCltFxTnCDslSwpPtNum;
 
        /// <summary>
        /// 외환거래결제통화스왑포인트
        /// </summary>
        public string FrCltFxTnCDslSwpPtNum
        {
            get   
            {
                return this.frCltFxTnCDslSwpPtNum;
            }
            set
            {
                this.frCltFxTnCDslSwpPtNum = value;
            }
        }


    }
}
