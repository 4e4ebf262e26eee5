/*
 * Simple holders for the configuration dialog: name and item pairs for combo and list boxes, and a
 * tree node carrying a universe object and a folder flag.
 */
using System.Windows.Forms;

namespace Synolor.Universe
{
    public class ComboBoxObject
    {
        public string Name { get; set; }
        public UniverseItem Item { get; set; }
    }
    public class UniverseTreeNode : TreeNode
    {
        public UniverseObject universeObject { get;set;}
        public bool isFolder { get; set; }
    }
    public class ListBoxObject
    {
        public string Name { get; set; }
        public UniverseObject Item { get; set; }
    }
    public class PromptListBoxObject
    {
        public string Name { get; set; }
        public UniverseParameter Item { get; set; }
    }
}
