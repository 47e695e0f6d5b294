/*
 * Lets document code call out to the user interface through events. Each public raiser copies its
 * event's delegate into a local and invokes it only if a handler is subscribed; otherwise it does
 * nothing. GetUserFoldersV5 returns the handler's list, or null when no handler is attached.
 * GetIsDocumentOpen reports a flag maintained in another part of this partial class. The Dispose
 * pattern disposes the catalog manager this document holds.
 */
namespace Renderer
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Runtime.InteropServices;
    using WCTools;

    public partial class Document : IDisposable
    {
        /// <summary>
        /// Set when a document is opened or saved, cleared when it is closed (Document.File.cs).
        /// </summary>
        private bool documentOpen;

        public WCCatalogManager WCatalogManager { get; set; }

        public event OnShowRelocationHandler OnShowRelocation;

        /// <summary>
        /// Handlers receive the relocatable entries and whether the delete button may be offered,
        /// with that bool marshalled as one byte.
        /// </summary>
        public event OnRefreshRelocationHandler OnRefreshRelocation;

        public event PlatformDeleteLayerDialogHandler UIPlatformDeleteLayerDialog;

        public event UpdateProgressHandler UIUpdateProgress;

        public event UpdateProgressFileLoadingHandler UIUpdateProgressFileLoading;

        public event GetUserFoldersV5Handler UIGetUserFoldersV5;

        public event InitialiseFileConversionInterfaceHandler UIInitialiseFileConversionInterface;

        public event ProgressFileConversionInterfaceHandler UIProgressFileConversionInterface;

        public event TerminateFileConversionInterfaceHandler UITerminateFileConversionInterface;

        public event BeginAutomaticSaveHandler UIBeginAutomaticSave;

        public event EndAutomaticSaveHandler UIEndAutomaticSave;

        public void ShowRelocation()
        {
            // The delegate is read once into a local before the null check, so a handler removed
            // between the check and the call cannot cause a null invocation. The other raisers
            // below follow the same pattern.
            OnShowRelocationHandler handler = this.OnShowRelocation;
            if (handler != null)
            {
                handler();
            }
        }

        /// <summary>
        /// Values pass straight through with no range check, so a handler given (3, 10) sees
        /// exactly 3 and 10.
        /// </summary>
        public void UpdateProgress(int inCurrent, int inMaximum)
        {
            UpdateProgressHandler handler = this.UIUpdateProgress;
            if (handler != null)
            {
                handler(inCurrent, inMaximum);
            }
        }

        public List<string> GetUserFoldersV5()
        {
            GetUserFoldersV5Handler handler = this.UIGetUserFoldersV5;
            List<string> folders;
            if (handler != null)
            {
                folders = handler();
            }
            else
            {
                // Null here means no UI handler is attached, which is distinct from an empty
                // folder list, so callers must test for null.
                folders = null;
            }
            return folders;
        }

        public void InitialiseFileConversionInterface()
        {
            InitialiseFileConversionInterfaceHandler handler = this.UIInitialiseFileConversionInterface;
            if (handler != null)
            {
                handler();
            }
        }

        public void TerminateFileConversionInterface()
        {
            TerminateFileConversionInterfaceHandler handler = this.UITerminateFileConversionInterface;
            if (handler != null)
            {
                handler();
            }
        }

        public void BeginAutomaticSave()
        {
            BeginAutomaticSaveHandler handler = this.UIBeginAutomaticSave;
            if (handler != null)
            {
                handler();
            }
        }

        public void EndAutomaticSave()
        {
            EndAutomaticSaveHandler handler = this.UIEndAutomaticSave;
            if (handler != null)
            {
                handler();
            }
        }

        /// <summary>
        /// U1 marshals the bool result as a single byte rather than the default four-byte form.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool GetIsDocumentOpen()
        {
            return this.documentOpen;
        }

        public void Dispose()
        {
            this.Dispose(true);
            // Dispose(true) runs the managed cleanup, then the runtime is told not to finalize
            // this object.
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            // The catalog manager is disposed only on the explicit Dispose path, because managed
            // objects must not be touched from a finalizer.
            if (disposing)
            {
                this.DisposeCatalogManager();
            }
        }

        private void DisposeCatalogManager()
        {
            // The as-cast makes this a no-op when WCatalogManager is null or does not implement
            // IDisposable. The property is not cleared, so it still references the manager after
            // disposal.
            IDisposable disposable = this.WCatalogManager as IDisposable;
            if (disposable != null)
            {
                disposable.Dispose();
            }
        }

        public delegate void BeginAutomaticSaveHandler();

        public delegate void EndAutomaticSaveHandler();

        public delegate List<string> GetUserFoldersV5Handler();

        public delegate void InitialiseFileConversionInterfaceHandler();

        public delegate void OnRefreshRelocationHandler(ArrayList RelocalisableList, [MarshalAs(UnmanagedType.U1)] bool CanUseDeleteButton);

        public delegate void OnShowRelocationHandler();

        /// <summary>
        /// The handler's bool answer is marshalled as a single byte.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public delegate bool PlatformDeleteLayerDialogHandler(WCDeleteLayerValues Value);

        public delegate void ProgressFileConversionInterfaceHandler(double progressValue, string informativeMessage);

        public delegate void TerminateFileConversionInterfaceHandler();

        public delegate void UpdateProgressFileLoadingHandler(int ProgressValue, string FileURL);

        public delegate void UpdateProgressHandler(int Current, int Maximum);

        public enum WEEditMenuItem
        {
            eEditCut,
            eEditCopy,
            eEditPaste,
            eEditDelete
        }

        public enum WEObjectPlacement
        {
            kPerpendicular,
            kVertical
        }

        public enum WEObjectType
        {
            k3DObject,
            k3DPlant,
            k3DLightObject,
            k3DBillboard
        }

        public enum WETypeView
        {
            /// <summary>
            /// As the first member, eNoView is the default value of any uninitialised WETypeView.
            /// </summary>
            eNoView,
            ePerspective,
            eParallel,
            eAnimation,
            eViewObject,
            ePanoramaV2,
            eInsertion
        }
    }
}
