/*
 * Exposes the position, rotation, lock and camera-box values of the object currently selected in
 * the renderer so an inspector panel can bind to and edit them. Initialise subscribes to four
 * Engine update events. Each handler first sets DisplayType, which decides which groups of
 * controls are visible, and then passes the object container to SetOData, which stores it, picks
 * the position label and raises a change notification. Setters write the edited value into the
 * shared container data, copy the undo flag and call ValidateChange with the action code naming
 * the changed field. Getters return 0 or false until a container arrives, but setters expect one
 * to be set already.
 */
using System.Windows.Media.Media3D;
using AlhenaUINet.View;
using AlhenaUINet.View.InspectorsBox;
using Renderer;
using System;
using System.Windows;
using WindowsStyle.Controls;

namespace AlhenaUINet.ViewModel.InspectorsBox {   
    public class VMBoxObjectCoordinates : VMBase {
                 /// <summary>
                 /// Assigned only by the billboard handler and not cleared by the other handlers,
                 /// so after a billboard update it keeps pointing at that billboard; the CameraBox
                 /// setter depends on it.
                 /// </summary>
                 private WCBillboardObjectContainer _BOContainer = null;
         private WCObjectBaseContainer _OContainer = null;
         private Visibility _OtherVisibility = Visibility.Collapsed;
         private Visibility _AnimVisibility = Visibility.Collapsed;
         private Visibility _BillVisibility = Visibility.Collapsed;
         private bool _AnimEnabled = false;
         private string _LabelPosition = null;
         private bool _CameraBoxState = false;
         private bool _CameraBox = false;
         private int _DisplayType = 0; /* 0=None, 1=Standard or Plant, 2=Animated, 3=Billboard */        

         public bool AnimEnabled { get { return _AnimEnabled; } set { _AnimEnabled = value; } }
         
                  public string LabelPosition {
            get { return _LabelPosition; }             
         }
         public Visibility BillVisibility { get{ return _BillVisibility;} set{ _BillVisibility = value; } }
         public Visibility AnimVisibility { get { return _AnimVisibility; } set { _AnimVisibility = value; } }
         public Visibility OtherVisibility { get { return _OtherVisibility; } set { _OtherVisibility = value; } }
         
         public int DisplayType {
             get { return _DisplayType; }
             // Only 1, 2 and 3 change the visibility and AnimEnabled values; any other value,
             // including 0, is stored but leaves the previous visibility in place.
             set {
                 _DisplayType = value;
                 if (value == 1) {
                     AnimEnabled = true;
                     OtherVisibility = Visibility.Visible;
                     AnimVisibility = Visibility.Collapsed;
                     BillVisibility = Visibility.Collapsed;
                 }
                 if (value == 2) {
                     AnimEnabled = false;
                     OtherVisibility = Visibility.Collapsed;
                     AnimVisibility = Visibility.Visible;
                     BillVisibility = Visibility.Collapsed;                     
                 }
                 if (value == 3) {
                     // For billboards AnimEnabled follows the current container's rotation state,
                     // so _OContainer must already hold the new object before DisplayType is set
                     // to 3.
                     AnimEnabled = ZAxisRotationState;
                     OtherVisibility = Visibility.Visible;
                     AnimVisibility = Visibility.Collapsed;
                     BillVisibility = Visibility.Visible;
                 }                 
             }
         }

