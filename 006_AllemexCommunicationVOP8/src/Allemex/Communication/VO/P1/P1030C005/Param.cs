/*
 * Value object holding four string values (SeqNo, ParVal, ParmNm, ParmEngNm) that can be copied
 * through ICloneable.
 */
using Allemex.Communication.Msg;
using Newtonsoft.Json.Linq;

namespace Allemex.Communication.VO.P1.P1030C005
{
    public class Param : System.ICloneable
    {
        #region Field
        private string seqNo;
        private string parVal;
        private string parmNm;
        private string parmEngNm;

        #endregion

        #region Property

        public string SeqNo
        {
            get { return this.seqNo; }
            set { this.seqNo = value; }
        }

        public string ParVal
        {
            get { return this.parVal; }
            set { this.parVal = value; }
        }

        public string ParmNm
        {
            get { return this.parmNm; }
            set { this.parmNm = value; }
        }

        public string ParmEngNm
        {
            get { return this.parmEngNm; }
            set { this.parmEngNm = value; }
        }




        #endregion

        /// <summary>
        /// MemberwiseClone makes a shallow copy, and every field is an immutable string, so
        /// changing a property on the copy leaves the original untouched. The result is typed
        /// object, so callers must cast it back to Param.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }
    }
}
