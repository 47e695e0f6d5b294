/*
 * A WPF view model for a preferences window, plus the language entries it lists. The Loaded
 * command sets _UpdateInProgress, reads the current font size, fetches the engine's preferences
 * container, scans flag images for languages, and reads the current language, then clears the
 * flag. After that, most setters write straight into _PContainer.Data, and getters fall back to
 * fixed defaults while the container is null. OkCmd applies the font size and language, asks the
 * engine to apply the container, refreshes catalogs and closes the window. Font and hue changes
 * each rebuild the theme resource dictionary and swap it into the application resources.
 */
using AlhenaUINet.Wrapper;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using WindowsStyle;
using WindowsStyle.Commands;
using WindowsStyle.EventCommunication;
using WindowsStyle.Tools;
using WindowsStyle.WindowControl;

namespace AlhenaUINet.ViewModel.Windows {
    public class VMWindowPreferences : VMBase {
        #region Members

        /// <summary>
        /// Filled only by SearchLanguages, in the key order of its sorted list.
        /// </summary>
        private ObservableCollection<LanguageItem> _LanguageCollection;
        /// <summary>
        /// Null until Loaded runs, so every getter below checks it and returns a default value or
        /// null.
        /// </summary>
        private Renderer.WCPreferencesContainer _PContainer;
        /// <summary>
        /// Hue in degrees, passed to SetNewColor as soon as it is set.
        /// </summary>
        private double _ValueColor;
        private string _LangType;
        /// <summary>
        /// Taken from the GeneralFontSize resource at load, and compared against that resource
        /// again by OkCmd.
        /// </summary>
        private double _FontSize;

        #endregion

        #region Properties
        /// <summary>
        /// Unlike most setters, this one has no _UpdateInProgress guard. The value only reaches the
        /// application resources when OkCmd calls ChangeFontSize.
        /// </summary>
        public double FontSize {
            get  { return _FontSize; }
            set { _FontSize = value; OnPropertyChanged("FontSize"); }
        }

        public ObservableCollection<LanguageItem> LanguageCollection {
            get { return _LanguageCollection; }
            set {
                _LanguageCollection = value;
                OnPropertyChanged("LanguageCollection");
            }
        }

        /// <summary>
        /// Ignored while loading and when unchanged, so it raises no redundant notification. The
        /// value stays local until OkCmd pushes it to PreferencesManager.
        /// </summary>
        public string LangType {
            get { return _LangType; }
            set {
                if (!_UpdateInProgress && value != _LangType) {
                    _LangType = value;
                    OnPropertyChanged("LangType");
                }
            }
        }

        public string MediaFolderPath {
            get { if (_PContainer != null) { return _PContainer.Data.mMediaFolderPath; } return ""; }
            // While loading, the write to the container is skipped, but the notification is still
            // raised; the other write-through setters follow the same pattern.
            set { if (!_UpdateInProgress) { _PContainer.Data.mMediaFolderPath = value; } OnPropertyChanged("MediaFolderPath"); }

        }

        public int EditFieldUnits {
            // The stored enum is one greater than the selector index: enum value 2 shows as index
            // 1, and selecting index 0 writes enum 1. A value of -1, meaning no selection, is
            // never written. Before load the getter reports index 1.
            get { if (_PContainer != null) { return (int)_PContainer.Data.mEditFieldUnits - 1; } else { return 1; } }
            set { if (!_UpdateInProgress && value != -1) { _PContainer.Data.mEditFieldUnits = (Renderer.WEUnit)(value + 1); } OnPropertyChanged("EditFieldUnits"); }
        }

        /// <summary>
        /// Popup lists are handed out straight from the container data, not copied into the view
        /// model.
        /// </summary>
        public ArrayList UnitsPopup {
            get { if (_PContainer != null) { return _PContainer.Data.mUnitsPopup; } else { return null; } }
        }

        public string LocationTownName {
            get { if (_PContainer != null) { return _PContainer.Data.mLocationTownName; } return ""; }
            set { if (!_UpdateInProgress) { _PContainer.Data.mLocationTownName = value; } OnPropertyChanged("LocationTownName"); }
        }

        public ArrayList LocationPopup {
            get { if (_PContainer != null) { return _PContainer.Data.mLocationPopup; } else { return null; } }
        }

