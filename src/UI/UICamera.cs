/*
 * Maps a screen point to world space using this GameObject's Camera.
 */
namespace Railee.UI
{
	using UnityEngine;
	using RalveNia;

	public class UICamera : MonoSingleton<UICamera>
	{
		public Vector3 ScreenToWorldPoint(Vector3 screenPoint)
		{
			return GetComponent<Camera>().ScreenToWorldPoint(screenPoint);
		}
	}
}
