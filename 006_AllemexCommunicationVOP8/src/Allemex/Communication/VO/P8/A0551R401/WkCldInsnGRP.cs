using Allemex.Core;
using Newtonsoft.Json;

namespace Allemex.Communication.VO.P8.A0551R401
{
    /// <summary>
    /// Carries one working-calendar entry of the request. All values pass as text with no defaults,
    /// so an unset field stays null.
    /// </summary>
    public class WkCldInsnGRP
    {
        /// <summary>
        /// Pty Sd Drws Ind
        /// </summary>
        public string PySdDrwSdInd { get; set; }
        /// <summary>
        /// Drvt Wk Cld ID
        /// </summary>
        public string DrvtWkCldID { get; set; }
        /// <summary>
        /// Drvt Wk Cld Use Tp Cd
        /// </summary>
        public string DrvtWkCldUseTpCd { get; set; }

    }
}
