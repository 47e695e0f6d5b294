namespace Renderer
{
	public partial class RALContainer
	{
		/// <summary>
		/// Frees the engine's RAL colour dialog and forgets the colours and palettes.
		/// </summary>
		private unsafe void ReleaseResources()
		{
			if (mData != null)
			{
				Module1.delete(mData, 1);
				mData = null;
			}
			m_Colors.Clear();
			m_Palettes.Clear();
		}
	}
}
