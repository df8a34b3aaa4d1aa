namespace Allemex.Communication.VO.P8.A0551E513
{
    public partial class Transaction
    {
        /// <summary>
        /// 构造后初始化的扩展点；未实现时调用被编译器移除
        /// </summary>
        partial void Init();
    }
}
