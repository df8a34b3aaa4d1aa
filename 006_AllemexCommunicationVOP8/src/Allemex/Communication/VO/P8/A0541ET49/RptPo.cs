/*
 * Holds one report record as flat string fields, plus a nested list of keyword entries that each
 * wrap one text string. Every value, including dates, counts and identifiers, is typed as string,
 * so any parsing or format checks fall to the code that fills or reads it. The keyword list has no
 * initializer and stays null until a caller assigns one.
 */
using Allemex.Communication.Msg;
using System.Collections.Generic;

namespace Allemex.Communication.VO.P8.A0541ET49
{
    public class RptPo
    {

        public string RptId { get; set; }
        public string RptNm { get; set; }
        public string RptCntnt { get; set; }
        public List<KywdInfPo> KywdInfGrp { get; set; }
        public string AtchUploadPsnId { get; set; }
        public string UpLoadPsnNm { get; set; }
        public string RptCtcd { get; set; }
        public string AncInsid { get; set; }
        public string AncInstNm { get; set; }
        public string UploadDt { get; set; }
        public string DelPsnEcd { get; set; }
        public string DelPsnNm { get; set; }
        public string MdfInsId { get; set; }
        public string MdfInstNm { get; set; }
        public string DelDt { get; set; }
        public string ItMgtpId { get; set; }
        public string AprvSt { get; set; }
        public string ClckCnt { get; set; }
        public string AtchFileNm { get; set; }
        public string P9FileIndxNo { get; set; }
        public string RcrdUdtDtTm { get; set; }



    }

    public class KywdInfPo
    {

        public string KywdInfCntnt { get; set; }

    }
}
