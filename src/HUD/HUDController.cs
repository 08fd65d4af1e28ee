/*
 * A scene singleton that adds no members to those it inherits.
 */
namespace Railee.HUD
{
	using RalveNia;

	public class HUDController : MonoSingleton<HUDController>
	{
	}
}
