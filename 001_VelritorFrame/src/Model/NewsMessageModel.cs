/*
 * Holds one news item for display, with change-notifying properties that MvvmLight's Set updates,
 * and orders items by their FullTime text. Each Set call changes the backing field and raises
 * PropertyChanged only when the new value differs from the stored one. FullTime, Url, KeyWords,
 * FileType, P9DownloadId and AttachFileName are plain auto-properties, so bound views do not see
 * later changes to them.
 */
using System;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Automation.Peers;

namespace Velritor.Frame.Model
{
    /// <summary>
    /// 资讯
    /// </summary>
    public class NewsMessageModel : GalaSoft.MvvmLight.ObservableObject, IComparable
    {
        private string title;
        private string subTitle;
        private string content;
        private Decimal? readCount;
        private string reportId;
        private string time;
        private string type;
        private string typeName;

        /// <summary>
        /// 标题
        /// </summary>
        public string Title
        {
            get { return title; }
            set { this.Set(() => Title, ref title, value); }
        }

        public string SubTitle
        {
            get { return subTitle; }
            set { this.Set(() => SubTitle, ref subTitle, value); }
        }

        public string Content
        {
            get { return content; }
            set { this.Set(() => Content, ref content, value); }
        }

        public Decimal? ReadCount
        {
            get { return readCount; }
            set { this.Set(() => ReadCount, ref readCount, value); }
        }

        public string ReportId
        {
            get { return reportId; }
            set { this.Set(() => ReportId, ref reportId, value); }
        }

        public string Time
        {
            get { return time; }
            set { this.Set(() => Time, ref time, value); }
        }

        public string Type
        {
            get { return type; }
            set { this.Set(() => Type, ref type, value); }
        }

        public string TypeName
        {
            get { return typeName; }
            set { this.Set(() => TypeName, ref typeName, value); }
        }

        /// <summary>
        /// Sort key for CompareTo. It is compared as a string, so it only orders correctly when
        /// every item uses the same fixed-width format.
        /// </summary>
        public string FullTime { get; set; }

        public string Url { get; set; }
        public string KeyWords { get; set; }
        public string FileType { get; set; }
        public string P9DownloadId { get; set; }
        public string AttachFileName { get; set; }

        /// <summary>
        /// The argument's FullTime is compared to this item's, which reverses the usual order so
        /// that sorting gives newest first. For example, if this item holds "B" and the other holds
        /// "A", the result is negative and this item sorts ahead. A null argument, an argument of
        /// another type, or a null FullTime on the argument throws NullReferenceException.
        /// </summary>
        public int CompareTo(object obj)
        {
            return (obj as NewsMessageModel).FullTime.CompareTo(FullTime);
        }
    }
}
