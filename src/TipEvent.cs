/// <summary>
/// A serializable UnityEvent with an eventName string to tell tips apart.
/// </summary>
[System.Serializable]
public class TipEvent : UnityEngine.Events.UnityEvent
{
    public string eventName;
}
