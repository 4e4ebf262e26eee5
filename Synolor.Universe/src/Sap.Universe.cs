/*
 * Defines two plain data records: items with identity and folder fields, and objects with naming,
 * type, path and optional filter settings. Every property starts at null or false until it is set.
 * Both classes render themselves as labelled, semicolon-separated text, and objects can be
 * duplicated with Clone.
 */
using System.Windows;

namespace Synolor.Universe
{
    public class UniverseItem
    {
        public string id { get; set; } = null;
        public string cuid { get; set; } = null;
        public string name { get; set; } = null;
        public string type { get; set; } = null;
        public string folderId { get; set; } = null;
        public string folderTitle { get; set; } = null;
        /// <summary>
        /// A null field shows as nothing after its label, because string concatenation treats null
        /// as empty.
        /// </summary>
        public string toString()
        {
            return "id: " + id + "; cuid: " + cuid + "; name: " + name + "; type: " + type + "; folderId: " + folderId + "; folderTitle: " + folderTitle;
        }
    }
    public class UniverseObject
    {
        public string id { get; set; } = null;
        public string name { get; set; } = null;
        public string description { get; set; } = null;
        public string dataType { get; set; } = null;
        public string type { get; set; } = null;
        public string path { get; set; } = null;
        public string folderName { get; set; } = null;
        public string fullName { get; set; } = null;
        public object treeNode { get; set; } = null;



        public bool isFilter { get; set; } = false;
        public string filterType { get; set; } = null;
        public string filterOperator { get; set; } = null;
        public string filterValue { get; set; } = null;



        /// <summary>
        /// Leaves out fullName, treeNode and the filter fields, so objects that differ only there
        /// print alike.
        /// </summary>
        public string toString()
        {
            return "id: " + id + "; name: " + name + "; description: " + description + "; dataType: " + dataType + "; type: " + type + "; path: " + path + "; folderName: " + folderName;
        }
        /// <summary>
        /// Copies every property, but treeNode keeps the same object reference, so changes made
        /// through that node show in both objects.
        /// </summary>
        public UniverseObject Clone()
        {
            UniverseObject item = new UniverseObject()
            {
                id = this.id,
                name = this.name,
                description = this.description,
                dataType = this.dataType,
                type = this.type,
                path = this.path,
                folderName = this.folderName,
                fullName = this.fullName,
                treeNode = this.treeNode,
                isFilter = this.isFilter,
                filterType = this.filterType,
                filterOperator = this.filterOperator,
                filterValue = this.filterValue
            };
            return item;
        }
    }
}
