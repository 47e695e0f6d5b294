/*
 * A concrete insertion container with an mIsOpen flag and a Data getter that returns base.data.
 * UseDefault, NextStep and CreateHeliodonFromExif each hand the Inspector pointer, recast from
 * WCInsertionDialog* to XCInsertionBaseDialog*, to Module1.bcia, bchz or bchy respectively.
 */
namespace Renderer
{
   //WCInsertionContainer
   public partial class WCInsertionContainer : InsertionContainerBase //Renderer::WCInsertionContainer
   {
      private bool _mIsOpen; //bool
      public bool mIsOpen { get { return _mIsOpen; } set { _mIsOpen = value; } }//Renderer::WCInsertionContainer::_mIsOpen
      
      public override InsertionData Data { get { return base.data; } } //Renderer::WCInsertionContainer::get_Data
      
      public unsafe void UseDefault() //Renderer::WCInsertionContainer::UseDefault
      { //Renderer::WCInsertionContainer::UseDefault
         // None of the three methods reads or changes Data here; any effect on the settings comes
         // from the Module1 call.
         Module1.bcia((XCInsertionBaseDialog*)Inspector);
      } //Renderer::WCInsertionContainer::UseDefault
      
      public unsafe void NextStep() //Renderer::WCInsertionContainer::NextStep
      { //Renderer::WCInsertionContainer::NextStep
         Module1.bchz((XCInsertionBaseDialog*)Inspector);
      } //Renderer::WCInsertionContainer::NextStep
      
      public unsafe void CreateHeliodonFromExif() //Renderer::WCInsertionContainer::CreateHeliodonFromExif
      { //Renderer::WCInsertionContainer::CreateHeliodonFromExif
         Module1.bchy((XCInsertionBaseDialog*)Inspector);
      } //Renderer::WCInsertionContainer::CreateHeliodonFromExif
   } //Renderer::WCInsertionContainer
} //Renderer
