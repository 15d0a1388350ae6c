// Stand-in for the DOTween plug-in: the scripts name its namespace in a using and call nothing.
namespace DG.Tweening
{
}
