namespace Railee
{
	using UnityEngine;
	using RalveNia;
	using Railee.UI;

	/// <summary>
	/// Base of the game's behaviours: shortcuts to the game's services and windows.
	/// </summary>
	public class MonoBehaviourRL : MonoBehaviour
	{
#region Accessors
		protected Localization localization
		{
			get { return MonoSingletonPersistent<Localization>.Instance; }
		}

		protected AlertBox alertBox
		{
			get { return AlertBox.Instance; }
		}

		protected GameController gameController
		{
			get { return GameController.Instance; }
		}

		protected LevelLoader levelLoader
		{
			get { return LevelLoader.Instance; }
		}

		protected Charts charts
		{
			get { return Charts.GetInstance(); }
		}

		protected Analytics analytics
		{
			get { return Analytics.GetInstance(); }
		}

		public Vector3 position
		{
			get { return transform.position; }
		}
#endregion

		public void SetActive(bool active)
		{
			gameObject.SetActive(active);
		}
	}

	public static class ComponentExtensions
	{
		/// <summary>
		/// Activates or deactivates the component's GameObject, e.g. a sprite or a button.
		/// </summary>
		public static void SetActive(this Component component, bool active)
		{
			component.gameObject.SetActive(active);
		}
	}
}
