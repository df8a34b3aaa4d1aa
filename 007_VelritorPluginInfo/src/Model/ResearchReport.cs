/*
 * Plain settable properties describing one research report row. They cover the title split into
 * prefix, keyword and suffix parts, time fields, a read count, download identifiers and a
 * DownloadButtonVisibility value for WPF binding. Nothing here computes or validates a value;
 * everything is assigned by whatever fills the list.
 */
using Allemex.Core.Extension;
using System.Windows;

namespace Velritor.Plugin.Info.Model {
	///<summary>研究报告对象</summary>
	public class ResearchReport {
		///<summary>研究报告标题</summary>
		public string Title {
			get;
			set;
		}
		///<summary>下载按钮的可见性</summary>
		public Visibility DownloadButtonVisibility {
			get;
			set;
		}
		///<summary>研究报告时间</summary>
		public string ReportTime {
			get;
			set;
		}
		///<summary>分行研究报告时是小标题，总行研究报告是作者</summary>
		public string SubTitle {
			get;
			set;
		}
		///<summary>附件的类型</summary>
		public string FileType {
			get;
			set;
		}
		///<summary>已读标识</summary>
		public decimal ReadCount {
			get;
			set;
		}
		///<summary>研究报告标题的前缀</summary>
		public string TitlePrefix {
			get;
			set;
		}
		///<summary>研究报告中的关键词</summary>
		public string TitleKeyWord {
			get;
			set;
		}
		///<summary>研究报告标题的后缀</summary>
		public string TitleSurfix {
			get;
			set;
		}
		///<summary>报告id</summary>
		public string ReportId {
			get;
			set;
		}
		///<summary>P9下载id</summary>
		public string P9DownloadId {
			get;
			set;
		}
		///<summary>P9附件名称</summary>
		public string AttachFileName {
			get;
			set;
		}
		///<summary>报告时间的组合字段，方便后续转换</summary>
		public string ReportFullTime {
			// Unlike NewsInfo.FullTime, this is a plain settable value and is not derived from
			// ReportTime.
			get;
			set;
		}

		///<summary>文件、url字段,为空时为文件，不为空时为url</summary>
		public string Url {
			get;
			set;
		}
	}
}
