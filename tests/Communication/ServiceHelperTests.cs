/*
 * Tests for how ServiceHelper wraps a request VO in its headers and common parts, how that
 * envelope is turned into a prefixed request string, and how HttpServiceWrapper decodes a
 * downloaded body. BuildEnvelope fixes the date, time, tenant, user and paging values, so the
 * trace id and the serialised fields can be checked against known text. The other tests check
 * culture-sensitive parsing of an order total, and call a private download method by reflection
 * with a body that arrives in two parts.
 */
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using System.Threading;
using Allemex.Communication.Helper;
using Allemex.Communication.Http;
using Allemex.Communication.Msg;
using Allemex.Communication.VO.P8.A0541ET13;
using Allemex.Communication.VO.P8.A0541H034;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Velritor.Tests.Communication
{
    public class ServiceHelperTests
    {
        private static RequestMsg BuildEnvelope(RequestMsgBodyEntity body)
        {
            var com1 = new RequestMsgBodyCom1 { TxnDt = "20240305", TxnTm = "101530", MultiTenancyId = "T1" };
            var com2 = new RequestMsgBodyCom2 { PID = "P77", EmpeIdLandNm = "U01" };
            var com4 = new RequestMsgBodyCom4 { RecInPage = 20, PageJump = 2 };
            // The last argument is the transaction code, which the tests expect in both the
            // security header and the protocol header.
            return ServiceHelper.BuildRequest(body, com1, com2, com4, "A0541ET13");
        }

        [Fact]
        public void BuildRequestWrapsTheVoInHeadersAndCommonPartsWithOneTraceId()
        {
            var body = new RequestA0541ET13 { CstId = "C0001" };
            RequestMsg msg = BuildEnvelope(body);

            // trace id = user + date + time + a sequence number, shared by both headers
            Assert.Matches("^P7720240305101530[0-9]{2,3}$", msg.SecHeader.SecTraceId);
            Assert.Equal(msg.SecHeader.SecTraceId, msg.RequestMsgProtocalHeader.SysEvtTraceId);
            // A second build with the same inputs must give a new trace id, so the sequence number
            // at the end has to move on between calls.
            Assert.NotEqual(msg.SecHeader.SecTraceId, BuildEnvelope(body).SecHeader.SecTraceId);
            Assert.Equal("A0541ET13", msg.SecHeader.SecTxCode);
            Assert.Equal("A0541ET13", msg.RequestMsgProtocalHeader.SysTxCode);
            Assert.Equal("0", msg.RequestMsgProtocalHeader.SysCompressType);
            Assert.Equal("1", msg.RequestMsgProtocalHeader.SysPkgStsType);
            // Assert.Same requires the envelope to hold the caller's VO instance itself, not a
            // copy.
            Assert.Same(body, msg.RequestMsgBody.RequestMsgBodyEntity);
            Assert.Equal("T1", msg.RequestMsgBody.RequestMsgBodyCommon.Com1.MultiTenancyId);
            Assert.Equal("U01", msg.RequestMsgBody.RequestMsgBodyCommon.Com2.EmpeIdLandNm);
            Assert.Equal(2, msg.RequestMsgBody.RequestMsgBodyCommon.Com4.PageJump);
        }

        [Fact]
        public void RequestParamIsPrefixedAndTheVoIsSerialisedUnderItsWireNames()
        {
            RequestMsg msg = BuildEnvelope(new RequestA0541ET13 { CstId = "C0001", EmpeIdLandNm = "U01" });
            var settings = new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore };

            string param = ServiceHelper.BuildRequestParam(msg, "S123", "U01", settings);

            const string prefix = "LN=U01&SessionId=S123&ServiceName=A0541ET13&msg=";
            Assert.StartsWith(prefix, param);
            JObject json = JObject.Parse(param.Substring(prefix.Length));
            JToken entity = json["RequestMsgBody"]["RequestMsgBodyEntity"];
            Assert.Equal("C0001", (string)entity["Cst_ID"]);
            Assert.Equal("U01", (string)entity["EMPE_ID_LAND_NM"]);
            // The C# property name must not appear; only the wire name Cst_ID is written.
            Assert.Null(entity["CstId"]);
            Assert.Null(entity["ENTP_OPR_NM"]);
            JToken common = json["RequestMsgBody"]["RequestMsgBodyCommon"];
            Assert.Equal("20240305", (string)common["com1"]["TxnDt"]);
            Assert.Equal(20, (int)common["com4"]["RecInPage"]);
            Assert.Equal((string)json["SecHeader"]["SecTraceId"], (string)json["RequestMsgProtocalHeader"]["SysEvtTraceId"]);
        }

        [Fact]
        public void OrderTotalSentWithADotReadsBackInACommaCulture()
        {
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            // de-DE uses a comma as the decimal separator, so the check holds only if the value
            // read back parses as 100.5 in that culture.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                // The bond confirmation page parses the total back in the current culture.
                Assert.Equal(100.5, double.Parse(new CustomerOrder { OrdrTotWinBidNum = "100.50" }.OrdrTotWinBidNum));
            }
            finally
            {
                // The thread culture is restored in finally so that later tests on this thread
                // parse numbers as before.
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void DownloadedJsonReadInSeveralPartsIsDecodedWhole()
        {
            // The first read fills only the start of the 1024-byte buffer; the rest comes later.
            byte[] json = Encoding.UTF8.GetBytes("{\"Note\":true}");
            // Only the first 10 bytes of the 1024-byte buffer are filled, and the stream supplies
            // the rest.
            byte[] first = new byte[1024];
            System.Array.Copy(json, first, 10);
            var rest = new MemoryStream(json, 10, json.Length - 10);
            // DownloadString is private and static, so it is called through reflection with a null
            // target.
            MethodInfo downloadString = typeof(HttpServiceWrapper).GetMethod("DownloadString", BindingFlags.NonPublic | BindingFlags.Static);

            // The test has no asserts and passes if decoding does not throw; an exception would
            // arrive wrapped in TargetInvocationException.
            downloadString.Invoke(null, new object[] { rest, first, 10, new JsonSerializerSettings() });
        }
    }
}
