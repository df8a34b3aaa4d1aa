/*
 * Holds the header that SvcMessageEncoder serializes to JSON and reads back. On replies,
 * SvcMessageProcessor reads Flag to choose between response and push handling, and passes Code,
 * Opaque and Remark to CommRequester.
 */
using System.Collections.Generic;

namespace Allemex.MQ.Message
{
    public class SvcMessageHeader: IMessageHeader
    {
        private int _code;
        private string _language;
        private int _version;
        private int _opaque;
        private int _flag;
        private string _remark;
        private Dictionary<string, object> _extFields;

        public int Code { get => _code; set => _code = value; }
        public string Language { get => _language; set => _language = value; }
        public int Version { get => _version; set => _version = value; }
        public int Opaque { get => _opaque; set => _opaque = value; }
        public int Flag { get => _flag; set => _flag = value; }
        public string Remark { get => _remark; set => _remark = value; }
        public Dictionary<string, object> ExtFields { get => _extFields; set => _extFields = value; }
    }
}
