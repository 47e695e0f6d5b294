namespace AlhenaUINet.Wrapper {

    /// <summary>
    /// The numbers are fixed explicitly; keep them unchanged, as they may be exchanged across a
    /// boundary.
    /// </summary>
    public enum ePluginType {
        kUnknonw = 0,
        kFileImport = 1,
        kFileExport = 2,
        kRenderer = 3,
        kParticulesSystemInARealTimeRadiosityEngine = 4,
    };

    /// <summary>
    /// Values follow declaration order starting at 0, so inserting a member shifts the ones after
    /// it.
    /// </summary>
    public enum ArtlantisShortcutType {
        General = 0,	// General Shortcut Window (im Dialog)
        Preview,		// Preview Shortcut Window (im Dialog)
        View2D,			// View2D Shortcut Window (im Dialog)
    }

    /// <summary>
    /// Values are implicit and follow declaration order, so add new actions at the end if any
    /// numeric value is stored or shared.
    /// </summary>
    public enum EActionType {
        // Events to globaly listen and send
        RefreshPostCard,            // Refresh PostCard
        CloseWindowTimeline,        // Close previous Window Timeline View 
        OpenWindowTimeline,         // Open Window Timeline View
        TimelineOn,                 // Set Timeline On
        TimelineOff,                // Set Timeline Off
        TimelineShow,               // Show Timeline
        TimelineHide,               // Hide Timeline
        RefreshRecent,              // Refresh Recent Library
        RefreshCatalog,             // Refresh current catalog
        PreviewCenter,              // Center preview using PreviewCenter values
        SplahScreenExit,            // Out of splash screen
        InspectorChanged,           // Change inspector
        Relocalisation,             // Relocalisation
        OpenFinal,                  // Open Final in switch
        OpenHelp,                   // Open Help
        OpenAbout,                  // Open About
        OpenPreferences,            // Open Preferences
        OpenSceneInfo,              // Open scene info windows
		OpenReferenceFile,			// Open reference file window
        OpenStore,                  // Open store
        OpenCatalog,                // Open catalog in switch
		CloseCatalog,
        PreviewFit,                 // Fit equal size of preview to fill window
        ModalWindowOpen,            // Open window in modal
        ModalWindowClose,           // Modal window is close
        SubInspectorOpen,           // Open SubInspector
        SubInspectorClose,          // Close SubInspector
        RefreshRecentFilesList,     // Refresh recent list files
		StartOpenDocument,			// Start open document
		EndOpenDocument,			// End open document
		CloseDocument,				// Document close
        OpenStartAnimation,         // Open Animation window on start position
        OpenEndAnimation,           // Open Animation window on end position
		RefreshFileName,			// refresh view title
        LockCoordinate,             // set lock coord

        LeftPanel,
        BottomPanel,

        Rename,                     // Rename current BO or library

        StartCatalog,               // Start catalog toolbar in main interface
        BlockPreviewDrop,           // Block preview drop Drag&Drop

        TaskbarItemProgressState,  // Initialize Taskbar item to display progress value
        TaskbarItemProgressValue   // Set progress
    };
}
