/*
 * Drives a template picker window. On load it fetches the current company's templates of type "12"
 * through the template service and binds them to TempDataSource, and the user's choice in
 * SelectTemp drives the delete, detail and confirm commands. Delete removes the chosen template
 * and reloads the list, detail opens a modal window for it, and confirm fetches its full content,
 * deserialises the JSON in TplCntnt into TempEntity and closes the window. Service failures are
 * reported through ExManager with a message window rather than thrown.
 */
using Velritor.Frame.CommonControl;
using Allemex.Common.UIFrame.TabPanel;
using Allemex.Communication.VO.P8.A0551EA26;
using Allemex.Core.Ex;
using GalaSoft.MvvmLight.Command;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Velritor.Plugin.Foreign.Bll.Service;
using Velritor.Plugin.Foreign.Model;
using System.Windows;
using System.Windows.Input;
using Allemex.Common.Env;
using Velritor.Plugin.Foreign.View;

namespace Velritor.Plugin.Foreign.ViewModel
{
	/// <summary>
	/// 模板 管理视图模型
	/// </summary>
	public class BusinessTemplateViewModel : BasePanelItemViewModel
	{
		/// <summary>
		/// The constructor creates this as a concrete TemplateBllService, and every list, detail
		/// and delete call goes through it.
		/// </summary>
		private ITemplateBllService templateBllService;

		/// <summary>
		/// 模板数据源
		/// </summary>
		public ObservableCollection<TXNTPLVo> TempDataSource
		{
			get => tempDataSource;
			set
			{
				Set(() => TempDataSource, ref tempDataSource, value);
			}
		}
		private ObservableCollection<TXNTPLVo> tempDataSource;

		/// <summary>
		/// 选中模板
		/// </summary>
		public TXNTPLVo SelectTemp
		{
			get => selectTemp;
			set
			{
				Set(() => SelectTemp, ref selectTemp, value);
			}
		}
		private TXNTPLVo selectTemp;

		/// <summary>
		/// 选中模板实体模型
		/// </summary>
		public AuthenTempEntity TempEntity
		{
			get => tempEntity;
			set
			{
				Set(() => TempEntity, ref tempEntity, value);
			}
		}
		private AuthenTempEntity tempEntity;

		/// <summary>
		/// 模板删除命令
		/// </summary>
		private ICommand delCommand;
		/// <summary>
		/// 模板删除命令
		/// </summary>
		public ICommand DelCommand
		{
			get
			{
				return delCommand ?? (delCommand = new RelayCommand(DelTemp));
			}
		}

		/// <summary>
		/// 模板确认命令
		/// </summary>
		private ICommand confirmCommand;
		/// <summary>
		/// 模板确认命令
		/// </summary>
		public ICommand ConfirmCommand
		{
			get
			{
				return confirmCommand ?? (confirmCommand = new RelayCommand(OnComfirm));
			}
		}

		/// <summary>
		/// 模板关闭命令
		/// </summary>
		private ICommand closeCommand;
		/// <summary>
		/// 模板关闭命令
		/// </summary>
		public ICommand CloseCommand
		{
			get
			{
				return closeCommand ?? (closeCommand = new RelayCommand(OnClose));
			}
		}

		/// <summary>
		/// 模板打开详情命令
		/// </summary>
		private ICommand openDetailsCommand;
		/// <summary>
		/// 模板打开详情命令
		/// </summary>
		public ICommand OpenDetailsCommand
		{
			get
			{
				return openDetailsCommand ?? (openDetailsCommand = new RelayCommand(ClickDetail));
			}
		}

		/// <summary>
		/// 模板视图模型
		/// </summary>
		public BusinessTemplateViewModel()
		{
			templateBllService = new TemplateBllService();
		}

