namespace Allemex.Communication.VO.P8.A0551E539
{
    /// <summary>订单信息查询请求 </summary>
    public class RequestA0551E539 : Msg.RequestMsgBodyEntity
    {
        /// <summary> 邮政快递业务编号 </summary>
        public string FxTnARID { get; set; }
 
        /// <summary> 关联业务编号 </summary>
        public string ShrctTnArID { get; set; }
 
        /// <summary>  邮政快递业务订单编号 </summary>
        public string FxTnOdrARID { get; set; }
 
        /// <summary> 寄件方建议揽收状态码  </summary>
        public string FrCltFxTnPcsgStCd { get; set; }
 
        /// <summary> 寄件方退订编辑状态码  </summary>
        public string FrCltFxTnExstnStCd { get; set; }
        /// <summary> 寄件方修改信息状态码  </summary>
        public string FrCltFxTnMDlStCd { get; set; }
 
        /// <summary> 寄件方退订订单状态码  </summary>
        public string FrCltFxTnOdrStCd { get; set; }
 
        /// <summary> 打印标记 O: 在线打印(回复业务预处理，返回处理单信息) F: 返回回打印文本格式(高速下发平台生成处理单)  </summary>
        public string PrtInd { get; set; }
 
    }
}
