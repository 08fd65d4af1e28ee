/*
 * An empty subclass of Localizedtk2dTextMesh that adds no members.
 */
namespace Railee.UI
{
	public class TutorialDialog : RalveNia.Localizedtk2dTextMesh { }
}
