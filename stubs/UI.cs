// Stand-in for Unity's UI (UnityEngine.UI): an Image is shown while enabled, a Button takes clicks while interactable.
// Clicks come from the host calling the script's method, as the button's OnClick would.
namespace UnityEngine.UI
{
	public class Image : Behaviour
	{
	}

	public class Button : Behaviour
	{
		public bool interactable = true;
	}
}
