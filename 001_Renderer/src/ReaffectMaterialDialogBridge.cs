/*
 * Abstract base pairing a ReaffectMaterialData object with a shader-list pointer and a dialog
 * pointer. Subclasses fill the data from native memory in ToManaged, and judge a requested
 * selection mode in ValidateChange.
 */
using System;

namespace Renderer
{
    public abstract class ReaffectMaterialDialogBridge
    {

        private ReaffectMaterialData dataField;
        private unsafe WCShaderListInspector* dataBase;
        private unsafe WCReaffectMaterialDialog* inspector;

        public abstract unsafe void ToManaged(WCShaderListInspector* Source);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public abstract bool ValidateChange(ReaffectMaterialData.WESelectionMode Action);

        protected ReaffectMaterialData data { get => dataField; set => dataField = value; }

        public virtual ReaffectMaterialData Data { get => dataField; set => dataField = value; }

        public unsafe WCShaderListInspector* DataBase { get => dataBase; set => dataBase = value; }

        public unsafe WCReaffectMaterialDialog* Inspector { get => inspector; set => inspector = value; }

        /// <summary>
        /// Stores the dialog pointer and assigns the data through the virtual Data property;
        /// DataBase is not touched.
        /// </summary>
        public virtual unsafe void InitInspector(WCReaffectMaterialDialog* Inspector, ReaffectMaterialData Data)
        {
            inspector = Inspector;
            this.Data = Data;
        }
    }
}
