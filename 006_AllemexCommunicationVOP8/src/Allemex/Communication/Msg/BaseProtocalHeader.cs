/*
 * Holds the header fields of a protocol message as plain strings and maps each one to a fixed JSON
 * key through Newtonsoft.Json's JsonProperty attribute, so an instance can be serialized to JSON
 * or filled from it. Every property is a pass-through getter and setter over a private backing
 * field, with no validation, conversion or defaults. A new instance therefore has every field
 * null, and the caller must set each value it needs before serializing.
 */
using Newtonsoft.Json;

namespace Allemex.Communication.Msg
{
    public class BaseProtocalHeader
    {
        /// <summary>
        /// Every backing field is a string, including the length, flag and type fields, so values
        /// such as a total length or an encryption flag are kept exactly as text. Nothing here
        /// parses them, checks their range, or keeps them consistent with each other or with the
        /// actual body.
        /// </summary>
        private string sysHdrLen;
        private string sysPkgVrsn;
        private string sysTtlLen;
        private string sysReqSecId;
        private string sysSndSecId;
        private string sysTxType;
        private string sysEvtTraceId;
        private string sysSndSerialNo;
        private string sysPkgType;
        /// <summary>
        /// Fields such as SysTtlLen, SysMsgLen and SysEmbMsgLen are never computed in this class.
        /// Each keeps whatever text was last assigned, even if the content it describes changes
        /// later.
        /// </summary>
        private string sysMsgLen;
        private string sysIsEncrypted;
        private string sysEncryptType;
        private string sysCompressType;
        private string sysEmbMsgLen;

        /// <summary>
        /// 系统报文头标识
        ///
        /// </summary>
        [JsonProperty(PropertyName = "SysHdrLen")]
        public string SysHdrLen {
            // The JsonProperty names match the property names exactly, so the JSON keys are those
            // names as written. Stating them explicitly keeps the keys fixed when the serializer
            // uses a naming strategy that leaves specified names alone.
            get {return sysHdrLen;}
            set {sysHdrLen = value;}
        }

        /// <summary>
        /// 系统协议版本号
        ///
        /// </summary>
        [JsonProperty(PropertyName = "SysPkgVrsn")]
        public string SysPkgVrsn {
            get {return sysPkgVrsn;}
            set {sysPkgVrsn = value;}
        }

        /// <summary>
        /// 系统总长度
        ///
        /// </summary>
        [JsonProperty(PropertyName = "SysTtlLen")]
        public string SysTtlLen {
            get {return sysTtlLen;}
            set {sysTtlLen = value;}
        }

        /// <summary>
        /// 源安全区标识
        ///
        /// </summary>
        [JsonProperty(PropertyName = "SysReqSecId")]
        public string SysReqSecId {
            get {return sysReqSecId;}
            set {sysReqSecId = value;}
        }

        /// <summary>
        /// 目标安全区标识
        ///
        /// </summary>
        [JsonProperty(PropertyName = "SysSndSecId")]
        public string SysSndSecId {
            get {return sysSndSecId;}
            set {sysSndSecId = value;}
        }

        /// <summary>
        /// 环境类型
        ///
        /// </summary>
        [JsonProperty(PropertyName = "SysTxType")]
        public string SysTxType {
            get {return sysTxType;}
            set {sysTxType = value;}
        }

        /// <summary>
        /// 系统流水号
        ///
        /// </summary>
        [JsonProperty(PropertyName = "SysEvtTraceId")]
        public string SysEvtTraceId {
            get {return sysEvtTraceId;}
            set {sysEvtTraceId = value;}
        }

        /// <summary>
        /// 目标流水号
        ///
        /// </summary>
        [JsonProperty(PropertyName = "SysSndSerialNo")]
        public string SysSndSerialNo {
            get {return sysSndSerialNo;}
            set {sysSndSerialNo = value;}
        }

        /// <summary>
        /// 报文类型
        ///
        /// </summary>
        [JsonProperty(PropertyName = "SysPkgType")]
        public string SysPkgType {
            get {return sysPkgType;}
            set {sysPkgType = value;}
        }

        /// <summary>
        /// 报文长度
        ///
        /// </summary>
        [JsonProperty(PropertyName = "SysMsgLen")]
        public string SysMsgLen {
            get {return sysMsgLen;}
            set {sysMsgLen = value;}
        }

        /// <summary>
        /// 是否加密
        ///
        /// </summary>
        [JsonProperty(PropertyName = "SysIsEncrypted")]
        public string SysIsEncrypted {
            get {return sysIsEncrypted;}
            set {sysIsEncrypted = value;}
        }

        /// <summary>
        /// 加密类型
        ///
        /// </summary>
        [JsonProperty(PropertyName = "SysEncryptType")]
        public string SysEncryptType {
            get {return sysEncryptType;}
            set {sysEncryptType = value;}
        }

        /// <summary>
        /// 压缩类型
        ///
        /// </summary>
        [JsonProperty(PropertyName = "SysCompressType")]
        public string SysCompressType {
            get {return sysCompressType;}
            set {sysCompressType = value;}
        }

        /// <summary>
        /// 存储嵌套的SysMsgBody的总长度
        ///
        /// </summary>
        [JsonProperty(PropertyName = "SysEmbMsgLen")]
        public string SysEmbMsgLen {
            get {return sysEmbMsgLen;}
            set {sysEmbMsgLen = value;}
        }
    }
}
