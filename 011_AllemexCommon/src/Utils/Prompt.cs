/*
 * A fixed set of result messages. The constructor is private, so the four static instances are the
 * only Prompt objects, and each carries its text in Text.
 */
namespace Allemex.Common.Utils
{
    /// <summary>
    /// 操作结果提示信息
    /// </summary>
    public class Prompt
    {
        public static readonly Prompt PasswordModifySuccess = new Prompt("密码修改成功");

        public static readonly Prompt PasswordModifyFail = new Prompt("密码修改失败");

        public static readonly Prompt ModifyMobilePhoneSuccess = new Prompt("手机号码修改成功");

        public static readonly Prompt ModifyMobilePhoneFail = new Prompt("手机号码修改失败");

        private Prompt(string text)
        {
            this.Text = text;
        }

        /// <summary>
        /// 提示文本
        /// </summary>
        public string Text { get; private set; }
    }
}
