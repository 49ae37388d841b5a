// Stand-in for the tween library: the scripts name its namespace and call nothing of it.
namespace DG.Tweening { }
