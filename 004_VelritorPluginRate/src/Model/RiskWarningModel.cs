/*
 * Describes a risk-disclosure text as a title, a middle text string and two paragraph lists, where
 * each paragraph holds content pieces flagged bold or not. The lists start empty rather than null,
 * so callers can add to them at once.
 */
using System.Collections.Generic;

namespace Velritor.Plugin.Rate.Model
{
    public class RiskWarningModel
    {
        /// <summary>
        /// 风险披露声明
        /// </summary>
        public string Title { get; set; }
        /// <summary>
        /// 中间文本
        /// </summary>
        public string MiddleParagraph { get; set; }
        /// <summary>
        /// 第一段
        /// </summary>
        public List<ParagraphModel> TopParagraphList { get; set; } = new List<ParagraphModel>();
        /// <summary>
        /// 第四段
        /// </summary>
        public List<ParagraphModel> EndParagraphList { get; set; } = new List<ParagraphModel>();
    }

    /// <summary>
    /// 段落
    /// </summary>
    public class ParagraphModel
    {
        /// <summary>
        /// A plain int; nothing here sorts or checks it.
        /// </summary>
        public int Index { get; set; }
        public List<ContentModel> ContentList { get; set; } = new List<ContentModel>();
    }

    /// <summary>
    /// 内容
    /// </summary>
    public class ContentModel
    {
        public int Index { get; set; }
        public bool IsBold { get; set; }
        public string Text { get; set; }
    }
}
