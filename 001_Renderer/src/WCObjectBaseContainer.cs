/*
 * Overrides Data on the updatable object editor with a getter returning the base's protected
 * record.
 */
namespace Renderer
{
	public partial class WCObjectBaseContainer : ObjectUpdatableEditorBase
	{
		public override ObjectBaseData Data
		{
			get
			{
				return data;
			}
		}
	}
}
