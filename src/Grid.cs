/*
 * Show and Hide switch this behaviour's GameObject active or inactive.
 */
namespace Railee
{
	using RalveNia;

	public class Grid : MonoSingleton<Grid>
	{
		public void Show()
		{
			SetActive(true);
		}

		public void Hide()
		{
			SetActive(false);
		}
	}
}
