/*
 * Response body for A0551R404, adding no members to ResponseMsgBodyEntity.
 */
using Allemex.Communication.Msg;
using System.ComponentModel.DataAnnotations;
using Newtonsoft.Json;

namespace Allemex.Communication.VO.P8.A0551R404
{
    public class ResponseA0551R404 : ResponseMsgBodyEntity
    {

    }

}
