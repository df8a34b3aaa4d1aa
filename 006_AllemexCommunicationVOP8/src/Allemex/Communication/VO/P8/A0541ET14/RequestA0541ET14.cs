/*
 * Defines a request body, derived from RequestMsgBodyEntity, that bundles CstId, EmpeIdLandNm and
 * PdId with three lists of LandNmVo, CmdtyARGrpVO and ProcessLimitVO entries. Callers fill the
 * properties and pass the object on. The class does no checking, copying or defaulting, so each
 * getter returns exactly the string or reference last assigned.
 */
using Allemex.Communication.Msg;
using Allemex.Communication.VO.P8.A0541ET17;

namespace Allemex.Communication.VO.P8.A0541ET14
{
    using System.Collections.Generic;
    using System.Xml.Serialization;

    public class RequestA0541ET14 : RequestMsgBodyEntity
    {
        private string cstId;
        private string empeIdLandNm;
        /// <summary>
        /// All three list fields start null because the constructor assigns nothing. Code reading
        /// LANDNMGRP, CmdtyArGrp or LimitGrp must handle null as well as an empty list.
        /// </summary>
        private List<LandNmVo> landNmGrp;
        private string pdId;
        private List<CmdtyARGrpVO> cmdtyArGrp;
        private List<ProcessLimitVO> limitGrp;

        public RequestA0541ET14()
        {
        }

        public string CstId
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return cstId; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { cstId = value; }
        }
        public string EmpeIdLandNm
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return empeIdLandNm; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { empeIdLandNm = value; }
        }
        /// <summary>
        /// The property name is all upper case while its field is not. A serializer that maps
        /// property names writes the upper-case form, so renaming this property changes that
        /// output.
        /// </summary>
        public List<LandNmVo> LANDNMGRP
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return landNmGrp; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { landNmGrp = value; }
        }
        public string PdId
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return pdId; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { pdId = value; }
        }
        /// <summary>
        /// The setter stores the caller's list reference, not a copy. Later Add or Remove calls on
        /// that list therefore show up here too.
        /// </summary>
        public List<CmdtyARGrpVO> CmdtyArGrp
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return cmdtyArGrp; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { cmdtyArGrp = value; }
        }
        public List<ProcessLimitVO> LimitGrp
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return limitGrp; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { limitGrp = value; }
        }
    }
}
