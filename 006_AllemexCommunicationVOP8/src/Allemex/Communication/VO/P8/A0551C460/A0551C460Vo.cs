/*
 * Defines the request and response bodies for a clearing call keyed by a trader ID. The response
 * returns flags and type codes as strings, plus a V_GRP list of VGRP entries for commodity and
 * variety settings; every value, including the tolerance, is a string, so callers must parse any
 * numbers themselves.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0551C460
{
	//清算请求对象
	public class RequestA0551C460 : RequestMsgBodyEntity
	{
		//交易员ID
		[DataMember(Name = "TRDR_ID")]
		public string TrdrID { get; set; }
	}

	//清算返回对象
	public class ResponseA0551C460 : ResponseMsgBodyEntity
	{
		//确认标识
		[DataMember(Name = "CFM_IND")]
		public string CfmInd { set; get; }

		//证券账户业务类别
		[DataMember(Name = "PRTY_OPN_AD_CLS_POS_TP_CD")]
		public string PrtyOpnAdClsPosTpCd { set; get; }

		//通知标志
		[DataMember(Name = "TELTEVAN_NTC_IND")]
		public string TELTEVANNtcInd { set; get; }

		//是否发送提示性消息
		[DataMember(Name = "SND_RMNDR_IND")]
		public string SndRmndrInd { set; get; }

		//信用交易是否发送提示性消息标志
		[DataMember(Name = "RMNDR_IND")]
		public string RmndrInd { set; get; }

		/// <summary>
		/// Each VGRP entry pairs a commodity or variety ID with its default T number, limit count,
		/// code and tolerance value.
		/// </summary>
		[DataMember(Name = "V_GRP")]
		public List<VGRP> VGrp { set; get; }
	}

	//商品及品种信息
	public class VGRP
	{
		//商品及品种ID
		[DataMember(Name = "CMDTY_AR_VRTY_ID")]
		public string CmdtyARVrtyID { set; get; }
		//默认T线识别号
		[DataMember(Name = "DFALT_T_NUM")]
		public string DfaltTNum { set; get; }

		//父商品及品种上级商品及品种名称子商品及品种个数
		[DataMember(Name = "PER_T_NUM_UP_LM_NUM")]
		public string PerTNumUpLmNum { set; get; }

		//RVS-CL-PST-MOD-TP-CD
		[DataMember(Name = "RVS_CL_PST_MOD_TP_CD")]
		public string RvsClPstModTpCd { set; get; }

		//精度限制值
		[DataMember(Name = "TLRNC_VAL")]
		public string TlrncVal { set; get; }
	}
}
