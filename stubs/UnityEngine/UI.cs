// Stand-in for the Unity engine's UI namespace: NefronControl imports it and uses none of it,
// and a namespace exists only while it holds a type.
namespace UnityEngine.UI;

internal class Placeholder
{
}
