/*
 * Backs an Excel import dialog whose behaviour depends on a mode string passed to the constructor.
 * The modes "0", "1" and "2" each have their own open-dialog title and their own template
 * download; any other value makes browse and download do nothing. Browse stores the chosen path in
 * FileName, which notifies the bound view. Each download asks for a save location, defines columns
 * as header text plus getter/setter lambdas, fills them with zero, one or two rows of instruction
 * text, and writes the workbook. Import only checks that FileName names an existing file, then
 * ends the dialog with a true result.
 */
using Velritor.Frame.CommonControl;
using Allemex.Core.Ex;
using Allemex.Common.UIFrame.View;
using Allemex.Common.Utils;
using System;
using System.IO;
using GalaSoft.MvvmLight.Command;
using System.Collections.Generic;
using System.Windows.Input;
using Velritor.Plugin.Foreign.Model;

namespace Velritor.Plugin.Foreign.ViewModel
{
    public class ImportFileWindowViewModel : BaseViewModel
    {

        /// <summary>
        /// 文件路径
        /// </summary>
        private string _fileName;
        /// <summary>
        /// Holds the path picked by browse; import reads it back, so a path typed straight into a
        /// bound field is validated the same way.
        /// </summary>
        public string FileName
        {
            get { return _fileName; }
            // Set raises property-changed only when the value differs, so the view refreshes after
            // a browse.
            set { Set(() => FileName, ref _fileName, value); }
        }

        private ICommand _browseCommand;

        public ICommand BrowseCommand
        {
            get
            {
                // The ?? assignment builds the RelayCommand on first read and returns that same
                // instance afterwards, so bindings keep one command object.
                return _browseCommand ?? (_browseCommand = new RelayCommand(OnBrowseAction));
            }
        }

        private ICommand _downloadCommand;

        public ICommand DownloadCommand
        {
            get
            {
                return _downloadCommand ?? (_downloadCommand = new RelayCommand(OnDownloadAction));
            }
        }

        ICommand _importCommand;

        public ICommand ImportCommand
        {
            get
            {
                return _importCommand ?? (_importCommand = new RelayCommand(ImportAction));
            }
        }

        /// <summary>
        /// Mode selector compared against "0", "1" and "2" in both browse and download.
        /// </summary>
        private string importType = "";

