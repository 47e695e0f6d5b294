/*
 * A concrete fog container that adds an mIsOpen flag, returns base.data from Data, and forwards
 * ChangeFogPickingMode to Module1.bcht with the stored Inspector pointer.
 */
namespace Renderer
{
   //WCFogContainer
   public partial class WCFogContainer : FogContainerBase //Renderer::WCFogContainer
   {
      private bool _mIsOpen; //bool
      public bool mIsOpen { get { return _mIsOpen; } set { _mIsOpen = value; } }//Renderer::WCFogContainer::_mIsOpen
      
      public override FogData Data { get { return base.data; } } //Renderer::WCFogContainer::get_Data
      
      public unsafe void ChangeFogPickingMode() //Renderer::WCFogContainer::ChangeFogPickingMode
      { //Renderer::WCFogContainer::ChangeFogPickingMode
         // The WCFogDialog pointer is recast as XCFogDialog*, which reuses the same address with
         // no conversion; a null Inspector is passed on as null.
         Module1.bcht((XCFogDialog*)Inspector);
      } //Renderer::WCFogContainer::ChangeFogPickingMode
   } //Renderer::WCFogContainer
} //Renderer
