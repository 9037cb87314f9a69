// Stand-in for DOTween (namespace DG.Tweening). The game's files import the namespace but call
// nothing in it, so it holds only the library's entry class.
namespace DG.Tweening
{
	public static class DOTween
	{
	}
}
