using UnityEngine;
using DG.Tweening;

public class ColorDoor : MonoBehaviour {


    Material mat;

	// Use this for initialization
	void Start () {
        mat = GetComponent<Renderer>().material;

        Sequence mScale = DOTween.Sequence();

        mScale.Append(mat.DOColor(Color.red*0.5f, .3f));
        mScale.Append(mat.DOColor(Color.green* 0.5f, .3f));
        mScale.Append(mat.DOColor(Color.yellow * 0.5f, .3f));
        mScale.SetLoops(-1, LoopType.Restart).SetEase(Ease.Linear);


    }
}
