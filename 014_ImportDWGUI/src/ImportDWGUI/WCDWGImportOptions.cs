using System.Xml.Serialization;
using WCPlugins.Plugins;

namespace ImportDWGUI
{
    public class WCDWGImportOptions : WCImportOptions
    {
        /******************************************************************************/
        /******************************************************************************/
        #region Options
        /// <summary>
        /// The level of NURBS subdivision
        /// 0:=  4  control points* max_Blend_Degree
        /// 1:=  8  control points* max_Blend_Degree
        /// 2:= 16  control points* max_Blend_Degree
        /// 3:= 32  control points* max_Blend_Degree
        /// 4:= 64  control points* max_Blend_Degree
        /// </summary>
        private int _mSubDegree;
        /// <summary>
        /// The XML element names are the contract with the helper program and with saved option
        /// strings; renaming them drops stored values back to defaults.
        /// </summary>
        [XmlElement(ElementName = "Sub.Degree")]
        public int mSubDegree
        {
            get
            {
                return _mSubDegree;
            }
            set
            {
                _mSubDegree = value;
                // Each setter raises change notification so the bound dialog controls update when
                // values are loaded from saved options.
                OnPropertyChanged("mSubDegree");
            }
        }

        private bool _mAre2dImport;
        [XmlElement(ElementName = "Import.2D")]
        public bool mAre2dImport
        {
            get
            {
                return _mAre2dImport;
            }
            set
            {
                _mAre2dImport = value;
                OnPropertyChanged("mAre2dImport");
            }
        }


        /// <summary>
        /// The way to deal with the Block
        /// Insert : Import as block
        /// Merge : Merge all block in only one shape
        /// Explode : Entities in block are imported independantly
        /// </summary>
        private int _mBlocTreatement;
        /// <summary>
        /// Stored as an integer; the default 2 set in the constructor selects one of the block
        /// modes described above.
        /// </summary>
        [XmlElement(ElementName = "Block.Treatment")]
        public int mBlocTreatement
        {
            get
            {
                return _mBlocTreatement;
            }
            set
            {
                _mBlocTreatement = value;
                OnPropertyChanged("mBlocTreatement");
            }
        }

        private int _mMaterialTreatement;
        [XmlElement(ElementName = "Material.Treatment")]
        public int mMaterialTreatement
        {
            get
            {
                return _mMaterialTreatement;
            }
            set
            {
                _mMaterialTreatement = value;
                OnPropertyChanged("mMaterialTreatement");
            }
        }

        /// <summary>
        /// The tolerance angle (degree) for splitting Faces by Normal Orientation
        /// The lower is this value, the more surface will be create
        /// </summary>
        private double _mNormalTolerance;
        /// <summary>
        /// Measured in degrees; the constructor default is 15.0.
        /// </summary>
        [XmlElement(ElementName = "Normal.Tolerance")]
        public double mNormalTolerance
        {
            get
            {
                return _mNormalTolerance;
            }
            set
            {
                _mNormalTolerance = value;
                OnPropertyChanged("mNormalTolerance");
            }
        }

        /// <summary>
        /// Number is the number of extra control points to add between each original knot
        /// </summary>
        private int _mBetweenKnots;
        [XmlElement(ElementName = "Between.Knots")]
        public int mBetweenKnots
        {
            get
            {
                return _mBetweenKnots;
            }
            set
            {
                _mBetweenKnots = value;
                OnPropertyChanged("mBetweenKnots");
            }
        }
        #endregion

        /// <summary>
        /// These defaults apply when no saved options are supplied. mSubDegree starts at 16
        /// although the documented levels only run from 0 to 4, so the value passes through without
        /// a range check.
        /// </summary>
        public WCDWGImportOptions()
        {
            mSubDegree = 16;
            mAre2dImport = false;
            mBlocTreatement = 2;
            mMaterialTreatement = 0;
            mNormalTolerance = 15.0;
            mBetweenKnots = 2;
        }

        /// <summary>
        /// Copies every option field from the deserialised instance. A source that is not a
        /// WCDWGImportOptions makes src null and throws on the first read. Any new option must be
        /// added here, or it will not survive a save and reload.
        /// </summary>
        protected override void DeSerializeFrom(WCImportOptions source)
        {
            WCDWGImportOptions src = source as WCDWGImportOptions;
            mSubDegree = src.mSubDegree;
            mAre2dImport = src.mAre2dImport;
            mBlocTreatement = src.mBlocTreatement;
            mMaterialTreatement = src.mMaterialTreatement;
            mNormalTolerance = src.mNormalTolerance;
            mBetweenKnots = src.mBetweenKnots;
        }


    }//End Class

}//End Namespace
