/*
 * Static methods that act as a client for a JSON message protocol over HttpWebRequest. Request,
 * Download and Upload each build a message through ServiceHelper, POST it, read the reply and turn
 * failures into exceptions. Request chooses one of three body formats through BuildRequestContent
 * based on CryptType: an SM4 body wrapped in a MAC envelope, an SM2-encrypted body, or plain
 * encoded text. It also undoes the SM4 form on the reply before deserializing into ResponseMsg<T>.
 * Download always sends plain text and inspects the first reply bytes to decide whether to write a
 * file or parse a JSON status reply, while Upload posts raw file bytes with metadata in headers.
 * Transport and parse errors surface as PlatformException, and a reply whose header status differs
 * from the success code surfaces as ExternalException.
 */
using Allemex.Communication.Helper;
using Allemex.Communication.Msg;
using Allemex.Communication.VO.P1.P1030C011;
using Allemex.Core.Ex;
using Allemex.Core.Encrypt;
using Allemex.Core.Logger;
using Allemex.Core.Server;
using Allemex.Core.Utils;
using GalaSoft.MvvmLight.Messaging;
using Newtonsoft.Json;
using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Net;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Text;

namespace Allemex.Communication.Http
{
    /// <summary>
    /// Holds no state of its own: each method builds its own request and JSON settings per call,
    /// and the only shared state touched is ServicePointManager on HTTPS calls.
    /// </summary>
    public class HttpServiceWrapper
    {

        #region 发送请求

        /// <summary>
        /// Assembles the protocol message from the body entity and the common sections, picks the
        /// URL, and hands both to RequestInternal. pageParam is passed by ref so that the Comb part
        /// of the reply's common section reaches the caller; it is only overwritten when an OK
        /// reply has been parsed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static T Request<T>(ServerTypeEnum serverType, RequestMsgBodyEntity msgBodyEntity,
            RequestMsgBodyCom1 com1, RequestMsgBodyCom2 com2, RequestMsgBodyCom4 com4, string sysTxCode, string sessionId, string empeIdLandNm, CryptType cryptType, ref ResponseMsgBodyComb pageParam) where T : ResponseMsgBodyEntity
        {
            // isAddFmms is false only for the single transaction code built from these bytes and
            // true for every other code; BuildUrl receives it to decide the shape of the URL.
            bool isAddFmms = sysTxCode != EasyEncryptStringHelper.GetStringFromBytes(new byte[] { 67, 48, 55, 54, 48, 67, 48, 49, 50, 67, 48, 48, 53 });
            return RequestInternal<T>(ServiceHelper.BuildRequest(msgBodyEntity, com1, com2, com4, sysTxCode), ServiceHelper.BuildUrl(serverType, isAddFmms), sessionId, empeIdLandNm, cryptType, ref pageParam);
        }