        // Renderering
         public Renderer.PreferencesData.WERenderPathConvention DefaultPath {
            get { if (_PContainer != null) { return _PContainer.Data.mDefaultPath; } else { return Renderer.PreferencesData.WERenderPathConvention.eUseDocumentPath; } }
            set { if (!_UpdateInProgress) { _PContainer.Data.mDefaultPath = value; }; OnPropertyChanged("DefaultPath"); }
        }

        public string RenderToPath {
            get { if (_PContainer != null) { return _PContainer.Data.mRenderToPath; } return ""; }
            set { if (!_UpdateInProgress) { _PContainer.Data.mRenderToPath = value; } OnPropertyChanged("RenderToPath"); }
        }

        public Renderer.PreferencesData.WERenderNamingConvention RenderName {
            get { if (_PContainer != null) { return _PContainer.Data.mRenderName; } else { return Renderer.PreferencesData.WERenderNamingConvention.eDocPlusViewNames; } }
            set { if (!_UpdateInProgress) { _PContainer.Data.mRenderName = value; } OnPropertyChanged("RenderName"); }
        }

        public string FileType {
            get { if (_PContainer != null) { return _PContainer.Data.mFileType; } return ""; }
            set { if (!_UpdateInProgress) { _PContainer.Data.mFileType = value; } OnPropertyChanged("FileType"); }
        }

        public ArrayList FileTypePopup {
            get { if (_PContainer != null) { return _PContainer.Data.mFileTypePopup; } else { return null; } }
        }

        public int OpenGLDisplayMode {
            get { if (_PContainer != null) { return _PContainer.Data.mOpenGLDisplayMode; } return 0; }
            set { if (!_UpdateInProgress) { _PContainer.Data.mOpenGLDisplayMode = value; } OnPropertyChanged("OpenGLDisplayMode"); }
        }

        public ArrayList OpenGLDisplayModes {
            get { if (_PContainer != null) { return _PContainer.Data.mOpenGLDisplayModes; } else { return null; } }
        }

        // Options
        public Boolean FocalInDegrees {
            get { if (_PContainer != null) { return _PContainer.Data.mFocalInDegrees; } return false; }
            set { if (!_UpdateInProgress) { _PContainer.Data.mFocalInDegrees = value; } OnPropertyChanged("FocalInDegrees"); }
        }

        public Boolean UseManualCamera {
            get { if (_PContainer != null) { return _PContainer.Data.mUseManualCamera; } return false; }
            set { if (!_UpdateInProgress) { _PContainer.Data.mUseManualCamera = value; } OnPropertyChanged("UseManualCamera"); }
        }

        public Boolean AutoSaveActive {
            get { if (_PContainer != null) { return _PContainer.Data.mAutoSaveActive; } return false; }
            // AutoSavePathActive is derived from this value, so it is notified as well.
            set { if (!_UpdateInProgress) { _PContainer.Data.mAutoSaveActive = value; } OnPropertyChanged("AutoSaveActive"); OnPropertyChanged("AutoSavePathActive"); }
        }

        public int AutoSaveFrequency {
            get { if (_PContainer != null) { return _PContainer.Data.mAutoSaveFrequency; } return 0; }
            set { if (!_UpdateInProgress) { _PContainer.Data.mAutoSaveFrequency = value; } OnPropertyChanged("AutoSaveFrequency"); }
        }

        public ArrayList AutoSaveFrequencies {
            get { if (_PContainer != null) { return _PContainer.Data.mAutoSaveFrequencies; } else { return null; } }
        }

        public int AutoSaveNbrFile {
            get { if (_PContainer != null) { return _PContainer.Data.mAutoSaveNbrFile; } return 0; }
            set { if (!_UpdateInProgress) { _PContainer.Data.mAutoSaveNbrFile = value; } OnPropertyChanged("AutoSaveNbrFile"); }
        }

        public ArrayList AutoSaveNbrFiles {
            get { if (_PContainer != null) { return _PContainer.Data.mAutoSaveNbrFiles; } else { return null; } }
        }

        public Boolean AutoSaveUseDocumentFolder {
            get { if (_PContainer != null) { return _PContainer.Data.mAutoSaveUseDocumentFolder; } return false; }
            set { if (!_UpdateInProgress) { _PContainer.Data.mAutoSaveUseDocumentFolder = value; } OnPropertyChanged("AutoSaveUseDocumentFolder"); OnPropertyChanged("AutoSavePathActive"); }
        }

