/*
 * Couples one TMDimensionData object with a native XCTextureMappingData pointer and a
 * WCTMDimensionDialog pointer. InitInspector sets the dialog pointer and then the data through the
 * virtual Data property. ToManaged, which takes an XCTextureMappingData pointer, and
 * ValidateChange, which takes a WETextureAction, are abstract and must be overridden by any
 * concrete subclass.
 */
using System.Runtime.InteropServices;

namespace Renderer
{
   //TMDimensionContainerBase
   public abstract class TMDimensionContainerBase //Renderer::TMDimensionContainerBase
   {
      private TMDimensionData _data; //Renderer::TMDimensionData
      protected TMDimensionData data { get { return _data; } set { _data = value; } }//Renderer::TMDimensionContainerBase::_data
      
      /// <summary>
      /// WCTMDimensionContainer overrides only the getter, which returns the same field, so this
      /// setter stays the one InitInspector calls.
      /// </summary>
      public virtual TMDimensionData Data { get { return _data; } set { _data = value; } } //Renderer::TMDimensionContainerBase::get_Data
      
      public abstract unsafe void ToManaged( //Renderer::TMDimensionContainerBase::ToManaged
                                   XCTextureMappingData* Source); //Renderer::XCTextureMappingData
      
      [return: MarshalAs(UnmanagedType.U1)]
      public abstract bool ValidateChange( //Renderer::TMDimensionContainerBase::ValidateChange
                                   TMDimensionData.WETextureAction Action); //Renderer::TMDimensionData::WETextureAction
      
      /// <summary>
      /// Starts as a null pointer; neither InitInspector nor any other member here assigns it.
      /// </summary>
      private unsafe XCTextureMappingData* _DataBase; //Renderer::XCTextureMappingData
      public unsafe XCTextureMappingData* DataBase { get { return _DataBase; } set { _DataBase = value; } }//Renderer::TMDimensionContainerBase::_DataBase
      
      private unsafe WCTMDimensionDialog* _Inspector; //Renderer::WCTMDimensionDialog
      public unsafe WCTMDimensionDialog* Inspector { get { return _Inspector; } set { _Inspector = value; } }//Renderer::TMDimensionContainerBase::_Inspector
      
      public virtual unsafe void InitInspector( //Renderer::TMDimensionContainerBase::InitInspector
			WCTMDimensionDialog* Inspector, //Renderer::WCTMDimensionDialog
			TMDimensionData Data) //Renderer::TMDimensionData
		{  //Renderer::TMDimensionContainerBase::InitInspector
			this.Inspector = Inspector; //Renderer::TMDimensionContainerBase::_Inspector
			this.Data = Data; //Renderer::TMDimensionContainerBase::_data
		} //Renderer::TMDimensionContainerBase::InitInspector
   } //Renderer::TMDimensionContainerBase
} //Renderer
