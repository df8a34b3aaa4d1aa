/*
 * Holds one node of the module menu tree: identity and display fields, permission data, child and
 * parent links, and lists of product groups and trader role groups. Properties built on the
 * MvvmLight ObservableObject Set helper raise PropertyChanged only when the new value differs from
 * the stored one. A few setters assign the field directly and raise nothing. In this document,
 * MenuItemFactory reads IsMouduleGrop, ChnNm and SubItemList to build WPF menus, and
 * ModuleItemHandler caches items by FlowType and compares ParmAhnInd with a resource string to
 * decide access.
 */
using Allemex.Communication.VO.P1.P1030C012;
using GalaSoft.MvvmLight;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.CompilerServices;
using System.Windows.Input;

namespace Allemex.Common.UIFrame.Flow
{
    /// <summary>
    /// 模块项类
    /// </summary>
    public class ModuleItem : ObservableObject
    {
        /// <summary>
        /// 功能菜单
        /// </summary>
        private FlowType flowType;

        /// <summary>
        /// 功能菜单
        /// </summary>
        public FlowType FlowType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.flowType;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // ModuleItemHandler uses FlowType as the cache key when it stores this item after
                // a permission check. Changing it after caching leaves the entry under the old
                // key, still pointing at this object.
                this.Set(() => this.FlowType, ref this.flowType, value);
            }
        }

        /// <summary>
        /// 是否模块组
        /// </summary>
        private bool isMouduleGrop;

        /// <summary>
        /// 是否模块组
        /// </summary>
        public bool IsMouduleGrop
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.isMouduleGrop;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // When true, MenuItemFactory treats the item as a group and builds children from
                // SubItemList instead of attaching a command.
                this.Set(() => this.IsMouduleGrop, ref this.isMouduleGrop, value);
            }
        }

        /// <summary>
        /// 模块ID
        /// </summary>
        private string mdlId;

        /// <summary>
        /// 模块ID
        /// </summary>
        public string MdlId
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.mdlId;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Set compares strings by value, so assigning an equal string raises no
                // notification.
                this.Set(() => this.MdlId, ref this.mdlId, value);
            }
        }

        /// <summary>
        /// 功能名称
        /// </summary>
        private string pgfcMdlNm;

        /// <summary>
        /// 功能名称
        /// </summary>
        public string PgfcMdlNm
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.pgfcMdlNm;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.Set(() => this.PgfcMdlNm, ref this.pgfcMdlNm, value);
            }
        }

        /// <summary>
        /// 菜单中文名称
        /// </summary>
        private string chnNm;

        /// <summary>
        /// 菜单中文名称
        /// </summary>
        public string ChnNm
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.chnNm;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // ChnNm becomes the MenuItem header in MenuItemFactory; EngNm is not read there.
                this.Set(() => this.ChnNm, ref this.chnNm, value);
            }
        }

        /// <summary>
        /// 菜单英文名称
        /// </summary>
        private string engNm;

        /// <summary>
        /// 菜单英文名称
        /// </summary>
        public string EngNm
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.engNm;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.Set(() => this.EngNm, ref this.engNm, value);
            }
        }

        /// <summary>
        /// 菜单组展示序号
        /// </summary>
        private int grpMenuDsplSeqNo;

        /// <summary>
        /// 菜单组展示序号
        /// </summary>
        public int GrpMenuDsplSeqNo
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.grpMenuDsplSeqNo;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Unlike most neighbouring properties, this setter writes the field directly, so
                // data bindings are not told when the group display order changes.
                this.grpMenuDsplSeqNo = value;
            }
        }

        /// <summary>
        /// 菜单展示序号
        /// </summary>
        private int menuDsplSeqNo;

        /// <summary>
        /// 菜单展示序号
        /// </summary>
        public int MenuDsplSeqNo
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.menuDsplSeqNo;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Goes through Set and so notifies bindings, unlike GrpMenuDsplSeqNo above.
                this.Set(() => this.MenuDsplSeqNo, ref this.menuDsplSeqNo, value);
            }
        }

        /// <summary>
        /// 租户ID
        /// </summary>
        private string multiTenancyId;

        /// <summary>
        /// 租户ID
        /// </summary>
        public string MultiTenancyId
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.multiTenancyId;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.Set(() => this.MultiTenancyId, ref this.multiTenancyId, value);
            }
        }


        /// <summary>
        /// 参数权限标识
        /// </summary>
        private string parmAhnInd;

        /// <summary>
        /// 参数权限标识
        /// </summary>
        public string ParmAhnInd
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.parmAhnInd;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // On a cache hit, ModuleItemHandler grants access only when this equals the
                // resource string under ConstString.N. The test is plain string equality, so any
                // difference in case or whitespace denies access.
                this.Set(() => this.ParmAhnInd, ref this.parmAhnInd, value);
            }
        }

        /// <summary>
        /// 参数分类中文名称
        /// </summary>
        private string parmChnNm;

        /// <summary>
        /// 参数分类中文名称
        /// </summary>
        public string ParmChnNm
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.parmChnNm;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.Set(() => this.ParmChnNm, ref this.parmChnNm, value);
            }
        }


        /// <summary>
        /// 模块列表
        /// </summary>
        private string mdlList;

        /// <summary>
        /// 模块列表
        /// </summary>
        public string MdlList
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.mdlList;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // MdlList is kept as a single string; ModuleItemHandler.FakeModuleItem passes its
                // mdlList argument on to ModuleItemFactory when it builds a fake item.
                this.Set(() => this.MdlList, ref this.mdlList, value);
            }
        }

        /// <summary>
        /// 模块属性
        /// </summary>
        private string mdlAttr;

        /// <summary>
        /// 模块属性
        /// </summary>
        public string MdlAttr
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.mdlAttr;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.Set(() => this.MdlAttr, ref this.mdlAttr, value);
            }
        }

        /// <summary>
        /// 父模块项
        /// </summary>
        private ModuleItem parent;

        /// <summary>
        /// 父模块项
        /// </summary>
        public ModuleItem Parent
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.parent;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Neither the constructor nor MenuItemFactory sets Parent, so it stays null unless
                // the code building the tree assigns it.
                this.Set(() => this.Parent, ref this.parent, value);
            }
        }

        /// <summary>
        /// 子模块列表
        /// </summary>
        private ObservableCollection<ModuleItem> subItemList;

        /// <summary>
        /// 子模块项列表
        /// </summary>
        public ObservableCollection<ModuleItem> SubItemList
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.subItemList;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Replacing the whole collection raises PropertyChanged for SubItemList. Assigning
                // null makes MenuItemFactory treat a group as childless.
                this.Set(() => this.SubItemList, ref this.subItemList, value);
            }
        }

        /// <summary>
        /// 菜单的命令
        /// </summary>
        private ICommand command;

        /// <summary>
        /// 菜单的命令
        /// </summary>
        public ICommand Command
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.command;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // MenuItemFactory does not read this property; it binds the command passed to
                // BuildMenuItem instead.
                this.Set(() => this.Command, ref this.command, value);
            }
        }

        /// <summary>
        /// 菜单项名称是否被修改过
        /// </summary>
        private bool isNameChanged;

        /// <summary>
        /// 菜单项名称是否被修改过
        /// </summary>
        public bool IsNameChanged
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.isNameChanged;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Plain assignment with no PropertyChanged, so only code that reads the flag
                // directly sees a change.
                this.isNameChanged = value;
            }
        }

        /// <summary>
        /// 产品提供组信息列表
        /// </summary>
        List<PdIdGrpVO> pdIdList;

        /// <summary>
        /// 产品提供组信息列表
        /// </summary>
        public List<PdIdGrpVO> PdIdList
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.pdIdList;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Direct assignment: replacing the list raises no notification, and only the
                // reference is stored, so later edits the caller makes to that list show through
                // here.
                this.pdIdList = value;
            }
        }

        /// <summary>
        /// 交易者角色标识组信息列表
        /// </summary>
        List<TrdrIdntRlIdGrpVO> traderRoleIdList;

        /// <summary>
        /// 交易者角色标识组信息列表
        /// </summary>
        public List<TrdrIdntRlIdGrpVO> TraderRoleIdList
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.traderRoleIdList;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Like PdIdList, only the reference is stored and no change notification is
                // raised.
                this.traderRoleIdList = value;
            }
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ModuleItem()
        {
            // Every item starts with an empty, non-null child collection. A fresh item can
            // therefore take children through SubItemList.Add, and MenuItemFactory sees Count 0
            // rather than null.
            this.subItemList = new ObservableCollection<ModuleItem>();
        }
    }
}
