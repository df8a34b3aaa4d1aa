/*
 * Describes a picture by its key, name and full path, all strings.
 */
namespace Velritor.Frame.Model.CommonControl
{
    public class PictureModel
    {
        public string Key { get; set; }
        public string Name { get; set; }
        public string FullPath { get; set; }
    }
}
