/*
 * Holds a named folder location in two forms. Path may begin with a media or postcard placeholder
 * token, and FullPath has that token replaced by the real directory. The real directories come
 * from the application manager when a folder is built. Setting either form while the other is
 * still empty derives the other, so the first assignment links the two and later assignments leave
 * the other form alone. The collection type finds, tests and removes folders by FullPath, and
 * clones by cloning each item into a new instance of its own runtime type.
 */
using System;
using System.Linq;
using System.Xml.Serialization;
using System.Collections.ObjectModel;
using System.IO;

using WindowsStyle.Tools;

namespace Common.ViewModel.Items
{
    public class BaseXmlFolder : WindowsStyle.Notifier, ICloneable
    {
        /// <summary>
        /// Placeholder tokens kept in Path in place of the real media and postcard directories.
        /// </summary>
        private const string _ArtlantisRelativeFolderMedia = "$ArtlantisMedia$";
        private const string _ArtlantisRelativeFolderPostCard = "$ArtlantisPostcards$";
        private const string _ArtlantisAbsoluteFolder = "Melravan\\Artlantis";

        /// <summary>
        /// Real directories the tokens stand for, read once in the constructor; they may be empty,
        /// which the two-argument constructor checks before using them.
        /// </summary>
        private string _ArtlantisFullPathMedia;
        private string _ArtlantisFullPathPostcards;

        private string _Path;
        private string _Name;
        private string _FullPath;

        #region Properties

        public string Name
        {
            get
            {
                return _Name;
            }
            set
            {
                _Name = value;
                OnPropertyChanged("Name");
            }
        }

        public string Path
        {
            get
            {
                return _Path;
            }
            set
            {
                _Path = value;
                // FullPath is derived only while it is empty, and its setter then finds Path
                // already set and does not write back, so the pair does not recurse. Example: with
                // a media directory of C:\Media, a Path of "$ArtlantisMedia$\Trees" gives a
                // FullPath of "C:\Media\Trees".
                if (string.IsNullOrEmpty(FullPath) && !string.IsNullOrEmpty(_Path))
                {
                    if (_Path.Contains(_ArtlantisRelativeFolderMedia))
                    {
                        FullPath = _Path.Replace(_ArtlantisRelativeFolderMedia, _ArtlantisFullPathMedia);
                    }
                    else if (_Path.Contains(_ArtlantisRelativeFolderPostCard))
                    {
                        FullPath = _Path.Replace(_ArtlantisRelativeFolderPostCard, _ArtlantisFullPathPostcards);
                    }
                    else
                    {
                        FullPath = _Path;
                    }                    
                }
                OnPropertyChanged("Path");
            }
        }

        /// <summary>
        /// Not serialized; it is rebuilt from Path whenever Path is assigned while FullPath is
        /// still empty.
        /// </summary>
        [XmlIgnore]
        public string FullPath
        {
            get
            {
                return _FullPath;
            }
            set
            {
                _FullPath = value;
                // Reverse of the Path setter: real media and postcard directories are turned back
                // into tokens, and only while Path is empty.
                if (string.IsNullOrEmpty(Path) && !string.IsNullOrEmpty(_FullPath))
                {
                    Path = _FullPath.Replace(_ArtlantisFullPathMedia, _ArtlantisRelativeFolderMedia).Replace(_ArtlantisFullPathPostcards, _ArtlantisRelativeFolderPostCard);
                }
                // The hook runs on every assignment, derived or direct, before the change
                // notification.
                FullPathInitialised();
                OnPropertyChanged("FullPath");
            }
        }

        #endregion


        public BaseXmlFolder()
        {
            _ArtlantisFullPathMedia = Common.Wrapper.AppMgr.Instance.GetMediaPath();
            _ArtlantisFullPathPostcards = Common.Wrapper.AppMgr.Instance.GetPostcardPath();
        }

        public BaseXmlFolder(string Name, string Path) : this()
        {
            this.Name = Name;
            // Both replacements turn real directories into tokens, and the first Path assignment
            // also derives FullPath. If both directories are empty, neither Path nor FullPath is
            // set.
            if (!string.IsNullOrEmpty(_ArtlantisFullPathMedia))
            {
                this.Path = Path.Replace(_ArtlantisFullPathMedia, _ArtlantisRelativeFolderMedia);
            }
            if(!string.IsNullOrEmpty(_ArtlantisFullPathPostcards))
            {
                // Starts from the already tokenized Path when the media step ran, otherwise from
                // the argument.
                this.Path = (this.Path ?? Path).Replace(_ArtlantisFullPathPostcards, _ArtlantisRelativeFolderPostCard);
            }
        }

        protected virtual void FullPathInitialised()
        {
        }

        public virtual object Clone()
        {
            // Shallow copy: every field, including the cached directories, is copied as it is.
            return MemberwiseClone();
        }
    }

    public class BaseXmlFolderCollection<T> : ObservableCollection<T>, ICloneable where T : BaseXmlFolder
    {
        /// <summary>
        /// Linear scan that compares against FullPath with ordinal, case-sensitive string equality
        /// and returns the first match, or -1 when nothing matches.
        /// </summary>
        public int IndexOf(string Path)
        {
            for (int i = 0; i < Count; i++)
            {
                if(Path ==  this[i].FullPath)
                {
                    return i;
                }
            }

            return -1;
        }

        public int IndexOf(T XmlFolderToFind)
        {
            // Passes the item's FullPath, which is what the string overload matches against.
            return IndexOf(XmlFolderToFind.FullPath);
        }

        public bool Contains(string Path)
        {
            if(IndexOf(Path) < 0)
            {
                return false;
            }
            return true;
        }

        public bool Contains(T XmlFolderToFind)
        {
            return Contains(XmlFolderToFind.FullPath);
        }

        /// <summary>
        /// Removes only the first item whose FullPath matches, and returns false when none does.
        /// </summary>
        public bool Remove(string PathToRemove)
        {
            int index = IndexOf(PathToRemove);

            if(index < 0)
            {
                return false;
            }

            RemoveAt(index);
            return true;
        }

        public bool Remove(T XmlFolderToDelete)
        {
            return Remove(XmlFolderToDelete.FullPath);
        }

        #region ICloneable Members

        public virtual object Clone()
        {
            // The runtime type needs a public parameterless constructor. Each item is copied
            // through its own Clone, so the new collection holds copies rather than the same item
            // objects.
            BaseXmlFolderCollection<T> CollectionCopy = (BaseXmlFolderCollection<T>)Activator.CreateInstance(GetType());
            foreach (T Item in this)
            {
                CollectionCopy.Add((T)Item.Clone());
            }
            return CollectionCopy;
        }

        #endregion
    }
}
