/*
 * One entry in the RLAHRGRP list of RequestA0541ET64: process, organization, role and unit
 * identifiers with a job type code, all held as strings.
 */
namespace Allemex.Communication.VO.P8.A0541ET64
{
    public class RlahrGrpVO
    {
        /// <summary>
        /// 프로세스ID
        /// </summary>
        public string PDID { get; set; }

        public string EMPEIDLANDNM { get; set; }

        public string OprRlID { get; set; }

        public string ArgNval { get; set; }

        public string AprsUnitID { get; set; }

        /// <summary>
        /// 직무유형코드
        /// </summary>
        public string MnpltTpCd { get; set; }
    }
}
