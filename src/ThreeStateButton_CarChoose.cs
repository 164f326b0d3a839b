/// <summary>
/// An empty MonoBehaviour that adds nothing to its base.
/// </summary>
public class ThreeStateButton_CarChoose : UnityEngine.MonoBehaviour { }
