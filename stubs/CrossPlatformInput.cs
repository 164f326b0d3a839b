// Stand-in for Standard Assets' cross-platform touch button: releasing it prints so.
namespace UnityStandardAssets.CrossPlatformInput
{
    public class AxisTouchButton : UnityEngine.MonoBehaviour
    {
        public void OnPointerUp(UnityEngine.EventSystems.PointerEventData data) => System.Console.WriteLine("Released: " + gameObject.name);
    }
}
