// Stand-in for Unity's UI text: a plain field that the scripts write and the host reads.
namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text;
	}
}
