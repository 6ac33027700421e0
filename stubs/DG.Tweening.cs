// Stand-in for DOTween (DG.Tweening): four of the game's files import the namespace and call
// nothing in it, so one empty type lets those using directives compile.
namespace DG.Tweening
{
	/// <summary>
	/// No members, unlike DOTween.
	/// </summary>
	public static class DOTween
	{
	}
}
