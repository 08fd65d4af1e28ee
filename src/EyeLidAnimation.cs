/*
 * Play starts the Animation component attached to the same GameObject.
 */
namespace Railee
{
	using UnityEngine;

	public class EyeLidAnimation : MonoBehaviour
	{
		public void Play()
		{
			GetComponent<Animation>().Play();
		}
	}
}
