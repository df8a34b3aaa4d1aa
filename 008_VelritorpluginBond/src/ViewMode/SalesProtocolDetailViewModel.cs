/*
 * Shows a bond distribution agreement in a popup. When the view loads, a text template chosen by
 * the agreement's TsInstCd is read from the resouce folder and turned into one WPF Paragraph,
 * which is added to the FlowDocument named uiFlow. ChangedMsg consumes the template from left to
 * right. Each of its SetRun, SetTextBlock and SetTextBlockSpc calls turns the text before a
 * placeholder name into a plain Run and replaces the name with a value from the ResponseA0541H037
 * data, so the call order must match the order of placeholders in the template. Two-party blocks
 * are laid out as paired 250-wide TextBlocks, wrapped by the FormattedText measurement in SpitStr.
 * DownloadCommand requests the agreement as a Word file through service A0541H036, and
 * CloseCommand closes the window.
 */
using Velritor.Plugin.Bond.Flow;
using Velritor.Plugin.Bond.Helper;
using Velritor.Plugin.Bond.Model;
using Allemex.Common.Env;
using Allemex.Communication.Msg;
using Allemex.Communication.VO.P8.A0541H021;
using Allemex.Communication.VO.P8.A0541H036;
using Allemex.Communication.VO.P8.A0541H037;
using Allemex.Communication.VO.P8.A0541H038;
using Allemex.Core.Encrypt;
using Allemex.Common;
using Allemex.Common.Utils;
using Allemex.Core.Ex;
using Allemex.Core.Extension;
using Allemex.Core.Logger;
using Allemex.Core.Skin;
using GalaSoft.MvvmLight.Command;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Allemex.Common.UIFrame.Flow;
using Allemex.Common.UIFrame.View;
using Allemex.Common.Service;
using Velritor.Plugin.Bond.View;
using System.Windows.Documents;
using System.IO;
using Velritor.Frame.CommonControl;

namespace Velritor.Plugin.Bond.ViewMode
{
    /// <summary>
    ///  分销协议详情弹出框
    /// </summary>
    public class SalesProtocolDetailViewModel : BaseViewModel
    {
        /// <summary>
        /// The list row the popup was opened for; its ids feed the download request and its CstNm
        /// the window caption.
        /// </summary>
        private DstrAgrmGrpVO model;
        /// <summary>
        /// Detail response whose fields fill the template placeholders; ChangeValue reads it
        /// without a null check, so a null response makes loading fail inside InitData's catch.
        /// </summary>
        private ResponseA0541H037 responseData;
        /// <summary>
        /// Set by InitRichTextBox to the uiFlow document found in the window; stays null if the
        /// view has no element of that name.
        /// </summary>
        private FlowDocument protocalFlowDocument;
        /// <summary>
        /// Copy of the row's TsInstCd, taken in the constructor; InitData picks the interbank
        /// template for 0001 or 0002 and the exchange template for any other value, null included.
        /// </summary>
        private string protocolType = "";
        /// <summary>
        /// Passed as the caption of the save dialog in OnDownloadAction.
        /// </summary>
        private string title = "";
        private string protocolTitle;
        /// <summary>
        /// Bound heading above the document; InitData sets it to the bond's full name.
        /// </summary>
        public string ProtocolTitle
        {
            get { return protocolTitle; }
            set
            {
                // MvvmLight's Set stores the value and raises PropertyChanged only when it differs
                // from the current one.
                Set(() => ProtocolTitle, ref protocolTitle, value);
            }
        }

        #region Command

        private ICommand downloadCommand;
        /// <summary>
        /// Created on first access and cached, so every read returns the same command instance.
        /// </summary>
        public ICommand DownloadCommand
        {
            get
            {
                return downloadCommand ??
                    (downloadCommand = new RelayCommand(OnDownloadAction));
            }
        }

        private ICommand closeCommand;
        /// <summary>
        /// Same lazy caching as DownloadCommand; executing it runs OnCloseAction.
        /// </summary>
        public ICommand CloseCommand
        {
            get
            {
                return closeCommand ??
                    (closeCommand = new RelayCommand(OnCloseAction));
            }
        }

        #endregion