        /// <summary>
        /// Runs the round trip in a fixed order: add headers, serialize, encode or encrypt, write
        /// the body, read the reply, undo the SM4 form if present, deserialize, then check the
        /// header status. The status check sits after the finally block, so its ExternalException
        /// is never wrapped by the catch.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static T RequestInternal<T>(RequestMsg request, string url, String sessionId, String empeIdLandNm, CryptType cryptType, ref ResponseMsgBodyComb pageParam) where T : ResponseMsgBodyEntity
        {
            // A pre-built empty reply keeps responseMsg non-null if nothing is parsed. Its
            // protocol header stays null, so the status check after finally is skipped unless
            // deserialization replaces the object.
            ResponseMsg<T> responseMsg = new ResponseMsg<T>();
            responseMsg.ResponseMsgBody = new ResponseMsgBody<T>();
            responseMsg.ResponseMsgBody.ResponseMsgBodyEntity = null;
            HttpWebRequest httpWebRequest = ServiceHelper.BuildHttpWebRequest(url);
            HttpWebResponse httpWebResponse = null;
            // NullValueHandling.Ignore is shared by BuildRequestParam when serializing and by both
            // deserializations of the reply, so null members are left out of the outgoing JSON.
            JsonSerializerSettings jsonSettings = new JsonSerializerSettings();
            jsonSettings.NullValueHandling = NullValueHandling.Ignore;
            // The name and value of this first header both come from the helper and are
            // uppercased. Download sends the same header with a different value.
            httpWebRequest.Headers.Add(EasyEncryptStringHelper.GetStringFromBytes(Encoding.UTF8.GetBytes("allemex")).ToUpper(),
                EasyEncryptStringHelper.GetStringFromBytes(Encoding.UTF8.GetBytes("3.2.8")).ToUpper());

            // Only URLs with the helper-built scheme prefix change the transport settings; other
            // URLs go out without touching them.
            if (url.StartsWith(EasyEncryptStringHelper.GetStringFromBytes(Encoding.UTF8.GetBytes("https"))))
            {
                // ServicePointManager settings are process-wide. After the first HTTPS call, every
                // HttpWebRequest in the process uses ValidateServerCertificate and is limited to
                // TLS 1.2, including calls made by Download, Upload and RequestUrl.
                ServicePointManager.ServerCertificateValidationCallback = new RemoteCertificateValidationCallback(ValidateServerCertificate);
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
            }

            // sRequest is the full JSON text, including the session id and employee value. It is
            // logged at debug level here, before any encryption is applied.
            var sRequest = ServiceHelper.BuildRequestParam(request, sessionId, empeIdLandNm, jsonSettings);
            LogHelper.Debug(String.Format(EasyEncryptStringHelper.GetStringFromBytes(new byte[] { 37, 115, 24, 249, 70, 208, 87, 129, 18, 224, 154, 150, 67, 23, 20, 251, 32, 194, 28, 251, 149, 213, 9, 58, 91, 214, 137, 215, 42, 148, 101, 85, 53, 131, 97, 183, 219, 1 }), request.RequestMsgProtocalHeader.SysTxCode));
            LogHelper.Debug(sRequest);
            LogHelper.Debug(String.Format(EasyEncryptStringHelper.GetStringFromBytes(new byte[] { 103, 182, 12, 92, 34, 97, 0, 15, 231, 218, 188, 51, 0, 90, 18, 216, 169, 25, 64, 169, 100, 28, 100, 85, 150, 51, 69, 196, 176, 184, 29, 226, 72, 230, 85, 221, 51, 4, 7, 157, 66, 123, 39, 92, 250, 134, 108, 188, 238, 14, 215, 244, 164, 129, 198, 3, 151, 94, 126, 94, 20, 71, 126, 105, 140, 143, 77, 244, 96, 174, 49, 168, 214, 32, 156, 33, 106, 87, 187, 81, 203, 59, 198, 111, 253, 34, 195, 181, 76 }), request.RequestMsgProtocalHeader.SysTxCode));

            try
            {
                string clienId = string.Empty;
                string secMac = string.Empty;
                // clienId and secMac are out values whose content depends on cryptType (see
                // BuildRequestContent). clienId is sent in the header named from cryptType, and
                // secMac is used only by the SM4 envelope below.
                byte[] bodys = BuildRequestContent(cryptType, sRequest, out clienId, out secMac);
                httpWebRequest.Headers.Add(EasyEncryptStringHelper.GetStringFromBytes(Encoding.UTF8.GetBytes("cryptType")), clienId);

                // For SM4 the encrypted Base64 bytes are not sent directly. They are decoded back
                // to text, placed in a JSON envelope next to the MAC, and that envelope becomes
                // the body.
                if (cryptType == CryptType.SM4Crypt)
                {
                    var cryptBody = JsonConvert.SerializeObject(new RequestCryptMsgBodyEntity()
                    {
                        SecMac = secMac,
                        Body = Encoding.UTF8.GetString(bodys)
                    }, jsonSettings);
                    // The envelope is re-encoded with the encoding named by the helper bytes. The
                    // plain branch of BuildRequestContent uses the same encoding, so the only
                    // difference between the two on the wire is the envelope.
                    bodys = Encoding.GetEncoding(EasyEncryptStringHelper.GetStringFromBytes(new byte[] { 36, 160, 21, 53, 42 })).GetBytes(cryptBody);
                }

                // The elapsed time logged below covers writing the body and waiting for the
                // response headers. It is read before the reply body is consumed, so download time
                // is not included.
                System.Diagnostics.Stopwatch sw = System.Diagnostics.Stopwatch.StartNew();
                using (Stream stream = httpWebRequest.GetRequestStream())
                {
                    stream.Write(bodys, 0, bodys.Length);
                    stream.Close();
                }
                // GetResponse blocks until the server answers. The response is kept in
                // httpWebResponse so the finally block can close it whatever happens next.
                httpWebResponse = httpWebRequest.GetResponse() as HttpWebResponse;

                LogHelper.Info(string.Format(EasyEncryptStringHelper.GetStringFromBytes(new byte[] { 31, 57, 45, 195, 151, 223, 180, 17, 79, 182, 198, 138, 43, 57, 69, 195, 51, 60, 104, 253, 104, 205, 43, 58, 76, 156, 202, 147, 111, 178, 170, 247, 49, 222, 84, 205, 208, 109, 55, 79, 96, 97, 213, 89 }), request.RequestMsgProtocalHeader.SysTxCode, sw.ElapsedMilliseconds));
                sw.Stop();

                // Any status other than 200 throws PlatformException with the status text. Because
                // this throw is inside the try, the catch below wraps it in a second
                // PlatformException.
                if (httpWebResponse.StatusCode == HttpStatusCode.OK)
                {
                    LogHelper.Debug(String.Format(EasyEncryptStringHelper.GetStringFromBytes(new byte[] { 165, 210, 244, 11, 145, 58, 250, 0, 112, 48, 41, 249, 170, 218, 140, 158, 228, 215, 155, 190, 42, 55, 115, 181, 119, 202, 196, 40, 48, 32, 6, 114, 187, 190, 93, 25, 226, 21, 255, 128, 143, 5, 48, 195, 64, 149, 71, 33, 23, 241 }), request.RequestMsgProtocalHeader.SysTxCode));
                    LogHelper.Debug(httpWebResponse.StatusCode.ToString());
                    LogHelper.Debug(EasyEncryptStringHelper.GetStringFromBytes(new byte[] { 86, 51, 208, 221, 109, 120, 21, 79, 189, 204, 173, 121, 199, 88, 36, 78, 69, 64, 127, 202, 59, 207, 125, 135, 254, 210, 94, 55, 32, 226, 78, 120, 67, 65, 197, 178, 88, 183, 166, 171, 221, 34, 138, 230, 14, 248, 58, 202, 207, 36 }) + request.RequestMsgProtocalHeader.SysTxCode + EasyEncryptStringHelper.GetStringFromBytes(new byte[] { 221, 143, 23, 178, 231, 4, 190, 142, 156, 15, 110, 8, 245, 76, 102, 155, 57, 75, 254, 40, 8, 216, 46, 242, 4, 144, 121, 117, 128, 94, 209 }));

                    StreamReader reader = new StreamReader(httpWebRequest.GetResponse().GetResponseStream(), Encoding.UTF8);
                    var result = reader.ReadToEnd();
                    var r = string.Empty;
                    // Only SM4 changes the reply. For SM2 and plain calls the reply text is parsed
                    // exactly as received, so SM2 encrypts the request only.
                    if (cryptType == CryptType.SM4Crypt)
                    {
                        var byt = JsonConvert.DeserializeObject<ResponseCryptMsgBodyEntity>(result, jsonSettings);
                        // An SM4 envelope is recognized only when the text deserializes and
                        // carries a non-blank SecMac. Otherwise the raw text is parsed as an
                        // ordinary reply, so an unencrypted JSON reply is accepted under SM4.
                        if (byt != null && !string.IsNullOrWhiteSpace(byt.SecMac))
                        {
                            var sMac = byt.SecMac;
                            var sBody = byt.Body;
                            r = CryptInfoHandler.Instance.SM4DecrypCbcPKCS5PaddingBase64Str(sBody);
                            // The MAC is checked against the decrypted plaintext, not the Base64
                            // body. A mismatch throws a plain Exception, which the catch turns
                            // into PlatformException, so the caller never receives the unverified
                            // content.
                            if (!CryptInfoHandler.Instance.SM3Verify(sMac, r))
                            {
                                throw new Exception(EasyEncryptStringHelper.GetStringFromBytes(new byte[] { 199, 32, 239, 59, 157, 247, 114, 58, 178, 21, 106, 142, 209, 195, 55, 122, 74, 231, 190, 201, 109, 51, 149, 147, 219, 171, 47 }));
                            }
                        }
                        else
                        {
                            r = result;
                        }
                    }
                    else if (cryptType == CryptType.SM2Crypt)
                    {
                        r = result;
                    }
                    else
                    {
                        r = result;
                    }

                    LogHelper.Debug(string.Format(EasyEncryptStringHelper.GetStringFromBytes(new byte[] { 157, 90, 45, 104, 122, 9, 130, 61, 205, 57, 181, 241, 60, 22, 24, 30, 1, 144, 144, 212, 170, 34, 48, 118, 29, 98, 168, 71, 5, 12, 235, 221, 226, 63, 72, 141, 182, 25 }), request.RequestMsgProtocalHeader.SysTxCode));
                    LogHelper.Debug(r);
                    LogHelper.Debug(string.Format(EasyEncryptStringHelper.GetStringFromBytes(new byte[] { 207, 93, 98, 159, 221, 53, 73, 132, 95, 35, 195, 255, 175, 140, 116, 82, 53, 176, 29, 67, 162, 124, 126, 124, 145, 235, 101, 94, 188, 62, 156, 9, 125, 177, 140, 200, 15, 3, 51, 73, 38, 252, 72, 173 }), request.RequestMsgProtocalHeader.SysTxCode));
                    // pageParam is read through null-conditional operators, so it becomes null
                    // when the reply has no body or no common section, rather than throwing.
                    responseMsg = JsonConvert.DeserializeObject<ResponseMsg<T>>(r, jsonSettings);
                    pageParam = responseMsg.ResponseMsgBody?.ResponseMsgBodyCommon?.Comb;
                }
                else
                {
                    throw new PlatformException(EasyEncryptStringHelper.GetStringFromBytes(new byte[] { 145, 58, 37, 161, 4, 178, 62, 119, 161, 106, 156, 21, 35, 61, 207, 47, 164, 224, 107, 12, 174, 150, 24, 47, 154, 72 }), httpWebResponse.StatusCode.ToString());
                }
            }

            catch (Exception ex)
            {
                // Every failure inside the try becomes a PlatformException with the original as
                // inner exception: network errors, JSON errors, MAC mismatches and the non-OK
                // status throw.
                throw new PlatformException(EasyEncryptStringHelper.GetStringFromBytes(new byte[] { 77, 121, 25, 215, 211, 118, 14, 148, 155, 171, 62, 2, 191, 95, 69, 68, 5, 208, 186, 98, 43, 5, 202, 30, 9, 175, 84, 31, 35 }), ex);
            }
            finally
            {
                // Abort and Close run on success and failure alike, releasing the connection
                // before the status check below.
                if (httpWebRequest != null)
                {
                    httpWebRequest.Abort();
                }

                if (httpWebResponse != null)
                {
                    httpWebResponse.Close();
                }
            }
            // A reply without a protocol header passes this check. A header whose SysTxStatus
            // differs from the success code throws ExternalException with the server's code,
            // description and trace id.
            if (responseMsg.ResponseMsgProtocalHeader != null && !responseMsg.ResponseMsgProtocalHeader.SysTxStatus.Equals(EasyEncryptStringHelper.GetStringFromBytes(new byte[] { 102, 201 })))
            {
                throw new ExternalException(responseMsg.ResponseMsgProtocalHeader.SysRespCode, responseMsg.ResponseMsgProtocalHeader.SysRespDesc, responseMsg.ResponseMsgProtocalHeader.SysEvtTraceId);
            }
            // Returns the entity part of the body, which is null if the server sent none.
            return responseMsg.ResponseMsgBody.ResponseMsgBodyEntity;
        }

