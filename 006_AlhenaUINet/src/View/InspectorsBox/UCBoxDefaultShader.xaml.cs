using WindowsStyle.Controls;

namespace AlhenaUINet.View.InspectorsBox
{
	public partial class UCBoxDefaultShader : NotifierControl
	{
		/// <summary>
		/// Code-behind only builds the XAML tree. The groups follow the default shader's data:
		/// diffuse, reflection, shininess, transparency, neon and settings.
		/// </summary>
		public UCBoxDefaultShader()
		{
			InitializeComponent();
		}
	}
}
