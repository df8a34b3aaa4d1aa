/*
 * Response body that returns a single record rather than a list of rows: nine string fields plus a
 * PdList of PdGrpVO items, added to ResponseMsgBodyEntity. Every property is a plain get/set with
 * no change notification, unlike ProcessLimitVO, so views bound to these values see no updates
 * when the values change after binding.
 */
using Allemex.Communication.Msg;
using System.Collections.Generic;

namespace Allemex.Communication.VO.P8.A0541ET26
{
    public class ResponseA0541ET26 : ResponseMsgBodyEntity
    {
        string _trdrId;
        string _empeIdLandNm;
        string _entpOprId;
        string _entpOprNm;
        string _usrNmCpaFullnm;
        string _idvNmSalutCd;
        string _trdrIdntRlId;
        string _moveTelNo;
        string _entpOprStCd;
        /// <summary>
        /// PdList is null until assigned, so code that iterates it must handle null.
        /// </summary>
        List<PdGrpVO> _pdList;

        public string TrdrId { get => _trdrId; set => _trdrId = value; }
        public string EmpeIdLandNm { get => _empeIdLandNm; set => _empeIdLandNm = value; }
        public string EntpOprId { get => _entpOprId; set => _entpOprId = value; }
        public string EntpOprNm { get => _entpOprNm; set => _entpOprNm = value; }
        public string UsrNmCpaFullnm { get => _usrNmCpaFullnm; set => _usrNmCpaFullnm = value; }
        public string IdvNmSalutCd { get => _idvNmSalutCd; set => _idvNmSalutCd = value; }
        public string TrdrIdntRlId { get => _trdrIdntRlId; set => _trdrIdntRlId = value; }
        public string MoveTelNo { get => _moveTelNo; set => _moveTelNo = value; }
        public string EntpOprStCd { get => _entpOprStCd; set => _entpOprStCd = value; }
        public List<PdGrpVO> PdList { get => _pdList; set => _pdList = value; }
    }
}
