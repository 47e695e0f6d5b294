/*
 * Keeps track of which shader sub-inspector the engine reports, and shows that sub-inspector in
 * the parent view. Initialise subscribes to the engine's UIUpdateSubShader event, and Dispose
 * removes the subscription. Each event stores the sub-message in _CurrentInspector and asks the
 * parent UCShadersInspector to switch panels. HelpClick reads the same stored value when it runs,
 * so help opens on the topic for the sub-inspector last reported.
 */
using AlhenaUINet.View.Inspectors;
using Renderer;
using WindowsStyle.Commands;

namespace AlhenaUINet.ViewModel.Inspectors
{
	public class VMShadersInspector : VMBaseInspector
	{
		public System.Windows.Input.ICommand HelpClick
		{
			get
			{
				// A new RelayCommand is built on every get, and _CurrentInspector is read only
				// when the command executes, so the topic follows later engine updates.
				return new RelayCommand(delegate(object x)
				{
					// Any sub-message not listed in the switch keeps this website fallback.
					WHelpType whelpType = WHelpType.WHELPTYPE_WEBSITE;
					WEUISubMessage weuisubMessage = _CurrentInspector;
					switch (weuisubMessage)
					{
					case WEUISubMessage.UISUBMESSAGE_INSPECTORSHADERS_REFLEXION:
						whelpType = WHelpType.WHELPTYPE_Shaders_Reflexion;
						break;
					case WEUISubMessage.UISUBMESSAGE_INSPECTORSHADERS_TRANSPARENCY:
						whelpType = WHelpType.WHELPTYPE_Shaders_Transparency;
						break;
					case WEUISubMessage.UISUBMESSAGE_INSPECTORSHADERS_GLOW:
						whelpType = WHelpType.WHELPTYPE_Shaders_Glow;
						break;
					case WEUISubMessage.UISUBMESSAGE_INSPECTORSHADERS_FUR:
						whelpType = WHelpType.WHELPTYPE_Shaders_Fur;
						break;
					// Some shader sub-inspectors map to World_ help topics rather than Shaders_
					// ones, as Marble does here.
					case WEUISubMessage.UISUBMESSAGE_INSPECTORSHADERS_MARBLE:
						whelpType = WHelpType.WHELPTYPE_World_Marble;
						break;
					case WEUISubMessage.UISUBMESSAGE_INSPECTORSHADERS_STAMP:
						whelpType = WHelpType.WHELPTYPE_World_Stamp;
						break;
					case WEUISubMessage.UISUBMESSAGE_INSPECTORSHADERS_GRANULO:
						whelpType = WHelpType.WHELPTYPE_World_Granulo;
						break;
					case WEUISubMessage.UISUBMESSAGE_INSPECTORSHADERS_DISPLACEMENT:
						whelpType = WHelpType.WHELPTYPE_Shaders_Displacement;
						break;
					case WEUISubMessage.UISUBMESSAGE_INSPECTORSHADERS_PARTICLE:
						whelpType = WHelpType.WHELPTYPE_World_Particle;
						break;
					case WEUISubMessage.UISUBMESSAGE_INSPECTORSHADERS_CLOUD:
						whelpType = WHelpType.WHELPTYPE_World_Clouds;
						break;
					case WEUISubMessage.UISUBMESSAGE_INSPECTORSHADERS_WATER:
						whelpType = WHelpType.WHELPTYPE_World_Water;
						break;
					case WEUISubMessage.UISUBMESSAGE_INSPECTORSHADERS_STACKED:
						whelpType = WHelpType.WHELPTYPE_World_StackedTexture;
						break;
					case WEUISubMessage.UISUBMESSAGE_INSPECTORSHADERS_WEBPAGE:
						whelpType = WHelpType.WHELPTYPE_Shaders_Webpages;
						break;
					case WEUISubMessage.UISUBMESSAGE_INSPECTORSHADERS_EMBOSS:
						whelpType = WHelpType.WHELPTYPE_Shaders_Emboss;
						break;
					case WEUISubMessage.UISUBMESSAGE_INSPECTORSHADERS_LIGHTAREA:
						whelpType = WHelpType.WHELPTYPE_World_LightTexture;
						break;
					case WEUISubMessage.UISUBMESSAGE_INSPECTORSHADERS_DOMEILLUMINATION:
						whelpType = WHelpType.WHELPTYPE_World_DomeIllumination;
						break;
					}
					AlhenaUINet.Wrapper.AppManager.Instance.LaunchHelp(whelpType);
				});
			}
		}

		public override void Initialise()
		{
			base.Initialise();
			base.InspectorType = WEInspectorKind.kWEInspectorShader;
			// Dispose must remove this handler; otherwise the engine singleton keeps a reference
			// to this view model and keeps calling it.
			Engine.Instance.UIUpdateSubShader += Instance_UIUpdateSubShader;
		}

		public override void Dispose()
		{
			base.Dispose();
			Engine.Instance.UIUpdateSubShader -= Instance_UIUpdateSubShader;
		}

		private void Instance_UIUpdateSubShader(WEUISubMessage subInspectorType)
		{
			// The value is stored before the view is switched, so HelpClick always matches the
			// sub-inspector that was last requested.
			_CurrentInspector = subInspectorType;
			SetVisibleSub(subInspectorType);
		}

		private void SetVisibleSub(WEUISubMessage Inspector)
		{
			UCShadersInspector parentUIAs = base.GetParentUIAs<UCShadersInspector>();
			// If no parent UI of this type is found, the view is left unchanged but the
			// sub-message is still recorded.
			if (parentUIAs != null)
			{
				parentUIAs.SetSubInspector(Inspector);
			}
		}

		/// <summary>
		/// The last sub-message from the engine; it holds the enum default until the first event
		/// arrives.
		/// </summary>
		private WEUISubMessage _CurrentInspector;
	}
}
