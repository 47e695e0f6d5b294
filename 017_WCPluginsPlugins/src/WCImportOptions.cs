/*
 * Holds import settings that UI bindings can observe and that are saved and loaded as XML. Each
 * property setter stores its backing field, then raises PropertyChanged with the property's name.
 * SerializeTo writes the whole object with XmlSerializer. DeSerializeFrom reads a fresh copy,
 * pushes each value back through this instance's setters, then hands the copy to a virtual hook
 * for subclasses. The unit choice is held as an index but stored in XML as a factor.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Xml.Serialization;

namespace WCPlugins.Plugins
{
    public class WCImportOptions : INotifyPropertyChanged
    {
        /// <summary>
        /// Nested point written as the X, Y and Z attributes of the Translation element;
        /// XmlSerializer creates it through the parameterless constructor.
        /// </summary>
        public class Coordinate
        {
            [XmlAttribute(AttributeName = "X")]
            public double mX;
            [XmlAttribute(AttributeName = "Y")]
            public double mY;
            [XmlAttribute(AttributeName = "Z")]
            public double mZ;
            public Coordinate()
            {
                mX = 0;
                mY = 0;
                mZ = 0;
            }
        }
        private Int32 _mDrawingUnits;
        private Double _mScaleFactor;
        private Double _mRealUnits;
        private Int32 _mUnitType;
        private Boolean _mConvertFromYUpAxis;
        private Boolean _mConvertFromLeftHandedness;
        private Boolean _mUseGlobalSettings;
        private Boolean _mConvertCameras;
        private Boolean _mConvertLights;
        private Boolean _mConvertHierarchy;

        /// <summary>
        /// Public fields are serialized directly; the constructor sets this to true, and
        /// DeSerializeFrom copies the stored value back.
        /// </summary>
        [XmlElement(ElementName = "Initialized")]
        public Boolean _mInitialized;
        [XmlElement(ElementName = "Translation")]
        public Coordinate _mTranslation;

        /// <summary>
        /// XmlSerializer also runs this constructor before filling in elements, so any element
        /// missing from the XML keeps the default set here.
        /// </summary>
        public WCImportOptions()
        {
            // This must come first because the mTranslationX, mTranslationY and mTranslationZ
            // properties read and write through this object.
            _mTranslation = new Coordinate();
            _mInitialized = true;
            // These assignments go through the setters and raise PropertyChanged, but no handler
            // can be attached yet; mConvertFromYUpAxis is not set and stays false.
            mConvertCameras = true;

            mConvertFromLeftHandedness = false;
            mConvertLights = true;
            mUseGlobalSettings = false;
            mRealUnits = 1.0;
            mUnitType = 1;
            mDrawingUnits = 1;
            mScaleFactor = 1.0;

            mConvertHierarchy = false;
        }

        [XmlElement(ElementName = "Scale")]
        public Double mScaleFactor
        {
            get
            {
                return _mScaleFactor;
            }
            set
            {
                _mScaleFactor = value; OnPropertyChanged("mScaleFactor");
            }
        }
        [XmlElement(ElementName = "Unit.Drawing")]
        public Int32 mDrawingUnits
        {
            get
            {
                return _mDrawingUnits;
            }
            set { _mDrawingUnits = value; OnPropertyChanged("mDrawingUnits"); }
        }
        [XmlElement(ElementName = "Unit.Real")]
        public Double mRealUnits
        {
            get
            {
                return _mRealUnits;
            }
            set { _mRealUnits = value; OnPropertyChanged("mRealUnits"); }
        }
        /// <summary>
        /// This is the persisted form of mUnitType: the getter maps indexes 0 to 4 to a factor, so
        /// mUnitType 3 gives 30.4, and any other index gives 0.0.
        /// </summary>
        [XmlElement(ElementName = "Unit.Type")]
        public Double mTrueUnitType
        {
            get
            {
                if (mUnitType == 0) return 100.0;
                if (mUnitType == 1) return 1.0;
                if (mUnitType == 2) return 0.1;
                if (mUnitType == 3) return 30.4;
                if (mUnitType == 4) return 2.54;
                return 0.0;
            }
            // This reverses the getter by exact comparison, so reading 2.54 sets index 4, while a
            // value that matches none of the five factors leaves mUnitType unchanged.
            set
            {
                if (value == 100.0)
                    mUnitType = 0;
                if (value == 1.0)
                    mUnitType = 1;
                if (value == 0.1)
                    mUnitType = 2;
                if (value == 30.4)
                    mUnitType = 3;
                if (value == 2.54)
                    mUnitType = 4;
            }
        }

        /// <summary>
        /// Kept out of the XML; it is saved and restored through mTrueUnitType instead.
        /// </summary>
        [XmlIgnore]
        public Int32 mUnitType
        {
            get
            {
        return _mUnitType;
            }            
            set { _mUnitType = value; OnPropertyChanged("mUnitType"); }
        }
        [XmlElement(ElementName = "Y.Up.Axis")]
        public Boolean mConvertFromYUpAxis
        {
            get
            {
                return _mConvertFromYUpAxis;
            }
            set { _mConvertFromYUpAxis = value; OnPropertyChanged("mConvertFromYUpAxis"); }
        }
        [XmlIgnore]
        public Boolean mNotConvertFromYUpAxis
        {
            get
            {
                return !_mConvertFromYUpAxis;
            }
        }

        [XmlElement(ElementName = "Left.Hand")]
        public Boolean mConvertFromLeftHandedness
        {
            get
            {
                return _mConvertFromLeftHandedness;
            }
            set { _mConvertFromLeftHandedness = value; OnPropertyChanged("mConvertFromLeftHandedness"); }
        }
        [XmlIgnore]
        public Boolean mNotConvertFromLeftHandedness
        {
            get
            {
                return !_mConvertFromLeftHandedness;
            }
        }

        [XmlElement(ElementName = "Use.Global.Settings")]
        public Boolean mUseGlobalSettings
        {
            get
            {
                return _mUseGlobalSettings;
            }
            // Also raises mNotUseGlobalSettings, so bindings to the inverse refresh with it.
            set { _mUseGlobalSettings = value; OnPropertyChanged("mUseGlobalSettings"); OnPropertyChanged("mNotUseGlobalSettings"); }
        }
        [XmlIgnore]
        public Boolean mNotUseGlobalSettings
        {
            get
            {
                return !_mUseGlobalSettings;
            }
        }

        [XmlElement(ElementName = "Convert.Cameras")]
        public Boolean mConvertCameras
        {
            get
            {
                return _mConvertCameras;
            }
            set { _mConvertCameras = value; OnPropertyChanged("mConvertCameras"); }
        }
        [XmlElement(ElementName = "Convert.Lights")]
        public Boolean mConvertLights
        {
            get
            {
                return _mConvertLights;
            }
            set { _mConvertLights = value; OnPropertyChanged("mConvertLights"); }
        }

        [XmlElement(ElementName = "Convert.Hierarchy")]
        public Boolean mConvertHierarchy
        {
            get
            {
                return _mConvertHierarchy;
            }
            set { _mConvertHierarchy = value; OnPropertyChanged("mConvertHierarchy"); }
        }
        /// <summary>
        /// The translation components live in the Coordinate held by _mTranslation, which is what
        /// gets serialized; these wrappers only add change notification.
        /// </summary>
        [XmlIgnore]
        public Double mTranslationX
        {
            get
            {
                return _mTranslation.mX;
            }
            set
            {
                _mTranslation.mX = value; OnPropertyChanged("mTranslationX");
            }
        }
        [XmlIgnore]
        public Double mTranslationY
        {
            get
            {
                return _mTranslation.mY;
            }
            set
            {
                _mTranslation.mY = value; OnPropertyChanged("mTranslationY");
            }
        }
        [XmlIgnore]
        public Double mTranslationZ
        {
            get
            {
                return _mTranslation.mZ;
            }
            set
            {
                _mTranslation.mZ = value; OnPropertyChanged("mTranslationZ");
            }
        }

        /// <summary>
        /// Uses the runtime type, so a subclass also writes its own extra public members.
        /// </summary>
        public void SerializeTo(Stream stream)
        {
            XmlSerializer serializer = new XmlSerializer(this.GetType());
            serializer.Serialize(stream, this);
        }
        public void DeSerializeFrom(Stream stream)
        {
            XmlSerializer serializer = new XmlSerializer(this.GetType());
            // Reads into a separate object rather than replacing this one, so listeners already
            // attached to this instance keep receiving events.
            WCImportOptions options = serializer.Deserialize(stream) as WCImportOptions;
            // Copy all the settings over.
            this._mInitialized                 = options._mInitialized;
            // Assigning through the setters raises PropertyChanged for each value, which refreshes
            // any bound view.
            this.mScaleFactor                  = options.mScaleFactor;
            this.mDrawingUnits                 = options.mDrawingUnits;
            this.mRealUnits                    = options.mRealUnits;
            // Goes through the factor, so the restored factor is mapped back to an index.
            this.mTrueUnitType                 = options.mTrueUnitType;
            this.mConvertFromYUpAxis           = options.mConvertFromYUpAxis;
            this.mConvertFromLeftHandedness    = options.mConvertFromLeftHandedness;
            this.mUseGlobalSettings            = options.mUseGlobalSettings;
            this.mConvertCameras               = options.mConvertCameras;
            this.mConvertLights                = options.mConvertLights;
            // Replaces the Coordinate reference itself; this field assignment goes through no
            // setter.
            this._mTranslation                 = options._mTranslation;
            this.mConvertHierarchy            = options.mConvertHierarchy;

            // Because the serializer used the runtime type, a subclass receives a source of its
            // own type and can copy its extra settings here.
            DeSerializeFrom(options);
        }

        /// <summary>
        /// Empty by default; overrides run after all the base settings have been copied.
        /// </summary>
        protected virtual void DeSerializeFrom(WCImportOptions source)
        {

        }
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Public so callers can raise a notification for any name; the null check skips the raise
        /// when no handler is attached.
        /// </summary>
        public void OnPropertyChanged(String Element)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(Element));
        }
    }
}
