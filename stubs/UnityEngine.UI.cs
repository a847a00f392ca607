// Stand-in for Unity's UI widgets (UnityEngine.UI), which cannot be had here: they hold what they
// would show and draw nothing.
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text;
    }

    public class Image : Behaviour { }
}
