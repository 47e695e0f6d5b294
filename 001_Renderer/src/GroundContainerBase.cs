/*
 * Pairs one GroundData object with a native XCGroundData pointer and a WCGroundDialog pointer,
 * with the same shape as the fog base. InitInspector records the dialog pointer and then the data.
 * Subclasses implement ToManaged for an XCGroundData pointer and ValidateChange for a
 * WEGroundAction.
 */
using System.Runtime.InteropServices;

namespace Renderer
{
   //GroundContainerBase
   public abstract class GroundContainerBase //Renderer::GroundContainerBase
   {
      private GroundData _data; //Renderer::GroundData
      protected GroundData data { get { return _data; } set { _data = value; } }//Renderer::GroundContainerBase::_data
      
      public virtual GroundData Data { get { return _data; } set { _data = value; } } //Renderer::GroundContainerBase::get_Data
      
      public abstract unsafe void ToManaged(XCGroundData* Source); //Renderer::GroundContainerBase::ToManaged
      
      /// <summary>
      /// Marshaled as a single byte, 0 or 1, wherever the result passes to native code.
      /// </summary>
      [return: MarshalAs(UnmanagedType.U1)]
      public abstract bool ValidateChange(GroundData.WEGroundAction Action); //Renderer::GroundContainerBase::ValidateChange
      
      private unsafe XCGroundData* _DataBase; //Renderer::XCGroundData
      public unsafe XCGroundData* DataBase { get { return _DataBase; } set { _DataBase = value; } }//Renderer::GroundContainerBase::_DataBase
      
      private unsafe WCGroundDialog* _Inspector; //Renderer::WCGroundDialog
      public unsafe WCGroundDialog* Inspector { get { return _Inspector; } set { _Inspector = value; } }//Renderer::GroundContainerBase::_Inspector
      
      /// <summary>
      /// Virtual, so a subclass may extend it. It does not touch DataBase, which stays a null
      /// pointer until it is set through its own property.
      /// </summary>
      public virtual unsafe void InitInspector(
			WCGroundDialog* Inspector, //Renderer::WCGroundDialog
			GroundData Data) //Renderer::GroundData
		{  //Renderer::GroundContainerBase::InitInspector
			this.Inspector = Inspector; //Renderer::GroundContainerBase::_Inspector
			this.Data = Data; //Renderer::GroundContainerBase::_data
		} //Renderer::GroundContainerBase::InitInspector
   } //Renderer::GroundContainerBase
} //Renderer
