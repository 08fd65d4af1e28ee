/*
 * Holds the yes and no callbacks and the text meshes the dialog writes to.
 */
using UnityEngine;

namespace Railee.UI
{
	public partial class AlertBox : UIWindowScalingTransition<AlertBox>
	{
		public System.Action OnYes;
		public System.Action OnNo;

		public tk2dTextMesh alertText;
		public tk2dTextMesh yesButtonText;
		public tk2dTextMesh noButtonText;
	}
}
