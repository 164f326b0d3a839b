/*
 * Loads a scene by name after a delay, using a DOTween delayed call.
 */
using UnityEngine.SceneManagement;
using DG.Tweening;

public class ChangeScene
{
    public static void StartChange(string scene, float seconds)
    {
        DOVirtual.DelayedCall(seconds, () => SceneManager.LoadScene(scene));
    }
}
