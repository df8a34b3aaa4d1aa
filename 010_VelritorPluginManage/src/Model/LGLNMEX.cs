/*
 * Holds a legal person's identity document details as bindable strings. Each property setter goes
 * through MVVM Light's Set, so bound views are told of changes.
 */
using GalaSoft.MvvmLight;

namespace Velritor.Plugin.Manage.Model
{
    public class LGLNMEX : ObservableObject
    {
        /// <summary>
        /// 法人身份证名称
        /// </summary>
        private string idInfNm;
        /// <summary>
        /// 法人身份证名称
        /// </summary>
        public string IdInfNm
        {
            get { return this.idInfNm; }
            // Set assigns the field and raises PropertyChanged for IdInfNm only when the new value
            // differs from the old one; the lambda supplies the property name.
            set { Set(() => IdInfNm, ref this.idInfNm, value); }
        }

        /// <summary>
        /// 法人身份证类型代码
        /// </summary>
        private string idInfTpCd;
        /// <summary>
        /// 法人身份证类型代码
        /// </summary>
        public string IdInfTpCd
        {
            get { return this.idInfTpCd; }
            // IdInfTpCd and IdInfTpDesc are set separately; nothing here keeps the code and its
            // description in step.
            set { Set(() => IdInfTpCd, ref this.idInfTpCd, value); }
        }

        /// <summary>
        /// 法人身份证类型
        /// </summary>
        private string idInfTpDesc;
        /// <summary>
        /// 法人身份证类型
        /// </summary>
        public string IdInfTpDesc
        {
            get { return this.idInfTpDesc; }
            set { Set(() => IdInfTpDesc, ref this.idInfTpDesc, value); }
        }

        /// <summary>
        /// 法人身份证号码
        /// </summary>
        private string idInfNo;
        /// <summary>
        /// 法人身份证号码
        /// </summary>
        public string IdInfNo
        {
            get { return this.idInfNo; }
            set { Set(() => IdInfNo, ref this.idInfNo, value); }
        }
    }
}
