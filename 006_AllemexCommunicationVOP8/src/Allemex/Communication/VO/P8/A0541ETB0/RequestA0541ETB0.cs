/*
 * Defines the request body for message A0541ETB0 on top of RequestMsgBodyEntity as nine String
 * properties, each tagged with an ItemSeq position and holding no logic of its own.
 */
using System;
using Allemex.Communication.VO.Attr;
using Allemex.Communication.Msg;

namespace Allemex.Communication.VO.P8.A0541ETB0
{
    public class RequestA0541ETB0 : RequestMsgBodyEntity
    {
        /// <summary>
        /// Positions run from 0 to 8 with no gaps or repeats, so an added field keeps that pattern
        /// by taking 9.
        /// </summary>
        [ItemSeq(0)]
        public String EMPEIDLANDNM { get; set; }

        [ItemSeq(1)]
        public String CstID { get; set; }

        [ItemSeq(2)]
        public String CstNm { get; set; }

        [ItemSeq(3)]
        public String CstRgstLnd { get; set; }

        [ItemSeq(4)]
        public String UnitRspbPsnNm { get; set; }

        [ItemSeq(5)]
        public String UnitRspbPsnCrdtTp { get; set; }

        [ItemSeq(6)]
        public String UnitRspbPsnCrdtNo { get; set; }

        [ItemSeq(7)]
        public String UnitRspbPsnMblPhNo { get; set; }

        [ItemSeq(8)]
        public String CtcAdr { get; set; }
    }
}
