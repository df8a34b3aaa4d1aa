/*
 * Saves and restores the column order and visibility of WPF DataGrids, keyed by a caller-chosen
 * string and kept together in one XML file. One shared instance loads the file when it is
 * constructed, if the file exists. SetDataGrid applies a stored layout to a grid. Before that,
 * CheckColumn compares the stored headers with the grid's headers, and on any mismatch it re-saves
 * the grid's current columns through SetDataGridModes. Columns are matched by header text.
 * ColumnModel, DataGridModel and DataGridModels are the serialized shape, and their lists are
 * created lazily.
 */
using Allemex.Core.Utils;
using System;
using System.Linq;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Windows.Controls;

namespace Velritor.Frame.Helper
{
    public class DataGridLayoutHelper
    {
        /// <summary>
        /// The constructor is private, so the static field below holds the only instance. If the
        /// file does not exist, the list stays empty and SetDataGrid does nothing until a layout is
        /// saved.
        /// </summary>
        private DataGridLayoutHelper()
        {
            //读取自定义样式列表  
            path = @"DataGridConfig.xml";
            
            dataGridModels = new DataGridModels();
            if (System.IO.File.Exists(path))
            {

                Init();
            }
        }
        /// <summary>
        /// This is a relative path, so it resolves against the process's current directory.
        /// </summary>
        string path;//XML文件路径
        public DataGridModels dataGridModels;//自定义样式列表

        /// <summary>
        /// This is created when the type is initialized, so an exception thrown from Init surfaces
        /// as a type initialization failure.
        /// </summary>
        private static readonly DataGridLayoutHelper instance = new DataGridLayoutHelper();

