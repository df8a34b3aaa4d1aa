using Allemex.Communication.Msg;namespace Allemex.Communication.VO.P8.A0551E322{public class RequestA0551E322:
RequestMsgBodyEntity{string fxTnARID;public string FxTnARID{get{return fxTnARID;}set{fxTnARID=value;}}string
msgCntrDsc;public string MsgCntrDsc{get{return msgCntrDsc;}set{msgCntrDsc=value;}}}}
