namespace Railee
{
	using UnityEngine;
	using RalveNia;

	public static class Timer
	{
		/// <summary>
		/// Runs the action once after that many seconds of unscaled time, as a tween that moves
		/// nothing.
		/// </summary>
		public static void DelayAsyncIndependent(float seconds, System.Action action)
		{
			MonoSingletonPersistent<Ease>.Instance.Vector3(Vector3.zero, Vector3.zero, seconds, EaseType.InOut, (Vector3 v) => { }, action);
		}
	}
}
