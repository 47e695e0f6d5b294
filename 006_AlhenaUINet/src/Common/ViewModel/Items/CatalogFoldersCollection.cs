/*
 * Holds catalog folders in an XML-serializable collection and adds Guid lookup, Guid-based removal
 * and deep cloning. The Guid indexer walks the top-level folders in order. For each one it first
 * compares that folder's own CurrentGuid, then asks that folder's Children for the same Guid
 * before moving to the next folder. Remove matches on CurrentGuid rather than on the reference, so
 * a separate instance that carries the same Guid removes the stored folder.
 */
using System;
using System.Xml.Serialization;

namespace Common.ViewModel.Items
{
    [XmlRoot("CatalogFoldersCollection")]
    public class CatalogFoldersCollection : BaseXmlFolderCollection<CatalogFolder>, ICloneable
    {
        /// <summary>
        /// Returns the first match in this search order, or null when no folder at this level or
        /// below it has the Guid.
        /// </summary>
        public CatalogFolder this[Guid ElemGuid]
        {
            get
            {
                for (int i = 0; i < Count; ++i)
                {
                    if (this[i].CurrentGuid.Equals(ElemGuid))
                    {
                        return this[i];
                    }
                    //maybe is this his child ?  whell look at this child collection
                    CatalogFolder elem = this[i].Children[ElemGuid];
                    // A non-null result from the child lookup ends the search at once, before
                    // later top-level siblings are checked.
                    if (elem != null)
                    {
                        return elem;
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// Only the first entry whose CurrentGuid equals the argument's is removed. It returns
        /// false, and leaves the list unchanged, when no entry matches.
        /// </summary>
        public bool Remove(CatalogFolder CatalogFolderToDelete)
        {
            int Index = -1;
            for (int i = 0; i < Count; ++i)
            {
                if (CatalogFolderToDelete.CurrentGuid == this[i].CurrentGuid)
                {
                    Index = i;
                    break;
                }
            }

            if (Index == -1)
                return false;

            RemoveAt(Index);
            
            return true;
        }


        /// <summary>
        /// Builds a new collection from each folder's own Clone, so adding or removing folders in
        /// the copy leaves this collection unchanged.
        /// </summary>
        public override object Clone()
        {
            CatalogFoldersCollection Clone = new CatalogFoldersCollection();
            for (int i = 0; i < Count; ++i)
            {
                //use clone method on child
                Clone.Add((CatalogFolder)this[i].Clone());
            }

            return Clone;
        }

    }
}
