using System.Windows;
using System.Windows.Controls;

namespace Velritor.Frame.CommonControl
{
    /// <summary>
    /// 可折叠字数的文本框
    /// </summary>
    public class CreaseNumberTextBox : TextBox
    {
        /// <summary>
        /// 构造方法
        /// </summary>
        public CreaseNumberTextBox()
        {
            
        }

        
    }
}