        /// <summary>
        /// vo must not be null because its TsInstCd is read here; response is only stored, and
        /// nothing is read from it until the view loads.
        /// </summary>
        public SalesProtocolDetailViewModel(DstrAgrmGrpVO vo, ResponseA0541H037 response)
        {
            // Tags the view model with the bond flow and the sales-protocol-detail sub-flow for
            // the base class.
            base.FlowType = FlowType.Bond;
            base.SubFlowType = PageSubFlowType.SalesProtocolDetail;
            model = vo;
            responseData = response;
            protocolType = vo.TsInstCd;
        }

        /// <summary>
        /// 控件加载方法
        /// </summary>
        public override void ViewLoaded()
        {
            base.ViewLoaded();
            // InitData looks up the FlowDocument through this.Window, so the document is built on
            // load rather than in the constructor.
            InitData();
        }


        /// <summary>
        /// 初始化数据
        /// </summary>
        private void InitData()
        {
            // Any exception while building the document ends here and is shown through ExManager
            // with the load-failure message. This includes a placeholder missing from the
            // template.
            try
            {
                var fullnm = this.responseData?.BondFullNm;
                // Window caption is customer name and bond full name separated by a space; a null
                // model or response turns that part into empty text in the interpolation.
                this.Title = $"{this.model?.CstNm} {fullnm}";
                ProtocolTitle = fullnm;
                string path = "";
                if ("0002" == protocolType || "0001" == protocolType)
                {
                    path = AppDomain.CurrentDomain.BaseDirectory + @"\resouce\InterbankSalesProtocolTemplate.txt";
                }
                else
                {
                    path = AppDomain.CurrentDomain.BaseDirectory + @"\resouce\ExchangeSalesProtocolTemplate.txt";
                }
                // A missing template only logs a warning; the popup then shows the titles with an
                // empty document.
                if (System.IO.File.Exists(path))
                {
                    InitRichTextBox(path, fullnm);
                }
                else
                {
                    LogHelper.Warn("Protocol Detail FileName is not Exists");
                }

            }
            catch (Exception ex)
            {
                ExManager.ProcessException(ex, "详情加载失败", new ExceptonMessageWindow());
            }
        }

        /// <summary>
        /// Reads the whole template and builds one Paragraph with a line height of 20 through
        /// ChangedMsg. It then appends the paragraph to the window's uiFlow FlowDocument; if that
        /// element is absent, the built paragraph is dropped.
        /// </summary>
        private void InitRichTextBox(string filename, string title)
        {
            string msg = "";
            using (FileStream fs = System.IO.File.OpenRead(filename))
            {
                // StreamReader(Stream) decodes as UTF-8 unless a byte order mark names another
                // encoding; the using block disposes the underlying FileStream.
                StreamReader sr = new StreamReader(fs);
                msg = sr.ReadToEnd();
                sr.Close();
            }
            Paragraph p = new Paragraph();
            p.LineHeight = 20;
            ChangedMsg(msg, ref p);
            // FindName searches the window's name scope, so the document element in the view must
            // be named uiFlow.
            protocalFlowDocument = this.Window.FindName("uiFlow") as System.Windows.Documents.FlowDocument;
            if (protocalFlowDocument != null)
            {
                protocalFlowDocument.Blocks.Add(p);
            }
        }

        /// <summary>
        /// 日期格式转换
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        private string DataChange(string str)
        {
            // Expects a yyyyMMdd-style string: 12345678 becomes 1234年56月78日. Characters after the
            // eighth are dropped, and null, empty or shorter input is returned unchanged.
            if (!string.IsNullOrEmpty(str) && str.Length >= 8)
            {
                return str.Substring(0, 4) + "年" + str.Substring(4, 2) + "月" + str.Substring(6, 2) + "日";
            }
            return str;
        }

        /// <summary>
        /// 中文金额和阿拉伯数字组装
        /// </summary>
        /// <param name="dec"></param>
        /// <returns></returns>
        private string ChangeChbigNum(decimal dec)
        {
            // Chinese capital-figure text from NumberHelper followed by the figure in full-width
            // brackets. The N format groups digits and uses the culture's decimal count, so 1234.5
            // shows as ￥1,234.50 under a culture with comma grouping and two decimals.
            return $"{NumberHelper.ToChBigNum(dec.ToString())}（￥{dec.ToString("N")}）";
        }

