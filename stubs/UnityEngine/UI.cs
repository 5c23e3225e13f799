// Stands in for the Unity engine's UI namespace, which DEBUG.cs imports and calls nothing from.
namespace UnityEngine.UI
{
	public class Text : Behaviour { }
}