         /// <summary>
         /// With several objects selected the field shows and edits mTranslationX instead of
         /// mPositionX, and the action sent to ValidateChange changes with it. For example,
         /// entering 5 with a multiple selection stores mTranslationX = 5 and sends
         /// kChangeTranslationX, while with one object it stores mPositionX = 5 and sends
         /// kChangePositionX.
         /// </summary>
         public double PositionX {
            get { return (_OContainer != null) ? (_OContainer.Data.mMultipleObjectSelected ? _OContainer.Data.mTranslationX : _OContainer.Data.mPositionX) : 0; }
            set {
                // The undo flag is copied from the view model before ValidateChange so the
                // container can see whether this edit should be recorded.
                _OContainer.Data.mUndoable = Undoable;
                ObjectBaseData.WEMultipleObjectAction Action;
                if (_OContainer.Data.mMultipleObjectSelected) {
                    Action = ObjectBaseData.WEMultipleObjectAction.kChangeTranslationX;
                    _OContainer.Data.mTranslationX = value;
                } else {
                    Action = ObjectBaseData.WEMultipleObjectAction.kChangePositionX;
                    _OContainer.Data.mPositionX = value;
                }                
                _OContainer.ValidateChange(Action);
            }
         }
         /// <summary>
         /// Reads the mUseUndefinedValue entry whose index is the kChangePositionX action cast to
         /// int, so the array is laid out in the order of WEMultipleObjectAction.
         /// </summary>
         public bool UndefinedPositionX {
             get { return ((_OContainer != null) ? _OContainer.Data.mUseUndefinedValue[(int)ObjectBaseData.WEMultipleObjectAction.kChangePositionX] : false); }
         }

         /// <summary>
         /// Follows the same scheme as PositionX, switching between mTranslationY and mPositionY
         /// depending on whether several objects are selected.
         /// </summary>
         public double PositionY {
             get { return (_OContainer != null) ? (_OContainer.Data.mMultipleObjectSelected ? _OContainer.Data.mTranslationY : _OContainer.Data.mPositionY) : 0; }
             set {
                 _OContainer.Data.mUndoable = Undoable;
                 ObjectBaseData.WEMultipleObjectAction Action;
                 if (_OContainer.Data.mMultipleObjectSelected) {
                     Action = ObjectBaseData.WEMultipleObjectAction.kChangeTranslationY;
                     _OContainer.Data.mTranslationY = value;
                 } else {
                     Action = ObjectBaseData.WEMultipleObjectAction.kChangePositionY;
                     _OContainer.Data.mPositionY = value;
                 }                
                 _OContainer.ValidateChange(Action);
             }
        }
         public bool UndefinedPositionY {
             get { return ((_OContainer != null) ? _OContainer.Data.mUseUndefinedValue[(int)ObjectBaseData.WEMultipleObjectAction.kChangePositionY] : false); }
         }

         /// <summary>
         /// Follows the same scheme as PositionX for the Z axis.
         /// </summary>
         public double PositionZ {
             get { return (_OContainer != null) ? (_OContainer.Data.mMultipleObjectSelected ? _OContainer.Data.mTranslationZ : _OContainer.Data.mPositionZ) : 0; }
             set {                 
                 _OContainer.Data.mUndoable = Undoable;
                 ObjectBaseData.WEMultipleObjectAction Action;
                 if (_OContainer.Data.mMultipleObjectSelected) {
                     Action = ObjectBaseData.WEMultipleObjectAction.kChangeTranslationZ;
                     _OContainer.Data.mTranslationZ = value;
                 } else {
                     Action = ObjectBaseData.WEMultipleObjectAction.kChangePositionZ;
                     _OContainer.Data.mPositionZ = value;
                 }                
                 _OContainer.ValidateChange(Action);
             }
         }
         public bool UndefinedPositionZ {
             get { return ((_OContainer != null) ? _OContainer.Data.mUseUndefinedValue[(int)ObjectBaseData.WEMultipleObjectAction.kChangePositionZ] : false); }
         }        
                  
