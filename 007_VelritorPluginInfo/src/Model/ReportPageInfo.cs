/*
 * Carries the HeaderOfficeTotalPage and WebChatTotalPage counts for report listings and holds no
 * logic.
 */
namespace Velritor.Plugin.Info.Model {
	///<summary>研报每页总行数和总页数信息</summary>
	public class ReportPageInfo {
		///<summary>总部总页数</summary>
		public int HeaderOfficeTotalPage {
			get;
			set;
		}

		///<summary>微信总页数</summary>
		public int WebChatTotalPage {
			get;
			set;
		}
	}
}
