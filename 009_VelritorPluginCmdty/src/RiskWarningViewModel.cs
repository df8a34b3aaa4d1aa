/*
 * Shows a list of risk warning items in a rich text box and, on OK, records that the user
 * acknowledged them. The constructor stores the items and the request identifiers. ViewLoaded,
 * which runs after the window loads, finds the FlowDocument and RichTextBox by name and appends a
 * centered title paragraph plus a content paragraph for each item. OnOKAction sends the
 * identifiers, together with the current company and user, to the risk warning service, saves a
 * local flag when the reply reports the message as read, and closes the window.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using Allemex.Communication.VO.P8.A0551C508;
using Allemex.Common.UIFrame.View;
using GalaSoft.MvvmLight.Command;
using System.Windows.Input;
using Allemex.Core.Logger;
using Allemex.Core.Ex;
using Allemex.Core.Skin;

namespace Velritor.Plugin.Cmdty
{
    public class RiskWarningViewModel : BaseViewModel
    {
        /// <summary>
        /// Both are looked up by name in ViewLoaded; while they are null, paragraphs are still
        /// built but are not added to any document.
        /// </summary>
        private FlowDocument _flow = null;
        private RichTextBox _richTextBox;
        
        private RiskWarningBllService _riskWarningService = new RiskWarningBllService();
        private List<RiskWarningInfo> _riskWarngingList = new List<RiskWarningInfo>();
        
        /// <summary>
        /// These are initial values only; the constructor always replaces both with its arguments,
        /// null included.
        /// </summary>
        private string _atchVNo = "0";
        private string _rskInfID = "ABC123456";

        private string _titleWindow;
        public string TitleWindow
        {
            get { return _titleWindow; }
            set { Set(() => TitleWindow, ref _titleWindow, value); }
        }
        private string _subTitleWindow= "2020年7月20日更新";
        public string SubTitleWindow
        {
            get { return _subTitleWindow; }
            set { Set(() => SubTitleWindow, ref _subTitleWindow, value); }
        }

        private ICommand oKCommand;
        public ICommand OKCommand
        {
            get
            {
                // Created on first read and reused afterwards, so the view always binds to the
                // same command instance.
                return oKCommand ?? (oKCommand = new RelayCommand(OnOKAction));
            }
        }
        public RiskWarningViewModel(List<RiskWarningInfo> riskWarngingList, string atchVNo, string rskInfID)
            :base()
        {
            TitleWindow = "风险揭示";
            // The list reference is stored as given; a null or empty list leaves the document
            // without paragraphs.
            _riskWarngingList = riskWarngingList;
            _atchVNo = atchVNo;
            _rskInfID = rskInfID;
        }
        public override void ViewLoaded()
        {
            base.ViewLoaded();
            // FindName returns null when no element has that name, and the later null checks
            // tolerate that.
            _flow = this.Window.FindName("riskFlowDocument") as FlowDocument;
            _richTextBox = this.Window.FindName("myRichTextBox") as RichTextBox;
            try
            {
                if(_riskWarngingList != null && _riskWarngingList.Count > 0)
                {
                    foreach(RiskWarningInfo item in _riskWarngingList)
                    {
                        // Each item gets a fresh paragraph, so its title sits in its own block
                        // ahead of that item's content.
                        Paragraph p = new Paragraph();
                        CreateParagraphTitle(item.Title, ref p);

                        if(item.ContentsList != null && item.ContentsList.Count > 0)
                        {
                            Paragraph pp = new Paragraph();
                            foreach(string str in item.ContentsList)
                            {
                                // Each line is appended to the same paragraph, which is added to
                                // the document with the first line only.
                                CreateParagraphContent(str, ref pp);
                            }
                        }
                    }
                    
                }
            }
            catch (Exception exx)
            {
                // An exception during the loop is logged and stops rendering, while paragraphs
                // already added stay in the document.
                LogHelper.Error(exx);
            }
            
        }
        private void CreateParagraphTitle(string title, ref Paragraph pg)
        {
            pg.LineHeight = 20;
            TextBlock contentTextBlock = new TextBlock();
            contentTextBlock.TextAlignment = System.Windows.TextAlignment.Left;
            contentTextBlock.TextWrapping = TextWrapping.WrapWithOverflow;
            // The width follows the rich text box's width at load time minus 20 (for example, 500
            // becomes 480), so long titles wrap inside the box.
            if (_richTextBox != null)
                contentTextBlock.Width = _richTextBox.ActualWidth - 20;
            double titleFontSize = 16;
            contentTextBlock.TextAlignment = System.Windows.TextAlignment.Center;
            contentTextBlock.Foreground = ThemeManager.Instance.GetThemeColorByKey("BrushFFC51E_107DE5");
            contentTextBlock.FontSize = titleFontSize;
            contentTextBlock.Text = title;
            pg.Inlines.Add(contentTextBlock);
            if(_flow != null)
                _flow.Blocks.Add(pg);
        }
        private void CreateParagraphContent(string content,ref Paragraph pg)
        {
            pg.LineHeight = 20;
            TextBlock contentTextBlock = new TextBlock();
            contentTextBlock.TextAlignment = System.Windows.TextAlignment.Left;
            contentTextBlock.TextWrapping = TextWrapping.WrapWithOverflow;
            if(_richTextBox != null)
                contentTextBlock.Width = _richTextBox.ActualWidth - 20;
            double contentFontSize = 12;
            contentTextBlock.Foreground = ThemeManager.Instance.GetThemeColorByKey("BrushCBD3E2_1E1F20");
            contentTextBlock.FontSize = contentFontSize;
            contentTextBlock.FontWeight = FontWeights.SemiBold;
            contentTextBlock.Text = content;
            pg.Inlines.Add(contentTextBlock);
            if(_flow != null && !_flow.Blocks.Contains(pg))
                _flow.Blocks.Add(pg);
        }

        //OK按钮动作
        private void OnOKAction()
        {
            if (Window != null)
            {
                try
                {
                    RequestA0551C508 request = new RequestA0551C508();
                    request.RskInfID = _rskInfID;
                    request.CstID = Allemex.Common.Env.Environments.Instance.CurCompany.CompanyId;
                    request.TrdrID = Allemex.Common.Env.Environments.Instance.CurUser.UserId;
                    request.AtchVNo = _atchVNo;
                    ResponseA0551C508 respnse = _riskWarningService.SearchRiskWarning(request);
                    // The flag is saved only when a reply arrives with MsgRdInd equal to "1"; any
                    // other reply changes nothing locally.
                    if(respnse != null && respnse.MsgRdInd == "1")
                    {
                        // The key is the enum member's name rendered as text.
                        ConfigureService.Set(EnumParamSavedLocalInfo.IsReadedRiskWarningMess.ToString(), "1");
                        ConfigureService.Save();
                    }
                }
                catch (Exception ex)
                {
                    // A failed request is reported through the exception manager but does not stop
                    // the window from closing.
                    ExManager.ProcessException(ex, "记录或查询客户是否阅读风险提示服务请求失败！", true);
                }
                // Close runs after both success and failure; when no Window is set, the OK command
                // does nothing.
                Window.Close();
            }
        }
    }
}
