/*
 * Carries the requester fields for a bond variety query on top of RequestMsgBodyEntity, with the
 * same string properties and defaults as the requester part of RequestAO541H017.
 */
using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0541H018
{
    public class RequestA0541H018 : RequestMsgBodyEntity
    {
        /// <summary>
        ///柜员
        /// </summary>
        private string cstNm;
        public string CstNm
        {
            get { return cstNm; }
            set { cstNm = value; }
        }
        /// <summary>
        ///查询人 
        /// </summary>
        private string cstID;
        public string CstID
        {
            get { return cstID; }
            set { cstID = value; }
        }
        /// <summary>
        ///柜员号或ID 
        /// </summary>
        private string empeIdLandNm;
        public string EmpeIdLandNm
        {
            get { return empeIdLandNm; }
            set { empeIdLandNm = value; }
        }
        /// <summary>
        ///品种类型 
        /// </summary>
        private string pDID = "0";
        /// <summary>
        /// Defaults to "0" via the field initializer; every other property here starts as null.
        /// </summary>
        public string PDID
        {
            get { return pDID; }
            set { pDID = value; }
        }
    }
}
