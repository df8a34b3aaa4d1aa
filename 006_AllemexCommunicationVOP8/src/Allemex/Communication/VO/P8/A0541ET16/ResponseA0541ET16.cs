/*
 * Defines a response body, derived from ResponseMsgBodyEntity, that holds six strings (CstId,
 * CstNm, EmpeIdLandNm, EntpOprNm, PdId, PdNm) and two lists, of CmdtyARGrpVO and ProcessLimitVO.
 * It matches RequestA0541ET15 without StmAhnId and adds the three Nm strings. TraderGrpVO has
 * properties with the same names and types for all of these except CmdtyArGrp. Every accessor
 * reads or writes its own field directly, with no conversion.
 */
using Allemex.Communication.Msg;
using Allemex.Communication.VO.P8.A0541ET14;

namespace Allemex.Communication.VO.P8.A0541ET16
{
    using System.Collections.Generic;
    using Allemex.Communication.VO.P8.A0541ET17;

    public class ResponseA0541ET16 : ResponseMsgBodyEntity
    {
        /// <summary>
        /// The CstId backing field is named CstId_ with a trailing underscore, unlike the
        /// camel-case fields beside it. Only the CstId property touches it.
        /// </summary>
        private string CstId_;
        private string cstNm;
        private string empeIdLandNm;
        private string entpOprNm;
        private string pdId;
        private string pdNm;
        /// <summary>
        /// Both lists stay null until assigned, since the constructor sets nothing. Readers must
        /// treat null and an empty list alike if either can arrive.
        /// </summary>
        private List<CmdtyARGrpVO> cmdtyArGrp;
        private List<ProcessLimitVO> limitGrp;

        public ResponseA0541ET16()
        {
        }

        public string CstId
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return CstId_; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { CstId_ = value; }
        }
        public string CstNm
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return cstNm; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { cstNm = value; }
        }
        public string EmpeIdLandNm
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return empeIdLandNm; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { empeIdLandNm = value; }
        }
        public string EntpOprNm
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return entpOprNm; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { entpOprNm = value; }
        }
        public string PdId
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return pdId; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { pdId = value; }
        }
        public string PdNm
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return pdNm; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { pdNm = value; }
        }
        /// <summary>
        /// CmdtyArGrp uses the element type from A0541ET14, the same type both request bodies use.
        /// Entries can therefore move between them without conversion.
        /// </summary>
        public List<CmdtyARGrpVO> CmdtyArGrp
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return cmdtyArGrp; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { cmdtyArGrp = value; }
        }
        /// <summary>
        /// LimitGrp holds ProcessLimitVO elements, the same type TraderGrpVO.LimitGrp uses.
        /// Assigning this list there shares the one instance rather than copying it.
        /// </summary>
        public List<ProcessLimitVO> LimitGrp
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return limitGrp; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { limitGrp = value; }
        }


    }
}
