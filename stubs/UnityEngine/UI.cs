// Stand-in for Unity's UI package (UnityEngine.UI): the components keep their values; nothing is drawn.
namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text { get; set; }
    }

    public class Slider : MonoBehaviour
    {
        public float value { get; set; }
        public float maxValue { get; set; }
    }

    public class InputField : MonoBehaviour
    {
        public string text { get; set; }
    }
}
