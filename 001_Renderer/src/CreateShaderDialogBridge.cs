/*
 * Abstract base pairing a CreateShaderData object with two native pointers. Subclasses copy native
 * data into managed form in ToManaged, and accept or refuse a change action in ValidateChange.
 */
using System;

namespace Renderer
{
    public abstract class CreateShaderDialogBridge
    {
        private CreateShaderData dataField;
        private unsafe XCCreateShaderDialogData* dataBase;
        private unsafe WCCreateShaderDialog* inspector;

        public abstract unsafe void ToManaged(XCCreateShaderDialogData* Source);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public abstract bool ValidateChange(CreateShaderData.WECreateShaderAction Action);

        protected CreateShaderData data { get => dataField; set => dataField = value; }

        public virtual CreateShaderData Data { get => dataField; set => dataField = value; }




        public unsafe XCCreateShaderDialogData* DataBase { get => dataBase; set => dataBase = value; }

        public unsafe WCCreateShaderDialog* Inspector { get => inspector; set => inspector = value; }

        /// <summary>
        /// Sets the inspector pointer and routes the data through the virtual Data property, so an
        /// override's setter runs. DataBase is left as it was.
        /// </summary>
        public virtual unsafe void InitInspector(WCCreateShaderDialog* Inspector, CreateShaderData Data)
        {
            inspector = Inspector;
            this.Data = Data;
        }
    }
}
