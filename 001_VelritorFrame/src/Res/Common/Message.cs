/*
 * Constant strings used by login and startup code. The constants are rule set names, screen state
 * values that double as error codes, version file lookup data, the frame executable name, plugin
 * folder names and user-facing messages. Because they are const, their values are copied into any
 * assembly that reads them.
 */
namespace Allemex.Res.Common
{
    /// <summary>
    /// 登录及启动用的资源文本：规则组名、界面状态值、提示信息、插件目录
    /// </summary>
    public static class Message
    {
        //规则组名
        public const string M00001 = "LoginRuleSet";
        public const string M00002 = "LoginWithCodeRuleSet";
        public const string M00003 = "UpdatePasswordRuleSet";
        public const string M00004 = "ForgetPasswordRuleSet";
        public const string M00005 = "FindPasswordRuleSet";
        //登录界面；非初始密码；错误码
        public const string M00006 = "0";
        public const string M00007 = "登录";
        //版本文件及版本节点
        public const string M00008 = "version.xml";
        /// <summary>
        /// In XPath, a leading "//" selects Version elements at any depth in the version file, not
        /// only directly under the root.
        /// </summary>
        public const string M00009 = "//Version";
        //找回密码界面；错误码
        public const string M00011 = "2";
        //成功标志
        public const string M00012 = "Y";
        public const string M00013 = "登录失败：未获取到会话号";
        public const string M00014 = "获取验证码失败";
        public const string M00015 = "用户名或密码错误";
        //修改密码界面；错误码
        public const string M00016 = "1";
        public const string M00017 = "账户已锁定，请找回密码";
        public const string M00018 = "登录失败";
        public const string M00019 = "修改密码失败";
        public const string M00020 = "获取找回密码验证码失败";
        public const string M00021 = "找回密码失败";
        /// <summary>
        /// Has the same text as M00007, but the two are separate constants, so editing one leaves
        /// the other unchanged. M00035 and M00018 are in the same situation.
        /// </summary>
        public const string M00022 = "登录";
        public const string M00023 = "未找到用户关联的客户";
        public const string M00024 = "未获取到用户的功能模块";
        //框架导出所在的程序集文件
        public const string M00025 = "Velritor.Frame.exe";
        //插件目录
        public const string M00026 = "Foreign";
        /// <summary>
        /// The names from M00026 through M00033 are bare folder names, not paths.
        /// </summary>
        public const string M00027 = "Rate";
        public const string M00028 = "Info";
        public const string M00029 = "Bond";
        public const string M00030 = "Cmdty";
        public const string M00031 = "Manage";
        public const string M00032 = "CurrencyMarket";
        public const string M00033 = "Smbsncd";
        public const string M00034 = "加载插件失败";
        public const string M00035 = "登录失败";
        //校验提示
        public const string M00036 = "用户名不能为空";
        public const string M00037 = "密码不能为空";
        public const string M00038 = "验证码不能为空";
        public const string M00039 = "原密码不能为空";
        public const string M00040 = "新密码不能为空";
        public const string M00041 = "确认密码不能为空";
        public const string M00042 = "两次输入的新密码不一致";
        /// <summary>
        /// This is message text only; nothing here enforces the length or letter-and-digit rule it
        /// describes.
        /// </summary>
        public const string M00043 = "新密码须为8到20位，且同时包含字母和数字";
        public const string M00044 = "身份证号格式不正确";
        public const string M00045 = "手机号不能为空";
    }
}
