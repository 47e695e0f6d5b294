/*
 * Abstract base for the animation-parameter editor with the same shape as the object editor base.
 * It keeps an AnimationParameterData record plus native pointers to the parameter data and to the
 * dialog, and leaves ToManaged and ValidateChange to subclasses.
 */
using System;
using System.Runtime.InteropServices;

namespace Renderer
{
	public abstract class AnimationParameterEditorBase
	{
		private AnimationParameterData currentData;
		private unsafe XCAnimationParametersData* dataBase;
		private unsafe WCAnimationParameterDialog* inspector;
		
		public abstract unsafe void ToManaged(XCAnimationParametersData* Source);
		[return: MarshalAs(UnmanagedType.U1)]
		public abstract bool ValidateChange(AnimationParameterData.WEAnimationParametersAction Action);
		
		protected AnimationParameterData data
		{
			get
			{
				return currentData;
			}
			set
			{
				currentData = value;
			}
		}
		
		public virtual AnimationParameterData Data
		{
			get
			{
				return currentData;
			}
			set
			{
				currentData = value;
			}
		}
		
		public unsafe XCAnimationParametersData* DataBase
		{
			get
			{
				return dataBase;
			}
			set
			{
				dataBase = value;
			}
		}
		
		public unsafe WCAnimationParameterDialog* Inspector
		{
			get
			{
				return inspector;
			}
			set
			{
				inspector = value;
			}
		}
		
		/// <summary>
		/// Stores the dialog pointer, then the record through the virtual Data property; DataBase
		/// keeps whatever value it had.
		/// </summary>
		public virtual unsafe void InitInspector(WCAnimationParameterDialog* Inspector, AnimationParameterData Data)
		{
			inspector = Inspector;
			this.Data = Data;
		}
	}
}
