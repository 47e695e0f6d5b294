/*
 * Holds one layer's displayed state: name, activation and visibility flags, instance and triangle
 * counts, default-for type and an active-view popup. Alongside it are enums for item kinds, change
 * actions and default-for categories. It has no logic and, unlike HeliodonData, is not marked
 * [Serializable].
 */
using System.Collections;

namespace Renderer
{
	public class LayerData
	{
		// Types
		public enum WEListItemType
		{
			eLayer = 0,
			eObject = 1,
		};

		/// <summary>
		/// kChangeAll is 0 and the rest follow, so kEditLight is 9; adding members anywhere but the
		/// end renumbers the later ones.
		/// </summary>
		public enum WELayerAction
		{
			kChangeAll = 0,
			kChangeNothing,
			kChangeLayerName,
			kChangeLayerActivateBox,
			kChangeLayerHideLayer,
			kChangeLayerShowLayer,
            kChangeLayerDefaultForValue,
            kChangeActivateView,
            kEditShader,
            kEditLight,
		};

		public enum WEDefaultForType
		{
			eDefaultForNone = 0,
			eDefaultForObject,
			eDefaultForPlants,
			eDefaultForBillboards,
			eDefaultForAnimated,
			eDefaultForLightObjects
		};

		// Members
		public bool				            mUndoable					{get; set;}
		public bool						    mLayerInfoState				{get; set;}
		public bool							mIsActiveState				{get; set;}
		public bool							mVisibleForCurrentView		{get; set;}
		public bool							mShowHideButtonState		{get; set;}
		public bool							mDefaultForTypeState		{get; set;}
		public string						mShowHideButtonTitle		{get; set;}
		public string						mLayerName					{get; set;}
		public int							mNumberOfInstances			{get; set;}
		public int							mNumberOfTriangles			{get; set;}
		public bool							mIsActive					{get; set;}
		public WEDefaultForType		mDefaultForType				{get; set;}
		/// <summary>
		/// mActivateViewPopupIndex is not checked against this list's count.
		/// </summary>
		public ArrayList					mActivateViewPopup			{get; set;}
		public int							mActivateViewPopupIndex		{get; set;}
        public bool							mShowShadersButton          { get; set; }
        public bool							mShowLightsButton           { get; set; }
    };
}