        /// <summary>
        /// Produces the body bytes and the two header values for each CryptType. SM4 returns
        /// encrypted Base64 bytes, the client id from CryptInfoHandler and an SM3 MAC over the
        /// plaintext. SM2 returns encrypted Base64 bytes and a fixed id. Any other value sends the
        /// plaintext encoded as-is.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static byte[] BuildRequestContent(CryptType cryptType, string xml, out string clienId, out string secMac)
        {
            byte[] bodys = null;

            if (cryptType == CryptType.SM4Crypt)
            {
                bodys = CryptInfoHandler.Instance.SM4EncryptCbcPKCS5PaddingBase64Arr(xml);
                clienId = CryptInfoHandler.Instance.GetClientId();
                secMac = CryptInfoHandler.Instance.SM3GenerateMac(xml);
            }
            else if (cryptType == CryptType.SM2Crypt)
            {
                bodys = CryptInfoHandler.Instance.SM2EncryptBase64Arr(xml);
                // The SM2 id comes from fixed bytes rather than from CryptInfoHandler, and no MAC
                // is produced; RequestInternal only reads secMac in the SM4 branch.
                clienId = EasyEncryptStringHelper.GetStringFromBytes(new byte[] { 12, 231 });
                secMac = null;
            }
            else
            {
                bodys = Encoding.GetEncoding(EasyEncryptStringHelper.GetStringFromBytes(new byte[] { 36, 160, 21, 53, 42 })).GetBytes(xml);
                // Enum ToString yields the member name, so the header carries the text NO_CRYPT.
                // DownloadInternal sends the same value.
                clienId = CryptType.NO_CRYPT.ToString();
                secMac = null;
            }
            return bodys;
        }