		/// <summary>
		/// 视图加载
		/// </summary>
		public override void ViewLoaded()
		{
			base.ViewLoaded();

			SafeLoadOperation(() =>
			{
				LoadTempList();
			});
		}
		/// <summary>
		/// 获取模板数据
		/// </summary>
		private void LoadTempList()
		{
			RequestA0551EA26 request = CreateRequestA0551EA26();
			try
			{
				//调用查询方法 ，处理返回列表
				List<TXNTPLVo> tempList = templateBllService.LoadA0551EA26(request);
				// A null result is shown as an empty list; on an exception the previous
				// TempDataSource is left as it was.
				if (tempList == null)
				{
					this.TempDataSource = new ObservableCollection<TXNTPLVo>();
				}
				else
				{
					this.TempDataSource = new ObservableCollection<TXNTPLVo>(tempList);
				}
			}
			catch (Exception ex)
			{
				ExManager.ProcessException(ex, "获取模板列表失败", new ExceptonMessageWindow());
			}
		}
		/// <summary>
		/// 构造请求数据
		/// </summary>
		/// <returns></returns>
		private RequestA0551EA26 CreateRequestA0551EA26()
		{
			// Listing sends MnpltInd "2", while OnComfirm sends "1" to fetch a single template's
			// details, with the same company and template type.
			return new RequestA0551EA26()
			{
				MnpltInd = "2",
				CstID = Environments.Instance.CurCompany.CompanyId,
				TplTp = "12"
			};
		}
		/// <summary>
		/// 删除模板
		/// </summary>
		private void DelTemp()
		{
			if (SelectTemp == null)
			{
				ConfirmMessageBox.Show("请选中要删除的模板");
				return;
			}
			if (MessageBoxResult.OK == ConfirmMessageBox.ShowConfirm("提示", "确定删除选中模板？"))
			{
				try
				{
					// The list is reloaded only after a successful delete. If DeleteTemplate
					// throws, the error is shown and the old list, still containing the template,
					// remains.
					this.templateBllService.DeleteTemplate(SelectTemp.TxnTplID, Environments.Instance.CurCompany.CompanyId);
					LoadTempList();
				}
				catch (Exception ex)
				{
					ExManager.ProcessException(ex, "删除模板失败", new ExceptonMessageWindow());
				}
			}

		}
		/// <summary>
		/// 模板确认命令
		/// </summary>
		private void OnComfirm()
		{
			if (SelectTemp == null)
			{
				ConfirmMessageBox.Show("请选中模板");
				return;
			}
			//构造请求
			RequestA0551EA26 requestA0551EA26 = new RequestA0551EA26();

			requestA0551EA26.MnpltInd = "1";
			requestA0551EA26.CstID = Environments.Instance.CurCompany.CompanyId;
			requestA0551EA26.TplTp = "12";
			requestA0551EA26.TxnTplID = SelectTemp.TxnTplID;
			try
			{
				//调用查询方法 ，处理返回列表
				var tempVo = templateBllService.LoadTemplatedDetail(requestA0551EA26).TXNTPLGUP.First();
				if (tempVo != null)
				{
					// TempEntity is set only when the first entry is non-null, but the window
					// closes either way once the call succeeds.
					this.TempEntity = JsonConvert.DeserializeObject<AuthenTempEntity>(tempVo.TplCntnt);
				}
				Window.Close();
			}
			catch (Exception ex)
			{
				ExManager.ProcessException(ex, "模板详情获取失败", new ExceptonMessageWindow());
			}
		}

		/// <summary>
		/// 模板关闭命令
		/// </summary>
		private void OnClose()
		{
			Window.Close();
		}

		/// <summary>
		/// 模板详情命令
		/// </summary>
		private void ClickDetail()
		{
			if (SelectTemp == null)
			{
				ConfirmMessageBox.Show("请选中模板");
				return;
			}
			TemplateDetailWindow window = new TemplateDetailWindow();
            // The detail view model receives only the template ID, and ShowDialog blocks until the
            // detail window closes.
            TemplateDetailViewModel vm = new TemplateDetailViewModel(SelectTemp.TxnTplID);
			window.DataContext = vm;
			window.ShowDialog();

		}
	}
}
