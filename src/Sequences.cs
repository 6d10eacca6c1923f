/*
 * DOTween sequence demo: moves up while turning, then squashes on Y, while a relative X move spans
 * the whole 2 s already built; the sequence plays four times, alternating forward and back, so it
 * ends at the start pose.
 */
using DG.Tweening;
using UnityEngine;

public class Sequences : MonoBehaviour
{
    public Transform target;

    void Start() 
    {
        //Sequenceをあらかじめ作成しておく
        Sequence sequence =  DOTween.Sequence();
        sequence.Append(target.DOMoveY(2f, 1f));
        sequence.Join(target.DORotate(new Vector3(0, 135, 0), 1f));
        //この時点ではY方向に2mに移動して、Y軸周りに135度回転する

        sequence.Append(target.DOScaleY(0.2f, 1f));
        //この時点ではY軸方向に縮小する

        sequence.Insert(0f, target.DOMoveX(4f, sequence.Duration()).SetRelative());
        //Duration()...DOTweenで設定したアニメの再生時間を返す変数
        //Insert() Append・Prepend・Joinで同時に再生するように設定をしたTweenは一緒に再生が終了するが、Insertは違う
        //InsertのTween再生が終了するタイミングは問答無用で最後

        //元に戻るアニメーションを追加・再生
        sequence.SetLoops(4, LoopType.Yoyo);
    }
}