        /// <summary>
        /// The default "0" means a caller that passes nothing gets the non-standard-term mode.
        /// </summary>
        public ImportFileWindowViewModel(string ImportType="0")
        {
            importType = ImportType;
        }
        /// <summary>
        /// 选择文件
        /// </summary>
        private void OnBrowseAction()
        {
            try
            {
                string file = "";
                // All three branches use the same file filter and differ only in the dialog title;
                // for an unknown mode file stays empty and the method returns early.
                if (importType == "0")
                {
                    file = SaveFileHelper.OpenFileDialog("excel文档*.xlsx|*.xlsx;*.xls", "打开非标准数据Excel文件");
                }
                else if (importType == "1")
                {
                    file = SaveFileHelper.OpenFileDialog("excel文档*.xlsx|*.xlsx;*.xls", "打开现金流数据Excel文件");
                }
                else if(importType=="2")
                {
                    file = SaveFileHelper.OpenFileDialog("excel文档*.xlsx|*.xlsx;*.xls", "打开未到期交易远期期权数据Excel文件");
                }
                // An empty result, from a cancelled dialog or an unknown mode, leaves the previous
                // FileName untouched.
                if (string.IsNullOrEmpty(file))
                {
                    return;
                }
                FileName = file;
            }
            catch (Exception ex)
            {
                ConfirmMessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// 下载模板
        /// </summary>
        private void OnDownloadAction()
        {
            // Dispatches on the same mode string as browse; an unmatched value leaves no branch
            // taken and nothing is written.
            if (importType == "0")
            {
                DlNonTermTemplate();
            }else if (importType == "1")
            {
                DlCashFlowTemplate();
            }else if (importType == "2")
            {
                DlUnExTransTemplate();
            }
        }

        /// <summary>
        /// 非标准产品
        /// </summary>
        private void DlNonTermTemplate()
        {
            try
            {
                // The list stays empty, so the exported sheet carries only the single date header
                // row and no instruction row.
                List<FwdNStdInfoModel> datas = new List<FwdNStdInfoModel>();
                
                string fileFullName = "";
                fileFullName = SaveFileHelper.SaveFileDialog("非标准期限数据模板", "excel文档*.xlsx|*.xls");
                // With no path chosen the export is skipped and the method ends quietly.
                if (!string.IsNullOrEmpty(fileFullName))
                {
                    ExcelHelper<FwdNStdInfoModel> excel = new ExcelHelper<FwdNStdInfoModel>();
                    // The setter lambda is passed alongside the getter, so the same column
                    // definition can also be used to read values back into a model.
                    excel.AddColumn("到期日", item => item.ExDatStr, (item, value) => { item.ExDatStr = value; });
                    excel.ExportOneSheet(fileFullName, datas, "非标准期限数据模板");
                }
            }
            catch (Exception ex)
            {
                ex.ProcessException("下载非标准数据模板失败！", true);
            }
        }

        /// <summary>
        /// 现金流数据模板
        /// </summary>
        private void DlCashFlowTemplate()
        {
            try
            {
                // The instruction row is built before the save dialog, so it is created even if
                // the user then cancels.
                List<CFDtlGroupModel> datas = GetCashFlowDesc();
                string fileFullName = "";
                fileFullName = SaveFileHelper.SaveFileDialog("现金流数据模板下载", "excel文档*.xlsx|*.xls");
                if (string.IsNullOrEmpty(fileFullName))
                {
                    return;
                }
                // Columns are added in display order; the five calls here give the sheet's five
                // columns left to right.
                ExcelHelper<CFDtlGroupModel> excel = new ExcelHelper<CFDtlGroupModel>();
                excel.AddColumn("币种",item=>item.OrigCcyCdDes,(item,value)=> { item.OrigCcyCdDes = value; });
                excel.AddColumn("资金方向", item => item.FnMkTnDrcCdDes, (item, value) => { item.FnMkTnDrcCdDes = value; });
                excel.AddColumn("现金流", item => item.EachCFAmt, (item, value) => { item.EachCFAmt = value; });
                excel.AddColumn("时间", item => item.TxnSrtDtDes, (item, value) => { item.TxnSrtDtDes = value; });
                excel.AddColumn("用途", item => item.RmrkDes, (item, value) => { item.RmrkDes = value; });
                // Writes a header row from the AddColumn names and then one data row holding the
                // guidance text from GetCashFlowDesc.
                excel.ExportOneSheet(fileFullName, datas, "现金流数据模板");
            }
            catch (Exception ex)
            {
                ex.ProcessException("下载现金流数据模板失败！", true);
            }
        }

        /// <summary>
        /// 现金流模板说明
        /// </summary>
        /// <returns></returns>
        private List<CFDtlGroupModel> GetCashFlowDesc()
        {
            // Every column of this single row holds a sentence describing the rule for that field
            // rather than real data, so the template shows its own filling instructions.
            CFDtlGroupModel currItem = new CFDtlGroupModel();
            currItem.OrigCcyCdDes = "必填，填写现金流的货币代码 例如：USD、EUR、GBP、AUD、CHF、CAD、JPY";
            currItem.FnMkTnDrcCdDes = "必填：可选范围为流入、流出";
            currItem.EachCFAmt = "必填：非负数，根据金额实际填写，小数位最多两位";
            currItem.TxnSrtDtDes = "必填：需大于当前日期，格式为 1999/09/02";
            currItem.RmrkDes = "非必填：可选 货款、贷款、还款、资本金、分红、其他";
            return new List<CFDtlGroupModel> { currItem };
        }

        #region 未到期交易

        private void DlUnExTransTemplate()
        {
            // The path is asked for before the try block and checked with IsNullOrWhiteSpace, so a
            // blank or cancelled choice returns before any sheets are built.
            string path = SaveFileHelper.SaveFileDialog("未到期交易模板下载", "excel文档*.xlsx|*.xls");
            if (string.IsNullOrWhiteSpace(path))
            {
                return;
            }
            try
            {
                // Each sheet gets its own generator typed to its row model; only the Columns list
                // is taken from a generator afterwards.
                ArrColumnGenarator<ExportDescModel> generator = new ArrColumnGenarator<ExportDescModel>();
                generator.AddColumn("说明", p => p.Description, (p, value) => { p.Description = value; });
                List<Column<ExportDescModel>> tranCols = generator.Columns;

                ArrColumnGenarator<FwdTxnExportModel> fwdGenerator = new ArrColumnGenarator<FwdTxnExportModel>();
                fwdGenerator.AddColumn("货币对", p => p.CcyPairEngShtNm, (p, value) => { p.CcyPairEngShtNm = value; });
                fwdGenerator.AddColumn("交易方向", p => p.FnMkTnDrc, (p, value) => { p.FnMkTnDrc = value; });
                fwdGenerator.AddColumn("交易日(近端)", p => p.TXNDT, (p, value) => { p.TXNDT = value; });
                fwdGenerator.AddColumn("到期日(远端)", p => p.NrEndDlvDt, (p, value) => { p.NrEndDlvDt = value; });
                fwdGenerator.AddColumn("远端货币1金额", p => p.ExgSetlFrnCyAmt, (p, value) => { p.ExgSetlFrnCyAmt = value; });
                fwdGenerator.AddColumn("即期价格", p => p.SpotPrc, (p, value) => { p.SpotPrc = value; });
                fwdGenerator.AddColumn("掉期点", p => p.FrCltFxTnCstSwpPtNum, (p, value) => { p.FrCltFxTnCstSwpPtNum = value; });
                fwdGenerator.AddColumn("远期价格", p => p.FwdPrc, (p, value) => { p.FwdPrc = value; });
                List<Column<FwdTxnExportModel>> fwdTranCols = fwdGenerator.Columns;

                ArrColumnGenarator<PdWtTxnExportModel> pdWGenerator = new ArrColumnGenarator<PdWtTxnExportModel>();
                pdWGenerator.AddColumn("货币对", p => p.CcyPairEngShtNm, (p, value) => { p.CcyPairEngShtNm = value; });
                pdWGenerator.AddColumn("期权类型", p => p.PdWtBsnTp, (p, value) => { p.PdWtBsnTp = value; });
                pdWGenerator.AddColumn("交易方向", p => p.FnMkTnDrc, (p, value) => { p.FnMkTnDrc = value; });
                pdWGenerator.AddColumn("交易日", p => p.TXNDT, (p, value) => { p.TXNDT = value; });
                pdWGenerator.AddColumn("到期日", p => p.PrdWgtExpDt, (p, value) => { p.PrdWgtExpDt = value; });
                pdWGenerator.AddColumn("外币名义本金", p => p.FrCltFxTnCcy1Amt, (p, value) => { p.FrCltFxTnCcy1Amt = value; });
                pdWGenerator.AddColumn("人民币名义本金", p => p.FrCltFxTnCcys2Amt, (p, value) => { p.FrCltFxTnCcys2Amt = value; });
                pdWGenerator.AddColumn("即期价格", p => p.SpotPrc, (p, value) => { p.SpotPrc = value; });
                pdWGenerator.AddColumn("行权价", p => p.ExecPrc, (p, value) => { p.ExecPrc = value; });
                pdWGenerator.AddColumn("期权费", p => p.PdWtFeeAmt, (p, value) => { p.PdWtFeeAmt = value; });
                pdWGenerator.AddColumn("点数", p => p.CstPdWtFeePnt, (p, value) => { p.CstPdWtFeePnt = value; });
                List<Column<PdWtTxnExportModel>> pdWTranCols = pdWGenerator.Columns;
                
                // The locals reuse the model type names as variable names; each list supplies the
                // rows for the sheet of the same model.
                List<ExportDescModel> ExportDescModel = GetTxnDesc();
                List<FwdTxnExportModel> FwdTxnExportModel = GetFwdTxnDesc();
                List<PdWtTxnExportModel> PdWtTxnExportModel = GetPdWtTxnDesc();

                // One helper holds the workbook for the target path, and the three sheets are
                // added to it in the order they will appear.
                ExcelArrHelper helper = new ExcelArrHelper(path);
                // The sheet names written here are fixed; the instruction row in GetTxnDesc tells
                // users not to rename or add sheets.
                helper.ExportArrSheet<ExportDescModel>("说明", tranCols, ExportDescModel);
                helper.ExportArrSheet<FwdTxnExportModel>("远期", fwdTranCols, FwdTxnExportModel);
                helper.ExportArrSheet<PdWtTxnExportModel>("期权", pdWTranCols, PdWtTxnExportModel);
                // Save runs only after all three sheets are added, so the file is written once
                // with every sheet present.
                helper.Save();
            }
            catch (Exception ex)
            {
                // Uses the ProcessException overload that takes a message window, where the other
                // two downloads pass a flag instead.
                ex.ProcessException("未到期交易模板下载失败",new ExceptonMessageWindow());
            }
        }

        private List<ExportDescModel> GetTxnDesc()
        {
            // Two plain text rows for the instruction sheet, numbered inside the text itself.
            ExportDescModel item1 = new ExportDescModel { Description = "1、导入时请不要更改SHEET页名称及新增删除SHEET页" };
            ExportDescModel item2 = new ExportDescModel { Description = "2、导入暂不支持期权组合，请手工录入" };
            return new List<ExportDescModel>() { item1, item2 };
        }

        private List<FwdTxnExportModel> GetFwdTxnDesc()
        {
            FwdTxnExportModel currItem = new FwdTxnExportModel();
            currItem.CcyPairEngShtNm = "必填，范围USD/CNY、EUR/CNY、JPY/CNY、AUD/CNY、GBP/CNY、CHF/CNY、CAD/CNY";
            currItem.FnMkTnDrc = "必填，结汇或售汇";
            currItem.TXNDT = "必填，需小于等于当前日期，格式为YYYY/MM/DD";
            currItem.NrEndDlvDt = "必填，需大于当前日期，格式为YYYY/MM/DD";
            currItem.ExgSetlFrnCyAmt = "必填，根据实际金额填写，小数位最多保留两位（日元金额不含小数）";
            currItem.SpotPrc = "非必填，交易时的即期价格";
            currItem.FrCltFxTnCstSwpPtNum = "非必填，远期点数，例如253";
            currItem.FwdPrc = "必填，远期交易价格";

            return new List<FwdTxnExportModel> { currItem };
        }

        private List<PdWtTxnExportModel> GetPdWtTxnDesc()
        {
            PdWtTxnExportModel currItem = new PdWtTxnExportModel();
            currItem.CcyPairEngShtNm = "必填，范围USD/CNY、EUR/CNY、JPY/CNY、AUD/CNY、GBP/CNY、CHF/CNY、CAD/CNY";
            currItem.PdWtBsnTp = "必填，看涨期权或看跌期权";
            currItem.FnMkTnDrc = "必填，买入或卖出";
            currItem.TXNDT = "必填，需小于等于当前日期，格式为YYYY/MM/DD";
            currItem.PrdWgtExpDt = "必填，需大于当前日期，格式为YYYY/MM/DD";
            currItem.FrCltFxTnCcy1Amt = "必填，根据实际金额填写，小数位最多保留两位（日元金额精确到个位）";
            currItem.FrCltFxTnCcys2Amt = "必填，根据实际金额填写，小数位保留两位";
            currItem.SpotPrc = "非必填，交易时的即期价格";
            currItem.ExecPrc = "必填，行权价格";
            currItem.PdWtFeeAmt = "非必填，期权费金额，最多两位小数";
            currItem.CstPdWtFeePnt = "非必填，期权费汇率点数，如200，表示期权费率为200个点";
            return new List<PdWtTxnExportModel> { currItem };
        }


        #endregion

        private void ImportAction()
        {
            // Rejects a blank path and a path that no longer exists on disk, showing a message and
            // keeping the dialog open.
            if (string.IsNullOrWhiteSpace(FileName) || !File.Exists(FileName))
            {
                ConfirmMessageBox.Show("文件路径不对！请重新选择文件");
                return;
            }
            // Setting DialogResult to true on the owning window closes a modally shown dialog and
            // reports success to whoever opened it; with no window attached the call does nothing.
            if (Window != null)
            {
                Window.DialogResult = true;
            }
        }
    }
}
