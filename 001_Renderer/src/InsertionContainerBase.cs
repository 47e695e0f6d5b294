/*
 * Joins one InsertionData object to a native XCInsertionData pointer and a WCInsertionDialog
 * pointer. Setup goes through InitInspector, which stores the dialog first and then the data
 * through the virtual Data property. Derived classes must provide ToManaged, reading from an
 * XCInsertionData pointer, and ValidateChange, judging a WEInsertionAction.
 */
using System.Runtime.InteropServices;

namespace Renderer
{
   //InsertionContainerBase
   public abstract class InsertionContainerBase //Renderer::InsertionContainerBase
   {
      private InsertionData _data; //Renderer::InsertionData
      protected InsertionData data { get { return _data; } set { _data = value; } }//Renderer::InsertionContainerBase::_data
      
      /// <summary>
      /// This property and the protected data property both read and write the same _data field, so
      /// a subclass sees one object whichever it uses.
      /// </summary>
      public virtual InsertionData Data { get { return _data; } set { _data = value; } } //Renderer::InsertionContainerBase::get_Data
      
      public abstract unsafe void ToManaged( //Renderer::InsertionContainerBase::ToManaged
                                   XCInsertionData* Source); //Renderer::XCInsertionData
      
      [return: MarshalAs(UnmanagedType.U1)]
      public abstract bool ValidateChange( //Renderer::InsertionContainerBase::ValidateChange
                                   InsertionData.WEInsertionAction Action); //Renderer::InsertionData::WEInsertionAction
      
      private unsafe XCInsertionData* _DataBase; //Renderer::XCInsertionData
      public unsafe XCInsertionData* DataBase { get { return _DataBase; } set { _DataBase = value; } }//Renderer::InsertionContainerBase::_DataBase
      
      private unsafe WCInsertionDialog* _Inspector; //Renderer::WCInsertionDialog
      public unsafe WCInsertionDialog* Inspector { get { return _Inspector; } set { _Inspector = value; } }//Renderer::InsertionContainerBase::_Inspector
      
      /// <summary>
      /// Calling it again simply replaces both the stored pointer and the data object; the old ones
      /// are not released here.
      /// </summary>
      public virtual unsafe void InitInspector( //Renderer::InsertionContainerBase::InitInspector
			WCInsertionDialog* Inspector, //Renderer::WCInsertionDialog
			InsertionData Data) //Renderer::InsertionData
		{  //Renderer::InsertionContainerBase::InitInspector
			this.Inspector = Inspector; //Renderer::InsertionContainerBase::_Inspector
			this.Data = Data; //Renderer::InsertionContainerBase::_data
		} //Renderer::InsertionContainerBase::InitInspector
   } //Renderer::InsertionContainerBase
} //Renderer
