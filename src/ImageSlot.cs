/// <summary>
/// An empty MonoBehaviour with no fields or methods.
/// </summary>
public class ImageSlot : UnityEngine.MonoBehaviour { }
