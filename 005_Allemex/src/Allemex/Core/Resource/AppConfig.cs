namespace Allemex.Core.Resource
{
    /// <summary>
    /// Compile-time constants: they are copied into the assemblies that use them, so a changed
    /// value takes effect there only after those assemblies are rebuilt.
    /// </summary>
    public class AppConfig
    {
        /// <summary>
        /// 多租户编号
        /// </summary>
        public const string MultiTenancyId = "CN000";

        /// <summary>
        /// 本地文件路径
        /// </summary>
        public const string LocalRelativeDir = "TELTEVAN";

        /// <summary>
        /// 配置文件路径
        /// </summary>
        public const string ServerConfig = "Config/server.xml";

        /// <summary>
        /// 平台错误枚举
        /// </summary>
        public const string PlatError = "Allemex.Core|Allemex.Core.Config.platError.xml";

        /// <summary>
        /// 插件错误枚举
        /// </summary>
        public const string PluginError = "Config/errorCode.xml";

        /// <summary>
        /// 外部错误枚举
        /// </summary>
        public const string ExternalError = "Allemex.Core|Allemex.Core.Config.externalError.xml";

        /// <summary>
        /// 本地码表
        /// </summary>
        public const string LocalResTemp = "Allemex.Core|Allemex.Core.Config.local.xml";

        /// <summary>
        /// 本地维护数据,(数据文件路径)
        /// </summary> 
        public const string Sdata = "Config/sdata.xml";

        /// <summary>
        /// 主题信息文件路径
        /// </summary>
        public const string Topic = "Allemex.MQ|Allemex.MQ.Config.topic.xml";

        /// <summary>
        /// [特定组合方式，两公司密码校验，是否支持自动买入：组合--AB组合]
        /// </summary>
        public const string ComSpecCmptNo = "A0541|P1030";

        /// <summary>
        /// 免责声明文件
        /// </summary>
        public const string Disclaimer = "Allemex.Core|Allemex.Core.Config.disclaimer.xml";

        /// <summary>
        /// 风险警示文件
        /// </summary>
        public const string RiskWarning = "Allemex.Core | Allemex.Core.Config.riskwarning.xml";

        /// <summary>
        /// 利率风险提示文件
        /// </summary>
        public const string RiskWarningForRate = "Allemex.Core | Allemex.Core.Config.riskwarningForRate.xml";

        /// <summary>
        /// 是否需国密加密
        /// </summary>
        public const bool IsSMCrypt = true;

        /// <summary>
        /// 是否是调试模式
        /// </summary>
        public const bool IsDebug = false;

        /// <summary>
        /// 程序运行环境
        /// </summary>
        public const string OperatingEnvironment = "PRO";
    }
}
