/*
 * Abstract base for animation inspectors that keeps an AnimationData plus native XCAnimationData
 * and WCAnimationInspector pointers. InitInspector sets the inspector and the data, and ToManaged
 * and ValidateChange, which takes a ViewDataBase.WEViewAction, are left to subclasses.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Media.Media3D;

namespace Renderer
{
	public abstract class AnimationBase
	{
		private AnimationData storedData;

		private unsafe XCAnimationData* dataBase;

		private unsafe WCAnimationInspector* inspector;

		protected AnimationData data
		{
			get
			{
				return this.storedData;
			}
			set
			{
				this.storedData = value;
			}
		}

		public virtual AnimationData Data
		{
			get
			{
				return this.storedData;
			}
			set
			{
				this.storedData = value;
			}
		}

		public unsafe XCAnimationData* DataBase
		{
			get
			{
				return this.dataBase;
			}
			set
			{
				this.dataBase = value;
			}
		}

		public unsafe WCAnimationInspector* Inspector
		{
			get
			{
				return this.inspector;
			}
			set
			{
				this.inspector = value;
			}
		}

		public virtual unsafe void InitInspector(WCAnimationInspector* Inspector, AnimationData Data)
		{
			this.inspector = Inspector;
			// Uses the Data property rather than the field, so a subclass override of Data takes
			// part in the write.
			this.Data = Data;
		}

		public abstract unsafe void ToManaged(XCAnimationData* Source);

		[return: MarshalAs(UnmanagedType.U1)]
		public abstract bool ValidateChange(ViewDataBase.WEViewAction Action);
	}
}
