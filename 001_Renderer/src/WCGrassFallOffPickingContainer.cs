/*
 * Holds the start and end fall-off values of a grass fall-off picking dialog and links them to an
 * unmanaged data block and a dialog through pointer properties. The base class keeps the managed
 * object and both pointers. InitInspector stores the dialog pointer and sends the data through the
 * virtual Data setter. The derived container reads the data back through the protected accessor
 * and rejects a change when no unmanaged block is attached.
 */
using System;

namespace Renderer
{
	/// <summary>
	/// Client side data for GrassFallOffPickingDialog.
	/// Stores all the infos abouts the dialog.
	/// Use a GrassFallOffPickingDialog to display and modify the data.
	/// </summary>
	public class GrassFallOffPickingData
	{
		public GrassFallOffPickingData()
		{}

		double _mFallOffStartValue;

		public double mFallOffStartValue
		{get{return _mFallOffStartValue;} set{_mFallOffStartValue = value;}}

		double _mFallOffEndValue;

		public double mFallOffEndValue
		{get{return _mFallOffEndValue;} set{_mFallOffEndValue = value;}}

		public enum WEGrassFallOffPickingAction
		{
			kChangeAll= 0,					// View Changed
			kChangeNothing= 1,				// No changes
		};
	}

	public abstract class GrassFallOffPickingContainerBase
	{
		GrassFallOffPickingData _mData = null;
		unsafe XCGrassFallOffPickingData* _mDataBase = null;
		unsafe WCGrassFallOffPickingDialog* _mInspector = null;

		/// <summary>
		/// Protected route to the same field that Data uses, so subclasses can still read it after
		/// overriding Data.
		/// </summary>
		protected GrassFallOffPickingData data{get{return _mData;}set{_mData=value;}}

		// Managed data
		public virtual GrassFallOffPickingData Data{get {return _mData;} set {_mData = value;}}

		// Unmanaged data
		public unsafe XCGrassFallOffPickingData* DataBase{get {return _mDataBase;}set {_mDataBase = value;}}

		// UI
		public unsafe WCGrassFallOffPickingDialog* Inspector{get {return _mInspector;} set {_mInspector = value;}}

		public virtual unsafe void InitInspector(WCGrassFallOffPickingDialog* Inspector,GrassFallOffPickingData Data)
		{
			_mInspector= Inspector;
			// Goes through the virtual property rather than the field, so any setter override
			// would run here.
			this.Data= Data;
		}

		public abstract unsafe void ToManaged(XCGrassFallOffPickingData* Source);

		public abstract bool ValidateChange(GrassFallOffPickingData.WEGrassFallOffPickingAction Action);		
	}

	public partial class WCGrassFallOffPickingContainer : GrassFallOffPickingContainerBase
	{
		bool _mIsOpen;

		public bool mIsOpen {get {return _mIsOpen;} set {_mIsOpen = value;}}

		/// <summary>
		/// Overrides only the getter, so writes still use the base setter and both accessors share
		/// one field.
		/// </summary>
		public override GrassFallOffPickingData Data{get {return data;}}

		public override unsafe bool ValidateChange(GrassFallOffPickingData.WEGrassFallOffPickingAction Action)
		{
			// With no unmanaged block attached there is nothing to check against, so the change is
			// refused.
			if(DataBase==null)
			{
				return false;
			}

			bool changes;
			changes= false;

			return changes;
		}
	}
}
