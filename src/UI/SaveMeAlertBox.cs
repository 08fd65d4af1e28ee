/*
 * A scaling-transition window; LoadScene adds its scene unless an instance exists.
 */
namespace Railee.UI
{
	public class SaveMeAlertBox : UIWindowScalingTransition<SaveMeAlertBox>
	{
		public static void LoadScene()
		{
			LoadScene("SaveMeAlertBox");
		}
	}
}
