// Stand-in for Unity UI's Image: it only holds the sprite it shows.
namespace UnityEngine.UI
{
    public class Image : MonoBehaviour
    {
        public Sprite sprite;
    }
}