        /// <summary>
        /// True only when auto-save is on and the document folder is not used. For example,
        /// active=true and useDocumentFolder=false gives true; if either flips, the result is
        /// false.
        /// </summary>
        public Boolean AutoSavePathActive {
            get { return AutoSaveActive && !AutoSaveUseDocumentFolder; }
        }

        public String AutoSavePath {
            get { if (_PContainer != null) { return _PContainer.Data.mAutoSavePath; } return ""; }
            set { if (!_UpdateInProgress) { _PContainer.Data.mAutoSavePath = value; } OnPropertyChanged("AutoSavePath"); }
        }

        public Boolean CollectorActive {
            get { if (_PContainer != null) { return _PContainer.Data.mCollectorActive; } return false; }
            // These two setters raise no change notification, unlike the others.
            set { if (!_UpdateInProgress) { _PContainer.Data.mCollectorActive = value; } }
        }

        public Boolean EnableHardwareAcceleration {
            get { if (_PContainer != null) { return _PContainer.Data.mEnableHardwareAcceleration; } return false; }
            set { if (!_UpdateInProgress) { _PContainer.Data.mEnableHardwareAcceleration = value; } }
        }
        #endregion

        #region Binding commands
        public ICommand HelpCmd {
            // Each command property builds a new RelayCommand every time it is read.
            get { return new RelayCommand(x => AppManager.Instance.LaunchHelp(Renderer.WHelpType.WHelpIndex_PreferencesWindow)); }
        }

        public ICommand Browse {
            get {
                return new RelayCommand(x =>
                {
                    string folderpath = WindowDialogTools.GetOpenFolderDialog();
                    // An empty result, such as a cancelled dialog, leaves the path unchanged.
                    // Otherwise the assignment goes through the setter and so writes into the
                    // container.
                    if (!string.IsNullOrEmpty(folderpath)) { RenderToPath = folderpath; }
                });
            }
        }

        public ICommand BrowseMedia {
            get { return new RelayCommand(x =>
                {
                    string folderpath = WindowDialogTools.GetOpenFolderDialog();
                    if (!string.IsNullOrEmpty(folderpath)) { MediaFolderPath = folderpath; }
                });
            }
        }

        public ICommand BrowseAutoSave {
            get
            {
                return new RelayCommand(x =>
                {
                    string folderpath = WindowDialogTools.GetOpenFolderDialog();
                    if (!string.IsNullOrEmpty(folderpath)) { AutoSavePath = folderpath; }
                });
            }
        }

        public ICommand OkCmd {
            get {
                return new RelayCommand(x => {
                    // FontSize is boxed and compared with the resource object, so Equals is true
                    // only when the resource is a double with the same value.
                    if(!FontSize.Equals(Application.Current.FindResource("GeneralFontSize")))
                    {
                        ChangeFontSize();
                    }
                    // Compares the stored language with the one selected in this window. A change
                    // is saved and then followed by a restart notice.
                    if(AppManager.Instance.PreferencesManager.GetLang() != _LangType)
                    {
                        AppManager.Instance.PreferencesManager.SetLang(_LangType);
                        AppManager.Instance.Alert(Renderer.Engine.WEAlertType.eTypeOk, Renderer.Engine.Instance.GetPlatformString("str_Label_Preferences_Restart"), "", null);
                    }
                    // Runs after the font and language steps, applying what the setters already
                    // wrote into the container data. It is followed by the catalog folder reset
                    // and the RefreshCatalog message.
                    Renderer.Engine.Instance.ApplyPreferences();
                    Common.Wrapper.ConfigFileTools.ResetCatalogFolders();
                    Messager<EActionType>.Publish(new MessagerArg<EActionType>(EActionType.RefreshCatalog));
                    AppManager.Instance.CloseWindow(AppManager.WEWindowType.Preferences);
                }
                );
            }
        }

        public ICommand DefaultPrefCmd {
            // Shows the restart notice before resetting, and does not close the window.
            get { return new RelayCommand(x => {AppManager.Instance.Alert(Renderer.Engine.WEAlertType.eTypeOk, Renderer.Engine.Instance.GetPlatformString("str_Label_Preferences_Restart"), "", null); AppManager.Instance.ResetPreferences(); } ); }
        }
        
        public ICommand CancelCmd {
            // Only closes the window. It does not call ApplyPreferences or undo values the setters
            // have already written into the container data.
            get { return new RelayCommand(x => AppManager.Instance.CloseWindow(AppManager.WEWindowType.Preferences)); }
        }

