/*
 * Cycles this object's material colour through half-bright red, green and yellow, 0.3 seconds
 * each, looping forever.
 */
using UnityEngine;
using DG.Tweening;

public class ColorDoor : MonoBehaviour {


    Material mat;

	// Use this for initialization
	void Start () {
        // Renderer.material gives this renderer its own material instance, so other objects
        // sharing the material keep their colour.
        mat = GetComponent<Renderer>().material;

        Sequence colors = DOTween.Sequence();

        colors.Append(mat.DOColor(Color.red*0.5f, .3f));
        colors.Append(mat.DOColor(Color.green* 0.5f, .3f));
        colors.Append(mat.DOColor(Color.yellow * 0.5f, .3f));
        colors.SetLoops(-1, LoopType.Restart).SetEase(Ease.Linear);


    }
}
