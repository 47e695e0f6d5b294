/*
 * A concrete ground container that adds an mIsOpen flag and reads Data from base.data. Its three
 * methods each pass the Inspector pointer, recast as XCGroundDialog*, to a different Module1
 * function: bchw, bchv or bchu.
 */
namespace Renderer
{
   //WCGroundContainer
   public partial class WCGroundContainer : GroundContainerBase //Renderer::WCGroundContainer
   {
      private bool _mIsOpen; //bool
      public bool mIsOpen { get { return _mIsOpen; } set { _mIsOpen = value; } }//Renderer::WCGroundContainer::_mIsOpen
      
      public override GroundData Data { get { return base.data; } } //Renderer::WCGroundContainer::get_Data
      
      public unsafe void UseDefault() //Renderer::WCGroundContainer::UseDefault
      { //Renderer::WCGroundContainer::UseDefault
         // The cast only reinterprets the stored address, so Inspector must have been set through
         // InitInspector before this runs; otherwise a null pointer goes through.
         Module1.bchw((XCGroundDialog*)Inspector);
      } //Renderer::WCGroundContainer::UseDefault
      
      public unsafe void SetDefault() //Renderer::WCGroundContainer::SetDefault
      { //Renderer::WCGroundContainer::SetDefault
         Module1.bchv((XCGroundDialog*)Inspector);
      } //Renderer::WCGroundContainer::SetDefault
      
      public unsafe void ChangeGroundPicking() //Renderer::WCGroundContainer::ChangeGroundPicking
      { //Renderer::WCGroundContainer::ChangeGroundPicking
         Module1.bchu((XCGroundDialog*)Inspector);
      } //Renderer::WCGroundContainer::ChangeGroundPicking
   } //Renderer::WCGroundContainer
} //Renderer
