/*
 * Most-recent-first list of recent files, capped at 15 entries.
 */
using System;
using System.Xml.Serialization;

namespace Common.ViewModel.Items
{
    [XmlRoot("RecentFilesCollection")]
    public class RecentFilesCollection : BaseXmlFolderCollection<RecentFile>
    {
        /// <summary>
        /// Upper bound on the list length. AddRecentFile enforces it by dropping the last entry
        /// before inserting.
        /// </summary>
        private const int _MaxNbFiles = 15;

        public RecentFilesCollection()
        {

        }

        /// <summary>
        /// Temporary files are ignored. A file already in the list moves to index 0. Otherwise,
        /// with 15 entries, the one at index 14 is removed and the new file is inserted at 0, so
        /// the count stays 15.
        /// </summary>
        public void AddRecentFile(RecentFile NewRecentFile)
        {
            if (NewRecentFile.IsTmp)
                return;

            //look in the list
            if (Contains(NewRecentFile))
            {
                PutOnTop(NewRecentFile);
                return;
            }
            //test full
            if (Count == _MaxNbFiles)
            {
                RemoveAt(_MaxNbFiles - 1);
            }

            //add new on
            base.Insert(0, NewRecentFile);
        }

        /// <summary>
        /// put the fileinfo as the first element
        /// </summary>
        /// <param name="NewTopRecentFile"></param>
        public void PutOnTop(RecentFile NewTopRecentFile)
        {
            if (NewTopRecentFile.IsTmp)
                return;
                
            if (Contains(NewTopRecentFile))
            {
                Remove(NewTopRecentFile);
            }
            base.Insert(0, NewTopRecentFile);
            
        }

        /// <summary>
        /// Indexes at or beyond Count are ignored.
        /// </summary>
        public void PutOnTop(int Index)
        {
            if (Count > Index)
            {
                PutOnTop(this[Index]);
            }
        }

    }
}