         /// <summary>
         /// Rotation is edited as a relative value sent with a slider action, and there is no
         /// branch for multiple selection. The value and the undo flag are both written before
         /// ValidateChange reads them.
         /// </summary>
         public double RotationXRelative {
             get { return (_OContainer != null) ? _OContainer.Data.mRotationXRelative : 0; }
             set {
                 _OContainer.Data.mRotationXRelative = value;
                 _OContainer.Data.mUndoable = Undoable;
                 _OContainer.ValidateChange(ObjectBaseData.WEMultipleObjectAction.kChangeSliderRotationX);
             }
         }
         public bool UndefinedRotationX {
             get { return ((_OContainer != null) ? _OContainer.Data.mUseUndefinedValue[(int)ObjectBaseData.WEMultipleObjectAction.kChangeSliderRotationX] : false); }
         }
         
       
         public double RotationYRelative {
             get { return (_OContainer != null) ? _OContainer.Data.mRotationYRelative : 0; }
             set {
                 _OContainer.Data.mRotationYRelative = value;                 
                 _OContainer.Data.mUndoable = Undoable;
                 _OContainer.ValidateChange(ObjectBaseData.WEMultipleObjectAction.kChangeSliderRotationY);
             }
         }
         public bool UndefinedRotationY {
             get { return ((_OContainer != null) ? _OContainer.Data.mUseUndefinedValue[(int)ObjectBaseData.WEMultipleObjectAction.kChangeSliderRotationY] : false); }
         }
                      
         public double RotationZRelative {
             get { return (_OContainer != null) ? _OContainer.Data.mRotationZRelative : 0; }
             set {
                 _OContainer.Data.mRotationZRelative = value;
                 _OContainer.Data.mUndoable = Undoable;
                 _OContainer.ValidateChange(ObjectBaseData.WEMultipleObjectAction.kChangeSliderRotationZ);
             }
         }
         public bool UndefinedRotationZ {
             get { return ((_OContainer != null) ? _OContainer.Data.mUseUndefinedValue[(int)ObjectBaseData.WEMultipleObjectAction.kChangeSliderRotationZ] : false); }
         }
         
         /// <summary>
         /// Writes through the billboard container rather than the object container and always
         /// marks the change as undoable, ignoring the Undoable property.
         /// </summary>
         public bool CameraBox {
             get { return _CameraBox; }
             set {
                 _CameraBox = value;
                 _BOContainer.Data.mCameraBox = value;
                 _BOContainer.Data.mUndoable = true;              
                 _BOContainer.ValidateChange(ObjectBaseData.WEMultipleObjectAction.kChangeCameraBox);
             }
         }
         /// <summary>
         /// Refreshed only by billboard updates, together with the backing field of CameraBox.
         /// </summary>
         public bool CameraBoxState { get { return _CameraBoxState; } }
         public bool CoordinatesState { get { return (_OContainer != null) ? _OContainer.Data.mCoordinatesState : false; } }    
         /// <summary>
         /// Always marks the lock change as undoable, unlike the position setters, which copy
         /// Undoable.
         /// </summary>
         public bool PositionLocked {
             get { return (_OContainer != null) ? _OContainer.Data.mPositionLocked : false; }
             set {                 
                 _OContainer.Data.mPositionLocked = value;                 
                 _OContainer.Data.mUndoable = true;
                 _OContainer.ValidateChange(ObjectBaseData.WEMultipleObjectAction.kChangeLockCoordinates);
             }
         }
         public bool LockerState { get { return (_OContainer != null) ? _OContainer.Data.mLockerState : false; } }
         public bool ZAxisRotationState { get { return (_OContainer != null) ? _OContainer.Data.mRotationState : false; } }
         public bool XYAxisRotationState { get { return (_OContainer != null) ? _OContainer.Data.mRotationXYState : false; } }
        
                          
              /// <summary>
              /// Subscribes to one update event per object kind, so whichever kind the engine
              /// reports next decides DisplayType and the bound container.
              /// </summary>
              public override void Initialise() {
            base.Initialise();
            Engine.Instance.UIUpdateStandardOrLightObjectData += new Renderer.Engine.UpdateStandardOrLightObjectDataHandler(Instance_UIUpdateStandardOrLightObjectData);
            Engine.Instance.UIUpdatePlantObjectData += new Renderer.Engine.UpdatePlantObjectDataHandler(Instance_UIUpdatePlantObjectData);
            Engine.Instance.UIUpdateAnimatedObjectData += new Renderer.Engine.UpdateAnimatedObjectDataHandler(Instance_UIUpdateAnimatedObjectData);
            Engine.Instance.UIUpdateBillboardObjectData += new Engine.UpdateBillboardObjectDataHandler(Instance_UIUpdateBillboardObjectData);            
        }
        /// <summary>
        /// Removal works with new delegate instances because delegates with the same target and
        /// method compare equal. Without it the Engine singleton would keep calling into this view
        /// model.
        /// </summary>
        public override void Dispose() {
            base.Dispose();
            Engine.Instance.UIUpdateStandardOrLightObjectData -= new Renderer.Engine.UpdateStandardOrLightObjectDataHandler(Instance_UIUpdateStandardOrLightObjectData);
            Engine.Instance.UIUpdatePlantObjectData -= new Renderer.Engine.UpdatePlantObjectDataHandler(Instance_UIUpdatePlantObjectData);
            Engine.Instance.UIUpdateAnimatedObjectData -= new Renderer.Engine.UpdateAnimatedObjectDataHandler(Instance_UIUpdateAnimatedObjectData);
            Engine.Instance.UIUpdateBillboardObjectData -= new Engine.UpdateBillboardObjectDataHandler(Instance_UIUpdateBillboardObjectData);
        }
        
