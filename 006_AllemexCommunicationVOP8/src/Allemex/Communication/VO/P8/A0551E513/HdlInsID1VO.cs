/*
 * Holds one string behind a property whose getter returns exactly what the setter last stored, and
 * null until then. Nothing here trims, validates or checks length, and both accessors are marked
 * NoInlining.
 */
using System;

namespace Allemex.Communication.VO.P8.A0551E513 {
    /// <summary>
    /// 취급기관ID
    /// </summary>
    public class HdlInsID1VO { /**
		 * 취급기관ID1	
		 */
		private String hdlInsId1;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public HdlInsID1VO() {
		}

		public String HdlInsID1 {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return hdlInsId1; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { hdlInsId1 = value; }
		}
	}
}
