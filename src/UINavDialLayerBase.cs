/*
 * One dial layer that returns a tween turning its transform by a random extra angle around the z
 * axis, so callers can combine it into larger sequences.
 */
using System;
using DG.Tweening;
using UnityEngine;
using SolvoVik.Utilities;

/// <summary>
/// UIの航宙方位分のそれぞれのレイヤー
/// </summary>
public class UINavDialLayerBase : TSBaseBehaviour
{
    [Range(-360, 360)]
    public float minRotateValue = 120.0f;

    [Range(-360, 360)]
    public float maxRotateValue = 270.0f;

    #region 処理

    /// <summary>
    /// Rotateによる演出を返す。組み合わせ用。
    /// </summary>
    public Tweener EffectRotate()
    {
        // Earlier tweens on the transform are killed first so that rotations do not overlap.
        DOTween.Kill(cacheTrans);
		// The angle is a float drawn between the two limits, 120 to 270 by default. LocalAxisAdd
		// adds it to the current rotation, so each call turns the dial further.
		var rotateValue = UnityEngine.Random.Range(minRotateValue,maxRotateValue);
        return cacheTrans.DOLocalRotate(new Vector3(0f, 0f, rotateValue), duration, RotateMode.LocalAxisAdd).SetEase(DialCurve);
    }

    #endregion
    #region 変数

    /// <summary>
	/// 操作の演出時間
	/// </summary>
    public float duration;
    public AnimationCurve DialCurve;

    #endregion
}
