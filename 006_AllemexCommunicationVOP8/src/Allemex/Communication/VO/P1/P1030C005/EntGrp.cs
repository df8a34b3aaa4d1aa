/*
 * Value object grouping SrcEntId, BlngEntNm and EngNm with a list of Param entries in ParGrp; it
 * derives from no base type and has no behavior beyond its properties.
 */
using System.Collections.Generic;
using Allemex.Communication.Msg;
using Newtonsoft.Json.Linq;

namespace Allemex.Communication.VO.P1.P1030C005
{
    public class EntGrp
    {
        #region Field
        private string srcEntId;
        private string blngEntNm;
        private string engNm;
        /// <summary>
        /// ParGrp starts null and is held by reference, so callers must check for null and will
        /// share any list they assign.
        /// </summary>
        private List<Param> parGrp;

        #endregion

        #region Property

        public string SrcEntId
        {
            get { return this.srcEntId; }
            set { this.srcEntId = value; }
        }

        public string BlngEntNm
        {
            get { return this.blngEntNm; }
            set { this.blngEntNm = value; }
        }

        public string EngNm
        {
            get { return this.engNm; }
            set { this.engNm = value; }
        }

        public List<Param> ParGrp
        {
            get { return this.parGrp; }
            set { this.parGrp = value; }
        }

        #endregion



    }
}
