/*
 * Request body for P1551PC03 that sends a list of items, each wrapping one Ccycd string.
 */
using Allemex.Communication.Msg;
using System.Collections.Generic;

namespace Allemex.Communication.VO.P8.P1551PC03
{
    #region class CcycdItem
    public class CcycdItem
    {
        /// <summary>
        /// Ccycd
        /// </summary>
        public string Ccycd { get; set; }
    }
    #endregion

    #region class RequestP1551PC03
    /// <summary>
    /// CcyCdList is a field, not a property, and stays null until assigned.
    /// </summary>
    public class RequestP1551PC03 : RequestMsgBodyEntity
    {
        /// <summary>
        /// CcyCdList
        /// </summary>
        public List<CcycdItem> CcyCdList;
    }
    #endregion
}
