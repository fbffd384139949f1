// Stand-in for UnityEngine.Material: keeps the textures it is given.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Material
    {
        Dictionary<string, Texture> textures = new Dictionary<string, Texture>();

        /// <summary>
        /// Write-only here; Unity's mainTexture can also be read.
        /// </summary>
        public Texture mainTexture { set { SetTexture("_MainTex", value); } }

        public void SetTexture(string property, Texture texture) { textures[property] = texture; }
        public Texture GetTexture(string property)
        {
            Texture t;
            return textures.TryGetValue(property, out t) ? t : null;
        }
    }
}
