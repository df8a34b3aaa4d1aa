/*
 * Reads and writes comma-separated text files with no quoting rules. GetContent maps a header row
 * onto the properties of T by case-insensitive name and fills one new object per later row with
 * the raw strings. GetOhlcContent parses rows of exactly five invariant-culture decimals into an
 * ArrayList of decimal arrays, and WriteText writes such a list back in the same five-column form,
 * so GetOhlcContent can read its output again. A missing file gives an empty result rather than an
 * exception.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Collections;
using System.Reflection;
using System.Text;
using System.Globalization;
using Allemex.Common.TradingView.Model;
using Allemex.Core.Logger;

namespace Allemex.Common.TradingView
{
    public class CsvHelper
    {
        /// <summary>
        /// 获取CSV的内容
        /// </summary>
        /// <returns></returns>
        public static List<T> GetContent<T>(string path) where T : ICsv
        {
            var datas = new List<T>();
            //获取所有的属性对应CSV的列顺序号
            var propertys = typeof(T).GetProperties();
            // Keys are column indexes, so Add cannot collide; if two header cells name the same
            // property, both columns map to it and the later column's value wins.
            Dictionary<int, PropertyInfo> map = new Dictionary<int, PropertyInfo>();
            //第一行是否标题
            bool fitst = true;
            string text = "";
            if (File.Exists(path))
            {
                using (var streamReader = new StreamReader(path))
                {
                    while (!streamReader.EndOfStream)
                    {
                        if (!string.IsNullOrEmpty(text = streamReader.ReadLine()))
                        {
                            // Splitting on every comma means no field can itself contain a comma,
                            // and quotes stay part of the value.
                            var items = text.Split(',');
                            //找出每列对应的属性
                            if (fitst)
                            {
                                for (int i = 0; i < items.Length; i++)
                                {
                                    foreach (var p in propertys)
                                    {
                                        // A header cell must equal the property name apart from
                                        // letter case; a cell with extra spaces or no matching
                                        // property leaves its column unmapped and ignored.
                                        if (p.Name.ToUpper() == items[i].ToUpper())
                                        {
                                            map.Add(i, p);
                                            break;
                                        }
                                    }
                                }
                                
                                fitst = false;
                            }
                            else
                            {
                                // T needs a public parameterless constructor, and every data row
                                // yields a fresh instance even when no column maps.
                                T t =  (T)Activator.CreateInstance(typeof(T), null);
                                for(int i=0;i<items.Length;i++)
                                {
                                    PropertyInfo property;
                                    if (map.TryGetValue(i, out property))
                                    {
                                        // The raw string is assigned without conversion, so each
                                        // mapped property must accept a string; a row shorter than
                                        // the header leaves the remaining properties at their
                                        // defaults.
                                        property.SetValue(t, items[i], null);
                                    }
                                }
                                datas.Add(t);
                            }
                            
                        }
                    }
                    streamReader.Close();
                }
            }
            return datas;
        }

        /// <summary>
        /// 获取SVC
        /// </summary>
        /// <returns></returns>
        public static ArrayList GetOhlcContent(string path)
        {
            var datas = new List<decimal[]>();
            if(File.Exists(path))
            {
                using (var streamReader = new StreamReader(path))
                {
                    string text = "";
                    while (!streamReader.EndOfStream)
                    {
                        if (!string.IsNullOrEmpty(text = streamReader.ReadLine()))
                        {
                            var items = text.Split(',');
                            // A header row or any line without exactly five fields is logged and
                            // dropped. For example '1.5,2,0.5,1.2,100' becomes {1.5, 2, 0.5, 1.2,
                            // 100}.
                            if (items.Length == 5)
                            {
                                decimal out1, out2, out3, out4, out5;
                                // All five fields must parse under the invariant culture, with a
                                // dot as decimal separator; && stops at the first failure, and the
                                // whole line is then logged and skipped.
                                if(decimal.TryParse(items[0], NumberStyles.Number, CultureInfo.InvariantCulture, out out1)&&
                                    decimal.TryParse(items[1], NumberStyles.Number, CultureInfo.InvariantCulture, out out2) &&
                                    decimal.TryParse(items[2], NumberStyles.Number, CultureInfo.InvariantCulture, out out3) && 
                                    decimal.TryParse(items[3], NumberStyles.Number, CultureInfo.InvariantCulture, out out4) && 
                                    decimal.TryParse(items[4], NumberStyles.Number, CultureInfo.InvariantCulture, out out5))
                                {
                                    var item = new decimal[] { out1, out2, out3,out4,out5 };
                                    datas.Add(item);
                                }
                                else
                                {
                                    LogHelper.Warn("读取CSV数据有误:" + text);
                                }
                            }
                            else
                            {
                                LogHelper.Warn("读取CSV数据有误,列数不等于五" + text);
                            }
                        }

                    }
                    streamReader.Close();
                }
            }

            return new ArrayList(datas);
        }

        public static void WriteText(ArrayList list, string path, CacheConfig config)
        {
            // A null or empty list writes nothing and creates no directory, so any existing file
            // is left as it was.
            if(list!=null && list.Count>0)
            {
                if(!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }
                //找到路径
                using(StreamWriter writer = new StreamWriter(string.Format(@"{0}\{1}_{2}_{3}.csv",path, config.Key, config.Resolution, config.TermCn), false, Encoding.UTF8))
                {
                    foreach (var item in list)
                    {
                        // Each item must be a decimal[] with at least five elements; anything past
                        // the fifth is not written.
                        var d = item as decimal[];
                        // Values are written with the invariant culture, just as GetOhlcContent
                        // parses them, so files round-trip under any culture.
                        writer.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0},{1},{2},{3},{4}", d[0], d[1], d[2], d[3], d[4]));
                    }
                    writer.Close();
                }
            }
        }
    }
}
