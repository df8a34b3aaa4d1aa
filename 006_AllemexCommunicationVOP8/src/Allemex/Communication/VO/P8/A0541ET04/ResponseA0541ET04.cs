using System;
using System.Collections.Generic;
using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0541ET04
{
    /// <summary>
    /// HTS_자동입력서멤버등록
    /// P8A0541ET04
    /// </summary>	
    public class ResponseA0541ET04 : ResponseMsgBodyEntity
    {
        /// <summary>
        /// ChnlSignARID			Type:String Size:16	
        /// 채널서명AR식별자			
        /// </summary>
        public string ChnlSignARID { get; set; }

        /// <summary>
        /// LastUdtOprgDay		Type:String Size:8	
        /// 최종갱신운영일자	
        /// </summary>
        public string LastUdtOprgDay { get; set; }

        /// <summary>
        /// CstID		Type:String Size:10	
        /// 고객식별자	
        /// </summary>
        public string CstID { get; set; }

        /// <summary>
        /// CstRgstLnd		Type:String Size:2	
        /// 고객등록국가	
        /// </summary>
        public string CstRgstLnd { get; set; }

        /// <summary>
        /// CstNm		Type:String Size:64	
        /// 고객명	
        /// </summary>
        public string CstNm { get; set; }

        /// <summary>
        /// CpCtTpCd		Type:String Size:2	
        /// 법인상거래유형코드	
        /// </summary>
        public string CpCtTpCd { get; set; }

        /// <summary>
        /// IdyTpCd		Type:String Size:2	
        /// 신원유형코드	
        /// </summary>
        public string IdyTpCd { get; set; }

        /// <summary>
        /// UnitRspbPsnNm		Type:String Size:64	
        /// 단위책임자명	
        /// </summary>
        public string UnitRspbPsnNm { get; set; }

        /// <summary>
        /// UnitRspbPsnCrdtTp		Type:String Size:40	
        /// 단위책임자증명서류종류	
        /// </summary>
        public string UnitRspbPsnCrdtTp { get; set; }

        /// <summary>
        /// UnitRspbPsnCrdtNo		Type:String Size:20	
        /// 단위책임자증명서류번호	
        /// </summary>
        public string UnitRspbPsnCrdtNo { get; set; }

        /// <summary>
        /// UnitRspbPsnMblPhNo		Type:String Size:20	
        /// 단위책임자이동전화번호	
        /// </summary>
        public string UnitRspbPsnMblPhNo { get; set; }

        /// <summary>
        /// CtcAdr		Type:String Size:200	
        /// 연락처주소	
        /// </summary>
        public string CtcAdr { get; set; }

        /// <summary>
        /// EMPEIDLANDNM		Type:String Size:150	
        /// 직원식별자지면명	
        /// </summary>
        public string EMPEIDLANDNM { get; set; }

        /// <summary>
        /// EntpOprNm		Type:String Size:64	
        /// 기업대표자명	
        /// </summary>
        public string EntpOprNm { get; set; }

        /// <summary>
        /// CrdtTpCd		Type:String Size:2	
        /// 증명서류유형코드	
        /// </summary>
        public string CrdtTpCd { get; set; }

        /// <summary>
        /// CrdtNo		Type:String Size:20	
        /// 증명서류번호	
        /// </summary>
        public string CrdtNo { get; set; }

        /// <summary>
        /// WrkTelNo		Type:String Size:20	
        /// 업무전화번호	
        /// </summary>
        public string WrkTelNo { get; set; }

        /// <summary>
        /// MoveTelNo		Type:String Size:20	
        /// 이동전화번호	
        /// </summary>
        public string MoveTelNo { get; set; }
        
        /// <summary>
        /// EmailAdr		Type:String Size:100	
        /// EMAIL주소	
        /// </summary>
        public string EmailAdr { get; set; }
        
        /// <summary>
        /// OrgInstRgonCd		Type:String Size:8	
        /// 조직기관권역코드	
        /// </summary>
        public string OrgInstRgonCd { get; set; }
        
        /// <summary>
        /// HdlInsID		Type:String Size:10	
        /// 취급자식별자	
        /// </summary>
        public string HdlInsID { get; set; }
        
        /// <summary>
        /// RspbPsnEmpID		Type:String Size:11	
        /// 책임자직원식별자	
        /// </summary>
        public string RspbPsnEmpID { get; set; }
        
        /// <summary>
        /// RspbPsnEmpeNm		Type:String Size:64	
        /// 책임자직원명	
        /// </summary>
        public string RspbPsnEmpeNm { get; set; }
        
        /// <summary>
        /// CtcTel		Type:String Size:20	
        /// 연락처전화번호	
        /// </summary>
        public string CtcTel { get; set; }
        
        /// <summary>
        /// RvwStffID		Type:String Size:11	
        /// 검토자식별자식별자	
        /// </summary>
        public string RvwStffID { get; set; }
        
        /// <summary>
        /// RvwStffNm		Type:String Size:64	
        /// 검토자명	
        /// </summary>
        public string RvwStffNm { get; set; }
        
        /// <summary>
        /// AuthAdminGrp		Type:List<AuthAdminGrpInfo>	
        /// AuthAdminGrp	
        /// </summary>
        public List<AuthAdminGrpInfo> AuthAdminGrp { get; set; }
        
        /// <summary>
        /// BONDGRP		Type:List<BondGrpInfo>	
        /// BONDGRP			
        /// </summary>
        public List<BondGrpInfo> BONDGRP { get; set; }
        
        /// <summary>
        /// SignSt		Type:String Size:8	
        /// 서명상태	
        /// </summary>
        public string SignSt { get; set; }
        
        /// <summary>
        /// ExDat		Type:String Size:8	
        /// 실행일자	
        /// </summary>
        public string ExDat { get; set; }
        
        /// <summary>
        /// FXGRP		Type:List<FXGRPInfo>	
        /// FXGRP			
        /// </summary>
        public List<FXGRPInfo> FXGRP { get; set; }
        
        /// <summary>
        /// FXStlAccGrp		Type:List<FXStlAccGrpInfo>	
        /// FX결제계좌그룹	
        /// </summary>
        public List<FXStlAccGrpInfo> FXStlAccGrp { get; set; }
        
        /// <summary>
        /// RTGRP		Type:List<RTGRPInfo>	
        /// RTGRP			
        /// </summary>
        public List<RTGRPInfo> RTGRP { get; set; }
        
        /// <summary>
        /// RTStlAccGrp		Type:List<RTStlAccGrpInfo>	
        /// RT결제계좌그룹	
        /// </summary>
        public List<RTStlAccGrpInfo> RTStlAccGrp { get; set; }
        
        /// <summary>
        /// CGGRP		Type:List<CGVo>	
        /// CGGRP			
        /// </summary>
        public List<CGVo> CGGRP { get; set; }
        
        /// <summary>
        /// CGStlAccGrp		Type:List<CGStlAccVo>	
        /// CGStlAccGrp			
        /// </summary>
        public List<CGStlAccVo> CGStlAccGrp { get; set; }
        
        /// <summary>
        /// IBNCDGrp		Type:List<IbncdGrp>	
        /// IBNCDGrp			
        /// </summary>
        public List<IbncdGrp> IBNCDGrp { get; set; }
        
        /// <summary>
        /// IBNKLENDGrp		Type:List<IbncdGrp>	
        /// IBNKLENDGrp			
        /// </summary>
        public List<IbncdGrp> IBNKLENDGrp { get; set; }
        
        /// <summary>
        /// PLSTREPOGrp		Type:List<IbncdGrp>	
        /// PLSTREPOGrp			
        /// </summary>
        public List<IbncdGrp> PLSTREPOGrp { get; set; }
        
        /// <summary>
        /// ResponseA0541ET04
        /// </summary>
        public ResponseA0541ET04()
        {
        }
    }
}
