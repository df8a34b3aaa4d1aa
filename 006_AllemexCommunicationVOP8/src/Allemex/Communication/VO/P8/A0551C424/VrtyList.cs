/*
 * Wraps a single string, CmdtyARVrtyID, in a get/set property backed by one field that starts
 * null; no other member or logic is declared.
 */
namespace Allemex.Communication.VO.P8.A0551C424
{
    using System.Xml.Serialization;
    
    /// <summary>
    /// 品种列表实体
    /// </summary>
    public class VrtyList
    {
        
        private string cmdtyARVrtyIDField;
        
        public string CmdtyARVrtyID
        {
            get
            {
                return this.cmdtyARVrtyIDField;
            }
            set
            {
                this.cmdtyARVrtyIDField = value;
            }
        }
    }
}
