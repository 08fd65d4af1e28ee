namespace Railee
{
	using UnityEngine;
	using RalveNia;

	public class CaptureCameraScreenshot : MonoSingleton<CaptureCameraScreenshot>
	{
		public Texture2D texture;

		/// <summary>
		/// Takes a picture of the screen's size into texture.
		/// </summary>
		public void Capture()
		{
			texture = new Texture2D(Screen.width, Screen.height);
		}
	}
}