        public ICommand Loaded
        {
            get
            {
                return new RelayCommand(x =>
                                            {
                                                // Keeps setters from writing back while the fields
                                                // below are filled.
                                                _UpdateInProgress = true;
                                                
                                                // Cast as a double. WPF's FindResource throws if the
                                                // key is not found.
                                                _FontSize = (double)System.Windows.Application.Current.FindResource("GeneralFontSize");
                                                _PContainer = Renderer.Engine.Instance.GetPreferences();
                                                // Assigns the backing field directly, so the
                                                // LanguageCollection setter's notification is not
                                                // raised here.
                                                SearchLanguages();
                                                _LangType = AppManager.Instance.PreferencesManager.GetLang();
                                                // The fields were set directly, bypassing their
                                                // setters, so this parameterless call is the only
                                                // notification raised by the load.
                                                this.OnPropertyChanged();
                                                
                                                // From here on, setter calls from bindings write
                                                // through to the container.
                                                _UpdateInProgress = false;
                                            });
            }
        }

        public ICommand OpenShortcuts {
            get { return new RelayCommand(x => AppManager.Instance.OpenWindow(AppManager.WEWindowType.Shortcut)); }
        }

        public ICommand OpenMelravanIDDialog {
            get { return new RelayCommand(x => Renderer.Engine.Instance.ShowMelravanIDDialog()); }
        }

        public double ValueColor {
            
            get { return _ValueColor; }
            // No loading guard and no wait for OkCmd: every set recolors the application
            // immediately.
            set { _ValueColor = value;
                SetNewColor(_ValueColor);
                OnPropertyChanged("ValueColor");
            }
        }
        #endregion

        private void ChangeFontSize()
        {
            // All six sizes shift by the same offset from a base of 10. For FontSize 12 the offset
            // is 2, giving 10, 12, 13, 14, 18 and 20.
            double differenceBetweenOldFontSizeAndNewFontSize = FontSize - 10;

            ResourceDictionary source = new ResourceDictionary();
            // The theme file is loaded first, and the size keys are then added to that dictionary.
            source.Source = new Uri("Themes/StyleArtlantis.xaml", UriKind.Relative);
            
            source.Add("GeneralFontSizeSmall"   , (8.0 + differenceBetweenOldFontSizeAndNewFontSize));
            source.Add("GeneralFontSize"        , (10.0 + differenceBetweenOldFontSizeAndNewFontSize));
            source.Add("GeneralAltFontSize"     , (11.0 + differenceBetweenOldFontSizeAndNewFontSize));
            source.Add("GeneralFontSizeMed"     , (12.0 + differenceBetweenOldFontSizeAndNewFontSize));
            source.Add("GeneralFontSizeHigh"    , (16.0 + differenceBetweenOldFontSizeAndNewFontSize));
            source.Add("GeneralFontSizeUltra"   , (18.0 + differenceBetweenOldFontSizeAndNewFontSize));


            // Clear drops every merged dictionary, so this replaces the one SetNewColor installed.
            // A font change after a hue change reloads the theme without the new colors, and the
            // reverse also holds.
            Application.Current.Resources.MergedDictionaries.Clear();
            Application.Current.Resources.MergedDictionaries.Add(source);
        }
        
        private void SetNewColor(double NewValueColor)
        {
            // Saturation and value are fixed at 1, so only the hue varies. Hue 0 gives pure red
            // (255,0,0).
            Color BodyBackground = ColorFromHSV(NewValueColor, 1, 1);

            ResourceDictionary source = new ResourceDictionary();
            source.Source = new Uri("Themes/StyleArtlantis.xaml", UriKind.Relative);
            
            // Removed before Add so the new values do not collide with the same keys from the
            // theme file.
            source.Remove("C100_217_198_105");
            source.Remove("C100_213_159_044");


            source.Add("C100_217_198_105", BodyBackground);

            //Creando un palor por defecto menos luminoso para el TabHeader
            int Darkness = 40;
            int R = BodyBackground.R - Darkness;
            if(R < 0) { R = 0; }
            int G = BodyBackground.G - Darkness;
            if(G < 0) { G = 0; }
            int B = BodyBackground.B - Darkness;
            if(B < 0) { B = 0; }

            source.Add("C100_213_159_044", Color.FromRgb((byte)R, (byte)G, (byte)B));

            
            App.Current.Resources.MergedDictionaries.Clear();
            App.Current.Resources.MergedDictionaries.Add(source);
        }

