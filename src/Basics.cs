/*
 * Demo that starts DOTween and moves two cubes by the same relative offset, each yoyoing back and
 * forth forever, using two different tween styles.
 */
using DG.Tweening;
using UnityEngine;

public class Basics : MonoBehaviour 
{
  public Transform cubeA;
  public Transform cubeB;

  void Start() 
  {
    DOTween.Init
    (
      recycleAllByDefault: false,    //Tweenが完了・キルされた際にメモリを解放せずに再利用するようにするかどうか
      useSafeMode: true,             //動作中に予期せぬエラーが発生した場合に、その後の動作も含めてエラーが発生しないようにするかどうか
      logBehaviour: LogBehaviour.ErrorsOnly  //エラーログのみ出力
    );

    //Cube移動
    cubeA.DOMove(new Vector3(-2f, 2f, 0f), 1f).SetRelative().SetLoops(-1, LoopType.Yoyo);
    // Generic tween through a getter and setter; SetRelative treats (-2, 2, 0) as an offset from
    // the start, matching cubeA's motion.
    DOTween.To(()=> cubeB.position, (x)=> cubeB.position = x, new Vector3(-2f, 2f, 0f), 1f).SetRelative().SetLoops(-1, LoopType.Yoyo);
  }

  
}
