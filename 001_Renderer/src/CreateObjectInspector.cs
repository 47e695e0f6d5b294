/*
 * Base for inspectors that pair a managed CreateObjectData with native dialog and inspector
 * pointers. InitInspector stores the dialog pointer and the data. Subclasses convert native state
 * in ToManaged and accept or refuse changes in ValidateChange. DeleteInspector frees the dialog
 * through Module1.delete, disposes the data if it implements IDisposable, and then clears all
 * three references.
 */
namespace Renderer
{
    using System;
    using System.Runtime.InteropServices;

    public abstract class CreateObjectInspector
    {
        public abstract unsafe void ToManaged(WCObjectsInspector* Source);

        [return: MarshalAs(UnmanagedType.U1)]
        public abstract bool ValidateChange(ObjectBaseData.WEMultipleObjectAction Action);

        protected CreateObjectData BackingData { get; set; }

        public virtual CreateObjectData Data
        {
            get
            {
                return this.BackingData;
            }

            set
            {
                this.BackingData = value;
            }
        }

        public unsafe WCObjectsInspector* DataBase { get; set; }

        public unsafe WCCreateObjectDialog* Inspector { get; set; }

        public unsafe virtual void DeleteInspector()
        {
            Module1.delete((void*) this.Inspector, 1L);
            IDisposable disposable = this.Data as IDisposable;
            if (disposable != null)
            {
                disposable.Dispose();
            }
            // After clearing, a repeated DeleteInspector call passes a null pointer instead of the
            // already freed address.
            this.Data = null;
            this.Inspector = null;
            this.DataBase = null;
        }

        public unsafe virtual void InitInspector(WCCreateObjectDialog* Inspector, CreateObjectData Data)
        {
            this.Inspector = Inspector;
            // DataBase is not set here; it must be assigned separately through its property.
            this.Data = Data;
        }
    }
}
