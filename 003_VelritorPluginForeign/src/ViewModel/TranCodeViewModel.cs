/*
 * Builds a selectable tree of transaction codes for a dialog and sends the chosen code back
 * through the code service. When the view loads, the records that LoadA0551EA20 returns for the
 * two codes given to the constructor are grouped by DtlCgy1, DtlCgy2 and DtlCgy3 into
 * ChildNodeItem category nodes, with leaves that carry SAFETxnID at the bottom. Clicking a leaf
 * makes it the only selected leaf, and clicking a category toggles its expansion in the TreeView
 * looked up by name on the window. Confirm searches the tree for the selected leaf, sends it with
 * LoadA0551E666, keeps the returned list in StatCdNmList and sets a true dialog result.
 */
using Velritor.Frame.CommonControl;
using Velritor.Plugin.Foreign.Bll.Service;
using Allemex.Communication.VO.P8.A0551E666;
using Allemex.Communication.VO.P8.A0551EA20;
using Allemex.Common.UIFrame.View;
using Allemex.Core.Ex;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Velritor.Plugin.Foreign.ViewModel
{
    public class TranCodeViewModel : BaseViewModel
    {

        /// <summary>
        /// The market business type code and fund-character code are fixed by the constructor and
        /// copied into both the tree load request and the confirm request.
        /// </summary>
        private String FnMktBsnTpCd;
        private String FrCltFxTnFndsCharCd;
        /// <summary>
        /// Filled by a successful confirm with the list returned for the chosen code, and null
        /// until then.
        /// </summary>
        public List<STATCDNMSBDYCHARCD> StatCdNmList;
        #region MyReg
        private Bll.Service.ICodeBllService codeService;
        /// <summary>
        /// Created as a CodeBllService on first access and then reused for both the tree load and
        /// the confirm call.
        /// </summary>
        public Bll.Service.ICodeBllService CodeService
        {
            get
            {
                if (codeService == null)
                {
                    codeService = new CodeBllService();
                }
                return codeService;
            }
        }
        #endregion
        #region MyRegion
        private ObservableCollection<ChildNodeItem> treelCodeDataSource;

        /// <summary>
        /// Each tree load assigns a new empty collection, and Set raises change notification so the
        /// bound view receives the new instance.
        /// </summary>
        public ObservableCollection<ChildNodeItem> TreeCodeDataSource
        {
            get { return treelCodeDataSource; }
            set
            {
                Set(() => TreeCodeDataSource, ref treelCodeDataSource, value);
            }
        }

        private ICommand closeCommand;
        private ICommand mouseClickCommand;
        public ICommand CloseCommand
        {
            get
            {
                return closeCommand ?? (closeCommand = new RelayCommand(OnCloseAction));
            }
        }

        /// <summary>
        /// The command parameter is the clicked node, and a null parameter does nothing.
        /// </summary>
        public ICommand MouseClickCommand
        {
            get
            {
                return mouseClickCommand ?? (mouseClickCommand = new RelayCommand<ChildNodeItem>(OnMouseClickAction));
            }
        }

        void OnMouseClickAction(ChildNodeItem selectNode)
        {
            if (selectNode != null)
            {
                // Leaves keep the default Visibility.Visible, while category nodes are built
                // Collapsed, so this test tells leaves from categories. Clearing every leaf before
                // selecting this one keeps at most one leaf selected across the whole tree.
                if (selectNode.IsVisible == Visibility.Visible)
                {
                    SetBool2TreeView(TreeCodeDataSource.ToList());
                    selectNode.NodeIsSelected = true;
                    return;
                }
                // treeView is set only once the view has loaded, so a category click before that
                // has no effect.
                if (treeView != null)
                {
                    SetTreeViewExpanded(treeView, selectNode.CodeName);
                }
            }
        }

        /// <summary>
        /// Searches the generated TreeViewItem containers depth-first for a category whose CodeName
        /// matches, and flips its IsExpanded. ContainerFromItem returns null for items that have no
        /// generated container, such as items inside a collapsed branch, so those items are
        /// skipped. The return ends only the current level of recursion, and the calling level then
        /// resumes its own loop.
        /// </summary>
        void SetTreeViewExpanded(ItemsControl control, string expandNodeStr)
        {
            foreach (var obj in control.Items)
            {
                DependencyObject container = control.ItemContainerGenerator.ContainerFromItem(obj);
                if (obj != null && container != null)
                {
                    ChildNodeItem tempNode = obj as ChildNodeItem;
                    bool original;
                    // Only a node that has children is toggled, so a leaf with the same name falls
                    // through to the recursive search.
                    if (tempNode.ChildNodes != null && tempNode.ChildNodes.Count > 0 && tempNode.CodeName == expandNodeStr)
                    {
                        original = (container as TreeViewItem).IsExpanded;
                        (container as TreeViewItem).IsExpanded = !original;
                        return;
                    }
                    else
                    {
                        TreeViewItem item = (container as TreeViewItem);
                        if (item.Items != null)//当前的节点有分支
                        {
                            SetTreeViewExpanded(item, expandNodeStr);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 设置编码表中的勾选
        /// </summary>
        public void SetBool2TreeView(List<ChildNodeItem> treeviewData)
        {
            // Recurses through category nodes and clears the selection only on visible leaves.
            foreach (ChildNodeItem node in treeviewData)
            {
                // Every category built by InitTranCodeInfo has at least one child, so an empty
                // ChildNodes list marks a leaf.
                if (node.ChildNodes.Count == 0)
                {
                    if (node.IsVisible == Visibility.Visible)
                    {
                        node.NodeIsSelected = false;
                    }
                }
                else
                {
                    SetBool2TreeView(node.ChildNodes);
                }
            }
        }

        /// <summary>
        /// 关闭
        /// </summary>
        void OnCloseAction()
        {
            if (Window != null)
            {
                Window.Close();
            }
        }
        #endregion

        #region 选择
        private ICommand confirmCommand;
        public ICommand ConfirmCommand
        {
            get
            {
                return confirmCommand ?? (confirmCommand = new RelayCommand(OnConfirm));
            }
        }

        /// <summary>
        /// Sends the chosen code with MnpltInd "1" and closes the dialog with a true result once the
        /// load succeeds. If the load throws, the error is shown and the dialog stays open.
        /// </summary>
        private void OnConfirm()
        {
            RequestA0551E666 info = new RequestA0551E666();
            info.FnMktBsnTpCd = FnMktBsnTpCd;
            info.FrCltFxTnFndsCharCd = FrCltFxTnFndsCharCd;
            info.SAFETxnID = "";
            // The children of each root are searched in order and the first selected leaf wins.
            // With no selection, SAFETxnID is sent as "" and TranctionCode keeps its previous
            // value.
            foreach (ChildNodeItem node in TreeCodeDataSource)
            {
                string result = OnFindSelectID(node.ChildNodes);
                if (result != "")
                {
                    info.SAFETxnID = result;
                    TranctionCode = result;
                    break;
                }
            }
            info.MnpltInd = "1";
            try
            {
                // On success StatCdNmList is replaced. On failure the exception is reported and
                // the return skips setting the dialog result.
                StatCdNmList = CodeService.LoadA0551E666(info);
            }
            catch (Exception ex)
            {
                ExManager.ProcessException(ex, "A0551E666", true);
                return;
            }
            if (Window != null)
            {
                Window.DialogResult = true;
            }
        }

        /// <summary>
        /// Checks the given level first, then descends into each node's children in order. It
        /// returns the CodeId of the first selected node, or "" if none is selected. Example: for
        /// [A[x, y*]] the top level has no selected node, so recursion into A finds y and returns
        /// its CodeId.
        /// </summary>
        public string OnFindSelectID(List<ChildNodeItem> nodes)
        {
            List<ChildNodeItem> find = nodes.Where(x => x.NodeIsSelected == true).ToList();
            if (find.Count > 0)
            {
                return find[0].CodeId;
            }
            foreach (ChildNodeItem item in nodes)
            {
                string result = OnFindSelectID(item.ChildNodes);
                if (result != "")
                {
                    return result;
                }
            }
            return "";
        }
        #endregion

        /// <summary>
        /// Holds the SAFETxnID chosen at the last confirm that found a selection, and is empty
        /// until then.
        /// </summary>
        public string TranctionCode = "";
        public TranCodeViewModel(string fnMktBsnTpCd, string frCltFxTnFndsCharCd)
        {
            FnMktBsnTpCd = fnMktBsnTpCd;
            FrCltFxTnFndsCharCd = frCltFxTnFndsCharCd;
        }
        TreeView treeView;
        /// <summary>
        /// The element named "TreeView" is looked up before the data is built, because category
        /// clicks need that control to toggle expansion.
        /// </summary>
        public override void ViewLoaded()
        {
            base.ViewLoaded();

            SafeLoadOperation(() =>
            {
                treeView = Window.FindName("TreeView") as TreeView;

                InitTranCodeInfo();

            });
        }

        void InitTranCodeInfo()
        {
            // The new collection is assigned before the request is sent. A failed load therefore
            // leaves an empty tree, or only the roots added before the exception, since the catch
            // swallows it.
            TreeCodeDataSource = new ObservableCollection<ChildNodeItem>();
            RequestA0551EA20 info = new RequestA0551EA20();
            info.FnMktBsnTpCd = FnMktBsnTpCd;
            info.FrCltFxTnFndsCharCd = FrCltFxTnFndsCharCd;
            try
            {
                List<ITNLICMEPD> result = CodeService.LoadA0551EA20(info).ITNLICMEPDGUP;

                // Creates one root per distinct DtlCgy1, in the order the values first appear.
                foreach (string item1 in result.Select(x => x.DtlCgy1).Distinct().ToList())
                {
                    ChildNodeItem node1 = new ChildNodeItem();
                    node1.CodeName = item1;
                    node1.IsVisible = Visibility.Collapsed;
                    List<ITNLICMEPD> first = result.Where(x => x.DtlCgy1 == item1).ToList();
                    foreach (ITNLICMEPD item2 in first)
                    {
                        ChildNodeItem node2 = new ChildNodeItem();
                        // An empty DtlCgy2 makes the record a leaf directly under the root. Any
                        // other value names a second-level category.
                        if (string.IsNullOrEmpty(item2.DtlCgy2))
                        {
                            node2.NodeIsSelected = false;
                            node2.CodeId = item2.SAFETxnID;
                            node2.CodeName = item2.ItnlIcmEpdTxnNm;
                        }
                        else
                        {
                            node2.CodeName = item2.DtlCgy2;
                            node2.IsVisible = Visibility.Collapsed;
                            // All records sharing this DtlCgy2 are gathered again for each record
                            // of the category, so the category is rebuilt several times and a copy
                            // is kept only if its name is new under node1. Example: records
                            // (A,B,-,t1) and (A,B,-,t2) build category B twice, each time with
                            // leaves t1 and t2, and the second copy is dropped.
                            List<ITNLICMEPD> second = first.Where(x => x.DtlCgy1 == item2.DtlCgy1 && x.DtlCgy2 == item2.DtlCgy2).ToList();
                            foreach (ITNLICMEPD item3 in second)
                            {
                                ChildNodeItem node3 = new ChildNodeItem();
                                if (string.IsNullOrEmpty(item3.DtlCgy3))
                                {
                                    node3.NodeIsSelected = false;
                                    node3.CodeId = item3.SAFETxnID;
                                    node3.CodeName = item3.ItnlIcmEpdTxnNm;
                                }
                                else
                                {
                                    node3.CodeName = item3.DtlCgy3;
                                    node3.IsVisible = Visibility.Collapsed;
                                    // The fourth level always holds leaves, because no further
                                    // category field is checked.
                                    List<ITNLICMEPD> four = second.Where(x => x.DtlCgy1 == item3.DtlCgy1 && x.DtlCgy2 == item3.DtlCgy2 && x.DtlCgy3 == item3.DtlCgy3).ToList();
                                    foreach (ITNLICMEPD item4 in four)
                                    {
                                        ChildNodeItem node8 = new ChildNodeItem();
                                        node8.CodeId = item4.SAFETxnID;
                                        node8.CodeName = item4.ItnlIcmEpdTxnNm;
                                        node8.NodeIsSelected = false;
                                        node3.ChildNodes.Add(node8);
                                    }
                                }
                                // Deduplication by CodeName also drops a leaf whose transaction
                                // name matches a sibling that was already added.
                                if (node2.ChildNodes.Where(x => x.CodeName == node3.CodeName).ToList().Count == 0)
                                {
                                    node2.ChildNodes.Add(node3);
                                }
                            }
                        }
                        if (node1.ChildNodes.Where(x => x.CodeName == node2.CodeName).ToList().Count == 0)
                        {
                            node1.ChildNodes.Add(node2);
                        }
                    }
                    // Roots are added only after their subtree is complete, because ChildNodes is
                    // a plain List that raises no change notifications.
                    TreeCodeDataSource.Add(node1);
                }

            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Adds under node one child for each record whose DtlCgy1 equals item1. A record whose
        /// DtlCgy2 equals "" becomes a leaf carrying SAFETxnID. Any other record becomes a node
        /// named by DtlCgy2 and filled by a recursive call with that name. Children are
        /// deduplicated by CodeName, as in InitTranCodeInfo.
        /// </summary>
        public void OnAddNodes(List<ITNLICMEPD> list, ChildNodeItem node, string item1)
        {
            foreach (ITNLICMEPD item2 in list.Where(x => x.DtlCgy1 == item1).ToList())
            {
                ChildNodeItem node2 = new ChildNodeItem();
                if (item2.DtlCgy2 == "")
                {
                    node2.CodeId = item2.SAFETxnID;
                    node2.CodeName = item2.ItnlIcmEpdTxnNm;
                    node2.NodeIsSelected = false;
                }
                else
                {
                    node2.CodeName = item2.DtlCgy2;
                    OnAddNodes(list, node2, item2.DtlCgy2);
                }
                if (node.ChildNodes.Where(x => x.CodeName == node2.CodeName).ToList().Count == 0)
                {
                    node.ChildNodes.Add(node2);
                }


            }
        }
    }

    public class NodeSource
    {
        public String Tree1 { get; set; }
        public String Tree2 { get; set; }
        public String Tree3 { get; set; }
        public String Code { get; set; }
        public String CodeName { get; set; }
    }

    /// <summary>
    /// A tree node bound to the view. Only NodeIsSelected raises property change notifications, so
    /// InitTranCodeInfo sets CodeName, CodeId, IsVisible and ChildNodes before the node joins the
    /// tree.
    /// </summary>
    public class ChildNodeItem : ObservableObject
    {
        bool nodeIsSelected;
        public String CodeId { get; set; }
        public string CodeName { get; set; }
        public bool NodeIsSelected
        {
            get
            {
                return nodeIsSelected;
            }
            set
            {
                Set(() => NodeIsSelected, ref nodeIsSelected, value);
            }
        }

        /// <summary>
        /// Collapsed marks a category node, and the default Visible marks a selectable leaf.
        /// </summary>
        public Visibility IsVisible { get; set; }

        public List<ChildNodeItem> ChildNodes { get; set; }

        public ChildNodeItem()
        {
            // Every node starts with an empty list, so the tree-building code can read
            // ChildNodes.Count and add children without null checks.
            ChildNodes = new List<ChildNodeItem>();
        }
    }
}