        /// <summary>
        /// Mirrors the reply handling in RequestInternal, with differences: for SM4 it always
        /// deserializes the envelope and decrypts Body. It has no SecMac presence check and no SM3
        /// verification, and other crypt types return the content unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string ProcessResultContent(CryptType cryptType, string content, JsonSerializerSettings jsonSettings)
        {
            var r = string.Empty;
            if (cryptType == CryptType.SM4Crypt)
            {
                var byt = JsonConvert.DeserializeObject<ResponseCryptMsgBodyEntity>(content, jsonSettings);
                var sMac = byt.SecMac;
                var sBody = byt.Body;
                r = CryptInfoHandler.Instance.SM4DecrypCbcPKCS5PaddingBase64Str(sBody);
            }
            else if (cryptType == CryptType.SM2Crypt)
            {
                r = content;
            }
            else
            {
                r = content;
            }
            return r;
        }
        #endregion

        #region 发送请求 文件类

        /// <summary>
        /// Download always asks BuildUrl for the variant with isAddFmms true and passes no fourth
        /// common section. Its result is a file at filePath or an exception, never a return value.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Download(ServerTypeEnum serverType, RequestMsgBodyEntity msgBodyEntity,
            RequestMsgBodyCom1 com1, RequestMsgBodyCom2 com2, string sysTxCode, string sessionId, string empeIdLandNm, string filePath)
        {
            var url = ServiceHelper.BuildUrl(serverType, true);
            DownloadInternal(ServiceHelper.BuildRequest(msgBodyEntity, com1, com2, null, sysTxCode), url, sessionId, empeIdLandNm, filePath);
        }

        /// <summary>
        /// Sends the message unencrypted. It then reads up to 1024 bytes of the reply to decide
        /// between a JSON status reply (DownloadString) and file content (DownloadFile).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void DownloadInternal(RequestMsg requestMsg, string url, String sessionId, String empeIdLandNm, string filePath)
        {
            HttpWebRequest httpWebRequest = ServiceHelper.BuildHttpWebRequest(url);
            HttpWebResponse httpWebResponse = null;
            JsonSerializerSettings jsonSettings = new JsonSerializerSettings();
            jsonSettings.NullValueHandling = NullValueHandling.Ignore;
            httpWebRequest.Headers.Add(EasyEncryptStringHelper.GetStringFromBytes(Encoding.UTF8.GetBytes("allemex")).ToUpper(),
                EasyEncryptStringHelper.GetStringFromBytes(Encoding.UTF8.GetBytes("3.2.9")).ToUpper());
            // The crypt header is fixed to NO_CRYPT and the body below is never encrypted,
            // whatever the caller's settings.
            httpWebRequest.Headers.Add(EasyEncryptStringHelper.GetStringFromBytes(Encoding.UTF8.GetBytes("cryptType")), CryptType.NO_CRYPT.ToString());
            try
            {
                var sRequest = ServiceHelper.BuildRequestParam(requestMsg, sessionId, empeIdLandNm, jsonSettings);
                LogHelper.Debug(String.Format(EasyEncryptStringHelper.GetStringFromBytes(new byte[] { 37, 115, 229, 110, 55, 174, 250, 152, 231, 207, 133, 237, 24, 7, 86, 93, 223, 88, 174, 52, 248, 141, 222, 39, 125, 84, 38, 77, 132, 41, 183, 251, 131, 23, 4, 113, 251, 1 }), requestMsg.RequestMsgProtocalHeader.SysTxCode));
                LogHelper.Debug(sRequest);
                LogHelper.Debug(String.Format(EasyEncryptStringHelper.GetStringFromBytes(new byte[] { 103, 182, 150, 55, 43, 193, 61, 206, 175, 154, 117, 117, 140, 162, 121, 177, 182, 181, 63, 57, 183, 0, 37, 147, 153, 162, 174, 62, 146, 153, 19, 223, 36, 145, 127, 121, 122, 131, 57, 110, 173, 89, 112, 170, 4, 194, 71, 114, 6, 127, 10, 108, 215, 106, 31, 253, 55, 78, 165, 245, 109, 149, 142, 180, 26, 79, 160, 211, 103, 204, 198, 241, 178, 222, 47, 38, 129, 2, 71, 215, 209, 45, 201, 96, 148, 67, 204, 155 }), requestMsg.RequestMsgProtocalHeader.SysTxCode));

                // The body uses the same helper-named encoding as the plain branch of
                // BuildRequestContent.
                var bodys = System.Text.Encoding.GetEncoding(EasyEncryptStringHelper.GetStringFromBytes(new byte[] { 36, 160, 21, 53, 42 })).GetBytes(sRequest.ToString());
                System.Diagnostics.Stopwatch sw = System.Diagnostics.Stopwatch.StartNew();
                using (Stream stream = httpWebRequest.GetRequestStream())
                {
                    stream.Write(bodys, 0, bodys.Length);
                    stream.Close();
                }
                httpWebResponse = httpWebRequest.GetResponse() as HttpWebResponse;
                LogHelper.Debug(string.Format(EasyEncryptStringHelper.GetStringFromBytes(new byte[] { 31, 57, 132, 230, 255, 56, 117, 158, 6, 235, 122, 39, 79, 43, 203, 31, 217, 197, 247, 240, 103, 121, 195, 43, 113, 174, 127, 93, 136, 29, 142, 215, 108, 184, 86, 63, 57, 97, 219, 120, 104, 19, 48, 155 }), requestMsg.RequestMsgProtocalHeader.SysTxCode, sw.ElapsedMilliseconds));
                sw.Stop();
                if (httpWebResponse.StatusCode == HttpStatusCode.OK)
                {
                    // The first chunk is read into byt before classification and handed on with
                    // its length, so the first bytes are not lost. Example: a 300-byte reply gives
                    // length 300, and the rest of byt stays zero.
                    byte[] byt = new byte[1024];

                    Stream responseStream = httpWebRequest.GetResponse().GetResponseStream();
                    int length = responseStream.Read(byt, 0, byt.Length);

                    // A reply starting with '{' is treated as a JSON status message instead of
                    // file data; nothing is written to filePath in that case.
                    if (IsStringRespons(byt))
                    {
                        DownloadString(responseStream, byt, length, jsonSettings);
                    }
                    else
                    {
                        DownloadFile(responseStream, byt, length, filePath);
                    }
                }
                else
                {
                    throw new PlatformException(EasyEncryptStringHelper.GetStringFromBytes(new byte[] { 145, 58, 156, 121, 100, 26, 147, 42, 204, 184, 3, 215, 183, 178, 170, 160, 190, 9, 245, 92, 13, 134, 176, 21, 122, 163 }), httpWebResponse.StatusCode.ToString());
                }
            }
            catch (Exception ex)
            {
                // ExternalException from DownloadString is rethrown as-is so the caller sees the
                // server's code. Everything else, including the non-OK status throw, becomes
                // PlatformException.
                if (ex is ExternalException)
                {
                    throw ex;
                }
                throw new PlatformException(EasyEncryptStringHelper.GetStringFromBytes(new byte[] { 77, 121, 112, 222, 199, 46, 65, 233, 240, 164, 84, 170, 252, 249, 181, 7, 96, 189, 248, 178, 33, 216, 155, 99, 196, 43, 7 }), ex);
            }
            finally
            {
                if (httpWebRequest != null)
                {
                    httpWebRequest.Abort();
                }

                if (httpWebResponse != null)
                {
                    httpWebResponse.Close();
                }
            }
        }

        /// <summary>
        /// Replaces any existing file at filePath. When the file does not exist, it first creates
        /// the missing folders through FileUtil, then writes the already-read first chunk followed
        /// by the rest of the stream.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void DownloadFile(Stream stream, byte[] byt, int length, string filePath)
        {
            FileStream fs = null;
            if (System.IO.File.Exists(filePath))
            {
                System.IO.File.Delete(filePath);
                fs = new FileStream(filePath, FileMode.Create);
            }
            else
            {
                FileUtil.CreateFolderByFile(filePath);
                fs = new FileStream(filePath, FileMode.Create);
            }

            int allbyte = length;

            byte[] temp = byt;
            int tempLength = length;
            // Writes the current chunk, then reads the next one, stopping when Read returns 0.
            // Example: a 2500-byte reply writes 1024 from byt, then 1024, then 452, and the next
            // Read of 0 ends the loop.
            while (tempLength > 0)
            {
                fs.Write(temp, 0, tempLength);
                temp = new byte[1024];
                tempLength = stream.Read(temp, 0, temp.Length);
                allbyte = allbyte + tempLength;
            }

            fs.Close();
        }

        /// <summary>
        /// Drains the rest of the reply into memory after the first chunk, decodes it as UTF-8 and
        /// parses it as a generic ResponseMsg. The only effect is an ExternalException when the
        /// header status differs from the success code; the parsed body is discarded.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void DownloadString(Stream stream, byte[] byt, int length, JsonSerializerSettings jsonSettings)
        {
            MemoryStream content = new MemoryStream();
            byte[] temp = byt;
            int tempLength = length;
            while (tempLength > 0)
            {
                content.Write(temp, 0, tempLength);
                temp = new byte[1024];
                tempLength = stream.Read(temp, 0, temp.Length);
            }
            var responseMsg = JsonConvert.DeserializeObject<ResponseMsg<ResponseMsgBodyEntity>>(Encoding.UTF8.GetString(content.ToArray()), jsonSettings);
            if (responseMsg.ResponseMsgProtocalHeader != null && !responseMsg.ResponseMsgProtocalHeader.SysTxStatus.Equals(EasyEncryptStringHelper.GetStringFromBytes(new byte[] { 102, 201 })))
            {
                throw new ExternalException(responseMsg.ResponseMsgProtocalHeader.SysRespCode, responseMsg.ResponseMsgProtocalHeader.SysRespDesc, responseMsg.ResponseMsgProtocalHeader.SysEvtTraceId);
            }
        }

        /// <summary>
        /// Decodes the whole 1024-byte buffer, including unfilled zero bytes, and looks only at its
        /// first character. A blank decoded string also counts as a string reply.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool IsStringRespons(byte[] byt)
        {
            string str = Encoding.UTF8.GetString(byt);
            if (string.IsNullOrWhiteSpace(str))
            {
                return true;
            }
            return str[0].Equals('{');
        }

        /// <summary>
        /// Builds a trace id from the PID and transaction date and time and a token from the
        /// employee value, session id and transaction code. It reads the file, then posts it
        /// through UploadInternal, which returns the id taken from the reply.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static String Upload(ServerTypeEnum serverType, RequestMsgBodyCom1 com1, RequestMsgBodyCom2 com2, string sysTxCode, string sessionId, string empeIdLandNm, string filePath)
        {
            var url = ServiceHelper.BuildUrl(serverType, true);
            string sysEvtTraceId = SysEvtTraceIdHelper.CreateSysEvtTraceId(com2.PID, com1.TxnDt, com1.TxnTm);
            // The token is formatted with three placeholders in the order employee value, session
            // id, transaction code, and is sent as a header rather than in a JSON body.
            string token = string.Format(EasyEncryptStringHelper.GetStringFromBytes(new byte[] { 230, 80, 188, 79, 5, 140, 194, 182, 207, 125, 208, 229, 115, 180, 155, 88, 90, 59, 114, 112, 216, 211, 46, 88, 99, 254, 240, 99, 48, 177, 81, 174, 153, 43, 162, 8, 36, 5, 42, 216, 23, 193, 6, 108, 235, 54, 41, 232, 86, 255, 185, 58, 102, 236, 206, 212, 123, 246, 4, 190, 142, 156, 182, 21, 252, 136, 227, 177, 74, 94, 82, 38 }), empeIdLandNm, sessionId, sysTxCode);

            RequestP1030C011 req = GetFileInfo(filePath);

            return UploadInternal(req.fileType, req.fileContent, sysTxCode, url, token, sysEvtTraceId);

        }

        /// <summary>
        /// Returns an empty RequestP1030C011 when filePath does not exist, with fileType and
        /// fileContent left at their defaults. Otherwise it fills fileType from the extension and
        /// fileContent with the file bytes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static RequestP1030C011 GetFileInfo(String filePath)
        {
            RequestP1030C011 req = new RequestP1030C011();

            if (File.Exists(filePath))
            {
                FileInfo fi = new FileInfo(filePath);
                // fileType is the file extension with the helper-built substring removed. Upload
                // passes it as the websID header value.
                req.fileType = fi.Extension.Replace(EasyEncryptStringHelper.GetStringFromBytes(new byte[] { 227, 212, 16, 170, 202, 89, 107, 16, 78 }), string.Empty);

                int bufferSize = 1024 * 2;
                int startBuffer = 0;
                MemoryStream ms = new MemoryStream();
                using (FileStream fs = new FileStream(filePath, FileMode.Open))
                {
                    long streamLength = fs.Length;
                    byte[] byteData = new byte[streamLength];

                    // Shrinks the chunk size for files smaller than 2048 bytes, so the first Read
                    // asks for exactly the file length. An empty file gives a chunk size of 0, the
                    // first Read returns 0, and fileContent becomes an empty array.
                    if (streamLength < bufferSize)
                    {
                        bufferSize = (int)streamLength;
                    }

                    // Fills byteData at increasing offsets and copies each chunk into ms. Example
                    // with 5000 bytes: chunks of 2048 and 2048 bring the offset to 4096; 904
                    // remain, so the size drops to 904. The offset reaches 5000 and the size
                    // becomes 0, so the next Read returns 0.
                    while (fs.Read(byteData, startBuffer, bufferSize) != 0)
                    {
                        ms.Write(byteData, startBuffer, bufferSize);
                        startBuffer += bufferSize;

                        if ((byteData.Length - startBuffer) < bufferSize)
                        {
                            bufferSize = (int)(byteData.Length - startBuffer);
                        }
                    }
                    fs.Close();
                }
                req.fileContent = ms.ToArray();
                ms.Close();
            }
            return req;
        }


        /// <param name="websID">web场景实例ID</param>
        /// <returns>业务场景实例ID</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static String UploadInternal(String websID, byte[] fileContent, string sysTxCode, string url, string token, string sysEvtTraceId)
        {
            // The header values are prepared before the request is built: the client id, and the
            // file's MD5 encrypted with SM4EncryptCbcPKCS5PaddingBase64Str. The file bytes
            // themselves are sent unencrypted as the body.
            string clienId = CryptInfoHandler.Instance.GetClientId();
            string mdstr = MD5Until.GenerateMD5Arr(fileContent); // 文件MD5
            string secStr = CryptInfoHandler.Instance.SM4EncryptCbcPKCS5PaddingBase64Str(mdstr); // MD5加密串
            string result = string.Empty;
            HttpWebRequest httpWebRequest = ServiceHelper.BuildHttpWebRequest(url);
            // The content type is set from helper bytes here, unlike Request and Download, which
            // rely on whatever BuildHttpWebRequest sets.
            httpWebRequest.ContentType = EasyEncryptStringHelper.GetStringFromBytes(new byte[] { 163, 244, 184, 196, 228, 85, 240, 180, 239, 118, 94, 50, 220, 56, 222, 241, 204, 104, 253, 183, 151, 5, 147, 123, 166, 93, 187 });
            HttpWebResponse httpWebResponse = null;
            ResponseMsg<ResponseP1030C011> responseMsg = new ResponseMsg<ResponseP1030C011>();
            responseMsg.ResponseMsgBody = new ResponseMsgBody<ResponseP1030C011>();
            responseMsg.ResponseMsgBody.ResponseMsgBodyEntity = null;
            JsonSerializerSettings jsonSettings = new JsonSerializerSettings();
            jsonSettings.NullValueHandling = NullValueHandling.Ignore;
            // The sysTxCode header carries a fixed code built by the helper, not the sysTxCode
            // parameter, which this method only uses in log lines.
            httpWebRequest.Headers.Add(EasyEncryptStringHelper.GetStringFromBytes(Encoding.UTF8.GetBytes("sysTxCode")).ToUpper(), EasyEncryptStringHelper.GetStringFromBytes(Encoding.UTF8.GetBytes("C0071C501001")).ToUpper());
            // The websID header carries whatever the caller passes; Upload passes the file type
            // from GetFileInfo.
            httpWebRequest.Headers.Add(EasyEncryptStringHelper.GetStringFromBytes(Encoding.UTF8.GetBytes("websID")), websID);
            httpWebRequest.Headers.Add(EasyEncryptStringHelper.GetStringFromBytes(Encoding.UTF8.GetBytes("token")), token);
            httpWebRequest.Headers.Add(EasyEncryptStringHelper.GetStringFromBytes(Encoding.UTF8.GetBytes("sysEvtTraceId")), sysEvtTraceId);
            httpWebRequest.Headers.Add(EasyEncryptStringHelper.GetStringFromBytes(Encoding.UTF8.GetBytes("cryptType")), clienId);
            httpWebRequest.Headers.Add(EasyEncryptStringHelper.GetStringFromBytes(Encoding.UTF8.GetBytes("secStr")), secStr);

            try
            {
                // The body is the raw file content with no JSON envelope; all other data travels
                // in headers.
                var bodys = fileContent;
                System.Diagnostics.Stopwatch sw = System.Diagnostics.Stopwatch.StartNew();
                using (Stream stream = httpWebRequest.GetRequestStream())
                {
                    stream.Write(bodys, 0, bodys.Length);
                    stream.Close();
                }
                httpWebResponse = httpWebRequest.GetResponse() as HttpWebResponse;
                LogHelper.Debug(string.Format(EasyEncryptStringHelper.GetStringFromBytes(new byte[] { 31, 57, 5, 96, 29, 219, 21, 190, 23, 37, 129, 57, 27, 37, 114, 111, 148, 104, 66, 211, 125, 38, 242, 42, 174, 39, 190, 126, 22, 37, 21, 80, 180, 195, 38, 35, 61, 159, 54, 70, 75, 16, 175, 31 }), sysTxCode, sw.ElapsedMilliseconds));
                sw.Stop();
                if (httpWebResponse.StatusCode == HttpStatusCode.OK)
                {
                    LogHelper.Debug(String.Format(EasyEncryptStringHelper.GetStringFromBytes(new byte[] { 165, 210, 186, 196, 149, 160, 252, 18, 35, 226, 199, 212, 95, 175, 100, 127, 66, 55, 106, 37, 56, 138, 188, 39, 177, 19, 28, 27, 49, 188, 175, 39, 114, 162, 238, 94, 22, 182, 161, 93, 189, 55, 74, 191 }), sysTxCode));
                    LogHelper.Debug(httpWebResponse.StatusCode.ToString());
                    LogHelper.Debug(EasyEncryptStringHelper.GetStringFromBytes(new byte[] { 86, 51, 208, 221, 109, 120, 21, 79, 189, 204, 173, 121, 199, 88, 36, 78, 69, 64, 127, 202, 59, 207, 125, 135, 254, 210, 94, 55, 32, 226, 78, 120, 67, 65, 197, 178, 88, 183, 166, 171, 221, 34, 138, 230, 14, 248, 58, 202, 207, 36 }) + sysTxCode + EasyEncryptStringHelper.GetStringFromBytes(new byte[] { 221, 143, 23, 178, 231, 4, 190, 142, 156, 15, 110, 8, 245, 76, 102, 155, 57, 75, 254, 40, 8, 216, 46, 242, 4, 144, 121, 117, 128, 94, 209 }));

                    StreamReader reader = new StreamReader(httpWebRequest.GetResponse().GetResponseStream(), Encoding.UTF8);
                    var r = reader.ReadToEnd();
                    LogHelper.Debug(string.Format(EasyEncryptStringHelper.GetStringFromBytes(new byte[] { 157, 90, 143, 195, 50, 83, 206, 30, 171, 238, 129, 98, 112, 238, 102, 83, 173, 97, 208, 253, 203, 124, 3, 100, 13, 73, 53, 57, 195, 202, 237, 238, 74, 247, 134, 152, 213, 215 }), sysTxCode));
                    LogHelper.Debug(r);
                    LogHelper.Debug(string.Format(EasyEncryptStringHelper.GetStringFromBytes(new byte[] { 207, 93, 218, 142, 129, 86, 52, 94, 224, 201, 140, 42, 186, 36, 221, 235, 224, 54, 182, 94, 247, 41, 251, 19, 35, 153, 204, 101, 253, 78, 82, 214, 225, 202, 40, 147, 63, 100, 223, 30, 96, 11, 13, 121 }), sysTxCode));
                    // The reply is parsed directly with no decryption step, unlike the SM4 path of
                    // RequestInternal.
                    responseMsg = JsonConvert.DeserializeObject<ResponseMsg<ResponseP1030C011>>(r, jsonSettings);
                }
                else
                {
                    throw new PlatformException(EasyEncryptStringHelper.GetStringFromBytes(new byte[] { 145, 58, 156, 121, 100, 26, 147, 42, 204, 184, 3, 215, 183, 178, 170, 160, 190, 9, 245, 92, 13, 134, 176, 21, 122, 163 }), httpWebResponse.StatusCode.ToString());
                }
            }

            catch (Exception ex)
            {
                // ExternalException passes through unchanged, and any other failure inside the try
                // is wrapped in PlatformException with the original as inner exception.
                if (ex is ExternalException)
                {
                    throw ex;
                }
                else
                {
                    throw new PlatformException(EasyEncryptStringHelper.GetStringFromBytes(new byte[] { 77, 121, 112, 222, 199, 46, 65, 233, 240, 164, 84, 170, 252, 249, 181, 7, 96, 189, 248, 178, 33, 216, 155, 99, 196, 43, 7 }), ex);
                }
            }
            finally
            {
                if (httpWebRequest != null)
                {
                    httpWebRequest.Abort();
                }

                if (httpWebResponse != null)
                {
                    httpWebResponse.Close();
                }
            }

            // 处理响应
            if (responseMsg.ResponseMsgProtocalHeader != null && !responseMsg.ResponseMsgProtocalHeader.SysTxStatus.Equals(EasyEncryptStringHelper.GetStringFromBytes(new byte[] { 102, 201 })))
            {
                // As in RequestInternal, this runs after finally, so the ExternalException reaches
                // the caller unwrapped. A reply without a protocol header skips it.
                throw new ExternalException(responseMsg.ResponseMsgProtocalHeader.SysRespCode, responseMsg.ResponseMsgProtocalHeader.SysRespDesc, responseMsg.ResponseMsgProtocalHeader.SysEvtTraceId);
            }

            // The result is the p9BusId field of the reply entity.
            return responseMsg.ResponseMsgBody.ResponseMsgBodyEntity.p9BusId;
            
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void UploadFile(Stream stream, byte[] byt, int length, string filePath)
        {
            if (System.IO.File.Exists(filePath))
            {
                FileInfo fi = new FileInfo(filePath);
                int bufferSize = 1024 * 2;
                byte[] byteData = new byte[bufferSize];
                FileStream fs = fi.OpenRead();
                MemoryStream mss = new MemoryStream();

                long fileStart = 0;
                int count = fs.Read(byteData, 0, bufferSize);
                while (count != 0)
                {
                    mss.Write(byteData, 0, count);
                    count = fs.Read(byteData, 0, bufferSize);
                    fileStart += count;
                }
            }
        }

        #endregion
        /// <summary>
        /// [测试方法]发送请求
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static String RequestUrl(String url)
        {
            // Returns an empty string when any step fails, because the catch only logs the
            // exception.
            String content = "";
            try
            {
                HttpWebRequest httpWebRequest = ServiceHelper.BuildHttpWebRequest(url);
                HttpWebResponse httpWebResponse = null;
                // Opening and closing the request stream without writing sends an empty body. No
                // protocol headers are added, so the request carries only what BuildHttpWebRequest
                // sets.
                using (Stream stream = httpWebRequest.GetRequestStream())
                {
                }
                httpWebResponse = httpWebRequest.GetResponse() as HttpWebResponse;

                if (httpWebResponse.StatusCode == HttpStatusCode.OK)
                {
                    LogHelper.Debug(httpWebResponse.StatusCode.ToString());
                    content = new StreamReader(httpWebRequest.GetResponse().GetResponseStream(), Encoding.UTF8).ReadToEnd();
                    LogHelper.Debug(content);
                }
                else
                {
                    throw new PlatformException(EasyEncryptStringHelper.GetStringFromBytes(new byte[] { 145, 58, 156, 121, 100, 26, 147, 42, 204, 184, 3, 215, 183, 178, 170, 160, 190, 9, 245, 92, 13, 134, 176, 21, 122, 163 }), httpWebResponse.StatusCode.ToString());
                }
            }
            catch (Exception ex)
            {
                // Every exception is logged and swallowed here, including the non-OK
                // PlatformException thrown above.
                LogHelper.Error(ex);
            }
            return content;
        }

        /// <summary>
        /// 回调验证函数
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static bool ValidateServerCertificate(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors sslPolicyErrors)
        {
            // Accepts a server certificate only when the platform reports no SSL policy errors at
            // all; any chain, name or availability error rejects it. RequestInternal installs it
            // process-wide for HTTPS URLs.
            return sslPolicyErrors == SslPolicyErrors.None;
        }
    }

}
