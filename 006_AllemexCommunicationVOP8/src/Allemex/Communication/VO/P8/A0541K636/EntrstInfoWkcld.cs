/*
 * Declares three plain data holders that derive from no message base class and contain no logic.
 * EntrstWkcld holds three codes, EntrstCost holds five cost values, and EntrstTprtFile holds a
 * file type code, an attachment name and a file route. Every field starts as an empty string, so
 * an unset value reads as "" rather than null.
 */
using System;
using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0541K636
{
    /// <summary>
    /// 위탁 작업 클래스
    /// </summary>
    public class EntrstWkcld
    {
        /// <summary>
        /// The property exposing this field is spelled WkCldID, with a capital D, while the field
        /// ends in Id.
        /// </summary>
        private String wkCldId = "";
        private String zonGrdTpCd = "";
        private String drvtWkCldUseTpCd = "";

        public String WkCldID
        {
            get { return wkCldId; }
            set { wkCldId = value; }
        }

        public String ZonGrdTpCd
        {
            get { return zonGrdTpCd; }
            set { zonGrdTpCd = value; }
        }

        public String DrvtWkCldUseTpCd
        {
            get { return drvtWkCldUseTpCd; }
            set { drvtWkCldUseTpCd = value; }
        }
    }

    public class EntrstCost
    {
        private String costCcyCd = "";
        /// <summary>
        /// The amount and the day count are kept as strings, so any arithmetic needs parsing by the
        /// caller, and the empty default must be handled before conversion.
        /// </summary>
        private String epnsAmt = "";
        private String pyDayDlayDys = "";
        private String costTpCd = "";
        private String costDrcCd = "";

        public String CostCcyCd
        {
            get { return costCcyCd; }
            set { costCcyCd = value; }
        }

        public String EpnsAmt
        {
            get { return epnsAmt; }
            set { epnsAmt = value; }
        }

        public String PyDayDlayDys
        {
            get { return pyDayDlayDys; }
            set { pyDayDlayDys = value; }
        }

        public String CostTpCd
        {
            get { return costTpCd; }
            set { costTpCd = value; }
        }

        public String CostDrcCd
        {
            get { return costDrcCd; }
            set { costDrcCd = value; }
        }
    }

    /// <summary>
    /// Pairs a file type code with an attachment name and a file route, which resembles the
    /// AtchFileNm and FileRteNm pair in the A0541K185 response.
    /// </summary>
    public class EntrstTprtFile
    {
        private String insnTprtFileTpcd = "";
        private String atchFileNm = "";
        private String fileRte = "";

        public String InsnTprtFileTpcd
        {
            get { return insnTprtFileTpcd; }
            set { insnTprtFileTpcd = value; }
        }

        public String AtchFileNm
        {
            get { return atchFileNm; }
            set { atchFileNm = value; }
        }

        public String FileRte
        {
            get { return fileRte; }
            set { fileRte = value; }
        }
    }
}