        public static DataGridLayoutHelper Instacne
        {
            get {
                return instance;
            }
        }
        /// <summary>
        /// 保存自定义表头  
        /// </summary>
        public void SetDataGridModes(string dataGridKey, DataGrid dataGrid)
        {
            try
            {
                // Only the first entry with this key is removed, so any later duplicates remain in
                // the list.
                var d = from t in dataGridModels.DataGridModeList
                        where t.DataGridName == dataGridKey
                        select t;
                if (d.FirstOrDefault() != null)
                {
                    dataGridModels.DataGridModeList.Remove(d.FirstOrDefault());
                }
                var dataGridModel = new DataGridModel();
                dataGridModel.DataGridName = dataGridKey;
                foreach (var column in dataGrid.Columns)
                {
                    // Columns with a null header or the excluded header are not stored, so they
                    // keep their defaults when a layout is restored.
                    if (column.Header != null && column.Header.ToString() != "操作")
                    {
                        // Values are stored as strings. For example, DisplayIndex 2 becomes "2"
                        // and Visible becomes "true", while Hidden and Collapsed both become
                        // "false".
                        var columnModel = new ColumnModel() {
                            Header = column.Header.ToString(),
                            Index = column.DisplayIndex.ToString(),
                            Visibility = column.Visibility == System.Windows.Visibility.Visible ? "true" : "false"
                        };
                        dataGridModel.ColumnList.Add(columnModel);
                    }
                }
                dataGridModels.DataGridModeList.Add(dataGridModel);
                // Every save rewrites the whole file, including the layouts of all other grids.
                XmlUtil.WriteXml(path, dataGridModels);
            }
            catch (Exception e)
            {
                throw new Exception(e.ToString() + "保存DataGrig布局设置错误!");
            }
        }
        /// <summary>
        /// 加载自定义布局设置    
        /// </summary>
        private void Init()
        {
            try
            {
                dataGridModels.DataGridModeList.Clear();
                // The object read from the file replaces the list that was just cleared. Any
                // entries added before this point are dropped.
                dataGridModels = XmlUtil.ReadXml<DataGridModels>(path);
            }
            catch (Exception e)
            {
                throw new Exception(e.ToString() + "读取DataGrig布局设置错误！");
            }
        }
        /// <summary>  
        /// 设置自定义页面  
        /// </summary>  
        public void SetDataGrid(string dataGridKey, DataGrid dataGrid)
        {
            //存在自定义页面设置  
            if (dataGridModels.DataGridModeList.FirstOrDefault(p => p.DataGridName == dataGridKey) != null)
            {
                //验证列是否相同  
                CheckColumn(dataGridKey, dataGrid);
                // The lookup is repeated because CheckColumn may have swapped in a newly built
                // entry for this key.
                var dataGridModel = dataGridModels.DataGridModeList.FirstOrDefault(p => p.DataGridName == dataGridKey);
                foreach (var column in dataGridModel.ColumnList)
                {
                    // A stored column whose header has no live match would make FirstOrDefault
                    // return null here. CheckColumn re-saves on any such mismatch, so the stored
                    // headers then come from this grid.
                    dataGrid.Columns.FirstOrDefault(p => p.Header != null && column.Header == p.Header.ToString()).DisplayIndex = Convert.ToInt32(column.Index);
                    // "false" restores as Collapsed, even if the column was Hidden when it was
                    // saved.
                    dataGrid.Columns.FirstOrDefault(p => p.Header != null && column.Header == p.Header.ToString()).Visibility = column.Visibility == "true" ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed;
                }
            }
        }
        /// <summary>
        /// 验证列的修改是否正确
        /// </summary>
        private void CheckColumn(string dataGridKey, DataGrid dataGrid)
        {
            //新DataGrid验证门槛值  
            foreach (var column in dataGridModels.DataGridModeList.FirstOrDefault(p => p.DataGridName == dataGridKey).ColumnList)
            {
                // A stored header that is missing from the grid triggers a re-save from the grid's
                // current state. After that, SetDataGrid only reapplies the grid's present order
                // and visibility.
                if (dataGrid.Columns.FirstOrDefault(p => p.Header != null && column.Header == p.Header.ToString()) == null)
                {
                    dataGridModels.DataGridModeList.Remove(dataGridModels.DataGridModeList.FirstOrDefault(p => p.DataGridName == dataGridKey));
                    SetDataGridModes(dataGridKey, dataGrid);
                    return;
                }
            }
            //更改后的列表验证门槛值  
            foreach (var column in dataGrid.Columns)
            {
                // The excluded header is skipped here, so its absence from the stored list does
                // not trigger a re-save.
                if (column.Header != null && column.Header.ToString() != "操作")
                {
                    if (dataGridModels.DataGridModeList.FirstOrDefault(p => p.DataGridName == dataGridKey).ColumnList.FirstOrDefault(q => q.Header == column.Header.ToString()) == null)
                    {
                        dataGridModels.DataGridModeList.Remove(dataGridModels.DataGridModeList.FirstOrDefault(p => p.DataGridName == dataGridKey));
                        SetDataGridModes(dataGridKey, dataGrid);
                        return;
                    }
                }
            }
        }
    }
    /// <summary>  
    /// 列是否展示和显示位置  
    /// </summary>  
    public class ColumnModel
    {
        /// <summary>  
        /// 列标题  
        /// </summary>  
        [XmlElement(ElementName = "Header")]
        public string Header { get; set; }
        /// <summary>  
        /// 显示位置  
        /// </summary>  
        [XmlElement(ElementName = "DisplayIndex")]
        public string Index { get; set; }
        /// <summary>  
        /// 是否显示  
        /// </summary>  
        [XmlElement(ElementName = "IsVisibility")]
        public string Visibility { get; set; }
    }

    /// <summary>
    /// DataGrid中的列
    /// </summary>
    public class DataGridModel
    {
        private List<ColumnModel> columnlist;
        /// <summary>  
        /// DataGrid名称  
        /// </summary>  
        [XmlElement(ElementName = "DataGridName")]
        public string DataGridName { get; set; }
        /// <summary>  
        /// DataGrid中的列  
        /// </summary>  
        [XmlElement(ElementName = "DataGridColumns")]
        public List<ColumnModel> ColumnList
        {
            get
            {
                // The getter never returns null, so a grid element with no columns deserializes to
                // an empty list.
                return columnlist ?? (columnlist = new List<ColumnModel>());
            }
            set
            {
                columnlist = value;
            }
        }
    }
    /// <summary>  
    /// 自定义设置表  
    /// </summary>  
    public class DataGridModels
    {
        private List<DataGridModel> dataGridModels;
        /// <summary>  
        /// 自定义设置表  
        /// </summary>  
        [XmlElement(ElementName = "DataGrid")]
        public List<DataGridModel> DataGridModeList
        {
            get
            {
                // The list is created lazily here too, so callers can add to DataGridModeList on a
                // freshly constructed or freshly read object.
                return dataGridModels ?? (dataGridModels = new List<DataGridModel>());
            }
            set
            {
                dataGridModels = value;
            }
        }
    }
}
