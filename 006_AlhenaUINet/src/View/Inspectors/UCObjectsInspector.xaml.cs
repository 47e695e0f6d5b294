/*
 * Shows, under the objects inspector, the box that matches the kind of object the rendering engine
 * reports. The constructor subscribes SetSubInspector to the engine's UIUpdateSubObject event and
 * sets up the coordinates box once. Each kind-specific box is created and initialised on its first
 * request, then kept in a field and reused for later requests. SetSubInspector empties the
 * container and puts in the chosen box. A message it does not handle leaves the container
 * unchanged.
 */
using System.Windows;
using System.Windows.Controls;

using AlhenaUI.Common;

using AlhenaUINet.Connectivity;

using AlhenaUINet.Applications;
using AlhenaUINet.View.InspectorsBox;
using AlhenaUINet.Datas;
using WindowsStyle.Controls;
using AlhenaUINet.View.ApplicationBox;
using NumericalStyle.Controls;
using AlhenaAPI;
using System.Windows.Controls.Primitives;
using ARTLANTIS = global::Artlantis.Net;

namespace AlhenaUINet.View.Inspectors
{
    /// <summary>
    /// Interaction logic for UCObjectsInspector.xaml
    /// </summary>
    public partial class UCObjectsInspector
    {
        #region Private Members
        /// <summary>
        /// One cached box per object kind. Each stays null until the engine first asks for that
        /// kind, and after that the same instance is reused.
        /// </summary>
        UCBoxLayerObject _UCBoxLayerObject;
        UCBoxAnimatedObject _UCBoxAnimatedObject;
        UCBoxBillboardObject _UCBoxBillboardObject;
        UCBoxPlantObject _UCBoxPlantObject;
        AlhenaUINet.View.InspectorsBox.UCBoxStandardOrLightObject _UCBoxStandardOrLightObject;
        #endregion

        #region Constructor


        public UCObjectsInspector()
        {
            // Must run first, because UCBoxObjectCoordinates and CurrentObjectContainer are
            // elements defined in the XAML and are only available after it.
            InitializeComponent();
            // The engine names the box of the selected object's kind; the coordinates box follows
            // every kind of object.
            Renderer.Engine.Instance.UIUpdateSubObject += SetSubInspector;
            UCBoxObjectCoordinates.Initialise();
        }
        #endregion

        #region Internals



        /// <summary>
        /// Picks the box for the message, creating it if needed, and swaps it into
        /// CurrentObjectContainer.
        /// </summary>
        internal void SetSubInspector(Renderer.WEUISubMessage Inspector)
        {
            WindowsStyle.Controls.NotifierControl LCurrentInspector = null;
            // The cast gives null when the container is empty or holds something that is not a
            // NotifierControl, so that content is never cleared first.
            WindowsStyle.Controls.NotifierControl LPreviousInspector = CurrentObjectContainer.Content as WindowsStyle.Controls.NotifierControl;

            switch (Inspector)
            {
                case Renderer.WEUISubMessage.Layer:
                    {
                        // Initialise runs only on the call that creates the box. Selecting the
                        // same kind again reuses the box without initialising it again.
                        if (_UCBoxLayerObject == null)
                        {
                            _UCBoxLayerObject = new InspectorsBox.UCBoxLayerObject();
                            _UCBoxLayerObject.Initialise();
                        }
                        LCurrentInspector = _UCBoxLayerObject;
                        break;
                    }
                case Renderer.WEUISubMessage.InspectorAnimatedObject:
                    {
                        if (_UCBoxAnimatedObject == null)
                        {
                            _UCBoxAnimatedObject = new UCBoxAnimatedObject();
                            _UCBoxAnimatedObject.Initialise();
                        }
                        LCurrentInspector = _UCBoxAnimatedObject;
                        break;
                    }
                case Renderer.WEUISubMessage.InspectorBillboard:
                    {
                        if (_UCBoxBillboardObject == null)
                        {
                            _UCBoxBillboardObject = new UCBoxBillboardObject();
                            _UCBoxBillboardObject.Initialise();
                        }
                        LCurrentInspector = _UCBoxBillboardObject;
                        break;
                    }
                case Renderer.WEUISubMessage.InspectorPlant:
                    {
                        if (_UCBoxPlantObject == null)
                        {
                            _UCBoxPlantObject = new UCBoxPlantObject();
                            _UCBoxPlantObject.Initialise();
                        }
                        LCurrentInspector = _UCBoxPlantObject;
                        break;
                    }
                case Renderer.WEUISubMessage.InspectorStandardOrLight:
                    {
                        if (_UCBoxStandardOrLightObject == null)
                        {
                            _UCBoxStandardOrLightObject = new UCBoxStandardOrLightObject();
                            _UCBoxStandardOrLightObject.Initialise();
                        }
                        LCurrentInspector = _UCBoxStandardOrLightObject;
                        break;
                    }

                // Nulling the previous box here means neither assignment below runs, so the box
                // already shown stays in place.
                default:
                    {
                        LPreviousInspector = null;
                        break;
                    }
            }

            // With Layer shown and a Plant message arriving, the Layer box is removed and then the
            // Plant box is assigned. If the same kind arrives twice, the same instance is cleared
            // and set again.
            if (LPreviousInspector != null) CurrentObjectContainer.Content = null;
            if (LCurrentInspector != null) CurrentObjectContainer.Content = LCurrentInspector;
        }

        #endregion
    }
}
