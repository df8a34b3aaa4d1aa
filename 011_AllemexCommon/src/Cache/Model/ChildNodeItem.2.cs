using GalaSoft.MvvmLight;
using System.Collections.ObjectModel;
using System.Windows;

namespace Allemex.Common.Cache.Model
{
    /// <summary>
    /// 트리에 대한 노드 정보
    /// </summary>
    public class ChildNodeItem : ObservableObject
    {
        #region [[ Properties ]]
        /// <summary>
        /// Plain setter with no PropertyChanged, so views bound to ParentCodeId never see later
        /// changes.
        /// </summary>
        private string _parentCodeId;
        /// <summary>
        /// 부모 코드 ID
        /// </summary>
        public string ParentCodeId
        {
            get { return _parentCodeId; }
            set { _parentCodeId = value; }
        }

        private string _codeId;
        /// <summary>
        /// 코드 ID
        /// </summary>
        public string CodeId
        {
            get { return _codeId; }
            set { Set(() => CodeId, ref _codeId, value); }
        }

        private string _codeName;
        /// <summary>
        /// 코드 명
        /// </summary>
        public string CodeName
        {
            get { return _codeName; }
            set { Set(() => CodeName, ref _codeName, value); }
        }

        private bool _isNodeSelected;
        /// <summary>
        /// 선택여부 (Slider Panel에서 선택여부에 대한 값)
        /// </summary>
        public bool IsNodeSelected
        {
            get { return _isNodeSelected; }
            // Set raises PropertyChanged only when the new value differs, so reassigning the same
            // selection does not notify.
            set { Set(() => IsNodeSelected, ref _isNodeSelected, value); }
        }

        private bool _isChildNode;
        /// <summary>
        /// 하위 노드 여부
        /// </summary>
        public bool IsChildNode
        {
            get { return _isChildNode; }
            set { Set(() => IsChildNode, ref _isChildNode, value); }
        }

        /// <summary>
        /// MinPrcChgUt and WghtUnCd use plain setters too, and Clone does not copy them, so they
        /// stay null in a copy.
        /// </summary>
        private string _minPrcChgUt;
        /// <summary>
        /// 최소 가격 변동 단위
        /// </summary>
        public string MinPrcChgUt
        {
            get { return _minPrcChgUt; }
            set { _minPrcChgUt = value; }
        }

        private string _wghtUnCd;
        /// <summary>
        /// 중량 단위 코드
        /// </summary>
        public string WghtUnCd
        {
            get { return _wghtUnCd; }
            set { _wghtUnCd = value; }
        }

        private ObservableCollection<ChildNodeItem> _childNodes;
        /// <summary>
        /// 하위 노드 정보
        /// </summary>
        public ObservableCollection<ChildNodeItem> ChildNodes
        {
            get { return _childNodes; }
            set { Set(() => ChildNodes, ref _childNodes, value); }
        }

        /// <summary>
        /// Default is Visibility.Visible, the enum's zero value, so new nodes show until hidden.
        /// </summary>
        private Visibility _visibility;
        /// <summary>
        /// 검색조건 항목에 대한 표시여부
        /// </summary>
        public Visibility IsVisible
        {
            get { return _visibility; }
            set { Set(() => IsVisible, ref _visibility, value); }
        }

        private string _cmdtyLrgClssCd;
        /// <summary>
        /// 종속 코드 ID
        /// </summary>
        public string CmdtyLrgClssCd
        {
            get { return _cmdtyLrgClssCd; }
            set { Set(() => CmdtyLrgClssCd, ref _cmdtyLrgClssCd, value); }
        }

        /// <summary>
        /// 노드 정보의 복사본 생성 (하위 노드 목록은 공유)
        /// </summary>
        /// <returns></returns>
        public ChildNodeItem Clone()
        {
            // ChildNodes is the same collection instance, so adding or removing children on the
            // copy changes the original's children too.
            var item = new ChildNodeItem
            {
                CodeId = this.CodeId,
                CodeName = this.CodeName,
                IsVisible = this.IsVisible,
                ParentCodeId = this.ParentCodeId,
                ChildNodes = this.ChildNodes,
                BIOInd = this.BIOInd,
                PrcUnCd = this.PrcUnCd,
                CmdtyLrgClssCd = this.CmdtyLrgClssCd,
                IsNodeSelected = this.IsNodeSelected
            };

            return item;
        }

        /// <summary>
        /// BIOInd and PrcUnCd raise no change notification; they are copied by Clone.
        /// </summary>
        private string bIOInd;
        /// <summary>
        /// 입출력 구분 코드
        /// </summary>
        public string BIOInd
        {
            get { return bIOInd; }
            set { bIOInd = value; }
        }

        private string prcUnCd;
        /// <summary>
        /// 가격 단위 코드
        /// </summary>
        public string PrcUnCd
        {
            get { return prcUnCd; }
            set { prcUnCd = value; }
        }
        #endregion

        /// <summary>
        /// 생성자
        /// </summary>
        public ChildNodeItem()
        {
            // Starts non-null so callers can add children at once; the setter can still assign
            // null afterwards.
            _childNodes = new ObservableCollection<ChildNodeItem>();
        }
    }
}
