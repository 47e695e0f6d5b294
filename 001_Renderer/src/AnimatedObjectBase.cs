/*
 * Abstract base that holds an AnimatedObjectData with matching native XCAnimatedObjectData and
 * WCAnimatedObjectInspector pointers. Subclasses fill the data from native memory in ToManaged and
 * judge each ObjectBaseData.WEMultipleObjectAction in ValidateChange.
 */
using System;
using System.Runtime.InteropServices;

namespace Renderer
{
	public abstract class AnimatedObjectBase
	{
		/// <summary>
		/// Backing store behind both data and Data, null until first assigned.
		/// </summary>
		private AnimatedObjectData storedData;

		private unsafe XCAnimatedObjectData* dataBase;

		private unsafe WCAnimatedObjectInspector* inspector;

		protected AnimatedObjectData data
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

		public virtual AnimatedObjectData Data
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

		public unsafe XCAnimatedObjectData* DataBase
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

		public unsafe WCAnimatedObjectInspector* Inspector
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

		public virtual unsafe void InitInspector(WCAnimatedObjectInspector* Inspector, AnimatedObjectData Data)
		{
			this.inspector = Inspector;
			this.Data = Data;
		}

		public abstract unsafe void ToManaged(XCAnimatedObjectData* Source);

		/// <summary>
		/// MarshalAs U1 makes the bool cross to native callers as a single byte.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public abstract bool ValidateChange(ObjectBaseData.WEMultipleObjectAction Action);
	}
}
