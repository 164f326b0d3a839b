/*
 * Tweens a named active object's scale to one (show) or zero (hide) over 0.3 seconds.
 */
using UnityEngine;
using DG.Tweening;

public class UITween
{
    public static void ShowTween(string name)
    {
        GameObject.Find(name).transform.DOScale(Vector3.one, 0.3f);
    }

    public static void HideTween(string name)
    {
        GameObject.Find(name).transform.DOScale(Vector3.zero, 0.3f);
    }
}