        /// <summary>
        /// A drag on a CircleSlider switches the container into its rotation render mode.
        /// OnStopManipulation switches it back, so the two calls come in pairs while the same
        /// container is bound.
        /// </summary>
        public override void OnStartManipulation(Object Sender) {
            base.OnStartManipulation(Sender);
            if (Sender is CircleSlider && _OContainer != null)
                _OContainer.ActivateModeRendererForObjectRotation();
        }
        public override void OnStopManipulation(Object Sender) {
            base.OnStopManipulation(Sender);
            if (Sender is CircleSlider && _OContainer != null)
                _OContainer.DeactivateModeRendererForObjectRotation();
        }
                                               
        /// <summary>
        /// Copies the camera-box values straight into the backing fields so the CameraBox setter,
        /// and with it ValidateChange, does not run during a refresh. _OContainer is set here
        /// before DisplayType because the DisplayType setter reads ZAxisRotationState from it.
        /// </summary>
        void Instance_UIUpdateBillboardObjectData(WCBillboardObjectContainer Container) {          
            _CameraBox = Container.Data.mCameraBox;
            _CameraBoxState = Container.Data.mCameraBoxState;
            _OContainer = Container.ObjectContainer;
            _BOContainer = Container;
            DisplayType = 3;         
            SetOData(Container.ObjectContainer);   
        }
        /// <summary>
        /// Animated objects show their own control group and disable AnimEnabled. The coordinate
        /// values still come from the nested ObjectContainer.
        /// </summary>
        void Instance_UIUpdateAnimatedObjectData(WCAnimatedObjectContainer Container) {            
            DisplayType = 2;
            SetOData(Container.ObjectContainer);            
        }
        /// <summary>
        /// Plants and standard or light objects share display type 1.
        /// </summary>
        void Instance_UIUpdatePlantObjectData(WCPlantObjectContainer Container) {            
            DisplayType = 1;
            SetOData(Container.ObjectContainer);           
        }
        void Instance_UIUpdateStandardOrLightObjectData(WCStandardOrLightObjectContainer Container) {            
            DisplayType = 1;
            SetOData(Container.ObjectContainer);            
        }
        /// <summary>
        /// _UpdateInProgress is set around the refresh and cleared after the notification. The
        /// label follows the same rule as the position getters: mTransitionLabel for a multiple
        /// selection, mPositionLabel otherwise. OnPropertyChanged is called with no argument after
        /// the container and label are stored, so bound values read the new data.
        /// </summary>
        private void SetOData(WCObjectBaseContainer Container) {
            _UpdateInProgress = true;
            _OContainer = Container;
            if (Container.Data.mMultipleObjectSelected)
                _LabelPosition = Container.Data.mTransitionLabel;
            else
                _LabelPosition = Container.Data.mPositionLabel;   
            OnPropertyChanged();
            _UpdateInProgress = false;
        }        
    }
}
