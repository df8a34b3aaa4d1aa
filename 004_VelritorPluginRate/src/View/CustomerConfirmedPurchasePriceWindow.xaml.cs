/*
 * Renders RiskWarningModel into the WarningText rich text box in a fixed order: a centered title,
 * the top paragraphs, an optional middle paragraph, then the end paragraphs. Text pieces marked
 * with "<H>" pairs are highlighted in bold. A highlighted piece containing "%" gets one fixed
 * brush, and any other highlighted piece gets a themed brush. ShowWarningRichText sets the brushes
 * that the two helper methods read, so the helpers only work after it has started.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;
using Velritor.Plugin.Rate.Model;
using Allemex.Common.UIFrame.View;
using Allemex.Core.Skin;

namespace Velritor.Plugin.Rate.View
{
    /// <summary>
    /// 客户确认购入价
    /// </summary>
    public partial class CustomerConfirmedPurchasePriceWindow
    {
        /// <summary>
        /// Holds the source of all rendered text. TopParagraphList and EndParagraphList are
        /// enumerated without a null check, so both must be lists, even if empty.
        /// </summary>
        internal RiskWarningModel RiskWarningMdl = new RiskWarningModel();
        private readonly BrushConverter brushConverter = new BrushConverter();
        /// <summary>
        /// These three brushes stay null until ShowWarningRichText assigns them.
        /// </summary>
        private Brush brushNoHighLight;
        private Brush brushHighLightP;
        private Brush brushHighLightT;
        public CustomerConfirmedPurchasePriceWindow()
        {
            InitializeComponent();
        }

        public void ShowWarningRichText()
        {
            // The brushes are resolved on every call, so each render uses the theme that is active
            // at that moment.
            brushNoHighLight = ThemeManager.Instance.GetThemeColorByKey("BrushCBD3E2_5B6B7A");
            brushHighLightP = (Brush) brushConverter.ConvertFromString("#00D0FF");
            brushHighLightT = ThemeManager.Instance.GetThemeColorByKey("BrushFFC51E_107DE5");

            // Clearing first means a repeated call replaces the earlier warning instead of
            // appending to it.
            WarningText.Document.Blocks.Clear();
            SetTitleText(RiskWarningMdl.Title);
            SetParagraphText(RiskWarningMdl.TopParagraphList);
            if (!string.IsNullOrEmpty(RiskWarningMdl.MiddleParagraph))
            {
                // "<H>" contains no regex metacharacters, so it splits literally. For example,
                // "Rate <H>3.5%<H> for <H>one year<H>." becomes ["Rate ", "3.5%", " for ", "one
                // year", "."]. Even indexes stay plain. "3.5%" gets the percent brush and "one
                // year" gets the themed highlight. Text that starts with "<H>" yields an empty
                // first piece, so highlights still land on odd indexes.
                var strList = Regex.Split(RiskWarningMdl.MiddleParagraph, "<H>");
                for (var i = 0; i < strList.Length; ++i)
                {
                    if (i%2 == 0)
                    {
                        // No paragraph break is inserted for the middle text. Each piece is
                        // written at the current document end in split order.
                        var trNoHigh = new TextRange(WarningText.Document.ContentEnd, WarningText.Document.ContentEnd);
                        trNoHigh.Text = strList[i];
                        trNoHigh.ApplyPropertyValue(TextElement.ForegroundProperty, brushNoHighLight);
                        trNoHigh.ApplyPropertyValue(TextElement.FontWeightProperty, FontWeights.Regular);
                    }
                    else
                    {
                        if (strList[i].Trim().Contains("%"))
                        {
                            var trHighP = new TextRange(WarningText.Document.ContentEnd, WarningText.Document.ContentEnd);
                            // The padding spaces set the value apart from the surrounding words.
                            // Trim is applied only for the "%" test, not to the displayed text.
                            trHighP.Text = " " + strList[i] + " ";
                            trHighP.ApplyPropertyValue(TextElement.ForegroundProperty, brushHighLightP);
                            trHighP.ApplyPropertyValue(TextElement.FontWeightProperty, FontWeights.Bold);
                        }
                        else
                        {
                            var trHighT = new TextRange(WarningText.Document.ContentEnd, WarningText.Document.ContentEnd);
                            trHighT.Text = " " + strList[i] + " ";
                            trHighT.ApplyPropertyValue(TextElement.ForegroundProperty, brushHighLightT);
                            trHighT.ApplyPropertyValue(TextElement.FontWeightProperty, FontWeights.Bold);
                        }
                    }
                }
            }
            SetParagraphText(RiskWarningMdl.EndParagraphList);
            // Adds a final empty paragraph after all the content.
            WarningText.Document.ContentEnd.InsertParagraphBreak();
        }
        private void SetTitleText(string title)
        {
            // InsertParagraphBreak returns a position inside the new paragraph, so the title gets
            // its own centered paragraph.
            var pos = WarningText.Document.ContentEnd.InsertParagraphBreak();
            pos.Paragraph.TextAlignment = TextAlignment.Center;
            var tr = new TextRange(pos.Paragraph.ContentEnd, pos.Paragraph.ContentEnd);
            tr.Text = title;
            tr.ApplyPropertyValue(TextElement.ForegroundProperty, brushNoHighLight);
            tr.ApplyPropertyValue(TextElement.FontWeightProperty, FontWeights.Bold);
            tr.ApplyPropertyValue(TextElement.FontSizeProperty, "14");
        }
        /// <summary>
        /// Creates one left-aligned paragraph per ParagraphModel, with a 32-unit first-line indent.
        /// Its ContentList items are appended in order. An item's IsBold flag affects only its
        /// plain parts, while highlighted parts are always bold and use the same "%" colour rule as
        /// the middle paragraph.
        /// </summary>
        private void SetParagraphText(List<ParagraphModel> paragraphList)
        {
            foreach (var paragraphItem in paragraphList)
            {
                var positionStart = WarningText.Document.ContentEnd.InsertParagraphBreak();
                positionStart.Paragraph.TextAlignment = TextAlignment.Left;
                positionStart.Paragraph.TextIndent = 32;
                foreach (var wdt in paragraphItem.ContentList)
                {
                    // Items without a marker skip the split and are written as one plain run.
                    if (wdt.Text.Contains("<H>"))
                    {
                        var strList = Regex.Split(wdt.Text, "<H>");
                        for (var i = 0; i < strList.Length; ++i)
                        {
                            // The range is anchored to this paragraph's ContentEnd, so every piece
                            // appends after the previous one inside the same paragraph.
                            var tr = new TextRange(positionStart.Paragraph.ContentEnd, positionStart.Paragraph.ContentEnd);
                            if (i % 2 == 0)
                            {
                                tr.Text = strList[i];
                                tr.ApplyPropertyValue(TextElement.ForegroundProperty, brushNoHighLight);
                                tr.ApplyPropertyValue(TextElement.FontWeightProperty, wdt.IsBold ? FontWeights.Bold : FontWeights.Regular);
                            }
                            else
                            {
                                tr.Text = " " + strList[i] + " ";
                                tr.ApplyPropertyValue(TextElement.FontWeightProperty, FontWeights.Bold);
                                tr.ApplyPropertyValue(TextElement.ForegroundProperty, strList[i].Trim().Contains("%")
                                    ? brushHighLightP
                                    : brushHighLightT);
                            }
                        }
                    }
                    else
                    {
                        var tr = new TextRange(positionStart.Paragraph.ContentEnd, positionStart.Paragraph.ContentEnd);
                        tr.Text = wdt.Text;
                        tr.ApplyPropertyValue(TextElement.FontWeightProperty, wdt.IsBold ? FontWeights.Bold : FontWeights.Regular);
                        tr.ApplyPropertyValue(TextElement.ForegroundProperty, brushNoHighLight);
                    }
                }
            }
        }
    }
}
