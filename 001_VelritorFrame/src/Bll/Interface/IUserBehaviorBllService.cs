/*
 * Declares the contract for uploading user-behavior records; the caller builds the whole request
 * body and gets nothing back.
 */
using Allemex.Communication.VO.P8.A0541ETA1;

namespace Velritor.Frame.Bll.Interface
{
    public interface IUserBehaviorBllService
    {
        /// <summary>
        /// 埋点日志
        /// </summary>
        /// <param name="request">请求体</param>
        void UploadRecord(RequestA0541ETA1 request);
    }
}
