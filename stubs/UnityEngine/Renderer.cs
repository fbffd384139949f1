// Stand-in for UnityEngine.Renderer: keeps its material; draws nothing.
namespace UnityEngine
{
    public class Renderer : Component
    {
        [System.NonSerialized] Material _material;

        public Material material { get { return _material ?? (_material = new Material()); } set { _material = value; } }
    }
}
