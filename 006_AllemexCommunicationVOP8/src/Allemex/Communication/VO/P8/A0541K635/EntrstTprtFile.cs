/*
 * Holds one file reference for the A0541K635 message as three unchecked string properties.
 */
using System;

namespace Allemex.Communication.VO.P8.A0541K635
{
    public class EntrstTprtFile
    {
        public String InsnTprtFileTpcd
        { get; set; }
        public String AtchFileNm
        { get; set; }
        public String FileRte
        { get; set; }
    }
}