        /// <summary>
        /// Placeholder names must appear in the template in exactly this order. Each call searches
        /// only the text left after the previous placeholder, which is why PyMnyDt, PyMAmt, CstNm
        /// and others are listed again for their later occurrences.
        /// </summary>
        private void ChangedMsg(string msg, ref Paragraph pg)
        {
            SetRun(ref msg, "CstNm", ref pg);
            SetRun(ref msg, "BidInvDt", ref pg);
            SetRun(ref msg, "BondFullNm", ref pg);
            SetRun(ref msg, "TrmYr", ref pg);
            SetRun(ref msg, "FnMktIntRtTpCd", ref pg);
            SetRun(ref msg, "BondCd", ref pg);
            SetRun(ref msg, "BondShrtNm", ref pg);
            SetRun(ref msg, "YrIntPymtCnt", ref pg);
            SetRun(ref msg, "BidInvDt", ref pg);
            SetRun(ref msg, "PyMnyDt", ref pg);
            SetRun(ref msg, "ValDt", ref pg);
            SetRun(ref msg, "ExDat", ref pg);
            SetRun(ref msg, "FullPrcAmt", ref pg);
            SetRun(ref msg, "DstrNum", ref pg);
            SetRun(ref msg, "PyMAmt", ref pg);
            SetRun(ref msg, "BondStlMeCd", ref pg);
            SetRun(ref msg, "PyMnyDt", ref pg);
            SetRun(ref msg, "PyMnyDt", ref pg);
            SetRun(ref msg, "PyMAmt", ref pg);
            SetRun(ref msg, "Commission", ref pg);
            SetRun(ref msg, "PrimUwrtAgrmNm", ref pg);
            SetRun(ref msg, "PyMnyDt", ref pg);
            SetRun(ref msg, "PyMnyDt", ref pg);
            SetRun(ref msg, "CstNm", ref pg);
            SetRun(ref msg, "BondFullNm", ref pg);
            // From here on, the two-party sections use paired TextBlocks instead of underlined
            // runs; Normal1 to Normal5 are headings and the signing line rather than response
            // fields.
            SetTextBlock(ref msg, "Normal1", ref pg);
            SetTextBlockSpc(ref msg, "PtFndsAccNm", ref pg);
            SetTextBlockSpc(ref msg, "PtFndsAccNo", ref pg);
            SetTextBlockSpc(ref msg, "PtSetlDpBkNm", ref pg);
            SetTextBlockSpc(ref msg, "PtSetlDepBnkNo", ref pg);
            SetTextBlock(ref msg, "Normal2", ref pg);
            SetTextBlockSpc(ref msg, "PtTsAccNm", ref pg);
            SetTextBlockSpc(ref msg, "PtTsAccID", ref pg);
            SetTextBlockSpc(ref msg, "PtTsInstCd", ref pg);
            SetTextBlockSpc(ref msg, "PtCstRgstLnd", ref pg);
            SetTextBlockSpc(ref msg, "PtZipECD", ref pg);
            SetTextBlockSpc(ref msg, "PtEntpOprNm", ref pg);
            SetTextBlockSpc(ref msg, "PtWrkTelNo", ref pg);
            SetTextBlockSpc(ref msg, "PtTelCtcModFaxNo", ref pg);
            SetTextBlock(ref msg, "Normal3", ref pg);
            SetTextBlock(ref msg, "Normal4", ref pg);
            SetTextBlockSpc(ref msg, "Normal5", ref pg);
            //替换最后内容
           var resutlMsg= ChangedMsg(msg);

            // Whatever follows the last placeholder becomes one plain run, after
            // ChangedMsg(string) has replaced the two address names inside it.
            Run run = new Run();
            run.Foreground = ThemeManager.Instance.GetThemeColorByKey("BrushCBD3E2_1E1F20");
            run.FontSize = 12;
            run.Text = resutlMsg;
            pg.Inlines.Add(run);
        }
        /// <summary>
        /// Cuts msg at the first occurrence of str: the text before it becomes a plain run, the
        /// placeholder itself is dropped and msg keeps only the rest. For example, msg "A CstNm B"
        /// with str CstNm adds run "A ", then the customer name underlined, and leaves " B".
        /// </summary>
        private void SetRun(ref string msg, string str, ref Paragraph pg)
        {
            // string.IndexOf(string) compares with the current culture; a result of -1 makes the
            // next Substring throw ArgumentOutOfRangeException, which aborts the whole document.
            int index = msg.IndexOf(str);
            string text = msg.Substring(0, index);
            msg = msg.Substring(index + str.Length, msg.Length - (index + str.Length));
            Run n = new Run();
            n.Foreground = ThemeManager.Instance.GetThemeColorByKey("BrushCBD3E2_1E1F20");
            n.FontSize = 12;
            n.Text = text;
            pg.Inlines.Add(n);
            // The one-argument ChangeValue maps the placeholder to a single display value; a name
            // it does not know gives an empty underlined run.
            string value = ChangeValue(str);
            Run v = new Run();
            v.Foreground = ThemeManager.Instance.GetThemeColorByKey("BrushCBD3E2_1E1F20");
            v.FontSize = 12;  //设置下划线               
            TextDecoration myUnderline = new TextDecoration();
            // A default TextDecoration sits at the underline location; PenOffset 3 shifts it
            // further from the text.
            myUnderline.PenOffset = 3;
            v.TextDecorations.Add(myUnderline);
            v.Text = value;
            pg.Inlines.Add(v);
        }
        /// <summary>
        /// Never added to the paragraph. It only supplies the font, size, brush, flow direction and
        /// 250-unit width that SpitStr measures against, matching the cells built by
        /// SetTextBlockSpc.
        /// </summary>
        private TextBlock tb = new TextBlock()
        {
            Foreground = ThemeManager.Instance.GetThemeColorByKey("BrushCBD3E2_1E1F20"),
            FontSize = 12,
            Width = 250,
            TextAlignment = TextAlignment.Left,
        };
        /// <summary>
        /// Used for headings. After the leading run, ChangeValue(ref str) turns str into the
        /// first-party text and returns the second-party text. The two texts are placed side by
        /// side as 250-wide TextBlocks with a 10-unit gap, without splitting by SpitStr.
        /// </summary>
        private void SetTextBlock(ref string msg, string str, ref Paragraph pg)
        {
            int index = msg.IndexOf(str);
            string text = msg.Substring(0, index);
            msg = msg.Substring(index + str.Length, msg.Length - (index + str.Length));
            Run n = new Run();
            n.Foreground = ThemeManager.Instance.GetThemeColorByKey("BrushCBD3E2_1E1F20");
            n.FontSize = 12;
            n.Text = text;
            pg.Inlines.Add(n);
            // After this call str holds the left-hand label; an unknown name stays as the raw
            // placeholder and the right cell gets an empty string.
            string value = ChangeValue(ref str);
            TextBlock t1 = new TextBlock();
            t1.Foreground = ThemeManager.Instance.GetThemeColorByKey("BrushCBD3E2_1E1F20");
            t1.FontSize = 12;
            t1.Width = 250;
            t1.Text = str;
            t1.TextAlignment = TextAlignment.Left;
            pg.Inlines.Add(t1);
            TextBlock t2 = new TextBlock();
            t2.Foreground = ThemeManager.Instance.GetThemeColorByKey("BrushCBD3E2_1E1F20");
            t2.FontSize = 12;
            t2.Width = 250;
            t2.Margin = new Thickness(10, 0, 0, 0);
            t2.Text = value;
            t1.TextAlignment = TextAlignment.Left;
            t2.VerticalAlignment = VerticalAlignment.Top;
            pg.Inlines.Add(t2);
        }
        /// <summary>
        /// Like SetTextBlock, but both sides are split into width-fitting pieces by SpitStr and
        /// emitted as pairs, one pair per row. Long account names or addresses therefore wrap
        /// within their 250-unit cells.
        /// </summary>
        private void SetTextBlockSpc(ref string msg, string str, ref Paragraph pg)
        {
            int index = msg.IndexOf(str);
            string text = msg.Substring(0, index);
            msg = msg.Substring(index + str.Length, msg.Length - (index + str.Length));
            string value = ChangeValue(ref str);
            Run n = new Run();
            n.Foreground = ThemeManager.Instance.GetThemeColorByKey("BrushCBD3E2_1E1F20");
            n.FontSize = 12;
            n.Text = text;
            pg.Inlines.Add(n);
            List<string> s1 = SpitStr(str);
            List<string> s2 = SpitStr(value);
            // When both lists are empty, nothing follows the leading run.
            if (s1.Count > 0 || s2.Count > 0)
            {
                // The pair count is the longer list's length, and the shorter side is padded with
                // empty cells. For example, 3 left pieces and 1 right piece give three pairs whose
                // last two right cells are blank; for Normal5 the left text is empty, so only the
                // signing date fills cells.
                int s = s1.Count.CompareTo(s2.Count) > 0 ? s1.Count : s2.Count;
                for (int i = 0; i < s; i++)
                {
                    TextBlock t1 = new TextBlock();
                    t1.Foreground = ThemeManager.Instance.GetThemeColorByKey("BrushCBD3E2_1E1F20");
                    t1.FontSize = 12;
                    t1.Width = 250;
                    t1.Text = s1.Count > i ? s1[i] : "";
                    t1.TextAlignment = TextAlignment.Left;
                    pg.Inlines.Add(t1);
                    TextBlock t2 = new TextBlock();
                    t2.Foreground = ThemeManager.Instance.GetThemeColorByKey("BrushCBD3E2_1E1F20");
                    t2.FontSize = 12;
                    t2.Width = 250;
                    t2.Margin = new Thickness(10, 0, 0, 0);
                    t2.Text = s2.Count > i ? s2[i] : "";
                    t1.TextAlignment = TextAlignment.Left;
                    pg.Inlines.Add(t2);
                }
            }
        }
        /// <summary>
        /// Collects at most six pieces. Each true return from the ref overload adds one piece, and
        /// the loop breaks after the sixth, so text beyond six pieces is not shown. A false return
        /// ends the loop either after adding the final piece or with nothing added.
        /// </summary>
        private List<string> SpitStr(string str)
        {
            List<string> l = new List<string>();
            int condition = 0;
            while (SpitStr(ref str, ref l))
            {
                if (condition == 5)
                {
                    break;
                }
                condition++;
            }
            return l;
        }
        /// <summary>
        /// Finds the longest prefix of str, down to two characters, whose measured width is below
        /// tb.Width. If the whole string fits, it is added, str is cleared and false ends the
        /// splitting. Otherwise the prefix is added, str keeps the rest and true asks for another
        /// round. If str has fewer than two characters or no prefix of two or more fits, nothing is
        /// added and false is returned.
        /// </summary>
        private bool SpitStr(ref string str, ref List<string> list)
        {
            Typeface myTypeFace = new Typeface(tb.FontFamily, tb.FontStyle, tb.FontWeight, tb.FontStretch);
            // i counts trailing characters removed, so attempts go from the full string downward
            // and stop at a two-character prefix.
            for (int i = 0; i < str.Length - 1; i++)
            {
                // Measured with the current thread culture and tb's typeface, size 12 and brush,
                // the same settings as the TextBlocks the pieces are placed in.
                FormattedText formattedText = new FormattedText(str.Substring(0, str.Length - i), System.Threading.Thread.CurrentThread.CurrentCulture, tb.FlowDirection, myTypeFace, tb.FontSize, tb.Foreground);
                if (formattedText.Width < tb.Width)
                {
                    if (i == 0)
                    {
                        list.Add(str);
                        str = "";
                        return false;
                    }
                    else
                    {
                        str = str.Substring(formattedText.Text.Length, str.Length - formattedText.Text.Length);
                        if (list == null)
                        {
                            list = new List<string>();
                        }
                        list.Add(formattedText.Text);
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Two-column variant: it overwrites key with the first-party (Fr) text and returns the
        /// second-party (Sec) text, each prefixed with its Chinese label. Unknown keys leave key
        /// unchanged and return an empty string.
        /// </summary>
        private string ChangeValue(ref string key)
        {
            string fr = "";
            switch (key)
            {
                case "PtFndsAccNm":
                    key = "户名：" + responseData.FrPtFndsAccNm;
                    fr = "户名：" + responseData.SecPtFndsAccNm;
                    break;
                case "PtFndsAccNo":
                    key = "账号：" + responseData.FrPtFndsAccNo;
                    fr = "账号：" + responseData.SecPtFndsAccNo;
                    break;
                case "PtSetlDpBkNm":
                    key = "开户行：" + responseData.FrPtSetlDpBkNm;
                    fr = "开户行：" + responseData.SecPtSetlDpBkNm;
                    break;
                case "PtSetlDepBnkNo":
                    key = "支付系统行号：" + responseData.FrPtSetlDepBnkNo;
                    // The two sides carry different labels here: the payment-system bank number
                    // label on the left, a shorter bank number label on the right.
                    fr = "行号：" + responseData.SecPtSetlDepBnkNo;
                    break;
                case "PtTsAccNm":
                    key = "户名：" + responseData.FrPtTsAccNm;
                    fr = "户名：" + responseData.SecPtTsAccNm;
                    break;
                case "PtTsAccID":
                    key = "账号：" + responseData.FrPtTsAccID;
                    fr = "账号：" + responseData.SecPtTsAccID;
                    break;
                case "PtTsInstCd":
                    // Custody location codes become display names through ParamHandler's TsInstCd
                    // parameter list, for each party separately.
                    key = "开户地点：" + Allemex.Common.StaticData.ParamHandler.Instance.GetParamNmBySrcEntIdAndVal(ParamKeys.TsInstCd, responseData.FrPtTsInstCd);
                    fr = "开户地点：" + Allemex.Common.StaticData.ParamHandler.Instance.GetParamNmBySrcEntIdAndVal(ParamKeys.TsInstCd, responseData.SecPtTsInstCd);
                    break;
                case "PtZipECD":
                    key = "邮  编：" + responseData.FrPtZipECD;
                    fr = "邮  编：" + responseData.SecPtZipECD;
                    break;
                case "PtEntpOprNm":
                    key = "联系人：" + responseData.FrPtEntpOprNm;
                    fr = "联系人：" + responseData.SecPtEntpOprNm;
                    break;
                case "PtWrkTelNo":
                    key = "联系电话：" + responseData.FrPtWrkTelNo;
                    fr = "联系电话：" + responseData.SecPtWrkTelNo;
                    break;
                case "PtTelCtcModFaxNo":
                    key = "传  真：" + responseData.FrPtTelCtcModFaxNo;
                    fr = "传  真：" + responseData.SecPtTelCtcModFaxNo;
                    break;
                case "Normal1":
                    key = "甲方指定银行账户";
                    fr = "乙方指定银行账户";
                    break;
                case "Normal2":
                    key = "甲方债券托管账户";
                    fr = "乙方债券托管账户";
                    break;
                case "Normal3":
                    key = "甲方：（公章或业务专用章）";
                    fr = "乙方：（公章或业务专用章）";
                    break;
                case "Normal4":
                    key = "法定代表人（或授权代理人）：";
                    fr = "法定代表人（或授权代理人）：";
                    break;
                case "PtCstRgstLnd":
                    key = "甲方联系地址：" + responseData.FrPtCstRgstLnd;
                    fr = "乙方联系地址：" + responseData.SecPtCstRgstLnd;
                    break;

                case "Normal5":
                    // The signing line has no left-hand text; the right shows PyMnyDt formatted by
                    // DataChange.
                    key = "";
                    fr = "签约日期：" + DataChange(responseData.PyMnyDt);
                    break;
            }
            return fr;
        }
        /// <summary>
        /// Single-value variant used by SetRun. It maps a placeholder name to a response field,
        /// formatting dates with DataChange, amounts with ChangeChbigNum and coded values as names
        /// from ParamHandler. Unknown names give an empty string.
        /// </summary>
        private string ChangeValue(string key)
        {
            string n = "";
            switch (key)
            {
                case "CstNm":
                    n = responseData.CstNm;
                    break;
                case "BidInvDt":
                    n = DataChange(responseData.BidInvDt);
                    break;
                case "BondFullNm":
                    n = responseData.BondFullNm;
                    break;
                case "TrmYr":
                    n = DataChange(responseData.TrmYr);
                    break;
                case "FnMktIntRtTpCd":
                    n = Allemex.Common.StaticData.ParamHandler.Instance.GetParamNmBySrcEntIdAndVal(ParamKeys.FnMkt_IntRt_TpCd, responseData.FnMktIntRtTpCd);
                    break;
                case "Commission":
                    string n2 = "";
                    // Return-method codes 0 and 1 fix the commission at the zero-amount text; any
                    // other code computes CostRetPct times DstrNum.
                    if ("0" == responseData.DstrEpsRetMtdCd || "1" == responseData.DstrEpsRetMtdCd)
                    {
                        n2 = "零元整（￥0）";
                    }
                    else
                    {
                        var computeCom = responseData.CostRetPct.ToNullableDecimal();
                        var computeDist = responseData.DstrNum.ToNullableDigit();
                        // If either conversion yields null, the commission stays empty. With
                        // values converting to 0.5 and 1000, the product 500 is shown as capital
                        // figures followed by （￥500.00） under a two-decimal culture.
                        if (computeCom != null && computeDist != null)
                        {
                            decimal computeValue = (decimal)computeCom * (decimal)computeDist;
                            n2 = ChangeChbigNum(computeValue);
                        }
                    }
                    n = n2;
                    break;
                case "BondCd":
                    n = responseData.BondCd;
                    break;
                case "BondShrtNm":
                    n = responseData.BondShrtNm;
                    break;
                case "IssuNum":
                    n = responseData.IssuNum.ToNullableMillion() + "亿元";
                    break;
                case "YrIntPymtCnt":
                    n = Allemex.Common.StaticData.ParamHandler.Instance.GetParamNmBySrcEntIdAndVal(ParamKeys.YrIntPymtCnt, responseData.YrIntPymtCnt);
                    break;
                case "BdEpcPtRate":
                    n = responseData.BdEpcPtRate.ToPercent(4);
                    break;
                case "WinBidBdVal":
                    n = responseData.WinBidBdVal.ToPercent(4);
                    break;
                case "WinBidBdPrc":
                    n = responseData.WinBidBdPrc;
                    break;
                case "PyMnyDt":
                    n = DataChange(responseData.PyMnyDt);
                    break;
                case "ValDt":
                    n = DataChange(responseData.ValDt);
                    break;
                case "ExDat":
                    n = DataChange(responseData.ExDat);
                    break;
                case "FullPrcAmt":
                    n = responseData.FullPrcAmt;
                    break;
                case "DstrNum":
                    decimal? n3 = responseData.DstrNum.ToNullableDigit();
                    // A value that does not convert leaves the placeholder blank instead of
                    // showing a zero.
                    n = n3 == null ? "" : ChangeChbigNum(n3.Value);
                    break;
                case "PyMAmt":
                    decimal? n4 = responseData.PyMAmt.ToNullableDecimal();
                    n = n4 == null ? "" : ChangeChbigNum(n4.Value);
                    break;
                case "BondStlMeCd":
                    n = Allemex.Common.StaticData.ParamHandler.Instance.GetParamNmBySrcEntIdAndVal("102256", responseData.BondStlMeCd);
                    break;
                case "PrimUwrtAgrmNm":
                    n = responseData.PrimUwrtAgrmNm;
                    break;
                case "FrPtCstRgstLnd":
                    n = responseData.FrPtCstRgstLnd;
                    break;
                case "SecPtCstRgstLnd":
                    n = responseData.SecPtCstRgstLnd;
                    break;
            }
            return n;
        }

        /// <summary>
        /// 替换条款
        /// </summary>
        /// <param name="msg"></param>
        /// <returns></returns>
        private string ChangedMsg(string msg)
        {
            // Applied only to the tail after the last sequential placeholder; unlike those, these
            // two names are replaced at every occurrence in that tail.
            msg = msg.Replace("FrPtCstRgstLnd", responseData.FrPtCstRgstLnd);
            msg = msg.Replace("SecPtCstRgstLnd", responseData.SecPtCstRgstLnd);
            return msg;
        }
        private void OnDownloadAction()
        {
            string fullFilePath = "";
            // The dialog filter allows only .docx; an empty path from the helper skips the whole
            // request.
            fullFilePath = SaveFileHelper.SaveFileDialog(title, "word文档*.docx|*.docx");
            if (!string.IsNullOrEmpty(fullFilePath))
            {
                // The request identifies the agreement by the row's ids, plus the current company
                // and user from Environments.
                RequestA0541H036 request = new RequestA0541H036();
                request.BondBidInvIssuInfID = model.BondBidInvIssuInfID;
                request.CstEntrstDstrDlRcrdID = model.CstEntrstDstrDlRcrdID;
                request.CstEntrstOrdrRcrdID = model.CstEntrstOrdrRcrdID;
                request.CstID = Environments.Instance.CurCompany.CompanyId;
                request.FnMkImtECD = model.FnMkImtECD;
                request.TsInstCd = model.TsInstCd;
                request.CstNm = Environments.Instance.CurCompany.CompanyNm;
                request.EmpeIdLandNm = Environments.Instance.CurUser.EmpeIdLandNm;
                request.DstrShowTpCd = model.DstrShowTpCd;
                try
                {
                    // Passed with service code A0541H036 and the chosen path; any failure is shown
                    // through ExManager with the download-failure message.
                    Allemex.Common.Service.CommonService.Download(request, "A0541H036", fullFilePath);
                }
                catch (Exception ex)
                {
                    ExManager.ProcessException(ex, "下载失败", new ExceptonMessageWindow());
                }
            }
        }

        private void OnCloseAction()
        {
            // Null-conditional, so closing does nothing when no window is attached.
            this.Window?.Close();
        }
    }
}
