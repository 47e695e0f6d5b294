/*
 * XML-serializable postcard folder whose checked state starts as true and is left out of the XML.
 */
using System.Xml.Serialization;
using WindowsStyle.Tools;
using System.IO;
using WindowsStyle;

namespace Common.ViewModel.Items
{   
    [XmlRoot("PostCardFolder")]
    public class PostCardFolder : BaseXmlFolder
    {

        private bool _IsChecked;

        [XmlIgnore]
        public bool IsChecked
        {
            get { return _IsChecked; }
            set { _IsChecked = value; OnPropertyChanged("IsChecked"); }
        }

        /// <summary>
        /// XmlSerializer needs this parameterless constructor. It starts with an empty name and
        /// path.
        /// </summary>
        public PostCardFolder()
            : base(string.Empty, string.Empty)
        {
            IsChecked = true;
        }

        public PostCardFolder(string Name, string Path)
            : base(Name, Path)
        {
           IsChecked = true;
        }

        /// <summary>
        /// The copy carries Name, Path and the current IsChecked value.
        /// </summary>
        public override object Clone()
        {
           return new PostCardFolder(Name, Path) { IsChecked = this.IsChecked };

        }

    }
}
