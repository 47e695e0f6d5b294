/*
 * XML-serializable list of postcard folders whose Clone copies each folder through its own Clone
 * into a new collection.
 */
using System.Xml.Serialization;

namespace Common.ViewModel.Items
{
    [XmlRoot("PostCardFoldersCollection")]
    public class PostCardFoldersCollection : BaseXmlFolderCollection<PostCardFolder>
    {
        public override object Clone()
        {
            PostCardFoldersCollection Clone = new PostCardFoldersCollection();
            for (int i = 0; i < Count; ++i)
            {
                //use clone method on child
                Clone.Add((PostCardFolder)this[i].Clone());
            }

            return Clone;
        }
    }
}
