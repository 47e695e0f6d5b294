/*
 * Common base for the view models. It holds the _UpdateInProgress flag that derived setters check
 * to ignore writes during engine refreshes, and an Undoable flag driven by manipulation callbacks.
 * It also offers a lookup that fetches a shared view model instance registered as an application
 * resource.
 */
using System;
using System.Windows;
using System.Windows.Data;

using WindowsStyle;

namespace AlhenaUINet.ViewModel
{
	public class VMBase : Notifier
	{
		protected bool _UpdateInProgress = false;

		private bool _IsEnabled = false;
		private bool _Undoable = false;

        public bool Undoable { get { return _Undoable; } set { _Undoable = value; OnPropertyChanged("Undoable"); } }
		/// <summary>
		/// Reads through the property rather than the field, and raises a notification only when
		/// the value actually changes.
		/// </summary>
		public virtual bool IsEnabled { get { return _IsEnabled; } set { if (IsEnabled != value) { _IsEnabled = value; OnPropertyChanged("IsEnabled"); } } }

		public override void Initialise()
		{
			base.Initialise();

			_UpdateInProgress = false;
		}

        public override void Dispose()
        {
            base.Dispose();
        }

		public override void OnStartManipulation(object Sender)
		{
			Undoable = true;
		}

		public override void OnStopManipulation(object Sender)
		{
		}

		public override void OnManipulate(object sender)
		{
			Undoable = false;
		}

		public VMBase InitializeData()
		{
			return this;
		}

		/// <summary>
		/// The resource key is the type's simple name, so two view model types with the same name
		/// in different namespaces would resolve to the same resource.
		/// </summary>
		public static T GetInstance<T>() where T : VMBase
		{	
			string servicename = typeof(T).Name;
			// In WPF, FindResource throws rather than returning null when no resource has this
			// key.
			Object obj = Application.Current.FindResource(servicename);
			if (obj is ObjectDataProvider && ((ObjectDataProvider)obj).ObjectInstance is T)
				return ((ObjectDataProvider)obj).ObjectInstance as T;
			// Reached when the resource is not an ObjectDataProvider or wraps something other than
			// a T; for a class type this returns null.
			return default(T);
		}
    }
}
