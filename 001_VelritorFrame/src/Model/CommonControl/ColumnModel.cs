/*
 * Holds a column's name, index and visibility, all as plain strings.
 */
using System;

namespace Velritor.Frame.Model.CommonControl
{
    public class ColumnModel
    {
        public string Name { get; set; }
        public string Index { get; set; }
        public string Visibility { get; set; }
    }
}
