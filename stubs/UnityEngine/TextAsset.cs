// Stand-in for UnityEngine.TextAsset: a text file from the game's Resources folder.
namespace UnityEngine
{
    public class TextAsset : Object
    {
        public string text;
        /// <summary>
        /// This re-encodes text as UTF-8, where Unity gives the file's raw bytes.
        /// </summary>
        public byte[] bytes { get { return System.Text.Encoding.UTF8.GetBytes(text); } }
    }
}
