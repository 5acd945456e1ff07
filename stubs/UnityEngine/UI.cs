// Stand-in for the Unity engine's UI namespace, which NefronControl imports: a namespace needs a type.
namespace UnityEngine.UI;

internal class Placeholder
{
}
