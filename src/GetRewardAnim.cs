/*
 * Shows its object, then hides it again animTime seconds later through a delayed call.
 */
using UnityEngine;
using DG.Tweening;

public class GetRewardAnim : MonoBehaviour
{
    public float animTime = 1;

    public void PlayAnim()
    {
        gameObject.SetActive(true);
        DOVirtual.DelayedCall(animTime, () => gameObject.SetActive(false));
    }
}