        ///Function to convert HSV to RGB by using ARGB in .NET Framework
        public Color ColorFromHSV(double hue, double saturation, double value)
        {
	        int hi = Convert.ToInt32(Math.Floor(hue / 60)) % 6;
	        double f = hue / 60 - Math.Floor(hue / 60);

	        // Scaled to 0–255. Convert.ToInt32 rounds to the nearest integer, with ties going to
	        // the even one, so 127.5 becomes 128.
	        value = value * 255;
	        int v = Convert.ToInt32(value);
	        int p = Convert.ToInt32(value * (1 - saturation));
	        int q = Convert.ToInt32(value * (1 - f * saturation));
	        int t = Convert.ToInt32(value * (1 - (1 - f) * saturation));

	        if (hi == 0)
		        return Color.FromArgb((byte)(255), (byte)v, (byte)t, (byte)p);
	        else if (hi == 1)
		        return Color.FromArgb((byte)(255), (byte)q, (byte)v, (byte)p);
	        else if (hi == 2)
		        return Color.FromArgb((byte)(255), (byte)p, (byte)v, (byte)t);
	        else if (hi == 3)
		        return Color.FromArgb((byte)(255), (byte)p, (byte)q, (byte)v);
	        else if (hi == 4)
		        return Color.FromArgb((byte)(255), (byte)t, (byte)p, (byte)v);
	        else
		        return Color.FromArgb((byte)(255), (byte)v, (byte)p, (byte)q);
        }
        
        #region Private members

        /// <summary>
        /// Only flag files whose name has exactly two characters count, after lowercasing: "FR.jpg"
        /// yields "fr", while "fra.jpg" is skipped. Directory.GetFiles throws if the flags folder
        /// does not exist.
        /// </summary>
        private void SearchLanguages()
        {
            _LanguageCollection = new ObservableCollection<LanguageItem>();
            string translationsdir = Path.Combine(WCTools.Helpers.GetApplicationFolder(), "translations/flags");
            string[] files = System.IO.Directory.GetFiles(translationsdir, "*.jpg");
            var list = new SortedList<string, LanguageItem>();

            foreach (string file in files) {
                string langfile = System.IO.Path.GetFileNameWithoutExtension(file).ToLower();
                if (langfile.Length == 2) {
                    // With OnLoad, the pixels are cached at creation, so the frame can be used
                    // after the file is released.
                    BitmapDecoder BitmapDecoder = BitmapDecoder.Create(new Uri(file), BitmapCreateOptions.None, BitmapCacheOption.OnLoad);
                    BitmapMetadata metadata = (BitmapMetadata)BitmapDecoder.Frames[0].Metadata;
                    string name = langfile;
                    // The display name is the image's metadata title when one is present, and
                    // otherwise the two-letter code.
                    if (metadata != null) {
                        if (!String.IsNullOrEmpty(metadata.Title)) {
                            name = metadata.Title;
                        }
                    }
                    // The list is keyed by display name. SortedList.Add throws on a duplicate key,
                    // so two flags with the same title, or the same code and no title, would abort
                    // the scan.
                    list.Add(name, new LanguageItem(name, langfile, BitmapDecoder.Frames[0]));
                }
            }

            // Copies the entries in sorted key order, so the collection is ordered by display
            // name.
            foreach (KeyValuePair<string, LanguageItem> kvp in list) {
                _LanguageCollection.Add(kvp.Value);
            }

        }
        
        #endregion
    }
    /// <summary>
    /// One selectable language. It holds the display name, the lowercase two-letter file-name code,
    /// and the first frame of the flag image, and each setter raises a change notification.
    /// </summary>
    public class LanguageItem : Notifier {
        private BitmapSource _Image;
        private string _Name;
        private string _LangType;

        public string LangType {
            get { return _LangType;}
            set { _LangType = value; OnPropertyChanged("LangType");}
        }

        public BitmapSource Image {
            get { return _Image; }
            set { _Image = value; OnPropertyChanged("Image"); }
        }

        public string Name {
            get { return _Name;}
            set { _Name = value; OnPropertyChanged("Name");}
        }

        public LanguageItem(string Name, string LangType, BitmapSource Image)
        {
            this.Name = Name;
            this.LangType = LangType;
            this.Image = Image;
        }
    }
}
