/*
 * Bindable row describing one trader's processing authority across three stages: input, check and
 * authorisation, each with its own relation ID, visibility, amount and unit. The identifying
 * fields and the three relation IDs are plain auto-properties and raise no change notification.
 * Alias, visibility, amount and unit go through MVVM Light's Set, which raises PropertyChanged
 * only on a real change.
 */
using GalaSoft.MvvmLight;
using System.Windows;

namespace Velritor.Plugin.Manage.Model
{
    /// <summary>
    /// 添加修改交易员处理权限
    /// </summary>
    public class ProcessAuthOprModel : ObservableObject
    {
        /// <summary>
        /// 人行交易账号
        /// </summary>
        public string StmAhnId { get; set; }
        /// <summary>
        /// 品种名称
        /// </summary>
        public string PdNm { get; set; }
        /// <summary>
        /// 交易员
        /// </summary>
        public string EmpeIdLandNm { get; set; }

        /// <summary>
        /// 交易员ID
        /// </summary>
        public string EntpOprId { get; set; }
        /// <summary>
        /// 交易员姓名
        /// </summary>
        public string EntpOprNm { get; set; }

        /// <summary>
        /// 交易员别名
        /// </summary>
        private string traderAlias;
        /// <summary>
        /// 交易员别名
        /// </summary>
        public string TraderAlias
        {
            get { return this.traderAlias; }
            // The alias is the only identity field that notifies, so editing it updates other
            // bindings; changes made to EntpOprId or EntpOprNm after binding would not show.
            set { Set(() => TraderAlias, ref this.traderAlias, value); }
        }

        /// <summary>
        /// 录入处理交易关系ID
        /// </summary>
        public string InputProcessOprRlId { get; set; }

        /// <summary>
        /// 录入处理是否展示
        /// </summary>
        private Visibility inputProcessVisible = Visibility.Collapsed;
        /// <summary>
        /// 录入处理是否展示
        /// </summary>
        public Visibility InputProcessVisible
        {
            // Starts Collapsed from the field initialiser, so the input stage stays hidden until a
            // caller sets it to Visible.
            get { return this.inputProcessVisible; }
            set { Set(() => InputProcessVisible, ref this.inputProcessVisible, value); }
        }

        /// <summary>
        /// 录入处理权限数量
        /// </summary>
        private string inputProcessAmout;
        /// <summary>
        /// 录入处理权限数量
        /// </summary>
        public string InputProcessAmout
        {
            // The amount is kept as a string, with no number parsing or range check in this class,
            // so whatever text is entered is stored as is.
            get { return this.inputProcessAmout; }
            set { Set(() => InputProcessAmout, ref this.inputProcessAmout, value); }
        }

        /// <summary>
        /// 录入处理权限单位
        /// </summary>
        private string inputProcessUnit;
        /// <summary>
        /// 录入处理权限单位
        /// </summary>
        public string InputProcessUnit
        {
            // The unit is free text; nothing in this class ties it to a ProcessLimitAmountUnit
            // entry.
            get { return this.inputProcessUnit; }
            set { Set(() => InputProcessUnit, ref this.inputProcessUnit, value); }
        }

        /// <summary>
        /// 复核处理交易关系ID
        /// </summary>
        public string CheckProcessOprRlId { get; set; }

        /// <summary>
        /// 复核处理是否展示
        /// </summary>
        private Visibility checkProcessVisible = Visibility.Collapsed;
        /// <summary>
        /// 复核处理是否展示
        /// </summary>
        public Visibility CheckProcessVisible
        {
            // Has the same Collapsed default as the input stage. Each stage's visibility is set on
            // its own, so any mix of shown stages is possible.
            get { return this.checkProcessVisible; }
            set { Set(() => CheckProcessVisible, ref this.checkProcessVisible, value); }
        }

        /// <summary>
        /// 复核处理权限数量
        /// </summary>
        private string checkProcessAmount;
        /// <summary>
        /// 复核处理权限数量
        /// </summary>
        public string CheckProcessAmount
        {
            // Like InputProcessAmout, this is a string with no validation.
            get { return this.checkProcessAmount; }
            set { Set(() => CheckProcessAmount, ref this.checkProcessAmount, value); }
        }

        /// <summary>
        /// 复核处理权限单位
        /// </summary>
        private string checkProcessUnit;
        /// <summary>
        /// 复核处理权限单位
        /// </summary>
        public string CheckProcessUnit
        {
            // Returns null until a unit is assigned, since the field has no initialiser.
            get { return this.checkProcessUnit; }

            set { Set(() => CheckProcessUnit, ref this.checkProcessUnit, value); }
        }

        /// <summary>
        /// 授权处理交易关系ID
        /// </summary>
        public string AuthProcessOprRlId { get; set; }

        /// <summary>
        /// 授权处理是否展示
        /// </summary>
        private Visibility authProcessVisible = Visibility.Collapsed;
        /// <summary>
        /// 授权处理是否展示
        /// </summary>
        public Visibility AuthProcessVisible
        {
            // Collapsed until set; hiding the stage does not clear its amount, unit or relation
            // ID.
            get { return this.authProcessVisible; }
            set { Set(() => AuthProcessVisible, ref this.authProcessVisible, value); }
        }

        /// <summary>
        /// 授权处理权限数量
        /// </summary>
        private string authProcessAmount;
        /// <summary>
        /// 授权处理权限数量
        /// </summary>
        public string AuthProcessAmount
        {
            // The amount and unit for authorisation have separate setters, so a caller that
            // updates both raises two PropertyChanged events.
            get { return this.authProcessAmount; }
            set { Set(() => AuthProcessAmount, ref this.authProcessAmount, value); }
        }

        /// <summary>
        /// 授权处理权限单位
        /// </summary>
        private string authProcessUnit;
        /// <summary>
        /// 授权处理权限单位
        /// </summary>
        public string AuthProcessUnit
        {
            get { return this.authProcessUnit; }
            set { Set(() => AuthProcessUnit, ref this.authProcessUnit, value); }
        }
    }
}
