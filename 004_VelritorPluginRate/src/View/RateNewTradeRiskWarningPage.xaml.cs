/*
 * Renders RiskWarningMdl into the WarningText document as formatted paragraphs.
 * ShowWarningRichText is the entry point: it resolves three brushes, clears the document, and then
 * appends the title, the top paragraphs, the middle text and the end paragraphs, in that order.
 * Text is split on the literal marker <H>. Segments at even positions are drawn plain, and
 * segments at odd positions are highlighted in a colour chosen by whether they contain a percent
 * sign. The model must be filled in before the call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using Allemex.Common.UIFrame.TabPanel;
using Velritor.Plugin.Rate.Model;
using Allemex.Core.Skin;

namespace Velritor.Plugin.Rate.View
{
    /// <summary>
    /// 询价交易风险提示界面
    /// </summary>
    public partial class RateNewTradeRiskWarningPage : BasePage
    {
        /// <summary>
        /// 风险提示模型
        /// </summary>
        internal RiskWarningModel RiskWarningMdl = new RiskWarningModel();
        /// <summary>
        /// 将字符串转换成对象的类
        /// </summary>
        private readonly BrushConverter brushConverter = new BrushConverter();
        /// <summary>
        /// 无特殊显示的文字颜色
        /// </summary>
        Brush brushNoHighLight;
        /// <summary>
        /// 特殊显示百分比的文字颜色
        /// </summary>
        Brush brushHighLightP;
        /// <summary>
        /// 特殊显示文字的文字颜色
        /// </summary>
        Brush brushHighLightT;

        /// <summary>
        /// 构造函数
        /// </summary>
        public RateNewTradeRiskWarningPage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 绑定要展示的数据模型
        /// </summary>
        public void ShowWarningRichText()
        {
            // The brushes are resolved here on every call and stay null until the first call.
            // SetTitleText and SetParagraphText therefore only work after this point.
            brushNoHighLight = Allemex.Core.Skin.ThemeManager.Instance.GetThemeColorByKey("BrushCBD3E2_5B6B7A");
            brushHighLightP = (Brush)brushConverter.ConvertFromString("#00D0FF");
            brushHighLightT = Allemex.Core.Skin.ThemeManager.Instance.GetThemeColorByKey("BrushFFC51E_107DE5");

            // Clearing first means that a repeated call rebuilds the text instead of appending a
            // second copy.
            WarningText.Document.Blocks.Clear();
            SetTitleText(RiskWarningMdl.Title);
            SetParagraphText(RiskWarningMdl.TopParagraphList);

            if (!String.IsNullOrEmpty(RiskWarningMdl.MiddleParagraph))
            {
                // This is a literal split on <H>. For example, "a<H>5%<H>b<H>X<H>c" gives [a, 5%,
                // b, X, c], so the marked parts are at positions 1 and 3. An odd number of markers
                // leaves the last segment at an odd index, so it is highlighted too: "a<H>b"
                // highlights b.
                var arr = Regex.Split(RiskWarningMdl.MiddleParagraph, "<H>");
                for (var index = 0; index < arr.Length; index++)
                {
                    if (index % 2 == 0)
                    {
                        // Unlike in SetParagraphText, plain middle segments are always regular
                        // weight. Each range is appended at the document end, after the previous
                        // one.
                        var textRange = new TextRange(WarningText.Document.ContentEnd, WarningText.Document.ContentEnd)
                        {
                            Text = arr[index]
                        };
                        textRange.ApplyPropertyValue(TextElement.ForegroundProperty, brushNoHighLight);
                        textRange.ApplyPropertyValue(TextElement.FontWeightProperty, FontWeights.Regular);
                    }
                    else
                    {
                        // Segments containing % get the fixed #00D0FF brush, and all other marked
                        // segments get the theme highlight brush. Both are bold and padded with
                        // one space on each side.
                        if (arr[index].Trim().Contains("%"))
                        {
                            var textRange = new TextRange(WarningText.Document.ContentEnd, WarningText.Document.ContentEnd)
                            {
                                Text = " " + arr[index] + " "
                            };
                            textRange.ApplyPropertyValue(TextElement.ForegroundProperty, brushHighLightP);
                            textRange.ApplyPropertyValue(TextElement.FontWeightProperty, FontWeights.Bold);
                        }
                        else
                        {
                            var textRange = new TextRange(WarningText.Document.ContentEnd, WarningText.Document.ContentEnd)
                            {
                                Text = " " + arr[index] + " "
                            };
                            textRange.ApplyPropertyValue(TextElement.ForegroundProperty, brushHighLightT);
                            textRange.ApplyPropertyValue(TextElement.FontWeightProperty, FontWeights.Bold);
                        }
                    }
                }
            }

            SetParagraphText(RiskWarningMdl.EndParagraphList);
            WarningText.Document.ContentEnd.InsertParagraphBreak();
        }

        /// <summary>
        ///  设置风险提示标题。
        /// </summary>
        private void SetTitleText(String title)
        {
            // InsertParagraphBreak returns a pointer at the start of the newly created paragraph,
            // so the title goes into its own centred paragraph and not into the previous one.
            var tp = WarningText.Document.ContentEnd.InsertParagraphBreak();
            tp.Paragraph.TextAlignment = TextAlignment.Center;
            var tr3 = new TextRange(tp.Paragraph.ContentEnd, tp.Paragraph.ContentEnd)
            {
                Text = title
            };
            tr3.ApplyPropertyValue(TextElement.ForegroundProperty, brushNoHighLight);
            tr3.ApplyPropertyValue(TextElement.FontWeightProperty, FontWeights.Bold);
            // The title is the only text given an explicit font size, 14.
            tr3.ApplyPropertyValue(TextElement.FontSizeProperty, "14");
        }

        /// <summary>
        /// 设置某个单元格中文段落显示。
        /// </summary>
        private void SetParagraphText(List<ParagraphModel> paragraphList)
        {
            // Each model becomes one new left-aligned paragraph with a 32-unit first-line indent,
            // and its content items are appended to it in list order. An empty list adds nothing.
            // The list and each item's Text must be non-null, because they are enumerated and
            // searched directly.
            foreach (var paragraphModel in paragraphList)
            {
                var tp1 = WarningText.Document.ContentEnd.InsertParagraphBreak();
                tp1.Paragraph.TextAlignment = TextAlignment.Left;
                tp1.Paragraph.TextIndent = 32;
                foreach (var contentModel in paragraphModel.ContentList)
                {
                    if (contentModel.Text.Contains("<H>"))
                    {
                        var arr = Regex.Split(contentModel.Text, "<H>");
                        for (var index = 0; index < arr.Length; index++)
                        {
                            // Each range starts at the paragraph's current end, so segments follow
                            // one another inside the same paragraph.
                            var tr = new TextRange(tp1.Paragraph.ContentEnd, tp1.Paragraph.ContentEnd);
                            if (index % 2 == 0)
                            {
                                // Plain segments keep the item's IsBold setting, while marked
                                // segments are always bold whatever that setting is.
                                tr.Text = arr[index];
                                tr.ApplyPropertyValue(TextElement.ForegroundProperty, brushNoHighLight);
                                tr.ApplyPropertyValue(TextElement.FontWeightProperty,
                                    contentModel.IsBold ? FontWeights.Bold : FontWeights.Regular);
                            }
                            else
                            {
                                tr.Text = " " + arr[index] + " ";
                                tr.ApplyPropertyValue(TextElement.FontWeightProperty, FontWeights.Bold);
                                tr.ApplyPropertyValue(TextElement.ForegroundProperty, arr[index].Trim().Contains("%") ? brushHighLightP : brushHighLightT);
                            }
                        }
                    }
                    else
                    {
                        var tr = new TextRange(tp1.Paragraph.ContentEnd, tp1.Paragraph.ContentEnd)
                        {
                            Text = contentModel.Text
                        };
                        tr.ApplyPropertyValue(TextElement.FontWeightProperty,
                            contentModel.IsBold ? FontWeights.Bold : FontWeights.Regular);
                        tr.ApplyPropertyValue(TextElement.ForegroundProperty, brushNoHighLight);
                    }
                }
            }
        }
    }
}
